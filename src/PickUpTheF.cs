using UnityEngine;

/// <summary>
/// Energy pickup that refills the slider.
/// </summary>
public class PickUpTheF : MonoBehaviour
{
    public slidermainess SlPOS;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D Fcol)
    {
        // Matches by object name, so the player object must be named exactly "Player".
        if(Fcol.gameObject.name == "Player")
        {
            gameObject.SetActive(false);
            // Adds 0.5 to the slider. At 0.00023 drained per frame, that is about 2174 frames,
            // roughly 36 s at 60 fps.
            SlPOS.slider.value = SlPOS.slider.value + 0.5f;
        }
    }
}
