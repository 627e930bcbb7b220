/*
 * Like the mouse-steered, milestone-boosted runner with a trail, but Start also fills the MOVS
 * slider to 0.5, and death shows no ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Playertest2 : MonoBehaviour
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
    public Slider MOVS;
    Rigidbody2D ball;
    public float BallSpeed;
    public float turnSpeen = 1;
    public float smoothTime;
    private Vector3 vel;

    // Start is called before the first frame update
    void Start()
    {
        trail = GetComponent<TrailRenderer>();
        // Trail and PlayerTrail start at 0.05 whatever the inspector holds. Update copies
        // PlayerTrail into the trail each frame.
        trail.time = PlayerTrail = 0.05f;
        MOVS.value = 0.5f;
        MyRb = GetComponent<Rigidbody2D>();
        SpeedMileCount = SpeedIncreaseMileStons;

    }



    // Update is called once per frame
    void Update()
    {
        MyRb.velocity = Vector2.up * MovSpeed;
        // For example, with milestone 50, multiplier 2 and speed 5, passing y 50 gives speed 10
        // and the next mark 100. Passing 100 gives speed 20 and the next mark 200.
        if (transform.position.y > SpeedMileCount)
        {
            SpeedMileCount = SpeedMileCount + SpeedIncreaseMileStons;
            SpeedIncreaseMileStons = SpeedIncreaseMileStons * SpeedMultiplier;
            MovSpeed = MovSpeed * SpeedMultiplier;
        }
        trail.time = PlayerTrail;
        Vector3 ballPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(ballPos.x, transform.
            position.y, transform.position.z), ref vel, smoothTime);
    }

    void Death()
    {
        // Deactivating leaves the object in the scene, unlike Destroy.
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D CollOfDeath)
    {
        if (CollOfDeath.tag == "Enemy")
        {
            Death();
            menuUp.gameObject.SetActive(true);
            SoundOfDeath.gameObject.SetActive(true);
            DeathSplash.gameObject.SetActive(true);
        }
    }


}
