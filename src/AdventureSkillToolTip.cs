/*
 * A skill tooltip shown and hidden by setting the root sprite's alpha. Open fills icon, name,
 * description and the remaining count from the skill table, and Close hides it.
 */
using UnityEngine;

public class AdventureSkillToolTip : MonoBehaviour
{
    public UISprite spr_root;
    public UISprite spr_icon;
    public UILabel lab_skillName;
    public UILabel lab_skillDesc;

    public UILabel lab_skillRestCount;
    skillTable.Row curSkill;

    public void Open(int id, int restCount)
    {
        curSkill = Singleton<CSVDataManager>.instance.GetSkillInfo(id);
        // On an unknown id the labels and visibility stay as they were.
        if (curSkill == null){
            Debug.Log("[AdventureSkillToolTip.cs] : invalid skill id");
            return;
        }
        
        spr_icon.spriteName = curSkill.icon;
        lab_skillName.text = curSkill.name;
        lab_skillDesc.text = curSkill.description;

        // The localized text is a format string that receives restCount as {0}.
        lab_skillRestCount.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_RestCount"), restCount);

        spr_root.alpha = 1;
    }
    public void Close()
    {
        spr_root.alpha = 0;
    }
}
