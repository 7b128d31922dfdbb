/*
 * Moves a UI entry into the FloatingActionButton table and makes it visible and clickable, or
 * hides and disables it and puts it back under uiRoot.
 */
using UnityEngine;

public class FabContentItem : MonoBehaviour {

    public FabDistrict district;
    public int part;
    public Transform tm;
    public UIWidget widget;
    public UIButton button;
    public UISprite sprite;
    public UILabel label;
    public UIRoot uiRoot;

    public void AddFab()
    {
        // After reparenting, scale and position are reset so the table's layout places the entry
        // at its normal size.
        tm.parent = Singleton<FloatingActionButton>.instance.table.transform;
        tm.localScale = new Vector3(1, 1, 1);
        tm.localPosition = new Vector3(0, 0, 0);

        widget.alpha = 1;
        button.enabled = true;

    }

    public void RemoveFab()
    {
        button.enabled = false;
        widget.alpha = 0;

        tm.parent = uiRoot.transform;
    }
}
