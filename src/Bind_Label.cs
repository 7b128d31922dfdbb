/*
 * Shows a value as label text: strings as they are, ints and shorts at once with digit grouping,
 * and longs by animating from the previous target to the new one. SetValue records the start and
 * end, stops any running animation and starts PlayAnimation. PlayAnimation eases the displayed
 * number through the CurrentValue setter and finishes on the exact target.
 */
using Log_ProtoBuf_Data;
using System.Collections;
using UnityEngine;

public class Bind_Label : UILabel
{

    long curvalue = 0;
    float beginTime = 0.0f;
    float duration = 0.6f;
    long initValue;
    long targetValue;


    IEnumerator CurEnumerator;

    public void UpdateData(object data)
    {
        // Only string, int, long and short change the text; any other type is ignored, and null
        // data throws on GetType.
        if (data.GetType() == typeof(string))
        {
            this.text = ((string)data);
        }
        else if (data.GetType() == typeof(int))
        {
            this.text = ((int)data).ToString("N0");
        }
        else if (data.GetType() == typeof(long))
        {
			SetValue((long)data);
        }
        else if (data.GetType() == typeof(short))
        {
            this.text = ((short)data).ToString("N0");
        }
    }

    public long CurrentValue
    {
        get
        {
            // Returns the last requested target, not the number on screen, so a SetValue call made
            // mid-animation starts from the old target.
            return targetValue;
        }

        set
        {
            curvalue = value;
            string text = string.Format("{0:n0}", curvalue);
            this.text = text;
        }
    }

    IEnumerator PlayAnimation(float delay = 0.0f)
    {

        // 딜레이 만큼 지연
        yield return new WaitForSeconds(delay);

        // The start time is taken after the delay so the delay doesn't shorten the easing; with
        // duration 0.6, after 0.3 s t is 0.5 and SmoothStep gives the midpoint, 500 when going
        // from 0 to 1000.
        beginTime = Time.time;
        float t;

        do
        {
            t = (Time.time - beginTime) / duration;
            CurrentValue = (long)Mathf.SmoothStep(initValue, targetValue, t);
            yield return true;
        } while (t <= 1f);

        CurrentValue = targetValue;
    }

    public void SetValue(long value, float aniDelay = 0.0f, float duration = 0.6f)
    {
        initValue = CurrentValue;
        targetValue = value;
        beginTime = Time.time;

        this.duration = duration;

        if (CurEnumerator != null)
        {
            StopCoroutine(CurEnumerator);
        }

        CurEnumerator = PlayAnimation(aniDelay);
        StartCoroutine(CurEnumerator);
    }

}
