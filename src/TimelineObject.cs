/*
 * Base for timeline parts, which show and hide by scaling their widget's transform rather than by
 * deactivating the object.
 */
using UnityEngine;

public class TimelineObject : MonoBehaviour
{
	private UIWidget widget;

	public UIWidget Widget
	{
		get
		{
			// The widget is looked up on first use and then cached.
			if (widget == null)
			{
				widget = base.GetComponent<UIWidget>();
			}
			return widget;
		}
	}

	public virtual void Show()
	{
		Widget.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public virtual void Hide()
	{
		// Only the Y scale drops to 0, so the widget collapses to no height.
		Widget.transform.localScale = new Vector3(1f, 0f, 1f);
	}

	/// <summary>
	/// Does nothing here, and subclasses override it to clear or hide their content.
	/// </summary>
	public virtual void Blank()
	{
	}
}
