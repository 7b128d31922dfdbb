/*
 * Popup listing the bonuses the player's artifacts grant. Request_Open shows the background and
 * asks the shared data manager for player data, passing this object. NotifyGetUserPlayerData
 * writes every label from the manager's Data_UserInfo and Data_Ship. Closing only hides the
 * background, and the labels keep their last values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PopUpAEDetail : PopUpPanel
{
    public UISprite sprBg;
    public UILabel lab_bonusGold;
    public UILabel lab_bonusSpeed;
    public UILabel lab_bonusHonor;
    public UILabel lab_bonusMaxRp;
    public UILabel lab_bonusRpRecharge;
    public UILabel lab_bonusShopRefreshTime;
    public UILabel lab_bonusSkillChangeCost;
    public UILabel lab_bonusRecruitTime;
    public UILabel lab_bonusTradeTime;
    public UILabel lab_bonusShipBuildTime;
    public UILabel lab_bonusShipRepairCost;
    public UILabel lab_bonusShipItemLdg;
    public UILabel lab_bonusShipGoldLdg;

    private TheLog_DataManager dataMng;

    private void Awake()
    {
        dataMng = Singleton<TheLog_DataManager>.instance;
    }

    public override void Request_Open()
    {
        base.Request_Open();
        sprBg.alpha = 1.0f;

        dataMng.Request_GetUserPlayerData(true, gameObject);
    }

    public override void Request_Close()
    {
        base.Request_Close();
        sprBg.alpha = 0f;
    }

    public void NotifyGetUserPlayerData()
    {
        // Fractional effects are scaled by 100 and rounded: 0.153 becomes 15 and shows as "15%".
        lab_bonusGold.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactGoldEffect * 100)).ToString("n0"));

        List<TheLogData.Ship> shipList = new List<TheLogData.Ship>();

        // Ships whose teamid is -1 are left out of all three averages.
        shipList.AddRange(dataMng.Data_Ship.dicShips.Values.Where(ship => ship.teamid != -1));

        // Truncated integer average: speeds 10 and 15 give 25/2 = 12, and with no ships the result
        // is 0 instead of a divide by zero. LINQ's int Sum throws OverflowException if the total
        // passes int.MaxValue.
        int averageSpeed = shipList.Count == 0 ? 0 : shipList.Select(ship => ship.artifactSpeed).Sum() / shipList.Count;

        lab_bonusSpeed.text = string.Format("{0}%", averageSpeed.ToString("n0"));

        lab_bonusHonor.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactHonorEffect * 100)).ToString("n0"));

        // Max RP and RP recharge are shown as raw values, with no percent sign or grouping.
        lab_bonusMaxRp.text = dataMng.Data_UserInfo.artifactMaxRp.ToString();

        lab_bonusRpRecharge.text = dataMng.Data_UserInfo.artifactRpRechargeAmount.ToString();

        // Scaled by 0.001 and rounded before the localized seconds suffix, so 30000 shows as 30.
        lab_bonusShopRefreshTime.text = string.Format("{0}{1}", Mathf.RoundToInt(dataMng.Data_UserInfo.artifactShopRefreshTime * 0.001f).ToString(), Singleton<LocalizeSystem>.instance.GetSystemText("Sec"));

        lab_bonusSkillChangeCost.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactHeroSkillChangePrice * 100)).ToString("n0"));

        lab_bonusRecruitTime.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactHeroRecruitDelay * 100)).ToString("n0"));

        lab_bonusTradeTime.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactHeroTradeDelay * 100)).ToString("n0"));

        lab_bonusShipBuildTime.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactShipBuildDelay * 100)).ToString("n0"));
        lab_bonusShipRepairCost.text = string.Format("{0}%", Mathf.RoundToInt((float)(dataMng.Data_UserInfo.artifactShipRepair * 100)).ToString("n0"));

        int averageItem = shipList.Count == 0 ? 0 : shipList.Select(ship => ship.artifactItemStorage).Sum() / shipList.Count;

        // N0 adds group separators, for example 12,000, before the localized amount text.
        lab_bonusShipItemLdg.text = string.Format("{0:N0}{1}", averageItem, Singleton<LocalizeSystem>.instance.GetSystemText("Amount"));

        int averageGold = shipList.Count == 0 ? 0 : shipList.Select(ship => ship.artifactGoldStorage).Sum() / shipList.Count;

        lab_bonusShipGoldLdg.text = string.Format("{0:N0}{1}", averageGold, Singleton<LocalizeSystem>.instance.GetSystemText("Text_Gold"));
    }
}
