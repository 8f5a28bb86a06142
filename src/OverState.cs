/*
 * While enabled, handles entry into the Over state by showing the banner and full-screen ads and
 * clearing GameManager's label sprites.
 */
using UnityEngine;

/// <summary>
/// 死亡结束 ，游戏处于不可操作状态，黑幕覆盖之上
/// </summary>
public class OverState : MonoBehaviour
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
        if (state == GameState.Over)
        {
            AD.Instance.ShowADBanner();
            AD.Instance.ShowFullScreenAD();
            GameManager.ClearAllLabelSprite();
        }
    }
}
