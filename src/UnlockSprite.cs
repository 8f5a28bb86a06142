/*
 * When this object is destroyed, shows a full-screen ad and then the ready display.
 */
using UnityEngine;

public class UnlockSprite : MonoBehaviour
{

    void OnDestroy()
    {
        AD.Instance.ShowFullScreenAD();
        Display.ShowReady();
    }
}
