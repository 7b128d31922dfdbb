/*
 * Shows the header area of a timeline row: one profile picture, the sender labels, the date, the
 * tag and description, and an earned-item display. ProfileType keeps only one of the character,
 * symbol or NPC sprite active at a time. Blank resets the row to NPC "1" and clears the labels,
 * setters overwrite their labels, and AddDescription appends to the description.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class TLObj_BasicInfo : TimelineObject {
	public Character character;
	public Symbol symbol;
	public UISprite spr_npc;

	public UILabel lbl_datetime;
	public UILabel lbl_sender;
	public UILabel lbl_subsender;
	public UILabel lbl_tag;
	public UILabel lbl_desc;

	public TLObj_EarnItem earnitem;

	public override void Blank(){
		base.Blank();
		// Loading NPC "1" also fills the sender labels from its table row. The lines below clear
		// them again.
		SetProfile_Npc("1");
		lbl_datetime.text = string.Empty;
		lbl_sender.text = string.Empty;
		lbl_subsender.text = string.Empty;
		lbl_tag.text = string.Empty;
		lbl_desc.text = string.Empty;
		earnitem.Hide();
	}

	/// <summary>
	/// Exactly one of the three profile objects stays active. Any other enum value leaves them as
	/// they were.
	/// </summary>
	void ProfileType(TIMELINE_PROFILETYPE type){
		switch(type)
		{
			case TIMELINE_PROFILETYPE.character:
				character.gameObject.SetActive(true);
				symbol.gameObject.SetActive(false);
				spr_npc.gameObject.SetActive(false);
				break;
			case TIMELINE_PROFILETYPE.symbol:
				symbol.gameObject.SetActive(true);
				character.gameObject.SetActive(false);
				spr_npc.gameObject.SetActive(false);
				break;
			case TIMELINE_PROFILETYPE.npc:
				spr_npc.gameObject.SetActive(true);
				character.gameObject.SetActive(false);
				symbol.gameObject.SetActive(false);
				break;
		}
	}

	public void SetProfile_Npc(string npcid){
		ProfileType(TIMELINE_PROFILETYPE.npc);
		
		npcTable.Row info = CSVDataManager.instance.GetNPCInfo(npcid);
		// An unknown id falls back to NPC "1".
		if(info == null){
			info = CSVDataManager.instance.GetNPCInfo("1");
		}
		spr_npc.spriteName = info.icon;
		lbl_sender.text = info.sender;		
		lbl_subsender.text = "[64686AFF]@" + info.from + "[-]";
	}
	/// <summary>
	/// Changes only the sprite; the sender labels are left as they were.
	/// </summary>
	public void SetProfile_Npc_Img(string npcimg){
		ProfileType(TIMELINE_PROFILETYPE.npc);
		spr_npc.spriteName = npcimg;
	}

	public void SetProfile_Character(System.Collections.Generic.Dictionary<TheLogData.Character_Parts, string> parts){
		ProfileType(TIMELINE_PROFILETYPE.character);
		character.SetCharacterImage(parts, 0, 0);		
	}
	
	public void SetProfile_Symbol(int fg, int bg){
		ProfileType(TIMELINE_PROFILETYPE.symbol);
		symbol.SetSymbol(fg, bg);
		
	}

	public void SetSenderInfo(string sender, string subsender){
		lbl_sender.text = sender;
		lbl_subsender.text = subsender;
	}
	public void SetDateTime(string datetime){
		lbl_datetime.text = datetime;
	}
	public void SetDescription(string tag, string desc){
		lbl_tag.text = tag;
		lbl_desc.text = desc;
	}
	public void AddDescription(string desc){
		lbl_desc.text += desc;
	}
	public void SetEarnItem(int id, int qty){
		earnitem.SetItem(id, qty);
	}
	public void SetEarnItem(string img){
		earnitem.SetItem(img);
	}	
}
