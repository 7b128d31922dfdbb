/*
 * Defines protobuf-net contracts for PvP action records, match info, seasons, rewards and rank
 * lists, plus a payment-type enum. Each class maps public fields to numbered protobuf tags. The
 * tag number, not the declaration order, is what identifies a field in the encoded data, so
 * changing a number breaks the reading of existing data. PvpAction can hold several nested
 * sub-records, which in turn carry PvpDamage lists, while the match, reward, season and rank-list
 * messages each embed a Response.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Log_ProtoBuf_Data {
    [ProtoContract()]
    public class PvpAction {
        [ProtoMember(1)]
        public int remainTime = (default(int));
        [ProtoMember(2)]
        public int team = (default(int));
        [ProtoMember(3)]
        public int hero = (default(int));
        [ProtoMember(4)]
        public PvpAttack attack = (default(PvpAttack));
        [ProtoMember(5)]
        public PvpSkill skill = (default(PvpSkill));
        [ProtoMember(6)]
        public PvpStatusEffect statusEffect = (default(PvpStatusEffect));
        [ProtoMember(7)]
        public PvpEffectDamage effectDamage = (default(PvpEffectDamage));
    }
    [ProtoContract()]
    public class PvpAttack {
        [ProtoMember(1)]
        public int targetTeam = (default(int));
        [ProtoMember(2)]
        public int targetHero = (default(int));
        /// <summary>
        /// Lists start empty rather than null, so deserialization appends repeated entries into an
        /// existing list and callers can iterate without a null check.
        /// </summary>
        [ProtoMember(3)]
        public List<PvpDamage> damages = new List<PvpDamage>();
    }
    [ProtoContract()]
    public class PvpSkill {
        [ProtoMember(1)]
        public int targetTeam = (default(int));
        [ProtoMember(2)]
        public int targetHero = (default(int));
        [ProtoMember(3)]
        public int id = (default(int));
        [ProtoMember(4)]
        public List<PvpDamage> damages = new List<PvpDamage>();
    }
    [ProtoContract()]
    public class PvpStatusEffect {
        [ProtoMember(1)]
        public int targetTeam = (default(int));
        [ProtoMember(2)]
        public int targetHero = (default(int));
        [ProtoMember(3)]
        public int id = (default(int));
        /// <summary>
        /// Tag 5 is declared before tag 4, but only the tag numbers reach the encoded data, so this
        /// order does not change the encoding.
        /// </summary>
        [ProtoMember(5)]
        public float remain = (default(float));
        [ProtoMember(4)]
        public List<float> args = new List<float>();
    }
    [ProtoContract()]
    public class PvpEffectDamage {
        [ProtoMember(1)]
        public int id = (default(int));
        [ProtoMember(2)]
        public List<PvpDamage> damages = new List<PvpDamage>();
    }
    [ProtoContract()]
    public class PvpMatchInfo {
        [ProtoMember(1)]
        public int id = (default(int));
        [ProtoMember(3)]
        public int ship = (default(int));
        [ProtoMember(4)]
        public string nick = (default(string));
        [ProtoMember(5)]
        public int tier = (default(int));
        [ProtoMember(6)]
        public int power = (default(int));
        [ProtoMember(7)]
        public int score = (default(int));
        /// <summary>
        /// heroes is declared last yet carries tag 2, which fills the gap between id and ship.
        /// </summary>
        [ProtoMember(2)]
        public List<int> heroes = new List<int>();
        /// <summary>
        /// Response uses tag 1000 here and in PvpReward, PvpSeason and PvpRankList alike, well
        /// above every data tag in these messages.
        /// </summary>
        [ProtoMember(1000)]
        public Response response = new Response();
    }
    [ProtoContract()]
    public class PvpReward {
        [ProtoMember(1)]
        public float upper = (default(float));
        [ProtoMember(2)]
        public float lower = (default(float));
        [ProtoMember(3)]
        public int title = (default(int));
        /// <summary>
        /// goods defaults to null and is left out of the encoded data until it is assigned.
        /// </summary>
        [ProtoMember(4)]
        public Goods goods = (default(Goods));
        [ProtoMember(5)]
        public int tier = (default(int));
        [ProtoMember(6)]
        public int rank = (default(int));
        [ProtoMember(1000)]
        public Response response = new Response();
    }
    [ProtoContract()]
    public class PvpSeason {
        [ProtoMember(1)]
        public int season = (default(int));
        [ProtoMember(2)]
        public long start = (default(long));
        [ProtoMember(3)]
        public long end = (default(long));
        [ProtoMember(4)]
        public List<PvpReward> rewards = new List<PvpReward>();
        [ProtoMember(1000)]
        public Response response = new Response();
    }
    [ProtoContract()]
    public class PvpRank {
        [ProtoMember(1)]
        public int id = (default(int));
        [ProtoMember(2)]
        public int rank = (default(int));
        [ProtoMember(3)]
        public string nick = (default(string));
        [ProtoMember(4)]
        public int title = (default(int));
        [ProtoMember(5)]
        public int tier = (default(int));
        [ProtoMember(6)]
        public int score = (default(int));
    }
    [ProtoContract()]
    public class PvpRankList {
        /// <summary>
        /// total has tag 2 and ranks has tag 1, so their tags run opposite to their declaration
        /// order.
        /// </summary>
        [ProtoMember(2)]
        public int total = (default(int));
        [ProtoMember(1)]
        public List<PvpRank> ranks = new List<PvpRank>();
        [ProtoMember(1000)]
        public Response response = new Response();
    }
    /// <summary>
    /// Values are set explicitly from 1 and no member has the value 0, so default(PaymentType),
    /// which is 0, matches no named member.
    /// </summary>
    public enum PaymentType {
        GOOGLE = 1,
        IOS = 2,
        ONESTORE = 3,
    }
}
