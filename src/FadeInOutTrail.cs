/*
 * Applies the same two-step tint fade, alpha 0 up to 0.5 and back to 0 on inspector timings, to
 * the object's renderer and to an optional TrailRenderer cached at start; both tweens call
 * TweenColor by message name.
 */
using UnityEngine;

public class FadeInOutTrail : MonoBehaviour
{
    public float fadeInTime;
    public float fadeInDuration;
    public float fadeOutTime;
    public float fadeOutDuration;

    TrailRenderer trail;


    void Start()
    {
        // Cached before the tweens start so TweenColor can use it on the first update; it stays
        // null when there is no trail, which the check in TweenColor allows.
        trail = GetComponent<TrailRenderer>();

        iTween.ValueTo(gameObject, iTween.Hash("from", new Color(0.5f, 0.5f, 0.5f, 0.0f), "to", new Color(0.5f, 0.5f, 0.5f, 0.5f), "onupdate", "TweenColor", "time", fadeInDuration, "delay", fadeInTime));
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

        if (trail)
        {
            trail.material.SetColor("_TintColor", c);
        }
    }
}
