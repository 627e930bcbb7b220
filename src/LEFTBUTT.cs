using UnityEngine;

/// <summary>
/// On-screen steering button that nudges the object sideways and steps the lane flags.
/// </summary>
public class LEFTBUTT : MonoBehaviour
{
    public float speed;
    public bool IsRight2;
    public bool IsRight1;
    public bool IsMiddle;
    public bool IsLeft1;
    public bool IsLeft2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each press steps the lane flags one lane to the left: Middle to Left1, Left1 to Left2,
    /// Right2 to Right1, Right1 to Middle. It also nudges the object left by speed * deltaTime.
    /// </summary>
    public void L()
    {
        transform.Translate(Vector2.left * speed * Time.deltaTime);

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

    public void R()
    {
        // Only nudges the object right; the lane flags do not change.
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }
}
