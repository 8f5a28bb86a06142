/*
 * While enabled, listens for GameManager state changes. On entering NotStart it restores normal
 * time, shows a full-screen ad on every entry except the first, then resets GameManager.
 */
using UnityEngine;

/// <summary>
/// 一局游戏开始前玩家处于的状态
/// </summary>
public class NotStartState : MonoBehaviour
{

    /// <summary>
    /// Because it is static, the first entry is skipped only once per app run, not once per
    /// instance.
    /// </summary>
    static bool isFirstTime = true;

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
        if (state == GameState.NotStart)
        {
            Time.timeScale = 1;

            if (isFirstTime)
            {
                isFirstTime = false;
            }
            else
            {
                AD.Instance.ShowFullScreenAD();
            }

            GameManager.Reset();
        }
    }
}
