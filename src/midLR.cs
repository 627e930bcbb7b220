/*
 * A five-lane runner. Each frame it snaps x to the flagged lane (-2 to 2), climbs at Speed,
 * multiplies Speed by 1.0001, and steps the lane flags on D or A presses or through the public R
 * and L. An Enemy-tagged trigger destroys it, turns on the menu, sound and splash objects and
 * shows an ad if one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class midLR : MonoBehaviour
{
    public GameObject NewmenuUp;
    public GameObject SoundOfDeath;
    public GameObject splass;
    public bool IsRight2;
    public bool IsRight1;
    public bool IsMiddle;
    public bool IsLeft1;
    public bool IsLeft2;
    public float Speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With several flags set, the last check wins (Right2); with none set, x is unchanged. A
        // lane change from a press shows from the next frame.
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


        transform.Translate(Vector2.up * Speed * Time.deltaTime);
        // Growth is per frame, not per second: after 1000 frames, Speed is about 1.105 times its
        // start, so higher frame rates speed up sooner.
        Speed = Speed * 1.0001f;


        if (Input.GetKeyDown(KeyCode.D))
        {



            // The right-side chain runs before the left-side one so that each press moves only one
            // lane, because the Middle set from Left1 below is never rechecked. At Right2 nothing
            // changes.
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
        // Mirrors D; at Left2 nothing changes.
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
        // Destroy is deferred to the end of the frame, so the calls after Death in
        // OnTriggerEnter2D still run.
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D CollOfDeath)
    {
        if(CollOfDeath.tag == "Enemy")
        {
            Death();
            NewmenuUp.gameObject.SetActive(true);
            SoundOfDeath.gameObject.SetActive(true);
            splass.gameObject.SetActive(true);
            // If no ad is ready, nothing is shown.
            ShowAd();
            
        }
    }

    public void R()
    {
        // The nudge shifts x by Speed * deltaTime, but the next Update snaps x back to the lane
        // whenever a flag is set.
        transform.Translate(Vector2.right * Speed * Time.deltaTime);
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
    /// <summary>
    /// Steps the flags like the A key, after a leftward nudge.
    /// </summary>
    public void L()
    {
        transform.Translate(Vector2.left * Speed * Time.deltaTime);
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
    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}
