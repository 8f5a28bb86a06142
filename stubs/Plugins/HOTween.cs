// Stand-in for HOTween (Holoville.HOTween): To() really tweens a Vector3 property (e.g. Transform.position),
// ticked from Engine.FrameUpdate on scaled or unscaled time.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseInQuad, EaseOutQuart }

    public enum UpdateType { Update, TimeScaleIndependentUpdate }

    public class TweenParms
    {
        internal string prop;
        internal Vector3 endValue;
        internal float delay, timeScale = 1f;
        internal EaseType ease = EaseType.EaseOutQuart;
        internal UpdateType updateType;   // Update (scaled time) by default

        public TweenParms Prop(string propName, Vector3 endVal) { prop = propName; endValue = endVal; return this; }
        public TweenParms Delay(float seconds) { delay = seconds; return this; }
        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
        public TweenParms UpdateType(UpdateType type) { updateType = type; return this; }
        public TweenParms TimeScale(float scale) { timeScale = scale; return this; }
    }

    public static class HOTween
    {
        class Tween
        {
            public object target;
            public PropertyInfo property;
            public TweenParms parms;
            public float duration, elapsed;
            public bool started;
            public Vector3 start;
        }

        static readonly List<Tween> tweens = new List<Tween>();

        static HOTween()
        {
            Engine.FrameUpdate += Tick;
            Engine.Resetting += tweens.Clear;
        }

        // A new tween of the same target's same property replaces the running one.
        public static void To(object target, float duration, TweenParms parms)
        {
            tweens.RemoveAll(t => t.target == target && t.parms.prop == parms.prop);
            // Only a Vector3 property can be tweened: the first tick casts its value to Vector3,
            // whereas HOTween also tweens floats, colours and other types. To returns nothing
            // here, whereas HOTween's To returns the Tweener.
            tweens.Add(new Tween { target = target, property = target.GetType().GetProperty(parms.prop), parms = parms, duration = duration });
        }

        static void Tick()
        {
            foreach (Tween t in tweens.ToArray())
            {
                Object o = t.target as Object;
                if ((object)o != null && o == null)
                {
                    tweens.Remove(t);   // target destroyed
                    continue;
                }
                float dt = t.parms.updateType == UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
                t.elapsed += dt * t.parms.timeScale;
                if (t.elapsed < t.parms.delay)
                {
                    continue;
                }
                if (!t.started)
                {
                    t.started = true;
                    t.start = (Vector3)t.property.GetValue(t.target);
                }
                float p = t.duration > 0f ? Mathf.Clamp01((t.elapsed - t.parms.delay) / t.duration) : 1f;
                float e = t.parms.ease == EaseType.EaseInQuad ? p * p : 1f - (1f - p) * (1f - p) * (1f - p) * (1f - p);
                t.property.SetValue(t.target, t.start + (t.parms.endValue - t.start) * e);
                if (p >= 1f)
                {
                    tweens.Remove(t);
                }
            }
        }
    }
}
