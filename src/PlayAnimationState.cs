/*
 * While enabled, restores the normal time scale whenever GameManager enters PlayAnimation.
 */
using UnityEngine;

/// <summary>
/// 主角在单局游戏中摔倒，进行演戏或者其他动作时。
/// </summary>
public class PlayAnimationState : MonoBehaviour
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
        if (state == GameState.PlayAnimation)
        {
            Time.timeScale = 1;
        }
    }
}
