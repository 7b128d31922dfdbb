using UnityEngine;

/// <summary>
/// The badge counting personal timeline entries not yet proceeded. TimeLineManager sends the count
/// after every change and switches the badge on while the timeline tab is shown; it is visible only
/// then, and only while the count is above 0.
/// </summary>
public class TimeLine_Notify : Singleton<TimeLine_Notify>
{
	public UISprite spr_Badge;
	public UILabel lbl_Count;

	bool isShow = false;
	int count = 0;

	void Awake()
	{
		UpdateBadge();
	}

	public void IsShowLabel(bool show)
	{
		isShow = show;
		UpdateBadge();
	}

	public void Refresh(int count)
	{
		this.count = count < 0 ? 0 : count;
		UpdateBadge();
	}

	void UpdateBadge()
	{
		lbl_Count.text = count.ToString("n0");

		float alpha = (isShow && count > 0) ? 1f : 0f;
		spr_Badge.alpha = alpha;
		lbl_Count.alpha = alpha;
	}
}
