/*
 * Runs the player upward at a speed boosted at each height milestone and steers it across five
 * lanes at x -2, -1, 0, 1 and 2, each marked by a bool flag. Each frame it first snaps x to the
 * flagged lane, then D or A steps the flags one lane. An Enemy-tagged trigger destroys the player
 * and turns on the menu, sound and splash objects.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayerNewMod : MonoBehaviour
{
    public float MovSpeed;
    Rigidbody2D MyRb;
    public float SpeedMultiplier;
    public float SpeedIncreaseMileStons;
    private float SpeedMileCount;
    public GameObject NewmenuUp;
    public GameObject SoundOfDeath;
    public GameObject splass;
    public bool IsRight2;
    public bool IsRight1;
    public bool IsMiddle;
    public bool IsLeft1;
    public bool IsLeft2;

    // Start is called before the first frame update
    void Start()
    {
        MyRb = GetComponent<Rigidbody2D>();
        SpeedMileCount = SpeedIncreaseMileStons;
    }

    // Update is called once per frame
    void Update()
    {
        MyRb.velocity = Vector2.up * MovSpeed;
        if (transform.position.y > SpeedMileCount)
        {
            SpeedMileCount = SpeedMileCount + SpeedIncreaseMileStons;
            SpeedIncreaseMileStons = SpeedIncreaseMileStons * SpeedMultiplier;
            MovSpeed = MovSpeed * SpeedMultiplier;
        }




        // When several flags are set, the last check wins, so Right2 beats the rest. When none is
        // set, x is left alone. Assigning a Vector2 sets z to 0.
        if (IsMiddle)
        {
            transform.position = new Vector2(0, transform.position.y);
        }
        if (IsRight1)
        {
            transform.position = new Vector2(1, transform.position.y);
        }
        if (IsLeft1)
        {
            transform.position = new Vector2(-1, transform.position.y);
        }
        if (IsLeft2)
        {
            transform.position = new Vector2(-2, transform.position.y);
        }
        if (IsRight2)
        {
            transform.position = new Vector2(2, transform.position.y);
        }


        // A lane change from a key press shows on the next frame, because the snap above has
        // already run.
        if (Input.GetKeyDown(KeyCode.D))
        {



            // The right-side chain runs before the left-side one so that a press moves only one
            // lane: the Middle set from Left1 below is never rechecked. At Right2 nothing changes.
            if (IsMiddle)
            {
                IsMiddle = false;
                IsRight1 = true;
            }
            else if (IsRight1)
            {
                IsRight1 = false;
                IsRight2 = true;
            }
            if (IsRight2)
            {
                IsRight2 = true;
            }

            if (IsLeft2)
            {
                IsLeft1 = true;
                IsLeft2 = false;
            }
            else if (IsLeft1)
            {
                IsLeft1 = false;
                IsMiddle = true;
            }

        }
        // Mirrors D: Middle goes to Left1, Left1 to Left2, Right2 to Right1 and Right1 to Middle.
        // At Left2 nothing changes.
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (IsMiddle)
            {
                IsMiddle = false;
                IsLeft1 = true;
            }
            else if (IsLeft1)
            {
                IsLeft1 = false;
                IsLeft2 = true;
            }
            if (IsLeft2)
            {
                IsLeft2 = true;
            }

            if (IsRight2)
            {
                IsRight1 = true;
                IsRight2 = false;
            }
            else if (IsRight1)
            {
                IsRight1 = false;
                IsMiddle = true;
            }
        }
    }


    void Death()
    {
        // Destroy takes effect after this frame, so the rest of OnTriggerEnter2D still runs.
        Destroy(gameObject);
    }
    

    void OnTriggerEnter2D(Collider2D CollOfDeath)
    {
        if (CollOfDeath.tag == "Enemy")
        {
            Death();
            NewmenuUp.gameObject.SetActive(true);
            SoundOfDeath.gameObject.SetActive(true);
            splass.gameObject.SetActive(true);

        }
    }
        
    }
