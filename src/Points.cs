using UnityEngine;

/// <summary>
/// Trail pickup: each one lengthens the player's trail.
/// </summary>
public class Points : MonoBehaviour
{
    public Player PLayerClaas;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D Point)
    {
        // Matches by object name, so the player must be named exactly "Player".
        if (Point.gameObject.name == "Player")
        {
            gameObject.SetActive(false);
            // Adds 0.09 s to the trail time. From the starting 0.05 s, two pickups give 0.23 s.
            PLayerClaas.PlayerTrail = PLayerClaas.PlayerTrail + 0.09f;
        }
    }
}
