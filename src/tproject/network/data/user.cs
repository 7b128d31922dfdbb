/*
 * Plain data classes for the account, the player's resources and two small request or response
 * shapes, with public fields only.
 */
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class User
    {
        public int id;
        public string nickName;
        public int symbolBgId;
        public int symbolFgId;
    }

    public class UserPlayer
    {
        public int rp;
        public int maxRp;
        public long rpRechargedAt;
        public int rpConsumption;

        public long shopRefreshedAt;
        public int shopRefreshCnt;

        /// <summary>
        /// gold is a long, so it has a wider range than the int counters beside it.
        /// </summary>
        public long gold;
        public int evil;
        public int honor;
        public int title;

        /// <summary>
        /// The artifact effects are split between double and int fields, and only the double ones
        /// can hold fractional values.
        /// </summary>
        public double artifactGoldEffect;
        public double artifactHonorEffect;
        public int artifactMaxRp;
        public int artifactRpRechargeAmount;
        public int artifactShopRefreshTime;
        public double artifactHeroSkillChangePrice;
        public double artifactHeroRecruitDelay;
        public double artifactHeroTradeDelay;
        public double artifactShipBuildDelay;
        public double artifactShipRepair;
    }

    public class RPRefresh
    {
        public int rp;
        public long rechargeAt;
    }
    public class ItemSellBuy
    {
        public int itemId;
        public int count;
    }
}
