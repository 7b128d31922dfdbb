using UnityEngine;

/// <summary>
/// The loading mark above the personal timeline, shown while a refresh pulled from the top is on
/// its way. It is hidden by alpha rather than deactivated, so the object keeps reaching the
/// CheckLoadingCollider trigger that starts the next pull.
/// </summary>
public class TimeLine_Loading : MonoBehaviour
{
	public UISprite spr_Loading;
	public UILabel lbl_Loading;

	void Awake()
	{
		ShowTimeLineLoading(false);
	}

	public void ShowTimeLineLoading(bool show)
	{
		float alpha = show ? 1f : 0f;
		spr_Loading.alpha = alpha;
		lbl_Loading.alpha = alpha;
	}
}
