/*
 * Fills a summary row for one stat kind (battle, trade or explore) from the shared data manager.
 * RefreshData picks the icon and localization keys by the enum's index. For the chosen kind it
 * then shows the team count, team stats without their artifact share, stats of heroes not on a
 * team, summed artifact bonuses, and full team stats. Numbers use the "n0" format, which groups
 * thousands and drops decimals.
 */
using UnityEngine;
using System.Linq;

public class MyInfoItem_Etc : MonoBehaviour
{
    /// <summary>
    /// The order must match the string arrays below: Battle 0, Trade 1, Explore 2.
    /// </summary>
    public enum StatType
    {
        Battle,
        Trade,
        Explore
    }
    public StatType statType;

    private readonly string[] statPointText = new string[] { "bp", "tp", "ep" };
    private readonly string[] teamTypeText = new string[] { "MyInfo_Item_TeamType_Battle", "MyInfo_Item_TeamType_Trade", "MyInfo_Item_TeamType_Explore" };
    private readonly string[] sailStatText = new string[] { "MyInfo_Item_SailBp", "MyInfo_Item_SailTp", "MyInfo_Item_SailEp" };
    private readonly string[] waitStatText = new string[] { "MyInfo_Item_WaitBp", "MyInfo_Item_WaitTp", "MyInfo_Item_WaitEp" };
    private readonly string[] totalStatText = new string[] { "MyInfo_Item_TotalTeamBP", "MyInfo_Item_TotalTeamTP", "MyInfo_Item_TotalTeamEP" };

    public UISprite spr_typeIcon;
    public UILabel lab_teamTypeData;
    public UILabel lab_teamCountData;
    public UILabel lab_sailStat;
    public UILabel lab_sailStatData;
    public UILabel lab_waitStat;
    public UILabel lab_waitStatData;
    public UILabel lab_artifactData;
    public UILabel lab_totalStat;
    public UILabel lab_totalStatData;

    TheLog_DataManager curData;

    public void RefreshData()
    {
        // Read again on every refresh, so the row reflects the manager's current data.
        curData = TheLog_DataManager.instance;

        var index = (int)statType;

        spr_typeIcon.spriteName = string.Format("icon_{0}", statPointText[index]);
        lab_teamTypeData.text = LocalizeSystem.instance.GetSystemText(teamTypeText[index]);
        lab_sailStat.text = LocalizeSystem.instance.GetSystemText(sailStatText[index]);
        lab_waitStat.text = LocalizeSystem.instance.GetSystemText(waitStatText[index]);
        lab_totalStat.text = LocalizeSystem.instance.GetSystemText(totalStatText[index]);

        switch (statType)
        {
            case StatType.Battle:

                lab_teamCountData.text = curData.Data_TeamBattle.TeamDic.Count.ToString();

                // Sail value is the sum of (bp − artifactBp). Teams with bp 1000 (artifact 200)
                // and bp 500 (artifact 0) give 1300 here, 200 as the artifact line and 1500 as the
                // total, so sail plus artifact equals total.
                lab_sailStatData.text = curData.Data_TeamBattle.TeamDic.Values.Select(team => team.bp.Value - team.artifactBp).Sum().ToString("n0");

                // A teamid of -1 marks heroes without a team; their stats are summed as waiting
                // strength.
                lab_waitStatData.text = curData.Data_HeroList.HeroDic.Values.Where(hero => hero.teamid.Value == -1).Select(hero => hero.bp.Value).Sum().ToString("n0");

                int artifactBp = curData.Data_TeamBattle.TeamDic.Values.Select(team => team.artifactBp).Sum();
                // NGUI colour markup makes the bonus green when positive and white when zero or
                // less; the [-] in the format closes the colour.
                string colorBp = (artifactBp > 0) ? "[54FF63FF]" : "[FFFFFFFF]";

                lab_artifactData.text = string.Format("{0}+{1}[-]", colorBp, artifactBp.ToString("n0"));

                lab_totalStatData.text = curData.Data_TeamBattle.TeamDic.Values.Select(team => team.bp.Value).Sum().ToString("n0");

                break;

            case StatType.Trade:

                // Same calculations as the battle case, using tp and artifactTp.
                lab_teamCountData.text = curData.Data_TeamTrade.TeamDic.Count.ToString();

                lab_sailStatData.text = curData.Data_TeamTrade.TeamDic.Values.Select(team => team.tp.Value - team.artifactTp).Sum().ToString("n0");

                lab_waitStatData.text = curData.Data_HeroList.HeroDic.Values.Where(hero => hero.teamid.Value == -1).Select(hero => hero.tp.Value).Sum().ToString("n0");

                int artifactTp = curData.Data_TeamTrade.TeamDic.Values.Select(team => team.artifactTp).Sum();
                string colorTp = (artifactTp > 0) ? "[54FF63FF]" : "[FFFFFFFF]";

                lab_artifactData.text = string.Format("{0}+{1}[-]", colorTp, artifactTp.ToString("n0"));

                lab_totalStatData.text = curData.Data_TeamTrade.TeamDic.Values.Select(team => team.tp.Value).Sum().ToString("n0");

                break;

            case StatType.Explore:

                // Same calculations as the battle case, using ep and artifactEp.
                lab_teamCountData.text = curData.Data_TeamExplore.TeamDic.Count.ToString();

                lab_sailStatData.text = curData.Data_TeamExplore.TeamDic.Values.Select(team => team.ep.Value - team.artifactEp).Sum().ToString("n0");

                lab_waitStatData.text = curData.Data_HeroList.HeroDic.Values.Where(hero => hero.teamid.Value == -1).Select(hero => hero.ep.Value).Sum().ToString("n0");

                int artifactEp = curData.Data_TeamExplore.TeamDic.Values.Select(team => team.artifactEp).Sum();
                string colorEp = (artifactEp > 0) ? "[54FF63FF]" : "[FFFFFFFF]";

                lab_artifactData.text = string.Format("{0}+{1}[-]", colorEp, artifactEp.ToString("n0"));

                lab_totalStatData.text = curData.Data_TeamExplore.TeamDic.Values.Select(team => team.ep.Value).Sum().ToString("n0");

                break;
        }
    }
}
