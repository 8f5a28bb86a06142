/*
 * On entering Playing, restores the time scale, hides the banner ad and enables one of the two
 * soccer managers according to DataManager.mode. It then hides the HUD element that mode does not
 * use.
 */
using UnityEngine;

/// <summary>
/// 正在进行单局游戏时,可以操作角色
/// </summary>
public class PlayingState : MonoBehaviour
{
    public SoccerManagerArcade mySoccerManagerArcade;
    public SoccerManagerEndless mySoccerManagerEndless;

    public GameObject lifeLabel;

    public GameObject levelBar;

    void OnEnable()
    {
        GameManager.OnEnterState += OnEnterState;
    }

    void OnDisable()
    {
        GameManager.OnEnterState -= OnEnterState;
    }

    void OnEnterState(GameState state)
    {
        if (state == GameState.Playing)
        {
            Time.timeScale = 1;
            AD.Instance.HideADBanner();

            // Any mode other than Arcade or Endless leaves both managers and both HUD elements as
            // they were.
            switch (DataManager.mode)
            {
                case GameMode.Arcade:
                    mySoccerManagerArcade.enabled = true;
                    mySoccerManagerEndless.enabled = false;

                    // Invoke counts scaled time, so it depends on the time scale being set to 1
                    // above; Arcade hides the level bar and Endless hides the life label.
                    Invoke("DisableLevelBar", 0.01f);
                    break;
                case GameMode.Endless:
                    mySoccerManagerArcade.enabled = false;
                    mySoccerManagerEndless.enabled = true;

                    Invoke("DisableLifeLabel", 0.01f);
                    break;
                default:
                    break;
            }

            print(DataManager.mode);
        }
    }


    void DisableLevelBar()
    {
        levelBar.SetActive(false);
    }

    void DisableLifeLabel()
    {
        lifeLabel.SetActive(false);
    }
}
