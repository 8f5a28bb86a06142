/*
 * On entering Pause, nearly freezes scaled time, shows the banner and full-screen ads and clears
 * GameManager's label sprites.
 */
using UnityEngine;

/// <summary>
/// 游戏暂停时玩家所处的状态
/// </summary>
public class PauseState : MonoBehaviour
{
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
        if (state == GameState.Pause)
        {
            // Uses a tiny positive scale rather than 0.
            Time.timeScale = 0.00000000001f;
            AD.Instance.ShowADBanner();
            AD.Instance.ShowFullScreenAD();
            GameManager.ClearAllLabelSprite();
        }
    }
}
