/*
 * Tilts the gloves about z in proportion to their x position, reaching 45 degrees at
 * ±AutoAdjust.Xmax.
 */
using UnityEngine;

public class GlovesRotate : MonoBehaviour
{
    private Transform myTrans;

    void Start()
    {
        myTrans = transform;
    }

    void FixedUpdate()
    {
        ProcessRotation();
    }

    private void ProcessRotation()
    {
        // Example: x = 1.08 with Xmax 2.16 gives -22.5 degrees; the minus sign tilts gloves on the
        // right negatively.
        myTrans.eulerAngles = new Vector3(myTrans.eulerAngles.x, myTrans.eulerAngles.y, -myTrans.position.x / (AutoAdjust.Xmax) * 45);
    }
}
