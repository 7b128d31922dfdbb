/*
 * Shared loading overlay with a reference count: each ShowPanel adds one, and the panel hides only
 * when matching HidePanel calls bring the count to zero.
 */
using UnityEngine;

public class LoadingPanel : Singleton<LoadingPanel>
{
    public UIPanel panel;

    /// <summary>
    /// Other code reads this count; GestureSlide ignores swipes while it is above zero.
    /// </summary>
    public int waiting;

    public void ShowPanel()
    {
        if (this.panel.alpha == 0f)
        {
            this.panel.alpha = 1f;
        }
        this.waiting++;
    }

    public void HidePanel()
    {
        this.waiting--;
        if (this.waiting <= 0)
        {
            // Clamping to zero keeps extra HidePanel calls from making the next ShowPanel
            // insufficient.
            this.waiting = 0;
            this.panel.alpha = 0f;
        }
    }
}
