/*
 * Drives the player upward at a speed that grows at each height milestone and eases it sideways
 * toward the mouse. On touching an Enemy-tagged trigger, it shows an ad if one is ready,
 * deactivates the player and turns on the menu, sound and splash objects. Start must run first
 * because it fetches the trail and rigidbody and sets the first milestone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Player : MonoBehaviour
{
    public float MovSpeed;
    Rigidbody2D MyRb;
    public float SpeedMultiplier;
    public float SpeedIncreaseMileStons;
    private float SpeedMileCount;
    public GameObject menuUp;
    public GameObject SoundOfDeath;
    public GameObject DeathSplash;
    TrailRenderer trail;
    public float PlayerTrail;
    Rigidbody2D ball;
    public float BallSpeed;
    public float turnSpeen = 1;
    public float smoothTime;
    private Vector3 vel;

    // Start is called before the first frame update
    void Start()
    {
        trail = GetComponent<TrailRenderer>();
        // Sets both the trail time and PlayerTrail to 0.05, replacing any inspector value. Update
        // copies PlayerTrail into the trail every frame, so raising PlayerTrail lengthens the
        // trail.
        trail.time = PlayerTrail = 0.05f;
        MyRb = GetComponent<Rigidbody2D>();
        SpeedMileCount = SpeedIncreaseMileStons;

    }

    

    // Update is called once per frame
    void Update()
    {
        // The velocity is set before the boost below, so a boost takes effect on the next frame.
        MyRb.velocity = Vector2.up * MovSpeed;
        // Example with milestone 100, multiplier 1.1 and speed 10: boosts at y > 100 (speed 11),
        // then y > 200 (12.1), then y > 310 (13.31). The gaps grow by the multiplier.
        if (transform.position.y > SpeedMileCount)
        {
            SpeedMileCount = SpeedMileCount + SpeedIncreaseMileStons;
            SpeedIncreaseMileStons = SpeedIncreaseMileStons * SpeedMultiplier;
            MovSpeed = MovSpeed * SpeedMultiplier;
        }
        trail.time = PlayerTrail;
        // Only the x of the mouse's world position is used. SmoothDamp keeps vel between frames to
        // ease in over about smoothTime.
        Vector3 ballPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(ballPos.x, transform.
            position.y, transform.position.z), ref vel, smoothTime);
    }

    void Death()
    {
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D CollOfDeath)
    {
        if(CollOfDeath.tag == "Enemy")
        {
            // If no ad is ready, nothing is shown and the death sequence still runs.
            ShowAD();
            Death();
            menuUp.gameObject.SetActive(true);
            SoundOfDeath.gameObject.SetActive(true);
            DeathSplash.gameObject.SetActive(true);
        }
    }
    public void ShowAD()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }


}
