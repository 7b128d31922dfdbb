/*
 * Plain data classes for ships, builds, teams and the two team-edit requests, all with public
 * fields and no behavior.
 */
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class UserShip
    {
        public int id;
		public int dataId;
		public int rank;
		public int hp;
		public bool shipping;
        public int speed;
        public int maxGold;
        public int maxObj;
        public int maxTrade;
        public int maxHp;
        public int addScore;
        public int addBp;
        public int addTp;
        public int addEp;
        /// <summary>
        /// Defaults to -1, so a ship that was never given a teamId can be told apart from one in
        /// team 0.
        /// </summary>
        public int teamId = -1;
        public int artifactSpeed;
        public int artifactItemStorage;
        public int artifactGoldStorage;
        public int maxCost;
    }


    public class Build
    {
        public int id;
        public int product;
        public long arriveAt;
        public int type;
    }

    public class UserTeam
    {
        public int id;
        public int type;
        public bool sailing;
        public bool sailingBack;
        public string teamName;
        public bool isEmpty;
        public long departureTime;
        public long returnTime;
        /// <summary>
        /// heroIds, items and artifacts start as null, unlike the -1 default that shipId has below.
        /// </summary>
        public List<int> heroIds;
        public int region;
        public int rankId;
        public int bp;
        public int tp;
        public int ep;
        public int gold;
        public int exp;
        public Dictionary<string, int> items;
        public List<int> artifacts;
        public int rpConsumption;
        /// <summary>
        /// Starts at -1, so a team whose data omits shipId can be told apart from one holding ship
        /// 0.
        /// </summary>
        public int shipId = -1;
        public int artifactBp;
        public int artifactTp;
        public int artifactEp;
        public int cost;
        public int maxCost;
    }

    public class ModifyTeamHeroes
    {
        /// <summary>
        /// Uses snake_case team_id and ship_id, while UserTeam uses camelCase, so the two shapes do
        /// not share field names.
        /// </summary>
        public int team_id;
        public List<int> heroes;
    }

    public class ModifyTeamShip
    {
		public int team_id;
		public int ship_id;
	}
}
