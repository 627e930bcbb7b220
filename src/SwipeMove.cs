/*
 * Moves this object up at 3 units per second and switches it between five lanes, at x -2 to 2,
 * with horizontal swipes of the first touch. The swipe's start is recorded on its Began frame and
 * its end on its Ended frame. On that same Ended frame the two x values are compared, and the lane
 * flags step once.
 */
using UnityEngine;

public class SwipeMove : MonoBehaviour
{
    public bool IsRight2;
    public bool IsRight1;
    public bool IsMiddle;
    public bool IsLeft1;
    public bool IsLeft2;

    Vector2 startTouchPosition;
    Vector2 endTouchPosition;

    // Update is called once per frame
    void Update()
    {
        // The snap runs before the swipe check, so a lane change shows on the next frame. With
        // several flags set, Right2 wins; with none set, x stays as it is.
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


        // Translate works in local space, so a rotated object would not climb straight up.
        transform.Translate(Vector2.up * 3 * Time.deltaTime);


        if (Input.touchCount > 0)//การเช็คการกดลงจอ
        {
            // Only touch index 0 is read; other fingers are ignored.
            Touch TheTouch = Input.GetTouch(0);
            if (TheTouch.phase == TouchPhase.Began)
            {
                startTouchPosition = Input.GetTouch(0).position;
            }
            
        }

        if (Input.touchCount > 0)
        {
            Touch TheTouch = Input.GetTouch(0);
            if (TheTouch.phase == TouchPhase.Ended)
            {
                endTouchPosition = Input.GetTouch(0).position;
            }
        }


        // A swipe steps one lane, on the frame its touch ends: a swipe to the right steps toward
        // Right.
        bool swipeEnded = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended;
        // When the start and end x are equal, as in a tap, no lane changes.
        if(swipeEnded && endTouchPosition.x > startTouchPosition.x)
        {

            // This right-side chain runs before the left-side one so that one swipe moves only one
            // lane. At Right2 nothing changes.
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

        // A swipe to the left steps toward Left.
        if (swipeEnded && endTouchPosition.x < startTouchPosition.x)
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
}
