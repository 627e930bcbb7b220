/*
 * Shows the time since Start as minutes:seconds, along with a rounded best time. Whenever the
 * current run passes the best, the new best is stored in PlayerPrefs under BestTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text TimerText;
    float StartTime;
    public Text BestTime;
    public float BestTimeCounter = 0;
    // Start is called before the first frame update
    void Start()
    {
        StartTime = Time.time;
        if (PlayerPrefs.HasKey("BestTime"))
        {
            BestTimeCounter = PlayerPrefs.GetFloat("BestTime");
        }
    }

    // Update is called once per frame
    void Update()
    {
        float t = Time.time - StartTime;

        // Seconds are not zero-padded: t = 125.456 shows as 2:5.46.
        string minutes = ((int)t / 60).ToString();
        string seconds = (t % 60).ToString("f2");

        TimerText.text = minutes + ":" + seconds;

        // This is drawn before the update below, so the shown best lags the run by one frame.
        BestTime.text = "BestTime " + Mathf.Round(BestTimeCounter);

        if (t > BestTimeCounter)
        {
            BestTimeCounter = t;
            PlayerPrefs.SetFloat("BestTime", BestTimeCounter);
        }
    }
}
