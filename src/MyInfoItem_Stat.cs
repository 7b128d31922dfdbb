/*
 * Displays one hero card and one stat (battle, trade or explore) split into base, artifact bonus,
 * penalty and total. RefreshData stores the hero, switches to Empty on null, and fills portrait,
 * tier, names and skill icon. It then computes the breakdown for the stat chosen by statType.
 * Empty blanks values and hides captions through alpha while still setting caption texts, so an
 * empty slot keeps its layout.
 */
using UnityEngine;

public class MyInfoItem_Stat : MonoBehaviour
{
    /// <summary>
    /// Used as an index into statText and totalStatText, and compared as an int with the hero's
    /// attribute, so its numbers must line up with that attribute's values.
    /// </summary>
    public enum StatType
    {
        Battle,
        Trade,
        Explore
    }
    public StatType statType;

    private readonly string[] statText = new string[] { "MyInfo_Item_BP", "MyInfo_Item_TP", "MyInfo_Item_EP" };
    private readonly string[] totalStatText = new string[] { "MyInfo_Item_TotalBP", "MyInfo_Item_TotalTP", "MyInfo_Item_TotalEP" };

    public Character character;
    public TierEdge characterTierEdge;
    public TierMark tierMark;
    public UILabel lab_subName;
    public UILabel lab_name;

    public SkillIcon skillIcon;
    public UILabel lab_skill;

    public UILabel lab_stat;
    public UILabel lab_statData;

    public UILabel lab_artifact;
    public UILabel lab_artifactData;

    public UILabel lab_penalty;
    public UILabel lab_penaltyData;

    public UILabel lab_totalStat;
    public UILabel lab_totalStatData;

    TheLogData.Hero curData;

    public void RefreshData(TheLogData.Hero data)
    {
        curData = data;
        if(curData == null)
        {
            Empty();
            return;
        }

        // data and curData are the same object here, since curData was just assigned from data.
        character.SetCharacterImage(curData.character_parts, data.tier.Value, data.enhance.Value);
        characterTierEdge.SetTierEdge(curData.tier.Value);
        tierMark.SetTierMark(curData.tier.Value);
        lab_subName.text = curData.subname.Value;
        lab_name.text = curData.name.Value;
        lab_skill.text = LocalizeSystem.instance.GetSystemText("MyInfo_Item_Skill");
        lab_skill.alpha = 1f;
        skillIcon.gameObject.SetActive(true);
        skillIcon.SetIconID(curData.skill.id.Value, true, false);
        lab_stat.alpha = 1f;
        lab_stat.text = lab_stat.text = LocalizeSystem.instance.GetSystemText(statText[(int)statType]);
        lab_artifact.text = LocalizeSystem.instance.GetSystemText("MyInfo_Item_Artifact");
        lab_penalty.text = LocalizeSystem.instance.GetSystemText("MyInfo_Item_Penalty");
        lab_artifact.alpha = 1f;
        lab_penalty.alpha = 1f;
        string colorTemp = string.Empty;
        switch (statType)
        {
            case StatType.Battle:
                int penaltyBp = 0;

                // Compares two enums by numeric value. A hero whose attribute matches this stat
                // takes no penalty and shows a white "0".
                if((int)curData.attribute == (int)statType)
                {
                    lab_statData.text = (curData.bp.Value - curData.artifactBp.Value).ToString("n0");
                    lab_penaltyData.text = "0";
                    lab_penaltyData.color = Color.white;
                }
                else
                {
                    lab_statData.text = (curData.bp.Value - curData.artifactBp.Value).ToString("n0");
                    // The penalty is 30% of the full stat, artifact included. With bp 1000 and
                    // artifactBp 200 on a mismatched hero, the base shows 800, the artifact +200,
                    // the penalty -300 and the total 700.
                    penaltyBp = Mathf.RoundToInt(curData.bp.Value * 0.3f);
                    lab_penaltyData.text = string.Format("-{0}", penaltyBp.ToString("n0"));
                    lab_penaltyData.color = Color.red;
                }
                colorTemp = (curData.artifactBp.Value > 0) ? "[54FF63FF]" : "[FFFFFFFF]";
                lab_artifactData.text = string.Format("{0}+{1}[-]", colorTemp, curData.artifactBp.Value.ToString("n0"));
                // The total subtracts only the penalty; the artifact bonus is already inside bp,
                // and a matching hero shows bp unchanged.
                lab_totalStatData.text = (curData.bp.Value - penaltyBp).ToString("n0");
                break;

            case StatType.Trade:
                // Same rule as battle, applied to tp and artifactTp.
                int penaltyTp = 0;

                if ((int)curData.attribute == (int)statType)
                {
                    lab_statData.text = (curData.tp.Value - curData.artifactTp.Value).ToString("n0");
                    lab_penaltyData.text = "0";
                    lab_penaltyData.color = Color.white;
                }
                else
                {
                    lab_statData.text = (curData.tp.Value - curData.artifactTp.Value).ToString("n0");
                    penaltyTp = Mathf.RoundToInt(curData.tp.Value * 0.3f);
                    lab_penaltyData.text = string.Format("-{0}", penaltyTp.ToString("n0"));
                    lab_penaltyData.color = Color.red;
                }
                colorTemp = (curData.artifactTp.Value > 0) ? "[54FF63FF]" : "[FFFFFFFF]";
                lab_artifactData.text = string.Format("{0}+{1}[-]", colorTemp, curData.artifactTp.Value.ToString("n0"));
                lab_totalStatData.text = (curData.tp.Value - penaltyTp).ToString("n0");
                break;

            case StatType.Explore:
                // Same rule as battle, applied to ep and artifactEp.
                int penaltyEp = 0;

                if ((int)curData.attribute == (int)statType)
                {
                    lab_statData.text = (curData.ep.Value - curData.artifactEp.Value).ToString("n0");
                    lab_penaltyData.text = "0";
                    lab_penaltyData.color = Color.white;
                }
                else
                {
                    lab_statData.text = (curData.ep.Value - curData.artifactEp.Value).ToString("n0");
                    penaltyEp = Mathf.RoundToInt(curData.ep.Value * 0.3f);
                    lab_penaltyData.text = string.Format("-{0}", penaltyEp.ToString("n0"));
                    lab_penaltyData.color = Color.red;
                }
                colorTemp = (curData.artifactEp.Value > 0) ? "[54FF63FF]" : "[FFFFFFFF]";
                lab_artifactData.text = string.Format("{0}+{1}[-]", colorTemp, curData.artifactEp.Value.ToString("n0"));
                lab_totalStatData.text = (curData.ep.Value - penaltyEp).ToString("n0");
                break;
        }
        // Makes the total caption visible again after Empty set its alpha to zero.
        lab_totalStat.alpha = 1f;
        lab_totalStat.text = LocalizeSystem.instance.GetSystemText(totalStatText[(int)statType]);
    }

    /// <summary>
    /// Called for a null hero and by MyInfoItem_View for slots beyond the hero count. It resets
    /// every field RefreshData sets, so reused slots show nothing stale.
    /// </summary>
    public void Empty()
    {
        character.ClearImage();
        characterTierEdge.BlankEdge();
        tierMark.BlankTierMark();
        lab_subName.text = string.Empty;
        lab_name.text = string.Empty;
        lab_skill.alpha = 0f;
        skillIcon.gameObject.SetActive(false);
        lab_stat.alpha = 0f;
        lab_stat.text = LocalizeSystem.instance.GetSystemText(statText[(int)statType]);
        lab_statData.text = string.Empty;
        lab_artifact.alpha = 0f;
        lab_artifactData.text = string.Empty;
        lab_penalty.alpha = 0f;
        lab_penaltyData.text = string.Empty;
        lab_totalStat.alpha = 0f;
        lab_totalStat.text = LocalizeSystem.instance.GetSystemText(totalStatText[(int)statType]);
        lab_totalStatData.text = string.Empty;
    }
}
