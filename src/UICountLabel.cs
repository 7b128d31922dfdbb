/*
 * A label that counts from its displayed number to a new target over a set time, formatting with
 * thousands separators and an optional dollar sign. SetValue records the start and target values
 * and restarts the single animation coroutine. PlayAnimation waits out the delay, then
 * interpolates each frame until the time is used up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UICountLabel : UILabel
{
    public long CurrentValue
    {
        get
        {
            // The getter returns the target, not the shown number, so a read during the animation
            // already gives the final value.
            return this.targetValue;
        }
        set
        {
            this.curvalue = value;
            // With dollar set, 1234567 displays as "$1,234,567".
            string text = string.Format("{0:n0}", this.curvalue);
            if (this.dollar)
            {
                this.text = "$" + text;
            }
            else
            {
                this.text = text;
            }
        }
    }

    public new void Start()
    {
        base.Start();
        this.CurrentValue = 0L;
    }

    public void SetValue(long value, float aniDelay = 0f, float duration = 0.5f)
    {
        // The animation starts from whatever number is shown now, so a call made mid-animation
        // continues smoothly from there.
        this.initValue = this.curvalue;
        this.targetValue = value;
        this.beginTime = Time.time;
        this.duration = duration;
        if (this.CurCoroutine != null)
        {
            base.StopCoroutine(this.CurCoroutine);
        }
        this.CurCoroutine = base.StartCoroutine(this.PlayAnimation(aniDelay));
    }

    private IEnumerator PlayAnimation(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        // The start time is reset after the delay, so the full duration runs after the wait.
        this.beginTime = Time.time;
        if (this.initValue == this.targetValue)
        {
            yield break;
        }
        float t;
        do
        {
            t = (Time.time - this.beginTime) / this.duration;
            // Mathf.Lerp clamps t to 1; for example, going from 0 to 1000 over 0.5 s shows 500 at
            // 0.25 s.
            this.CurrentValue = (long)Mathf.Lerp((float)this.initValue, (float)this.targetValue, t);
            yield return true;
        }
        while (t <= 1f);
        // The last pass can stop just short of the target because of the float cast, so the exact
        // target is set at the end.
        this.CurrentValue = this.targetValue;
        yield break;
    }

    public bool dollar;

    /// <summary>
    /// Overwritten on every SetValue, where the default is 0.5.
    /// </summary>
    private float duration = 0.6f;

    private long curvalue;

    private long targetValue;

    private long initValue;

    private float beginTime;

    private Coroutine CurCoroutine;
}
