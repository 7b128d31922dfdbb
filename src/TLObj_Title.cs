/*
 * Timeline title bar that looks up an event row by id. It picks a background sprite and a
 * localized category label for the row's title type, which can be episode, quest or sail, and
 * shows the row's title text.
 */
using System;

public class TLObj_Title : TimelineObject
{
	public enum Type
	{
		Sail = 0,
		Episode,
		Quest
	}

	public UISprite spr_bg;

	public UILabel lbl_type;

	public UILabel lbl_title;

	/// <summary>
	/// The base Blank does nothing, so blanking a title is the same as hiding it.
	/// </summary>
	public override void Blank()
	{
		base.Blank();
		Hide();
	}

	public void Setting(int id)
	{
		event_list_clientTable.Row eventData = Singleton<CSVDataManager>.instance.GetEventData(id);
		if (eventData == null)
		{
			Blank();
			return;
		}
		switch (eventData.title_type)
		{
		case "EPISODE":
			this.spr_bg.spriteName = "img_tagbar_episode";
			this.lbl_type.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timeline_Category_Episode");
			this.lbl_title.text = eventData.title_desc;
			Show();
			break;
		case "QUEST":
			this.spr_bg.spriteName = "img_tagbar_quest";
			this.lbl_type.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timeline_Category_Quest");
			this.lbl_title.text = eventData.title_desc;
			Show();
			break;
		case "SAIL":
			this.spr_bg.spriteName = "img_tagbar_sail";
			this.lbl_type.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Timeline_Category_Sail");
			this.lbl_title.text = eventData.title_desc;
			Show();
			break;
		// A title type outside the three known strings, like a missing row, hides the bar.
		default:
			Blank();
			break;
		}
	}
}
