/*
 * Shows a tier as a count of visible sprites and asks the table to lay them out again. Any
 * exception is swallowed, so a failure partway leaves the earlier sprites already switched and
 * skips the reposition.
 */
using UnityEngine;

public class TierMark : MonoBehaviour
{
    public void SetTierMark(int tier)
    {
        try
        {
            for (int i = 0; i < this.tiersprs.Length; i++)
            {
                // Sprites below the tier index are shown: tier 3 of 5 activates indices 0–2.
                if (i < tier)
                {
                    this.tiersprs[i].gameObject.SetActive(true);
                }
                else
                {
                    this.tiersprs[i].gameObject.SetActive(false);
                }
            }
            // Marks the table to lay out again so the visible marks close up.
            this.table.repositionNow = true;
        }
        catch
        {
        }
    }

    public void BlankTierMark()
    {
        try
        {
            for (int i = 0; i < this.tiersprs.Length; i++)
            {
                this.tiersprs[i].gameObject.SetActive(false);
            }
        }
        catch
        {
        }
    }

    public UISprite[] tiersprs;

    public UITable table;
}
