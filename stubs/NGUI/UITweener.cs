// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenScale, TweenPosition, TweenRotation,
// TweenColor) and UISpriteAnimation. A tween waits to be played, as the scene's do; played, it
// runs from 'from' to 'to' over 'duration' seconds of game time after 'delay', then disables
// itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public float delay;
    public float duration = 1f;
    float factor;
    bool started;
    float startTime;

    protected UITweener()
    {
        enabled = false;
    }

    void Update()
    {
        if (!started)
        {
            started = true;
            startTime = Time.time + delay;
        }
        if (Time.time < startTime)
            return;
        factor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (factor >= 1f)
        {
            factor = 1f;
            OnUpdate(factor);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        OnUpdate(factor);
    }

    public void PlayForward()
    {
        enabled = true;
    }

    // back to the start, with the value set there
    public void ResetToBeginning()
    {
        started = false;
        factor = 0f;
        OnUpdate(factor);
    }

    public void AddOnFinished(EventDelegate del)
    {
        EventDelegate.Add(onFinished, del);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    float own = 1f;

    // the widget or panel on this object, else the first below it
    UIRect Target
    {
        get
        {
            UIRect rect = GetComponent<UIRect>();
            return rect != null ? rect : gameObject.GetComponentInChildren<UIRect>();
        }
    }

    public float value
    {
        get { UIRect rect = Target; return rect != null ? rect.alpha : own; }
        set
        {
            own = value;
            UIRect rect = Target;
            if (rect != null)
                rect.alpha = value;
        }
    }

    protected override void OnUpdate(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Vector3.Lerp(from, to, factor);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Vector3.Lerp(from, to, factor);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localEulerAngles = Vector3.Lerp(from, to, factor);
    }
}

// the colour the scene's tween would run through is not known; it keeps the one set
public class TweenColor : UITweener
{
    public Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
        set
        {
            UIWidget w = GetComponent<UIWidget>();
            if (w != null)
                w.color = value;
        }
    }

    protected override void OnUpdate(float factor)
    {
    }
}

// steps a sprite through the frames named namePrefix + number; the atlas is blank, so the
// first frame is the prefix's own
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] string mPrefix = "";

    public string namePrefix
    {
        get { return mPrefix; }
        set { mPrefix = value; }
    }

    public void ResetToBeginning()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null)
            sprite.spriteName = mPrefix;
    }
}
