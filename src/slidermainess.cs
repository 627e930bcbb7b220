using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Energy bar drained every frame; reaching zero ends the run.
/// </summary>
public class slidermainess : MonoBehaviour
{
    public Slider slider;
    public float SliderM;
    public GameObject PlayerD;
    public GameObject SoundOFDeath;
    public GameObject Window;

    // Start is called before the first frame update
    void Start()
    {
        // Starts at 2, which needs the slider's max to be at least 2.
        slider.value = 2;
    }

    // Update is called once per frame
    void Update()
    {
        // The drain is per frame: from 2 it lasts about 8696 frames, around 145 s at 60 fps.
        slider.value -= 0.00023f;

        // Exact equality, so this fires only once the slider's clamped value sits at 0.
        if(slider.value == 0)
        {
            PlayerD.gameObject.SetActive(false);
            SoundOFDeath.gameObject.SetActive(true);
            Window.gameObject.SetActive(true);
        }
    }
}
