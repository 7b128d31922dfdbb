/*
 * Shows a notice when a skill is used: its icon and its name followed by localized text, then
 * restarts the fade tween.
 */
using UnityEngine;

public class AdventureSkillActive : MonoBehaviour
{
    public UISprite spr_icon;
    public TierEdge tierEdge;
    public UILabel lab_message;
	public TweenAlpha tweenAlpha;

    public void Show(int id)
    {
        skillTable.Row skillData = Singleton<CSVDataManager>.instance.GetSkillInfo(id);

        spr_icon.spriteName = skillData.icon;
        lab_message.text = string.Format("{0} {1}", skillData.name,
            Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Use"));

		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
    }
}
