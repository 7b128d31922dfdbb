/*
 * Shows an artifact's bid panel with its bid buttons disabled at start. When enabled, it starts a
 * countdown timer and a coroutine. Once per second the coroutine sets a progress bar to the
 * fraction of a fixed start-to-end window that is still left.
 */
using System;
using System.Collections;
using UnityEngine;

public class TreasureViewer : MonoBehaviour
{
	public UISprite spr_Artifact;

	public UILabel lbl_ArtifactName;

	public UILabel lbl_ArtifactDesc;

	public UILabel[] lbl_Discoverer;

	public UILabel lbl_Time;

	public UILabel[] lbl_state;

	public UILabel lbl_BidGold_BtnTitle;

	public UILabel lbl_BidGold_Value;

	public UILabel lbl_BidItem_BtnTitle;

	public UILabel lbl_BidItem_Count;

	public UISprite spr_BidItem_Icon;

	public Symbol symbol_Discoverer;

	public UIButton btn_bidItem;

	public UIButton btn_bidGold;

	public UIProgressBar progress_Time;

	public CountdownTimer countdownTimer;

	private readonly DateTime dt_start = new DateTime(2016, 5, 16, 3, 0, 0);

	private readonly DateTime dt_end = new DateTime(2016, 6, 16, 3, 0, 0);

	private void Start()
	{
		btn_bidItem.isEnabled = false;
		btn_bidGold.isEnabled = false;
	}

	private void OnEnable()
	{
		TimeSpan timeSpan = new TimeSpan(dt_end.Ticks);
		// The end date's raw tick count is passed as the countdown value.
		countdownTimer.CountTreasureBid(timeSpan.Ticks, base.gameObject);
		StartCoroutine(Timer());
	}

	private IEnumerator Timer()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			// This works out to the end minus now, which is the time left. For example, halfway
			// through the window gives a value of 0.5, and the bar drops toward 0 as the end
			// nears.
			TimeSpan cur = new TimeSpan(dt_end.Ticks - dt_start.Ticks - (DateTime.UtcNow.Ticks - dt_start.Ticks));
			TimeSpan length = new TimeSpan(dt_end.Ticks - dt_start.Ticks);
			double v = cur.TotalSeconds / length.TotalSeconds;
			progress_Time.value = (float)v;
		}
	}

	public void TimerFinished()
	{
	}
}
