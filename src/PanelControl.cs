/*
 * Shows and hides a UI panel in one of two ways: OnOff toggles the whole object, and FlyInOut
 * slides it between its starting position and a point 2.1 units away. For FlyInOut, Awake records
 * the start and moves the panel to the offset at once, so the panel stays hidden until Show. The
 * tweens ignore the time scale, so panels still move while the game is nearly frozen. Showed
 * reflects the last call, not whether a tween has finished.
 */
using UnityEngine;
using Holoville.HOTween;

public enum UIMoveDirection
{
    Up,
    Down,
    Left,
    Right
}
public enum UIMoveStyle
{
    OnOff,
    FlyInOut
}
/// <summary>
/// 风格分两种 开关 和 飞入飞出
/// </summary>
public class PanelControl : MonoBehaviour
{
    public UIMoveStyle moveStyle;
    public float showTime;
    public float showDelayTime;
    public float hideDelayTime;
    public UIMoveDirection direction;

    Vector3 originalPos;
    Vector3 targetPos;
    Transform myTrans;
    bool showed;
    public bool Showed { get { return showed; } }

    void Awake()
    {
        myTrans = transform;
        originalPos = myTrans.position;

        if (moveStyle == UIMoveStyle.FlyInOut)
        {
            switch (direction)
            {
                case UIMoveDirection.Up:
                    // Moves the transform and stores the new point in one step; from (0,0,0) with
                    // Left, the position and targetPos both become (-2.1,0,0).
                    targetPos = myTrans.position += Vector3.up * 2.1f;
                    break;

                case UIMoveDirection.Down:
                    targetPos = myTrans.position += Vector3.down * 2.1f;
                    break;

                case UIMoveDirection.Left:
                    targetPos = myTrans.position += Vector3.left * 2.1f;
                    break;

                case UIMoveDirection.Right:
                    targetPos = myTrans.position += Vector3.right * 2.1f;
                    break;

                default:
                    break;
            }
        }

    }

    public void Show()
    {
        switch (moveStyle)
        {
            case UIMoveStyle.OnOff:
                gameObject.SetActiveRecursively(true);
                break;

            case UIMoveStyle.FlyInOut:
                // Eases back to the recorded start after showDelayTime.
                HOTween.To(myTrans, showTime, new TweenParms()
                    .Prop("position", originalPos)
                    .Delay(showDelayTime)
                    .Ease(EaseType.EaseOutQuart)
                    .UpdateType(UpdateType.TimeScaleIndependentUpdate)
                    .TimeScale(1f));
                break;

            default:
                break;
        }
        showed = true;
    }

    public void Hide()
    {
        switch (moveStyle)
        {
            case UIMoveStyle.OnOff:
                // Skips the call if the object has already been destroyed.
                if (gameObject)
                {
                    gameObject.SetActiveRecursively(false);
                }
                break;

            case UIMoveStyle.FlyInOut:
                // Hide reuses showTime as its duration but uses its own delay and an ease-in
                // curve.
                HOTween.To(myTrans, showTime, new TweenParms()
                    .Prop("position", targetPos)
                    .Delay(hideDelayTime)
                    .Ease(EaseType.EaseInQuad)
                    .UpdateType(UpdateType.TimeScaleIndependentUpdate)
                    .TimeScale(1f));
                break;

            default:
                break;
        }
        showed = false;
    }

    void Deactive()
    {
        gameObject.SetActiveRecursively(false);
    }
}
