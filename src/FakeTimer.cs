/*
 * Shows a repeating two-hour countdown after a localized prefix. Start loads the period's start
 * time from PlayerPrefs, or saves the current time there on first run. Update shows the time left,
 * and when the period has elapsed it restarts it and saves the new start.
 */
using UnityEngine;

public class FakeTimer : MonoBehaviour
{
    public static System.DateTime starttime;
    private System.TimeSpan timelimit;

    public UILabel timertext;
	// Use this for initialization
	void Start ()
    {
        timelimit = System.TimeSpan.FromSeconds(7200);
        if (PlayerPrefs.HasKey("fakepacktimer"))
        {
            starttime = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("fakepacktimer", "0")));
        }
        else
        {
            starttime = System.DateTime.Now;
            PlayerPrefs.SetString("fakepacktimer", System.DateTime.Now.ToBinary().ToString());
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        System.DateTime now = System.DateTime.Now;
        System.TimeSpan sincelasttime = now.Subtract(starttime);
        // The frame that detects expiry clears the text, and the next frame counts down from the
        // full two hours again.
        if(sincelasttime > timelimit)
        {
            starttime = System.DateTime.Now;
            PlayerPrefs.SetString("fakepacktimer", System.DateTime.Now.ToBinary().ToString());
            timertext.text = string.Empty;
        }
        else
        {
            // Example: 1830 seconds elapsed leaves 5370 seconds, shown as 01:29:30.
            System.TimeSpan timeleft = timelimit - sincelasttime;
            timertext.text = string.Format(I2.Loc.ScriptLocalization.Get("LimitedTime") + " - {0:00}:{1:00}:{2:00}", timeleft.Hours, timeleft.Minutes, timeleft.Seconds);
        }
    }
}
