using System;
using System.Collections.Generic;
using UnityEngine;
using Log_ProtoBuf_Data;
using TheLogData;

/// <summary>
/// Leads a new account through the tutorial. The steps are the rows of tutorial_text, chained by
/// next_id from FIRST_STEP; each shows its text and sub_text and adds its tutorial_timeline rows to
/// the personal timeline. The screens report what the player just did through Check(step), and the
/// tutorial moves on only when that is the step the player is on. Passing the last step completes
/// it on the server. While it runs, the back key and swipes are ignored (isActive).
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
	/// <summary>
	/// Step ids the screens report by name; they are ids of tutorial_text rows.
	/// </summary>
	public enum TUTORIAL_MOMENT
	{
		OPEN_SHIP_SELECT = 13,
		SELECT_A_SHIP = 14,
	}

	public static class TutorialPosParam
	{
		/// <summary>
		/// The step that asks the player to pull the timeline down for new entries.
		/// </summary>
		public const int TimelineDirChange = 2;
	}

	/// <summary>
	/// The tutorial_text row the tutorial starts from.
	/// </summary>
	const int FIRST_STEP = 1;

	public UIPanel panel;
	public UILabel lbl_Text;
	public UILabel lbl_SubText;

	[HideInInspector]
	public bool isActive = false;

	int curStep = 0;

	void Awake()
	{
		panel.alpha = 0f;
	}

	/// <summary>
	/// Starts the tutorial from its first step, for an account that has not completed it. A player
	/// who left in the middle starts over, so the server's tutorial progress is reset to match. A
	/// call while it already runs changes nothing.
	/// </summary>
	public void Show()
	{
		if (isActive)
		{
			return;
		}

		tutorial_textTable.Row first = Singleton<CSVDataManager>.instance.GetTutorialText(FIRST_STEP);
		if (first == null)
		{
			Debug.Log("[Tutorial] no tutorial_text row " + FIRST_STEP);
			return;
		}

		isActive = true;
		panel.alpha = 1f;

		if (LogNetworkController.instance != null)
		{
			LogNetworkController.instance.TutorialReset(Response_TutorialReset);
		}

		GoToStep(first);
	}

	/// <summary>
	/// Ends the tutorial on this client: nothing is shown and nothing is blocked any more.
	/// </summary>
	public void Clear()
	{
		isActive = false;
		curStep = 0;

		panel.alpha = 0f;
		lbl_Text.text = string.Empty;
		lbl_SubText.text = string.Empty;
	}

	/// <summary>
	/// Called when the player has done what step asks. Any other step, or a call with no tutorial
	/// running, is ignored.
	/// </summary>
	public void Check(int step)
	{
		if (!isActive || step != curStep)
		{
			return;
		}

		tutorial_textTable.Row cur = Singleton<CSVDataManager>.instance.GetTutorialText(curStep);
		// An empty next_id cell reads as 0, which marks the last step.
		tutorial_textTable.Row next = null;
		if (cur != null && cur.next_id > 0)
		{
			next = Singleton<CSVDataManager>.instance.GetTutorialText(cur.next_id);
		}

		if (next == null)
		{
			Complete();
			return;
		}

		GoToStep(next);
	}

	void GoToStep(tutorial_textTable.Row row)
	{
		curStep = row.id;
		lbl_Text.text = row.text;
		lbl_SubText.text = row.sub_text;

		AddTutorialTimelines(curStep);
	}

	/// <summary>
	/// Adds the step's timeline rows as entries from their NPC, built the way the timeline tips are.
	/// They carry no rewards, so they come in already proceeded; they stay new until first drawn.
	/// </summary>
	void AddTutorialTimelines(int step)
	{
		List<tutorial_timelineTable.Row> rows = Singleton<CSVDataManager>.instance.GetTutorialTimelines(step);
		if (rows == null || rows.Count == 0)
		{
			return;
		}

		TimeLineManager tlManager = FindObjectOfType<TimeLineManager>();

		foreach (tutorial_timelineTable.Row row in rows)
		{
			TimelineData data = new TimelineData();
			data.sender = row.sender;
			npcTable.Row owner = Singleton<CSVDataManager>.instance.GetNPCInfo(row.sender);
			if (owner != null)
			{
				data.teamname = owner.from;
			}
			data.desc = row.description;
			data.tag = row.tag;
			data.infoImage = row.img;
			data.tier = row.tier;
			data.isVote = row.vote;
			// A vote stays open for three hours from this time (TimelineData.GetVoteState).
			data.datetime = DateTime.Now.ToString();
			data.isProceed = true;

			// Through the timeline manager the list is redrawn at once; before the timeline tab
			// has bound its data the entry goes straight into the player's timeline.
			if (tlManager != null && tlManager.curLocalData != null)
			{
				tlManager.AddTimeLineDatas(data);
			}
			else
			{
				data.issuedAt = DateTime.UtcNow.Ticks;
				Singleton<TheLog_DataManager>.instance.Data_Timeline.AddTimeLineData(data);
			}
		}
	}

	/// <summary>
	/// The tutorial ends here at once, so the player is not held if the server does not answer; the
	/// server is then told it was completed.
	/// </summary>
	void Complete()
	{
		Clear();

		if (LogNetworkController.instance != null)
		{
			LogNetworkController.instance.TutorialComplete(Response_TutorialComplete);
		}
	}

	void Response_TutorialReset(Result data)
	{
		if (data.response.result != 0)
		{
			Debug.Log("[Tutorial] reset failed: " + data.response.result);
		}
	}

	/// <summary>
	/// The event check is skipped at sign-in while the tutorial is not completed, so it runs now.
	/// </summary>
	void Response_TutorialComplete(Result data)
	{
		if (data.response.result == 0)
		{
			Singleton<TheLog_DataManager>.instance.Request_CheckEvent();
		}
		else if (PopUpDialogue.instance != null)
		{
			PopUpDialogue.instance.NetworkError();
		}
	}
}
