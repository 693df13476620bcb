// Stand-in for the LeanTween plug-in (not LeanTween): a tween moves an object's scale or local
// position over frames along its ease, in scaled time unless told otherwise, and calls its
// callback at the end. A hidden object kept across levels runs the tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack, easeInBack, easeOutElastic }

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal bool scale, unscaled;
    internal float time, passed;
    internal LeanTweenType ease;
    internal Action done;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { unscaled = useUnScaledTime; return this; }
    public LTDescr setOnComplete(Action onComplete) { done = onComplete; return this; }

    internal float Eased(float t)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case LeanTweenType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
            case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
            case LeanTweenType.easeOutElastic:
                return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
            default: return t;
        }
    }
}

public class LeanTween : MonoBehaviour
{
    static List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, gameObject.transform.localScale, to, time, true); }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, gameObject.transform.localPosition, to, time, false); }
    public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => ReferenceEquals(t.target, gameObject)); }

    static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, bool scale)
    {
        if (runner == null)
        {
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
            DontDestroyOnLoad(runner.gameObject);
        }
        LTDescr d = new LTDescr { target = target, from = from, to = to, time = time, scale = scale };
        tweens.Add(d);
        return d;
    }

    void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            if (!d.target) { tweens.Remove(d); continue; }
            d.passed += d.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float k = d.Eased(Math.Min(1, d.passed / d.time));
            Vector3 v = d.from + (d.to - d.from) * k;
            if (d.scale) d.target.transform.localScale = v; else d.target.transform.localPosition = v;
            if (d.passed < d.time) continue;
            tweens.Remove(d);
            if (d.done != null) d.done();
        }
    }
}
