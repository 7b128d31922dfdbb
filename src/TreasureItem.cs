/*
 * One treasure slot in a season's list, showing the artifact's icon, name, description, bidder and
 * remaining bid time. A click on a filled slot goes to the season view. The season view toggles
 * this slot and deselects the others. Toggling opens or closes the shared select view and switches
 * the slot's background between its original color and the select color.
 */
using Log_ProtoBuf_Data;
using System;
using UnityEngine;

public class TreasureItem : MonoBehaviour
{
	public int index;

	public UIButton btn;

	public UISprite sprSlot;

	public UISprite sprIcon;

	public UILabel lblName;

	public UILabel lblDesc;

	public UILabel lblDetector;

	public UILabel lblRestTime;

	public UIProgressBar progressBar;

	public TreasureSelectView treasureSelectView;

	public TreasureSeasonView treasureSeasonView;

	private Color baseColor;

	private readonly Color selectColor = new Color(0.207f, 0.305f, 0.356f, 1f);

	private bool isSelect;

	private ArtifactBid curArtifact;

	private artifactTable.Row curInfo;

	private void Awake()
	{
		// The inspector color is saved here so that Deselect can restore it.
		baseColor = sprSlot.color;
		EventDelegate.Add(btn.onClick, new EventDelegate(this, "OnClickEvent"));
	}

	public void SetTreasure(ArtifactBid artifact, artifactTable.Row info)
	{
		curArtifact = artifact;
		curInfo = info;
		lblDetector.gameObject.SetActive(true);
		lblRestTime.gameObject.SetActive(true);
		lblDetector.text = artifact.biddingNick;
		sprIcon.spriteName = info.icon;
		lblName.text = info.name;
		// The description is a format string whose {0} gets the grade factor as a percentage. For
		// example, 0.15 becomes 15.
		lblDesc.text = string.Format(info.description, info.gradefactor * 100f);
		if (artifact.biddingComplete)
		{
			lblRestTime.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_BidComplete");
			return;
		}
		// An empty bidder nickname means nobody has bid yet, so both labels get their localized
		// placeholder texts and no time is computed.
		if (lblDetector.text == string.Empty)
		{
			lblDetector.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_NoDetector");
			lblRestTime.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_NoRestTime");
			return;
		}
		// The limit is converted from Java time to UTC and subtracted from the current UTC time,
		// giving the time left.
		TimeSpan timeSpan = new TimeSpan(QualalinLibrary.JavaToCSharpUTC(artifact.biddingLimitTime).Ticks - DateTime.UtcNow.Ticks);
		lblRestTime.text = string.Empty;
		if (timeSpan.Ticks > 0L)
		{
			// Days appear only when at least one full day remains. Hours appear when the total is
			// at least one hour and show the hour part only, not the total. Minutes are always
			// appended. For example, 1 day 2 hours 5 minutes gives the day, hour and minute parts
			// 1, 2 and 5, while 40 minutes gives minutes only.
			if (timeSpan.Days >= 1)
			{
				UILabel uILabel = lblRestTime;
				uILabel.text = uILabel.text + timeSpan.Days.ToString("N0") + "일 ";
			}
			if (timeSpan.TotalHours >= 1.0)
			{
				UILabel uILabel2 = lblRestTime;
				uILabel2.text = uILabel2.text + timeSpan.Hours.ToString("N0") + "시간 ";
			}
			UILabel uILabel3 = lblRestTime;
			uILabel3.text = uILabel3.text + timeSpan.Minutes + "분 ";
		}
		else
		{
			lblRestTime.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_BidComplete");
		}
	}

	public void Blank()
	{
		lblDetector.gameObject.SetActive(false);
		lblRestTime.gameObject.SetActive(false);
		sprIcon.spriteName = string.Empty;
		lblName.text = string.Empty;
		lblDesc.text = string.Empty;
		// With no artifact held, OnClickEvent ignores clicks on this slot.
		curArtifact = null;
	}

	public void OnClickEvent()
	{
		if (curArtifact == null)
		{
			return;
		}
		// The click goes through the season view so that every other slot is deselected first.
		treasureSeasonView.ControlItem(index);
	}

	public void Toggle()
	{
		// A second toggle on a selected slot closes the select view and restores the base color.
		if (isSelect)
		{
			treasureSelectView.Request_Close();
			Deselect();
			return;
		}
		// An empty slot still becomes selected, but the select view is opened only when an
		// artifact is held.
		if (curArtifact != null)
		{
			treasureSelectView.ShowSelectView(curArtifact, curInfo);
		}
		Select();
	}

	public void Select()
	{
		isSelect = true;
		sprSlot.color = selectColor;
	}

	public void Deselect()
	{
		isSelect = false;
		sprSlot.color = baseColor;
	}
}
