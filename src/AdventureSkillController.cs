/*
 * Owns the skill buttons, the tooltip and the use notice. It fades the bar in and out, maps server
 * skill statuses onto buttons and sends use requests. ResponseUseSkill marks the activated button
 * and shows the notice. It forwards general skill results to the current game's Response_Roll.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdventureSkillController : MonoBehaviour {
	public TweenAlpha ta;
	
	public AdventureManager advMng;
	public AdventureSkillToolTip toopTip;
	public List<AdventureSkill> skillBtnList;
	public AdventureSkillActive skillActive;

    public AdventureSkill GetSkillBtn(int index)
    {
        // Returns null when there is no list or the index is past the end.
        if (skillBtnList == null || index >= skillBtnList.Count)
            return null;

        return skillBtnList[index];
    }

    public void Show()
    {
		ta.from = 0;	ta.to = 1;
		ta.ResetToBeginning();
		ta.PlayForward();
	}
	public void Hide()
	{
        // Fades out only when fully shown, so calling Hide while hidden or mid-fade does nothing.
        if(ta.value == 1)
        {
			ta.from = 1;	ta.to = 0;
			ta.ResetToBeginning();
			ta.PlayForward();
            
			foreach(AdventureSkill skill in skillBtnList){
				skill.rectangleTrailer.Disable();
			}        
        }
	}

    public void MapSkills(List<Log_ProtoBuf_Data.SkillStatus> skills)
    {
        // Extra buttons are emptied. For example, 4 buttons and 2 statuses map buttons 0 and 1 and
        // empty 2 and 3.
        for (int i = 0; i < skillBtnList.Count; ++i)
        {
            if (i < skills.Count)
                skillBtnList[i].Map(advMng, skills[i], i);
            else
                skillBtnList[i].Empty();
        }
    }

    public void RequestUseSkill(int idx, bool bManual = false)
    {
        Log_ProtoBuf_Data.AdventureRoll pkt = new Log_ProtoBuf_Data.AdventureRoll();

        // Command 1001 marks a manual use and 1000 a normal one. The args hold the button index.
        if(bManual)
            pkt.command = 1001;
        else
            pkt.command = 1000;
        pkt.args = new List<int>();
        pkt.args.Add(idx);
        
        LogNetworkController.instance.AdventureRoll(pkt, ResponseUseSkill);
    }

    public void ResponseUseSkill(Log_ProtoBuf_Data.AdventureResult result)
    {
        if (result.response.result == 0)
        {
            // Marks the button active and shows the notice. A StatusUpgrade skill is then sent
            // again as a manual use, and that response comes back through this same method.
            if (result.activatedSkillIndex >= 0)
            {
                skillBtnList[result.activatedSkillIndex].ChangeSkillStatus_Active(true);
                skillActive.Show(GetSkillBtn(result.activatedSkillIndex).curSkillStatus.id);

                AdventureSkill activeSkill = GetSkillBtn(result.activatedSkillIndex);
                if (activeSkill != null)
                {
                    if (activeSkill.curData != null && activeSkill.curData.type == (int)UserSkillData.Type.StatusUpgrade)
                    {
                        RequestUseSkill(result.activatedSkillIndex, true);
                    }
                }
            }

            // Passes the whole result to the current game's Response_Roll, which applies the
            // general skill and follows the next state.
            if(result.generalSkillResult != null)
            {
                AdventureGame advGame = advMng.GetCurrentAdvGame();
                if (advGame != null)
                {
					advGame.Response_Roll(result);
                }
            }
        }
        else if(result.response.result == -22)
        {
            // 아직 사용할 수 없는 상태입니다
            DialogueParameter param = new DialogueParameter();

            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_CanNotUse");

            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }
}
