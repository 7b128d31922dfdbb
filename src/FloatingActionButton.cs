using System;
using System.Collections.Generic;
using UnityEngine;
using Log_ProtoBuf_Data;
using TheLogData;

/// <summary>
/// The floating action button. Each screen names its district through UpdateDistrict, and the
/// button's menu (table) then holds the FabContentItems of that district only; OnClickButton opens
/// and closes the menu. It also posts the custom message written in PopUpCustomMessanger to the
/// world timeline.
/// </summary>
public class FloatingActionButton : Singleton<FloatingActionButton>
{
	public UITable table;

	[HideInInspector]
	public bool isOpen = false;

	List<FabContentItem> contentItems = new List<FabContentItem>();
	int curDistrict = -1;
	int prevDistrict = -1;

	void Awake()
	{
		SetOpen(false);
	}

	public void OnClickButton()
	{
		SetOpen(!isOpen);
	}

	/// <summary>
	/// Called when a screen shows. The district left behind is kept for UpdatePrevDistrict, and the
	/// menu closes so it never shows buttons of another screen.
	/// </summary>
	public void UpdateDistrict(int district)
	{
		if (district != curDistrict)
		{
			prevDistrict = curDistrict;
			curDistrict = district;
		}

		SetOpen(false);
		RefreshContents();
	}

	/// <summary>
	/// Goes back to the district shown before the last change, as when an adventure screen closes.
	/// </summary>
	public void UpdatePrevDistrict()
	{
		if (prevDistrict < 0)
		{
			return;
		}

		curDistrict = prevDistrict;
		prevDistrict = -1;

		SetOpen(false);
		RefreshContents();
	}

	/// <summary>
	/// Posts the (already filtered) message as a "custom" world timeline entry under the player's
	/// symbol. The text travels as the memo, which the world timeline shows as the entry's body.
	/// </summary>
	public void Request_UploadWorldTimeline(string text)
	{
		if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
		{
			return;
		}

		UserInfo userInfo = Singleton<TheLog_DataManager>.instance.Data_UserInfo;

		WorldTimeLineJsonData jsonData = new WorldTimeLineJsonData();
		jsonData.mainsymbol.bg = userInfo.symbol_bg_id.Value;
		jsonData.mainsymbol.fg = userInfo.symbol_fg_id.Value;
		jsonData.symbol.bg = jsonData.mainsymbol.bg;
		jsonData.symbol.fg = jsonData.mainsymbol.fg;
		jsonData.nickname = userInfo.name.Value;
		jsonData.sender = "custom";
		jsonData.npcimg = string.Empty;
		jsonData.name = userInfo.name.Value;
		jsonData.team = "@" + userInfo.GetTitleText();
		jsonData.desc = string.Empty;
		jsonData.tag = string.Empty;
		jsonData.itemimg = string.Empty;
		jsonData.infoimg = string.Empty;
		jsonData.datetime = DateTime.Now.ToString();

		TimelineEvent timeline = new TimelineEvent();
		timeline.issuedAt = QualalinLibrary.CSharpToJavaUTC(DateTime.UtcNow.Ticks);
		timeline.eventDesc = LitJson.JsonMapper.ToJson(jsonData);

		SendWorldTimelineParam param = new SendWorldTimelineParam();
		param.type = (int)ETimelinePostType._WithMemo;
		param.memo = text;
		param.timelineEvent = timeline;

		LogNetworkController.instance.RequestPostWorldTimeLine(param, Response_UploadWorldTimeline, Response_UploadWorldTimeline_Error);
	}

	/// <summary>
	/// On success the message popup closes and the inventory is fetched again, since the post uses
	/// up the homing pigeon (item 100) the popup asked for.
	/// </summary>
	void Response_UploadWorldTimeline(TimelineEvent data)
	{
		if (data.response.result == 0)
		{
			PopUpCustomMessanger messanger = FindObjectOfType<PopUpCustomMessanger>();
			if (messanger != null && messanger.isOpen)
			{
				messanger.Request_Close();
			}

			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WorldPostComplete");
			PopUpDialogue.instance.AddDialogueParameter(param);

			Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
		}
		else
		{
			PopUpDialogue.instance.NetworkError();
		}
	}

	void Response_UploadWorldTimeline_Error(string error)
	{
		DialogueParameter param = new DialogueParameter();
		param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
		param.spriteName = "icon_border";
		param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkError");
		PopUpDialogue.instance.AddDialogueParameter(param);
	}

	/// <summary>
	/// The menu's buttons live under the table, so switching the table off hides them all.
	/// </summary>
	void SetOpen(bool open)
	{
		isOpen = open;
		table.gameObject.SetActive(open);
		if (open)
		{
			table.Reposition();
		}
	}

	/// <summary>
	/// Moves the current district's items into the table and takes every other item out.
	/// </summary>
	void RefreshContents()
	{
		CollectContentItems();

		foreach (FabContentItem item in contentItems)
		{
			if (item.district != null && item.district.id == curDistrict)
			{
				item.AddFab();
			}
			else
			{
				item.RemoveFab();
			}
		}

		table.repositionNow = true;
	}

	/// <summary>
	/// Items are remembered once found: while the menu is closed, those inside the table are not
	/// active and a scene search no longer finds them.
	/// </summary>
	void CollectContentItems()
	{
		contentItems.RemoveAll(x => x == null);

		foreach (FabContentItem item in FindObjectsOfType<FabContentItem>())
		{
			if (!contentItems.Contains(item))
			{
				contentItems.Add(item);
			}
		}
	}
}
