/*
 * Moves the gloves in FixedUpdate to follow the current touch, but only while the game is Playing
 * or PlayAnimation. The balls call CanBlock to switch the glove collider between solid and
 * trigger.
 */
using UnityEngine;

public class GlovesMove : MonoBehaviour
{
    public Vector3 offset;

    private Transform myTrans;
    // Use this for initialization
    void Start()
    {
        myTrans = transform;
    }

    void FixedUpdate()
    {
        ProcessPosition();
    }

    /// <summary>
    /// Soccer.OnEnterState passes true for Static and Moving balls and false otherwise; as a
    /// trigger the gloves stop blocking the ball physically.
    /// </summary>
    public void CanBlock(bool can)
    {
        if (can)
        {
            GetComponent<Collider>().isTrigger = false;
        }
        else
        {
            GetComponent<Collider>().isTrigger = true;
        }
    }

    private void ProcessPosition()
    {
        if (TouchManager.touchCount > 0)
        {
			if(GameManager.currentState == GameState.Playing || GameManager.currentState == GameState.PlayAnimation)
			{
				Vector3 pos = TouchManager.myTouch.touchPosition;
				// z = 2.8 is the depth in front of the camera at which ScreenToWorldPoint places
				// the touch.
				pos.z = 2.8f;
				pos = Camera.main.ScreenToWorldPoint(pos);
				pos.y = Mathf.Clamp(pos.y + offset.y, 0.3f, 2.35f);
				// Example: with Xmax 2.16 the x range is ±1.61, so the glove stays 0.55 inside
				// each post.
				pos.x = Mathf.Clamp(pos.x + offset.x, -(AutoAdjust.Xmax - 0.55f), AutoAdjust.Xmax - 0.55f);
				myTrans.position = pos;
			}
        }
    }
}
