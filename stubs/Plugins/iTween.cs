// Stand-in for iTween: ValueTo and the FadeFrom/FadeTo extensions, each tween an iTween component on its
// target that runs on scaled time (Time.deltaTime) and dies with it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    object from, to;
    float time, delay, elapsed;
    string onUpdate, onComplete;
    Renderer[] fadeRenderers;   // set for fades: from/to are alphas (to == null: each renderer's own alpha)
    float[] startAlphas;
    bool started;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            h[args[i]] = args[i + 1];
        }
        return h;
    }

    // from/to: int, float or Color; "onupdate" gets the current value every frame, "oncomplete" comes at the end.
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween t = Add(target, args["time"], args["delay"]);
        t.from = args["from"];
        t.to = args["to"];
        t.onUpdate = args["onupdate"] as string;
        t.onComplete = args["oncomplete"] as string;
    }

    internal static void Fade(GameObject target, float alpha, float time, float delay, bool fromAlpha)
    {
        iTween t = Add(target, time, delay);
        t.fadeRenderers = target.GetComponentsInChildren<Renderer>();
        if (fromAlpha)
        {
            // Jump to alpha now, then go back to each renderer's original alpha.
            t.startAlphas = new float[t.fadeRenderers.Length];
            for (int i = 0; i < t.fadeRenderers.Length; i++)
            {
                t.startAlphas[i] = t.fadeRenderers[i].material.color.a;
            }
            t.SetAlpha(alpha, null);
            t.from = alpha;
        }
        else
        {
            t.to = alpha;
        }
    }

    static iTween Add(GameObject target, object time, object delay)
    {
        iTween t = target.AddComponent<iTween>();
        t.time = time == null ? 1f : System.Convert.ToSingle(time);
        t.delay = delay == null ? 0f : System.Convert.ToSingle(delay);
        return t;
    }

    void Update()
    {
        if (from == null && fadeRenderers == null)
        {
            Destroy(this);  // a copy made by Instantiate carries no tween
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!started)
        {
            started = true;
            if (fadeRenderers != null && startAlphas == null)
            {
                // FadeTo starts from the alpha each renderer has when the delay is over.
                startAlphas = new float[fadeRenderers.Length];
                for (int i = 0; i < fadeRenderers.Length; i++)
                {
                    startAlphas[i] = fadeRenderers[i] ? fadeRenderers[i].material.color.a : 0f;
                }
            }
        }
        float p = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
        if (fadeRenderers != null)
        {
            SetAlpha(p, startAlphas);
        }
        else if (onUpdate != null)
        {
            gameObject.SendMessage(onUpdate, Lerp(from, to, p), SendMessageOptions.DontRequireReceiver);
        }
        if (p >= 1f)
        {
            if (onComplete != null)
            {
                gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
            }
            Destroy(this);
        }
    }

    // Fades: with starts == null sets every alpha to a; else lerps each renderer between from/to and its own alpha.
    void SetAlpha(float a, float[] starts)
    {
        for (int i = 0; i < fadeRenderers.Length; i++)
        {
            if (!fadeRenderers[i])
            {
                continue;
            }
            float v = a;
            if (starts != null)
            {
                float f = to != null ? starts[i] : (float)from;
                float e = to != null ? (float)to : starts[i];
                v = f + (e - f) * a;
            }
            Color c = fadeRenderers[i].material.color;
            fadeRenderers[i].material.color = new Color(c.r, c.g, c.b, v);
        }
    }

    static object Lerp(object a, object b, float p)
    {
        if (a is Color)
        {
            Color x = (Color)a, y = (Color)b;
            return new Color(x.r + (y.r - x.r) * p, x.g + (y.g - x.g) * p, x.b + (y.b - x.b) * p, x.a + (y.a - x.a) * p);
        }
        float f = System.Convert.ToSingle(a), v = f + (System.Convert.ToSingle(b) - f) * p;
        return a is int ? (object)Mathf.RoundToInt(v) : v;
    }
}

public static class iTweenExtensions
{
    public static void FadeFrom(this GameObject go, float alpha, float time, float delay)
    {
        iTween.Fade(go, alpha, time, delay, true);
    }

    public static void FadeTo(this GameObject go, float alpha, float time, float delay)
    {
        iTween.Fade(go, alpha, time, delay, false);
    }
}
