/*
 * Client copy of one owned ship's stats, filled in by ShipList, with a repair-cost calculation
 * based on the ship table and the user's repair artifact bonus.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

namespace TheLogData
{
    public class Ship
    {
        public int uid;        public int dataid;        public int teamid;        public string iconname;        public string rank;        public int tier;
        public int durability;        public int maxDurability;

        public int speed;        public int bp;        public int tp;        public int ep;
        public int ldgGold;        public int ldgItem;        public int ldgTrade;        public int artifactSpeed;
        public int artifactItemStorage;        public int artifactGoldStorage;
        public int maxCost;

        public int GetRepairCost()
        {
            shipTable.Row shiptable = Singleton<CSVDataManager>.instance.GetShipInfo( dataid );

            // The full cost is scaled by missing durability, then by the artifact discount:
            // repair_cost 5 gives 500, 30 of 100 durability leaves 350, and an artifactShipRepair
            // of 0.2 leaves 280.
            int cost = shiptable.repair_cost * 100;

            cost = Mathf.RoundToInt( cost * ( ( maxDurability - durability) / ( float )maxDurability ) );
            cost = Mathf.RoundToInt( cost * ( float )( 1 - Singleton<TheLog_DataManager>.instance.Data_UserInfo.artifactShipRepair ) );

            return cost;
        }
    }
}
