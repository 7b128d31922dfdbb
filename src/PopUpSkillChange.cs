/*
 * Shows a confirmation popup for changing one hero's skill and sends that change to the server.
 * Request_Open(id, skillId) stores the hero id and fills the icon and labels, OnClickYes sends
 * ChangeHeroSkill for that id, and Result_ChangeHeroSkill refreshes the cached data and closes the
 * panel on success. The background alpha follows the panel opening and closing.
 */
using System;
using UnityEngine;

public class PopUpSkillChange : PopUpPanel
{
	public UISprite sprBg;

	public SkillIcon skillIcon;

	public UILabel lblSkillName;

	public UILabel lblSkillDesc;

	private skillTable.Row curSkill;

	private int curHeroId = -1;

	private void Awake()
	{
		sprBg.alpha = 0f;
	}

	public void OnClickYes()
	{
		// The item check is repeated here, so no request is sent if the item count changed while
		// the panel was open.
		if (!Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem(40, 1))
		{
			DialogueParameter dialogueParameter = new DialogueParameter();
			dialogueParameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dialogueParameter.spriteName = "icon_border";
			dialogueParameter.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CantChangeSkill_NEG");
			PopUpDialogue.instance.AddDialogueParameter(dialogueParameter);
		}
		else
		{
			LogNetworkController.instance.ChangeHeroSkill(curHeroId, Result_ChangeHeroSkill);
		}
	}

	private void Result_ChangeHeroSkill(Log_ProtoBuf_Data.Int32Value data)
	{
		if (data.response.result == 0)
		{
			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_skill_up);
			// data.value is treated as the hero id, both for the reload and for reading the cached
			// hero below.
			Singleton<TheLog_DataManager>.instance.Request_GetHero(data.value, null);
			PopUpTraining componentInChildren = UnityEngine.Object.FindObjectOfType<PopUpTraining>();
			// A PopUpTraining is expected to exist in the scene, because its game object goes with
			// the inventory request.
			Singleton<TheLog_DataManager>.instance.Request_GetInventory(false, componentInChildren.gameObject);
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true, null);
			TheLogData.Hero heroData = Singleton<TheLog_DataManager>.instance.GetHeroData(data.value);
			// "A[b]C[d]e" splits into A, b, C, d, e, so array[2] is the text between the first ']'
			// and the second '['.
			string[] array = lblSkillName.text.Split('[', ']');
			if (array.Length > 3)
			{
				Singleton<Firebase_Manager>.instance.SendEvent_UseSkillChange_Hero(string.Format("{0} {1}", heroData.subname.Value, heroData.name.Value), array[2]);
			}
			// A teamid of -1 means the hero has no team, so only heroes on a team get a team
			// refresh.
			if (heroData.teamid.Value != -1)
			{
				Singleton<TheLog_DataManager>.instance.Request_GetTeam(heroData.teamid.Value, null);
			}
			Request_Close();
		}
		else if (data.response.result == -2)
		{
			PopUpDialogue.instance.MoveToNegShop();
		}
		else
		{
			DialogueParameter dialogueParameter = new DialogueParameter();
			dialogueParameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dialogueParameter.spriteName = "icon_border";
			dialogueParameter.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
			PopUpDialogue.instance.AddDialogueParameter(dialogueParameter);
		}
	}

	public void OnClickNo()
	{
		curHeroId = -1;
		Request_Close();
	}

	public void Request_Open(int id, int skillId)
	{
		if (!Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem(40, 1))
		{
			DialogueParameter dialogueParameter = new DialogueParameter();
			dialogueParameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dialogueParameter.spriteName = "icon_border";
			dialogueParameter.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CantChangeSkill_NEG");
			PopUpDialogue.instance.AddDialogueParameter(dialogueParameter);
			return;
		}
		// While the panel is open, calls are ignored, so curHeroId and the labels cannot change
		// under the user.
		if (isOpen)
		{
			return;
		}
		curHeroId = id;
		curSkill = Singleton<CSVDataManager>.instance.GetSkillInfo(skillId);
		// With no skill row the panel still opens, showing whatever the previous opening left.
		if (curSkill == null)
		{
			Request_Open();
			return;
		}
		skillIcon.SetIconID(curSkill.id, false, false);
		lblSkillName.text = curSkill.name + string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_SkillChangeCost"), 100000);
		lblSkillDesc.text = curSkill.description;
		Request_Open();
	}

	public override void Request_Open()
	{
		base.Request_Open();
	}

	public override void Request_Close()
	{
		base.Request_Close();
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
	}
}
