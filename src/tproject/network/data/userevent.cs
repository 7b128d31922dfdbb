/*
 * Data classes for player events. An Event header carries numeric type and routing fields, with
 * optional payloads for results, deliveries and sail-backs, plus a Result summary.
 */
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class Event
    {
        /*
        idle (0), // 출항중
        delivery (1), // 배송
        fortGate (2), // 승진와 출항 관련된 해역 이벤트
        sailBack (3), // 귀항
        result (4); // 출항 돌아온 후 처리
        */
        public long issuedAt;
        /// <summary>
        /// eventType is a plain int, so nothing here limits it to the values listed in the comment
        /// above.
        /// </summary>
        public int eventType;
        public int eventId;
        public int team;
        public int sender;
        public bool vote;
        public int voteId;
        public int region;
        public int gate;

        /// <summary>
        /// These three payloads are reference fields that stay null unless set, so readers must
        /// check which one is present before using it.
        /// </summary>
        public ConditionResult result;
        public Delivery delivery;
        public SailBack sailBack;
        public int skillHero;
    }

    public class ConditionResult
    {
        public int gold;
        public int honor;
        public int evil;
        public int title;
        public int exp;
        public int artifact;
        public int artifactGrade;
        public int item;
        public int ad;
        public int ship;
    }

    public class Delivery
    {
        public int id;
        public int type;
        public long product;
        public int productCount;
        public long arriveAt;
        public string description;
    }

    public class SailBack
    {
        public int id;
        public long arriveAt;
    }

    public class Result
    {
        public bool get_all;
        public long gold;
        /// <summary>
        /// Result's collections start empty rather than null, so they can be iterated even when
        /// nothing fills them.
        /// </summary>
        public Dictionary<string, int> items = new Dictionary<string, int>();
        public List<int> artifacts = new List<int>();
        public List<int> sailedBackTeams = new List<int>();
    }
}
