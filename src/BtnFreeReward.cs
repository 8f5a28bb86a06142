/*
 * Runs a ten-minute cooldown on a free coin reward. A click grants 50 coins, plays a sound and
 * saves the click time to PlayerPrefs as a binary string. Every frame, Update measures the time
 * since that click to enable or disable the button and to swap the claim label with the countdown
 * label.
 */
using UnityEngine;

public class BtnFreeReward : MonoBehaviour
{
    public UILabel freeclicktimer;
    public UILabel freeclickclaimtext;
    public static System.DateTime lastclick;
    private System.TimeSpan timelimit;

    // Use this for initialization
    void Start()
    {
        timelimit = System.TimeSpan.FromSeconds(600);
        // With no saved key the default "0" parses to a zero-tick DateTime, so the cooldown has
        // long expired and the button starts enabled.
        lastclick = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("lastclicktime", "0")));
    }

    void OnClick()
    {
        ClaimFreeClick();
    }

    public void ClaimFreeClick()
    {
        int reward = 50;
        lastclick = System.DateTime.Now;
        PlayerPrefs.SetString("lastclicktime", System.DateTime.Now.ToBinary().ToString());
        DataManager.AddCoin(reward);

        Debug.Log("TODO: Might want to popup a dialog here");

        SoundManager.PlayGetCoinsSound();
    }

    // Update is called once per frame
    void Update()
    {
        System.DateTime now = System.DateTime.Now;
        System.TimeSpan sincelastclick = now.Subtract(lastclick);
        // Example: 130 seconds after a click, 600 − 130 = 470 seconds remain, shown as 00:07:50;
        // once negative, the countdown label is hidden.
        System.TimeSpan timeleft = timelimit - sincelastclick;
        freeclicktimer.text = string.Format("{0:00}:{1:00}:{2:00}", timeleft.Hours, timeleft.Minutes, timeleft.Seconds);

        if (timeleft.TotalSeconds > 0)
        {
            GetComponent<UIButton>().isEnabled = false;
            freeclickclaimtext.gameObject.SetActive(false);
            freeclicktimer.gameObject.SetActive(true);
        }
        else
        {
            GetComponent<UIButton>().isEnabled = true;
            freeclickclaimtext.gameObject.SetActive(true);
            freeclicktimer.gameObject.SetActive(false);
        }
    }
}
