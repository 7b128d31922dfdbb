using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    /*
         idle (0)
         ownerWin (1)
         enemyWin (2)
         revenge (3)
         ads (4) // 광고발생
         merchantDone (5) // 상선건조 완료 (판매 물자 보상)
         pirateDone (6) // 해적선건조  완료 (판매 물자 보상)
         expand (7) // 함대확장
         equipArtifact (8) // 아티팩트 장비 장착
         haveArtifact (9) // 아티팩트 보유
         silverPartyOffer (10) // 실버파티에 의뢰
         reinforceItem (11) // 물자 증원
     */


    public class TimelineEvent
    {
        public long issuedAt;
        public string eventDesc;
        public string customDesc;
        /// <summary>
        /// Initialized so a message without likeIds leaves an empty list rather than null when the
        /// mapper skips the field.
        /// </summary>
        public List<int> likeIds = new List<int>();
    }

    public class CustomDesc
    {
        public string memo;
        public string ownerNick;
        public int ownerPower;
        public int ownerCond;
        public string enemyNick;
        public int enemyPower;
        public int enemyCond;
        public string battleStat;
    };

    public class GetWorldTimeline
    {
        public long timestamp;
        public long count;
        public bool reverse;
    }
}
