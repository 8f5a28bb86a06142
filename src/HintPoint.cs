/*
 * Plays a fade-from and a fade-to on its own object at start, and destroys that object two seconds
 * later.
 */
using UnityEngine;

public class HintPoint : MonoBehaviour
{
    void Start()
    {
        gameObject.FadeFrom(0f, 0.2f, 0f);
        gameObject.FadeTo(0f, 1f, 0.2f);
        Invoke("SelfDestroy", 2f);
    }

    void SelfDestroy()
    {
        Destroy(gameObject);
    }
}
