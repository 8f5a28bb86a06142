/*
 * On start, queues a fade up from alpha 0 and a fade back to 0, both timed by the inspector
 * fields.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
   public float fadeInTime;
   public float fadeInDuration;
    public float fadeOutTime;
    public float fadeOutDuration;


    void Start()
    {
        gameObject.FadeFrom(0, fadeInDuration, fadeInTime);
        gameObject.FadeTo(0, fadeOutDuration, fadeOutTime);
    }
}
