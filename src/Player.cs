using UnityEngine;

public class Player : MonoBehaviour
{
    public Animation playerAnimation;
    /// <summary>
    /// delayTime is not read by any code.
    /// </summary>
    public float delayTime;

    void Start()
    {
    }

    void PlayAnim()
    {
        playerAnimation.Play();
    }

    void SelfDestroy()
    {
    }

}
