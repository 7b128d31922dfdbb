using System;
using System.Collections;
using UnityEngine;
using Log_ProtoBuf_Data;

/// <summary>
/// Detail popup of the artifact picked in the treasure season list: who holds the bid, how long
/// the bid runs, and a button to bid on it.
/// </summary>
public class TreasureSelectView : PopUpPanel
{
	public UISprite sprBg;
	public UISprite spr_icon;
	public TierEdge tierEdge;
	public UILabel lbl_name;
	public UILabel lbl_desc;
	public UILabel lbl_detector;
	public UILabel lbl_restTime;
	public UIButton btn_bid;

	private ArtifactBid curArtifact;
	private artifactTable.Row curInfo;
	private Coroutine timerCoroutine;

	void Awake()
	{
		sprBg.alpha = 0f;
		EventDelegate.Add(btn_bid.onClick, new EventDelegate(this, "OnClickBid"));
	}

	public void ShowSelectView(ArtifactBid artifact, artifactTable.Row info)
	{
		curArtifact = artifact;
		curInfo = info;

		if (!isOpen)
		{
			Request_Open();
		}

		Refresh();
	}

	public override void Open_Panel()
	{
		base.Open_Panel();
		sprBg.alpha = 1f;
	}

	public override void Close_Panel(bool isEffect = true)
	{
		base.Close_Panel(isEffect);
		sprBg.alpha = 0f;
		StopTimer();
		curArtifact = null;
		curInfo = null;
	}

	private void Refresh()
	{
		spr_icon.spriteName = curInfo.icon;
		tierEdge.SetTierEdge(curInfo.tier);
		lbl_name.text = curInfo.name;
		// Same reading as the list entry: gradefactor goes into the description as a percentage.
		lbl_desc.text = string.Format(curInfo.description, curInfo.gradefactor * 100f);

		if (string.IsNullOrEmpty(curArtifact.biddingNick))
		{
			lbl_detector.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_NoDetector");
		}
		else
		{
			lbl_detector.text = curArtifact.biddingNick;
		}

		StopTimer();
		timerCoroutine = StartCoroutine(CountRestTime());
	}

	/// <summary>
	/// Redraws the time left every second. Bidding stays open while nobody holds the bid or the
	/// limit has not passed, and never for the player who already holds it.
	/// </summary>
	private IEnumerator CountRestTime()
	{
		int myId = Singleton<TheLog_DataManager>.instance.Data_UserInfo.id.Value;

		while (curArtifact != null)
		{
			if (curArtifact.biddingComplete)
			{
				lbl_restTime.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_BidComplete");
				btn_bid.isEnabled = false;
				break;
			}

			if (string.IsNullOrEmpty(curArtifact.biddingNick))
			{
				lbl_restTime.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_NoRestTime");
				btn_bid.isEnabled = true;
				break;
			}

			TimeSpan rest = new TimeSpan(QualalinLibrary.JavaToCSharpUTC(curArtifact.biddingLimitTime).Ticks - DateTime.UtcNow.Ticks);
			if (rest.Ticks <= 0L)
			{
				lbl_restTime.text = Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_BidComplete");
				btn_bid.isEnabled = false;
				break;
			}

			lbl_restTime.text = FormatRestTime(rest);
			btn_bid.isEnabled = curArtifact.biddingId != myId;

			yield return new WaitForSeconds(1f);
		}
		timerCoroutine = null;
	}

	/// <summary>
	/// The list entry's format, down to the second since this view counts live: 1 day 2 hours 5
	/// minutes 9 seconds gives "1일 2시간 5분 9초".
	/// </summary>
	private string FormatRestTime(TimeSpan rest)
	{
		string text = string.Empty;
		if (rest.Days >= 1)
		{
			text += rest.Days.ToString("N0") + "일 ";
		}
		if (rest.TotalHours >= 1.0)
		{
			text += rest.Hours.ToString("N0") + "시간 ";
		}
		text += rest.Minutes + "분 " + rest.Seconds + "초";
		return text;
	}

	private void StopTimer()
	{
		if (timerCoroutine != null)
		{
			StopCoroutine(timerCoroutine);
			timerCoroutine = null;
		}
	}

	/// <summary>
	/// Asks for confirmation first; the dialogue answers through ResponseBid.
	/// </summary>
	private void OnClickBid()
	{
		if (curArtifact == null)
			return;

		DialogueParameter param = new DialogueParameter();
		param.type = DIALOGUE_TYPE.YES_OR_NO;
		param.target = gameObject;
		param.spriteName = "icon_border";
		param.message = curInfo.name + "\n" + Singleton<LocalizeSystem>.instance.GetSystemText("Treasure_BidConfirm");
		param.methodName = "ResponseBid";
		PopUpDialogue.instance.AddDialogueParameter(param);
	}

	private void ResponseBid(bool flag)
	{
		if (flag == false || curArtifact == null)
			return;

		LogNetworkController.instance.BidArtifact(curArtifact.id, Response_BidArtifact);
	}

	/// <summary>
	/// On success the player becomes the bidder at once, then the season is fetched again for the
	/// new limit time; the inventory is reloaded for the medal the bid spent.
	/// </summary>
	private void Response_BidArtifact(Result data)
	{
		if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
		{
			if (curArtifact != null)
			{
				curArtifact.biddingId = Singleton<TheLog_DataManager>.instance.Data_UserInfo.id.Value;
				curArtifact.biddingNick = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;
				Refresh();

				LogNetworkController.instance.GetSeason(curArtifact.season, Response_SeasonInfo, false);
			}
			Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
		}
		else
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_negative";
			// -2 the bidding has closed, -4 no medal to bid with
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText(data.response.result == -2 ? "Treasure_BidComplete"
				: data.response.result == -4 ? "Msg_Desc_NotHaveItem" : "Msg_Desc_NetworkProcError");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}

	/// <summary>
	/// Hands the refreshed season to the treasure tab's list, and shows the refreshed entry here if
	/// this view still shows the same artifact.
	/// </summary>
	private void Response_SeasonInfo(ArtifactBidList data)
	{
		TreasureManager manager = FindObjectOfType<TreasureManager>();
		if (manager != null)
		{
			manager.Response_SeasonInfo(data);
		}

		if (data.response.result != 0 || !isOpen || curArtifact == null)
			return;

		ArtifactBid fresh = data.artifacts.Find(x => x.id == curArtifact.id);
		if (fresh != null)
		{
			curArtifact = fresh;
			Refresh();
		}
	}
}
