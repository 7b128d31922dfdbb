/*
 * Plain data classes for heroes, recruiting and trades, with public fields and no behavior.
 */
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class UserHero
    {
        public int id;
        public byte name;
        public int dataId;
	    public int bp;
	    public int tp;
	    public int ep;
	    public int tier;
	    public int attr;
	    public int level;
	    public int skill;
	    public int exp;
	    public bool unnamed;
	    public int avatar;
	    /// <summary>
	    /// Starts at -1, so a hero whose data never sets teamId can be told apart from one in team
	    /// 0.
	    /// </summary>
	    public int teamId = -1;
        public bool trading;
	    public int artifactBp;
	    public int artifactTp;
	    public int artifactEp;
	    public int cost;
        public int upgrade;
    }
    public class RequestRecruit
    {
        public int type;
        public int recruit_type;
    }

    public class Recruit
    {
        public int id;
        /// <summary>
        /// This list starts as null, so a missing list and an empty one are different states.
        /// </summary>
        public List<int> heroes;
        public long hireAt;
    }

    public class Trade
    {
        public int id;
        public List<int> trade;
        public int hero;
        public long tradedAt;
    }
}
