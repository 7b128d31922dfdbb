/*
 * Runs one-second countdowns towards a UTC tick target and writes the remaining time into a label
 * in one of several localized formats. Each public setter stores the target and an optional notify
 * object, then swaps in one loop coroutine as the single CurTimer and stops any earlier one. Each
 * loop recomputes the remaining time from DateTime.UtcNow on every tick, so a paused loop shows
 * the correct time when it resumes. When the target passes, a loop sends "TimerFinished" to the
 * notify object. OnDisable and OnEnable pause and resume the stored coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
    public UILabel lbl_time;

    /// <summary>
    /// Scale tween replayed from its start on every tick of the treasure-bid countdown; the other
    /// loops do not use it.
    /// </summary>
    public TweenScale ts_bidLabel;

    /// <summary>
    /// Target moment in DateTime ticks (100 ns units), compared against DateTime.UtcNow.Ticks, so
    /// callers must pass a UTC-based tick value.
    /// </summary>
    private long targetTime;

    /// <summary>
    /// Label text that Loop_Timer_MinSec shows after expiry; null makes it show "..." instead.
    /// </summary>
    private string finishText;

    private TimeSpan count;

    private GameObject notifyTarget;

    /// <summary>
    /// The one countdown enumerator owned by this component; every setter replaces it, and OnEnable
    /// restarts the same object so its iterator state carries on.
    /// </summary>
    private IEnumerator CurTimer;

    private IEnumerator Loop_Timer()
    {
        while (true)
        {
            // A negative tick difference gives a negative TimeSpan; the label below is written
            // before the expiry test, so the last refresh happens on the tick that detects expiry.
            this.count = new TimeSpan(this.targetTime - DateTime.UtcNow.Ticks);
            // Only the Minutes and Seconds components go to the format, so whole hours are dropped
            // from the display (1 h 5 min shows as 5 minutes).
            this.lbl_time.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timer_Type001"), this.count.Minutes, this.count.Seconds);
            if (this.targetTime - DateTime.UtcNow.Ticks < 0L)
            {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
        if (this.notifyTarget != null)
        {
            // DontRequireReceiver keeps SendMessage from logging an error when no script on the
            // target has a TimerFinished method.
            this.notifyTarget.SendMessage("TimerFinished", SendMessageOptions.DontRequireReceiver);
        }
    }

    private IEnumerator Loop_DeadTimer()
    {
        while (true)
        {
            this.count = new TimeSpan(this.targetTime - DateTime.UtcNow.Ticks);
            // More than 24 hours left selects the days/hours/minutes format, otherwise
            // hours/minutes/seconds; for example 30 hours left shows Days=1, Hours=6, Minutes=0.
            if (this.count.TotalHours > 24.0)
            {
                this.lbl_time.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timer_Type002"), this.count.Days, this.count.Hours, this.count.Minutes);
            }
            else
            {
                this.lbl_time.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timer_Type003"), this.count.Hours, this.count.Minutes, this.count.Seconds);
            }
            if (this.targetTime - DateTime.UtcNow.Ticks < 0L)
            {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
        if (this.notifyTarget != null)
        {
            this.notifyTarget.SendMessage("TimerFinished", SendMessageOptions.DontRequireReceiver);
        }
    }

    private IEnumerator Loop_Timer_TreasureBid()
    {
        while (true)
        {
            this.count = new TimeSpan(this.targetTime - DateTime.UtcNow.Ticks);
            this.lbl_time.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timer_Type004"), new object[]
            {
                this.count.Days,
                this.count.Hours,
                this.count.Minutes,
                this.count.Seconds
            });
            // The countdown sound and the label pulse repeat on every tick, including the tick on
            // which expiry is detected.
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_countdown);
            this.ts_bidLabel.ResetToBeginning();
            this.ts_bidLabel.PlayForward();
            if (this.targetTime - DateTime.UtcNow.Ticks < 0L)
            {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
        if (this.notifyTarget != null)
        {
            this.notifyTarget.SendMessage("TimerFinished", SendMessageOptions.DontRequireReceiver);
        }
    }

    private IEnumerator Loop_Timer_MinSec()
    {
        while (true)
        {
            this.count = new TimeSpan(this.targetTime - DateTime.UtcNow.Ticks);
            // Unlike the other loops, expiry is checked before the label is written, so no
            // negative time is shown; the finish text then replaces it.
            if (this.targetTime - DateTime.UtcNow.Ticks < 0L)
            {
                break;
            }
            this.lbl_time.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timer_Type001"), this.count.Minutes, this.count.Seconds);
            yield return new WaitForSeconds(1f);
        }
        if (this.notifyTarget != null)
        {
            this.notifyTarget.SendMessage("TimerFinished", SendMessageOptions.DontRequireReceiver);
        }
        if (this.finishText != null)
        {
            this.lbl_time.text = this.finishText;
        }
        else
        {
            this.lbl_time.text = "...";
        }
    }

    private IEnumerator Loop_Timer_Shilbuild()
    {
        while (true)
        {
            this.count = new TimeSpan(this.targetTime - DateTime.UtcNow.Ticks);
            // Hours is the 0–23 component, so days beyond the first are not shown in this format.
            this.lbl_time.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timer_Type005"), this.count.Hours, this.count.Minutes, this.count.Seconds);
            if (this.targetTime - DateTime.UtcNow.Ticks < 0L)
            {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
        if (this.notifyTarget != null)
        {
            this.notifyTarget.SendMessage("TimerFinished", SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnDisable()
    {
        if (this.CurTimer != null)
        {
            // Only pauses the coroutine; CurTimer is kept so OnEnable can resume it.
            base.StopCoroutine(this.CurTimer);
        }
    }

    private void OnEnable()
    {
        if (this.CurTimer != null)
        {
            // Stopping first avoids running the same enumerator twice; a loop that already
            // finished just ends at once, because a completed iterator yields nothing more.
            base.StopCoroutine(this.CurTimer);
            base.StartCoroutine(this.CurTimer);
        }
    }

    public void Setting(long targetTime, GameObject go = null)
    {
        this.targetTime = targetTime;
        this.notifyTarget = go;
        // On an inactive object the target and the new countdown are stored but no coroutine
        // starts; OnEnable starts the stored countdown.
        if (base.gameObject.activeInHierarchy)
        {
            if (this.CurTimer != null)
            {
                base.StopCoroutine(this.CurTimer);
            }
            this.CurTimer = this.Loop_Timer();
            base.StartCoroutine(this.CurTimer);
        }
        else
        {
            this.CurTimer = this.Loop_Timer();
        }
    }

    /// <summary>
    /// Same start-or-store pattern as Setting, using the day/hour formats.
    /// </summary>
    public void SetDeadTimer(long targetTime, GameObject go = null)
    {
        this.targetTime = targetTime;
        this.notifyTarget = go;
        if (base.gameObject.activeInHierarchy)
        {
            if (this.CurTimer != null)
            {
                base.StopCoroutine(this.CurTimer);
            }
            this.CurTimer = this.Loop_DeadTimer();
            base.StartCoroutine(this.CurTimer);
        }
        else
        {
            this.CurTimer = this.Loop_DeadTimer();
        }
    }

    public void CountTreasureBid(long targetTime, GameObject go = null)
    {
        this.targetTime = targetTime;
        this.notifyTarget = go;
        if (base.gameObject.activeInHierarchy)
        {
            if (this.CurTimer != null)
            {
                base.StopCoroutine(this.CurTimer);
            }
            this.CurTimer = this.Loop_Timer_TreasureBid();
            base.StartCoroutine(this.CurTimer);
        }
        else
        {
            this.CurTimer = this.Loop_Timer_TreasureBid();
        }
    }

    /// <summary>
    /// finishText is stored with the target because Loop_Timer_MinSec reads it only after expiry.
    /// </summary>
    public void SetMinSec(long targetTime, GameObject go = null, string finishText = null)
    {
        this.targetTime = targetTime;
        this.notifyTarget = go;
        this.finishText = finishText;
        if (base.gameObject.activeInHierarchy)
        {
            if (this.CurTimer != null)
            {
                base.StopCoroutine(this.CurTimer);
            }
            this.CurTimer = this.Loop_Timer_MinSec();
            base.StartCoroutine(this.CurTimer);
        }
        else
        {
            this.CurTimer = this.Loop_Timer_MinSec();
        }
    }

    public void CountShilbuild(long targetTime, GameObject go = null)
    {
        this.targetTime = targetTime;
        this.notifyTarget = go;
        if (base.gameObject.activeInHierarchy)
        {
            if (this.CurTimer != null)
            {
                base.StopCoroutine(this.CurTimer);
            }
            this.CurTimer = this.Loop_Timer_Shilbuild();
            base.StartCoroutine(this.CurTimer);
        }
        else
        {
            this.CurTimer = this.Loop_Timer_Shilbuild();
        }
    }
}
