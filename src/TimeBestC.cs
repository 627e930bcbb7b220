using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Survival timer with a saved best time.
/// </summary>
public class TimeBestC : MonoBehaviour
{
    public Text TimerTextNew;
    public float StartTimeNew;
    public Text BestTimeNew;
    public float BestTimeCounterNew = 0;
    // Start is called before the first frame update
    void Start()
    {
        StartTimeNew = Time.time;
        if (PlayerPrefs.HasKey(""))
        {
            BestTimeCounterNew = PlayerPrefs.GetFloat("");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Time is counted from StartTimeNew, the run's start.
        float t = Time.time - StartTimeNew;

        // Example: t = 125.4 shows "2:5.40"; seconds are not zero-padded.
        string minutes = ((int)t / 60).ToString();
        string seconds = (t % 60).ToString("f2");

        TimerTextNew.text = minutes + ":" + seconds;

        // The best time is shown rounded to whole seconds.
        BestTimeNew.text = " " + Mathf.Round(BestTimeCounterNew);

        if (t > BestTimeCounterNew)
        {
            BestTimeCounterNew = t;
            // Saved on every frame that beats the best, so the best time keeps up during the run.
            PlayerPrefs.SetFloat("", BestTimeCounterNew);
        }
    }
}
