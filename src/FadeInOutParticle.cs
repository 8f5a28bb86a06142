/*
 * On start, queues two value tweens on the tint colour, alpha 0 to 0.5 and then 0.5 back to 0,
 * each delayed by its own time field; every update passes the current colour to TweenColor by
 * message name.
 */
using UnityEngine;

public class FadeInOutParticle : MonoBehaviour
{
    public float fadeInTime;
    public float fadeInDuration;
    public float fadeOutTime;
    public float fadeOutDuration;


    void Start()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", new Color(0.5f, 0.5f, 0.5f, 0.0f), "to", new Color(0.5f, 0.5f, 0.5f, 0.5f), "onupdate", "TweenColor", "time", fadeInDuration, "delay", fadeInTime));
        // This runs alongside the first tween if fadeOutTime is earlier than fadeInTime plus
        // fadeInDuration; with 0, 1 and 2 the tint holds at 0.5 from one second to two.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Color(0.5f, 0.5f, 0.5f, 0.5f), "to", new Color(0.5f, 0.5f, 0.5f, 0.0f), "onupdate", "TweenColor", "time", fadeOutDuration, "delay", fadeOutTime));
    }

    void TweenColor(Color c)
    {
        if (GetComponent<ParticleSystem>())
        {
            GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_TintColor", c);
        }

        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().material.SetColor("_TintColor", c);
        }
    }
}
