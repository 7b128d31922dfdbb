/*
 * Animates a progress bar and its percent label towards a new value in steps of 0.05 per short
 * wait, then snaps both to the exact target. A new value stops any animation in progress and
 * starts again from the bar's current position.
 */
using System.Collections;
using UnityEngine;

public class ProgressWithLabel : MonoBehaviour
{
    public void SetProgressValue(int value)
    {
        // On an inactive object the call is dropped; the value is not stored for later.
        if (base.gameObject.activeInHierarchy)
        {
            if (this.coroutine != null)
            {
                base.StopCoroutine(this.coroutine);
                this.coroutine = null;
            }
            // The value is a percentage: 75 becomes 0.75.
            this.coroutine = base.StartCoroutine(this.ProgressBarAction((float)value * 0.01f));
        }
    }

    private IEnumerator ProgressBarAction(float dest)
    {
        float from = this.progressBar.value;
        float to = dest;
        if (from < to)
        {
            while (this.progressBar.value < to)
            {
                this.progressBar.value += 0.05f;
                // The label shows the rounded whole percent of the current bar value.
                this.label.text = Mathf.RoundToInt(this.progressBar.value * 100f).ToString("n0") + "%";
                yield return new WaitForSeconds(0.01f);
            }
            // Steps can overshoot (0.2 to 0.52 ends at 0.55), so the value and label are set
            // exactly at the end.
            this.progressBar.value = to;
            this.label.text = Mathf.RoundToInt(to * 100f).ToString("n0") + "%";
        }
        else
        {
            while (this.progressBar.value > to)
            {
                this.progressBar.value -= 0.05f;
                this.label.text = Mathf.RoundToInt(this.progressBar.value * 100f).ToString("n0") + "%";
                yield return new WaitForSeconds(0.01f);
            }
            this.progressBar.value = to;
            this.label.text = Mathf.RoundToInt(to * 100f).ToString("n0") + "%";
        }
        yield return 0;
        yield break;
    }

    public UIProgressBar progressBar;

    public UILabel label;

    private Coroutine coroutine;
}
