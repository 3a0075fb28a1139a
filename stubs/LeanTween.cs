// Small replacement for the LeanTween tweening library, written from this project's calls: tweens run over the frames
// on an updater object that LeanTween creates the first time it is used (and again after a scene load).
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal float time, passed;
    internal Action<float> apply;
    internal Func<float, float> ease = t => t;
    internal Action onComplete;

    public LTDescr setEaseOutExpo()
    {
        ease = t => t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
        return this;
    }

    public LTDescr setEaseOutQuad()
    {
        ease = t => 1 - (1 - t) * (1 - t);
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween updater;
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        if (!updater)
        {
            tweens.Clear();
            updater = new GameObject("~LeanTween").AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr { target = target, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr delayedCall(float delayTime, Action callback) => Add(null, delayTime, null).setOnComplete(callback);

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.position;
        return Add(gameObject, time, t => gameObject.transform.position = from + (to - from) * t);
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        Transform transform = gameObject.transform;
        float from = transform.position.y;
        return Add(gameObject, time, t => transform.position = new Vector3(transform.position.x, from + (to - from) * t, transform.position.z));
    }

    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time)
    {
        Vector3 from = rectTransform.localScale;
        return Add(rectTransform.gameObject, time, t => rectTransform.localScale = from + (to - from) * t);
    }

    public static void cancel(RectTransform rectTransform) => tweens.RemoveAll(tween => tween.target == rectTransform.gameObject);

    void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tweens.Contains(tween))
            {
                continue;
            }
            if (tween.target is object && !tween.target)
            {
                tweens.Remove(tween);
                continue;
            }
            tween.passed += Time.deltaTime;
            float progress = Math.Min(1, tween.passed / tween.time);
            tween.apply?.Invoke(tween.ease(progress));
            if (progress >= 1)
            {
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
