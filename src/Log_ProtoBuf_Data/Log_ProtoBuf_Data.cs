/*
 * Declares protobuf-net data contracts: plain classes whose public fields are mapped to numbered
 * protobuf tags, so protobuf-net can turn them into and out of binary messages. There is no
 * behavior here; the types only nest. List wrappers hold element types, many messages embed Goods,
 * and many carry a Response sub-message under tag 1000. Tag numbers, not field names or source
 * order, define the wire format, so changing any number changes how data written with the old
 * number is read. Collection and sub-object fields are created in initializers, so a deserialized
 * instance has them non-null unless the field is declared without one.
 */
namespace Log_ProtoBuf_Data {
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Each ProtoMember number is the field's wire tag. Under protobuf-net's default settings, a
    /// member holding 0, false or null is not written. A bid with id 0 or biddingComplete false
    /// therefore arrives as an absent field and reads back as the same default.
    /// </summary>
    [ProtoContractAttribute()]
    public class ArtifactBid {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public string alias;
        
        [ProtoMemberAttribute(3)]
        public int symbolLogo;
        
        [ProtoMemberAttribute(4)]
        public int background;
        
        [ProtoMemberAttribute(5)]
        public int season;
        
        [ProtoMemberAttribute(6)]
        public int biddingId;
        
        [ProtoMemberAttribute(7)]
        public string biddingNick;
        
        [ProtoMemberAttribute(8)]
        public long biddingLimitTime;
        
        [ProtoMemberAttribute(9)]
        public int biddingStatus;
        
        [ProtoMemberAttribute(10)]
        public int biddingFinalCount;
        
        [ProtoMemberAttribute(11)]
        public bool biddingComplete;
        
        /// <summary>
        /// Tag 1000 sits well above the payload tags 1 to 11, so new payload fields can take low
        /// numbers without clashing. Its key needs two bytes on the wire: 1000 shifted left by
        /// three, plus wire type 2, gives 8002, which is above the one-byte limit of 127. Because
        /// the initializer always creates a Response, this sub-message is present as an object even
        /// when nothing in it was set.
        /// </summary>
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ArtifactBidList {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public bool isActive;
        
        /// <summary>
        /// Each ArtifactBid is written as its own length-delimited entry under tag 3. On reading,
        /// entries are appended to the list the initializer created. An empty list and an absent
        /// field both come back as an empty, non-null list.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.ArtifactBid> artifacts = new System.Collections.Generic.List<Log_ProtoBuf_Data.ArtifactBid>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class Recruit {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(3)]
        public long hireAt;
        
        /// <summary>
        /// IsPacked writes all ids as one length-delimited block instead of one keyed entry per id.
        /// For example, heroes [3, 5, 7] becomes key 0x12, length 3, then 03 05 07: five bytes,
        /// against six when each value carries its own key 0x10. Tag 2 is declared after tag 3
        /// here; the tag, not the source order, identifies the field.
        /// </summary>
        [ProtoMemberAttribute(2, IsPacked=true)]
        public System.Collections.Generic.List<int> heroes = new System.Collections.Generic.List<int>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class RecruitList {
        
        /// <summary>
        /// The single payload is the repeated Recruit field. Each nested Recruit also carries its
        /// own Response under tag 1000 inside its entry.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.Recruit> recruits = new System.Collections.Generic.List<Log_ProtoBuf_Data.Recruit>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class Trade {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(3)]
        public int hero;
        
        [ProtoMemberAttribute(4)]
        public long tradeAt;
        
        /// <summary>
        /// Packed the same way as Recruit.heroes. The separate hero field under tag 3 holds one
        /// int, while this list holds any number of ints under tag 2.
        /// </summary>
        [ProtoMemberAttribute(2, IsPacked=true)]
        public System.Collections.Generic.List<int> trade = new System.Collections.Generic.List<int>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class TradeList {
        
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.Trade> trades = new System.Collections.Generic.List<Log_ProtoBuf_Data.Trade>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class Build {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int type;
        
        [ProtoMemberAttribute(3)]
        public int product;
        
        /// <summary>
        /// A long, so values beyond the int range survive the round trip. It is written as a
        /// varint, which takes more bytes as the value grows.
        /// </summary>
        [ProtoMemberAttribute(4)]
        public long arriveAt;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class BuildList {
        
        /// <summary>
        /// Reading appends Build entries to the initialized list, so merging a message into an
        /// instance that already holds builds adds to them rather than replacing them.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.Build> builds = new System.Collections.Generic.List<Log_ProtoBuf_Data.Build>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class Delivery {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int type;
        
        /// <summary>
        /// product is created by the initializer, so a Delivery always has a Goods object. That
        /// Goods holds its own Response under tag 1000, nested inside field 3. Tag 4 is not
        /// assigned in this class: product uses 3 and arriveAt uses 5.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.Goods product = new Log_ProtoBuf_Data.Goods();
        
        [ProtoMemberAttribute(5)]
        public long arriveAt;
        
        [ProtoMemberAttribute(6)]
        public string description;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class SailBack {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public long arriveAt;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    /// <summary>
    /// Mixes a long gold with int counters. A negative int is encoded as a ten-byte varint, because
    /// protobuf writes int32 without zigzag encoding, so negative evil or honor values take more
    /// space than small positive ones.
    /// </summary>
    [ProtoContractAttribute()]
    public class ConditionResult {
        
        [ProtoMemberAttribute(1)]
        public long gold;
        
        [ProtoMemberAttribute(2)]
        public int honor;
        
        [ProtoMemberAttribute(3)]
        public int evil;
        
        [ProtoMemberAttribute(4)]
        public int title;
        
        [ProtoMemberAttribute(5)]
        public int exp;
        
        [ProtoMemberAttribute(6)]
        public int artifact;
        
        [ProtoMemberAttribute(7)]
        public int artifactGrade;
        
        [ProtoMemberAttribute(9)]
        public int ad;
        
        [ProtoMemberAttribute(10)]
        public int ship;
        
        [ProtoMemberAttribute(11)]
        public Log_ProtoBuf_Data.Goods goods = new Log_ProtoBuf_Data.Goods();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class Condition {
        
        [ProtoMemberAttribute(1)]
        public int eventId;
        
        [ProtoMemberAttribute(2)]
        public int team;
        
        [ProtoMemberAttribute(3)]
        public int sender;
        
        [ProtoMemberAttribute(4)]
        public int isVote;
        
        [ProtoMemberAttribute(5)]
        public int voteId;
        
        [ProtoMemberAttribute(6)]
        public int region;
        
        /// <summary>
        /// Tag 7 is skipped between region (6) and gate (8). Tag numbers only need to be unique
        /// within the class, not contiguous.
        /// </summary>
        [ProtoMemberAttribute(8)]
        public int gate;
        
        [ProtoMemberAttribute(9)]
        public int tier;
        
        [ProtoMemberAttribute(10)]
        public int skillHero;
        
        /// <summary>
        /// Unlike the Response field, result has no initializer. It stays null until set, a null
        /// result is not written, and a reader gets null back when tag 11 is absent, so code using
        /// it must check for null.
        /// </summary>
        [ProtoMemberAttribute(11)]
        public Log_ProtoBuf_Data.ConditionResult result;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    /// <summary>
    /// Element type of SailSummary.heroes. It has no Response member, unlike the list wrappers
    /// above.
    /// </summary>
    [ProtoContractAttribute()]
    public class SailsummaryHero {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int dataId;
        
        [ProtoMemberAttribute(3)]
        public int accExp;
    }
    
    [ProtoContractAttribute()]
    public class SailSummaryShip {
        
        [ProtoMemberAttribute(1)]
        public int maxGold;
        
        [ProtoMemberAttribute(2)]
        public int maxObj;
    }
    
    [ProtoContractAttribute()]
    public class SailSummary {
        
        [ProtoMemberAttribute(1)]
        public int teamId;
        
        /// <summary>
        /// ship has no initializer, so it is null unless set, and then tag 3 is left out. heroes,
        /// artifacts and items always exist as objects but may be empty.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.SailSummaryShip ship;
        
        [ProtoMemberAttribute(6)]
        public int gold;
        
        [ProtoMemberAttribute(2)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.SailsummaryHero> heroes = new System.Collections.Generic.List<Log_ProtoBuf_Data.SailsummaryHero>();
        
        /// <summary>
        /// A Dictionary&lt;int,int&gt; goes on the wire as repeated map entries under tag 4. Each
        /// entry is a small message with the key under tag 1 and the value under tag 2, so an entry
        /// {7: 2} is written as field 4 containing key 7 and value 2.
        /// </summary>
        [ProtoMemberAttribute(4)]
        public System.Collections.Generic.Dictionary<int, int> artifacts = new System.Collections.Generic.Dictionary<int, int>();
        
        [ProtoMemberAttribute(5)]
        public System.Collections.Generic.Dictionary<int, int> items = new System.Collections.Generic.Dictionary<int, int>();
    }
    
    [ProtoContractAttribute()]
    public class Event {
        
        [ProtoMemberAttribute(1)]
        public long issuedAt;
        
        [ProtoMemberAttribute(2)]
        public int type;
        
        /// <summary>
        /// condition, delivery, sailBack and summary are all declared without initializers. Each is
        /// null until assigned and is omitted when null. Nothing in this class requires exactly one
        /// of them to be set, so a reader should test each for null.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.Condition condition;
        
        [ProtoMemberAttribute(4)]
        public Log_ProtoBuf_Data.Delivery delivery;
        
        [ProtoMemberAttribute(5)]
        public Log_ProtoBuf_Data.SailBack sailBack;
        
        [ProtoMemberAttribute(6)]
        public Log_ProtoBuf_Data.SailSummary summary;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class EventList {
        
        /// <summary>
        /// Reading appends Event entries to this initialized list. Merging into an existing
        /// instance adds to its events instead of replacing them.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.Event> events = new System.Collections.Generic.List<Log_ProtoBuf_Data.Event>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    /// <summary>
    /// Embedded by many messages in this file. Its scalar tags 1, 5 and 6 interleave with the map
    /// tags 2 to 4, which is legal because tags only need to be unique.
    /// </summary>
    [ProtoContractAttribute()]
    public class Goods {
        
        [ProtoMemberAttribute(1)]
        public long gold;
        
        /// <summary>
        /// honor is a long here but an int in ConditionResult. Copying from this field into that
        /// one needs an explicit cast, which drops the high bits of values above int.MaxValue in an
        /// unchecked context.
        /// </summary>
        [ProtoMemberAttribute(5)]
        public long honor;
        
        [ProtoMemberAttribute(6)]
        public long diamond;
        
        /// <summary>
        /// items, artifacts and heroes share the Dictionary&lt;int,int&gt; map encoding shown on
        /// SailSummary.artifacts, each under its own tag.
        /// </summary>
        [ProtoMemberAttribute(2)]
        public System.Collections.Generic.Dictionary<int, int> items = new System.Collections.Generic.Dictionary<int, int>();
        
        [ProtoMemberAttribute(3)]
        public System.Collections.Generic.Dictionary<int, int> artifacts = new System.Collections.Generic.Dictionary<int, int>();
        
        [ProtoMemberAttribute(4)]
        public System.Collections.Generic.Dictionary<int, int> heroes = new System.Collections.Generic.Dictionary<int, int>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PurchaseConditionBonus {
        
        /// <summary>
        /// The enum is written as its integer value. None (0) is the default, so a bonus with no
        /// condition writes nothing under tag 1 and reads back as None.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public PurchaseConditionBonus.ConditionType conditionType;
        
        [ProtoMemberAttribute(2)]
        public long conditionValue;
        
        [ProtoMemberAttribute(11)]
        public string description;
        
        /// <summary>
        /// Unlike PurchaseItem.goods, this goods field has an initializer, so a bonus always has a
        /// non-null Goods, even after reading a message without tag 12.
        /// </summary>
        [ProtoMemberAttribute(12)]
        public Log_ProtoBuf_Data.Goods goods = new Log_ProtoBuf_Data.Goods();
        
        /// <summary>
        /// These numbers are the wire values. Renumbering a member changes what existing data
        /// decodes to, so a new member needs a new number.
        /// </summary>
        public enum ConditionType {
            
            None = 0,
            
            FirstPurchaseInStore = 1,
            
            NThPurchaseForItem = 2,
        }
    }
    
    [ProtoContractAttribute()]
    public class PurchaseItem {
        
        [ProtoMemberAttribute(1)]
        public string id;
        
        /// <summary>
        /// No initializer, so a PurchaseItem read without tag 2 has goods set to null.
        /// </summary>
        [ProtoMemberAttribute(2)]
        public Log_ProtoBuf_Data.Goods goods;
        
        [ProtoMemberAttribute(3)]
        public bool activate;
        
        [ProtoMemberAttribute(4)]
        public int oneStoreId;
        
        [ProtoMemberAttribute(5)]
        public bool isOnetime;
        
        [ProtoMemberAttribute(7)]
        public int vipDuration;
        
        [ProtoMemberAttribute(11)]
        public string description;
        
        [ProtoMemberAttribute(12)]
        public string icon;
        
        [ProtoMemberAttribute(13)]
        public string link;
        
        [ProtoMemberAttribute(14)]
        public int location;
        
        /// <summary>
        /// Tags 16 and above need a two-byte key, so buyCount at tag 21 costs one more byte than
        /// the fields at tags 1 to 15: its key is 21 × 8 = 168, which is above 127.
        /// </summary>
        [ProtoMemberAttribute(21)]
        public int buyCount;
        
        /// <summary>
        /// Each bonus is a nested message under tag 6, appended on read to the initialized list.
        /// Every bonus carries its own Goods.
        /// </summary>
        [ProtoMemberAttribute(6)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.PurchaseConditionBonus> conditionBonuses = new System.Collections.Generic.List<Log_ProtoBuf_Data.PurchaseConditionBonus>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PurchaseItemList {
        
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.PurchaseItem> items = new System.Collections.Generic.List<Log_ProtoBuf_Data.PurchaseItem>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class CouponInfo {
        
        [ProtoMemberAttribute(1)]
        public int type;
        
        [ProtoMemberAttribute(2)]
        public string typeString;
        
        /// <summary>
        /// goods has no initializer here, so a coupon without tag 3 reads back with goods null.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.Goods goods;
        
        [ProtoMemberAttribute(4)]
        public bool typeReusable;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class CouponInfoList {
        
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.CouponInfo> couponInfos = new System.Collections.Generic.List<Log_ProtoBuf_Data.CouponInfo>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class RefreshedRp {
        
        /// <summary>
        /// rp at 0 and rechargeAt at 0 are not written, so a reader cannot tell them apart from
        /// fields that were never set.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public int rp;
        
        [ProtoMemberAttribute(2)]
        public long rechargeAt;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class SymbolData {
        
        [ProtoMemberAttribute(1)]
        public int fg;
        
        [ProtoMemberAttribute(2)]
        public int bg;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ModifyTeamHeroes {
        
        /// <summary>
        /// Carries no Response member. heroIds below is packed as in Recruit.heroes.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public int teamId;
        
        [ProtoMemberAttribute(2, IsPacked=true)]
        public System.Collections.Generic.List<int> heroIds = new System.Collections.Generic.List<int>();
    }
    
    [ProtoContractAttribute()]
    public class ModifyTeamShip {
        
        [ProtoMemberAttribute(1)]
        public int teamId;
        
        [ProtoMemberAttribute(2)]
        public int shipId;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ModifyTeamName {
        
        [ProtoMemberAttribute(1)]
        public int teamId;
        
        /// <summary>
        /// A null name is not written, and a reader then gets null, not an empty string.
        /// </summary>
        [ProtoMemberAttribute(2)]
        public string name;
    }
    
    [ProtoContractAttribute()]
    public class RecruitParam {
        
        [ProtoMemberAttribute(1)]
        public int type;
        
        [ProtoMemberAttribute(2)]
        public int recruitType;
    }
    
    [ProtoContractAttribute()]
    public class TrainingParam {
        
        [ProtoMemberAttribute(1)]
        public int heroId;
        
        [ProtoMemberAttribute(2)]
        public int itemId;
        
        [ProtoMemberAttribute(3)]
        public int itemCnt;
    }
    
    [ProtoContractAttribute()]
    public class HeroSupplyParam {
        
        /// <summary>
        /// Id is capitalized, unlike the id fields elsewhere. protobuf-net matches on tag 1 only,
        /// so the name makes no difference on the wire.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public int Id;
        
        [ProtoMemberAttribute(2)]
        public int attr;
        
        [ProtoMemberAttribute(3)]
        public int level;
        
        [ProtoMemberAttribute(4)]
        public int skill;
    }
    
    [ProtoContractAttribute()]
    public class ShipSupplyParam {
        
        /// <summary>
        /// Nine int fields under tags 1 to 9, each a one-byte key plus a varint. Any rank left at 0
        /// is omitted.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int speedRank;
        
        [ProtoMemberAttribute(3)]
        public int goldRank;
        
        [ProtoMemberAttribute(4)]
        public int objRank;
        
        [ProtoMemberAttribute(5)]
        public int tradeRank;
        
        [ProtoMemberAttribute(6)]
        public int hpRank;
        
        [ProtoMemberAttribute(7)]
        public int bpRank;
        
        [ProtoMemberAttribute(8)]
        public int tpRank;
        
        [ProtoMemberAttribute(9)]
        public int epRank;
    }
    
    [ProtoContractAttribute()]
    public class VoteParam {
        
        [ProtoMemberAttribute(1)]
        public int voteId;
        
        [ProtoMemberAttribute(2)]
        public int vote;
    }
    
    [ProtoContractAttribute()]
    public class GetWorldTimelineParam {
        
        [ProtoMemberAttribute(1)]
        public long timestamp;
        
        /// <summary>
        /// count 0 and reverse false are not written, so the receiver sees them as defaults either
        /// way.
        /// </summary>
        [ProtoMemberAttribute(2)]
        public int count;
        
        [ProtoMemberAttribute(3)]
        public bool reverse;
    }
    
    [ProtoContractAttribute()]
    public class SendWorldTimelineParam {
        
        [ProtoMemberAttribute(1)]
        public int type;
        
        [ProtoMemberAttribute(2)]
        public string memo;
        
        /// <summary>
        /// No initializer: timelineEvent is null unless set, and tag 3 is then absent.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.TimelineEvent timelineEvent;
    }
    
    [ProtoContractAttribute()]
    public class AdventureAgreeChanceResult {
        
        [ProtoMemberAttribute(1)]
        public int type;
        
        [ProtoMemberAttribute(2)]
        public int value;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class AdventureTryChanceResult {
        
        [ProtoMemberAttribute(1)]
        public int dice;
        
        [ProtoMemberAttribute(2)]
        public int remainChance;
        
        /// <summary>
        /// gold is a long, while dice and remainChance are ints; all three are varints, and any
        /// left at zero is omitted.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public long gold;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ItemParm {
        
        [ProtoMemberAttribute(1)]
        public int itemId;
        
        [ProtoMemberAttribute(2)]
        public int count;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ItemUseResult {
        
        [ProtoMemberAttribute(1)]
        public int itemId;
        
        [ProtoMemberAttribute(2)]
        public int count;
        
        [ProtoMemberAttribute(3)]
        public int cost;
        
        [ProtoMemberAttribute(4)]
        public int repeat;
        
        /// <summary>
        /// Each ItemUseEffect is appended on read to the initialized list, in the order the entries
        /// appear in the message.
        /// </summary>
        [ProtoMemberAttribute(5)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.ItemUseEffect> results = new System.Collections.Generic.List<Log_ProtoBuf_Data.ItemUseEffect>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ItemUseEffect {
        
        /// <summary>
        /// Because EVIL is 0, a new ItemUseEffect reads as EVIL before anything is assigned. An
        /// EVIL effect writes no tag 1, so on the wire it cannot be told apart from one whose type
        /// was never set.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public ItemUseEffect.ResultType type;
        
        [ProtoMemberAttribute(2)]
        public int value;
        
        /// <summary>
        /// No initializer: goods is null unless set, for example for results that carry only a
        /// value.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.Goods goods;
        
        public enum ResultType {
            
            EVIL = 0,
            
            HONOR = 1,
            
            GOODS = 2,
            
            ADV_ADD_DICE_CNT = 3,
            
            ADV_DOUBLE_DICE = 4,
            
            ADV_GOLD_GAIN = 5,
            
            ADV_GOLD_GAIN_LOSS = 6,
            
            ADV_PROTECT_HIGH_LOW = 7,
        }
    }
    
    [ProtoContractAttribute()]
    public class PayloadResult {
        
        [ProtoMemberAttribute(1)]
        public string itemId;
        
        [ProtoMemberAttribute(2)]
        public string payload;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class ApplyPaymentParam {
        
        /// <summary>
        /// purchaseData and signature are strings, written as length-delimited UTF-8. isTest false
        /// is not written.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public string purchaseData;
        
        [ProtoMemberAttribute(2)]
        public string signature;
        
        [ProtoMemberAttribute(3)]
        public int paymentType;
        
        [ProtoMemberAttribute(4)]
        public bool isTest;
    }
    
    [ProtoContractAttribute()]
    public class UserMail {
        
        /// <summary>
        /// id is a long, while most ids in this file are ints.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public long id;
        
        [ProtoMemberAttribute(2)]
        public string title;
        
        [ProtoMemberAttribute(3)]
        public string description;
        
        /// <summary>
        /// goods and the two strings have no initializers, so each may be null after reading and
        /// must be checked.
        /// </summary>
        [ProtoMemberAttribute(4)]
        public Log_ProtoBuf_Data.Goods goods;
        
        [ProtoMemberAttribute(5)]
        public long limit;
        
        [ProtoMemberAttribute(6)]
        public bool paid;
        
        [ProtoMemberAttribute(7)]
        public int icon;
    }
    
    [ProtoContractAttribute()]
    public class UserMailList {
        
        /// <summary>
        /// Mails are appended to the initialized list on read. UserMail itself has no Response
        /// member, so only this wrapper carries one.
        /// </summary>
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.UserMail> mails = new System.Collections.Generic.List<Log_ProtoBuf_Data.UserMail>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpInfo {
        
        [ProtoMemberAttribute(1)]
        public int score;
        
        [ProtoMemberAttribute(2)]
        public int rank;
        
        [ProtoMemberAttribute(3)]
        public int rankRate;
        
        [ProtoMemberAttribute(4)]
        public int cntWin;
        
        [ProtoMemberAttribute(5)]
        public int cntBattle;
        
        [ProtoMemberAttribute(6)]
        public long lastMatchRefresh;
        
        [ProtoMemberAttribute(7)]
        public int ticket;
        
        [ProtoMemberAttribute(8)]
        public long lastTicketTime;
        
        [ProtoMemberAttribute(9)]
        public int tier;
        
        [ProtoMemberAttribute(10)]
        public int season;
        
        [ProtoMemberAttribute(11)]
        public bool isRewardGet;
        
        /// <summary>
        /// The Response is under tag 100 here, not 1000 as in the other types that carry one.
        /// Anything reading this message by raw tag must use 100.
        /// </summary>
        [ProtoMemberAttribute(100)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpHero {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int dataId;
        
        [ProtoMemberAttribute(3)]
        public int bp;
        
        [ProtoMemberAttribute(4)]
        public int tp;
        
        [ProtoMemberAttribute(5)]
        public int ep;
        
        [ProtoMemberAttribute(6)]
        public int skill;
        
        [ProtoMemberAttribute(7)]
        public int level;
        
        /// <summary>
        /// Initialized, so every PvpHero has a HeroGradeOptions object, even after reading a
        /// message without tag 8.
        /// </summary>
        [ProtoMemberAttribute(8)]
        public Log_ProtoBuf_Data.HeroGradeOptions gradeOptions = new Log_ProtoBuf_Data.HeroGradeOptions();
        
        [ProtoMemberAttribute(9)]
        public int hp;
        
        /// <summary>
        /// Float fields go on the wire as fixed 32-bit values, four bytes each regardless of
        /// magnitude, unlike the varint ints above. 0.0 is omitted as a default.
        /// </summary>
        [ProtoMemberAttribute(10)]
        public float aggressive;
        
        [ProtoMemberAttribute(11)]
        public float aggressive_dec;
    }
    
    [ProtoContractAttribute()]
    public class PvpShip {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int dataId;
    }
    
    [ProtoContractAttribute()]
    public class PvpTeam {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public string nick;
        
        [ProtoMemberAttribute(5)]
        public int hp;
        
        [ProtoMemberAttribute(6)]
        public bool isRegistered;
        
        [ProtoMemberAttribute(7)]
        public int symbolBgId;
        
        [ProtoMemberAttribute(8)]
        public int symbolFgId;
        
        [ProtoMemberAttribute(9)]
        public int tier;
        
        /// <summary>
        /// heroes (tag 3) and ship (tag 4) are declared after tag 9, and only the tags place them.
        /// ship's initializer keeps it non-null.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.PvpHero> heroes = new System.Collections.Generic.List<Log_ProtoBuf_Data.PvpHero>();
        
        [ProtoMemberAttribute(4)]
        public Log_ProtoBuf_Data.PvpShip ship = new Log_ProtoBuf_Data.PvpShip();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpTeamList {
        
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.PvpTeam> teams = new System.Collections.Generic.List<Log_ProtoBuf_Data.PvpTeam>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpHistory {
        
        [ProtoMemberAttribute(1)]
        public int id;
        
        [ProtoMemberAttribute(2)]
        public int challengerId;
        
        [ProtoMemberAttribute(3)]
        public string challengerNick;
        
        [ProtoMemberAttribute(4)]
        public int opponentId;
        
        [ProtoMemberAttribute(5)]
        public string opponentNick;
        
        [ProtoMemberAttribute(6)]
        public int winner;
        
        [ProtoMemberAttribute(7)]
        public int mvpid;
        
        [ProtoMemberAttribute(8)]
        public int mvpLvel;
        
        /// <summary>
        /// Tags 21 to 24 each need a two-byte key, as on PurchaseItem.buyCount.
        /// </summary>
        [ProtoMemberAttribute(21)]
        public int challengersymbolBgId;
        
        [ProtoMemberAttribute(22)]
        public int challengersymbolFgId;
        
        [ProtoMemberAttribute(23)]
        public int opponentsymbolBgId;
        
        [ProtoMemberAttribute(24)]
        public int opponentsymbolFgId;
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpHistoryList {
        
        [ProtoMemberAttribute(1)]
        public System.Collections.Generic.List<Log_ProtoBuf_Data.PvpHistory> histories = new System.Collections.Generic.List<Log_ProtoBuf_Data.PvpHistory>();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpData {
        
        [ProtoMemberAttribute(1)]
        public int challengerId;
        
        [ProtoMemberAttribute(4)]
        public int opponentId;
        
        [ProtoMemberAttribute(8)]
        public int winner;
        
        [ProtoMemberAttribute(9)]
        public int mvp;
        
        [ProtoMemberAttribute(10)]
        public int winnerIncPoint;
        
        [ProtoMemberAttribute(11)]
        public int loserDecPoint;
        
        [ProtoMemberAttribute(12)]
        public int rewardGold;
        
        [ProtoMemberAttribute(13)]
        public int rewardHonor;
        
        /// <summary>
        /// challengerTeam and opponentTeam are full PvpTeam messages, each with its own heroes,
        /// ship and Response nested inside. A single PvpData therefore carries at least three
        /// Response sub-messages, counting its own under tag 1000.
        /// </summary>
        [ProtoMemberAttribute(3)]
        public Log_ProtoBuf_Data.PvpTeam challengerTeam = new Log_ProtoBuf_Data.PvpTeam();
        
        [ProtoMemberAttribute(6)]
        public Log_ProtoBuf_Data.PvpTeam opponentTeam = new Log_ProtoBuf_Data.PvpTeam();
        
        /// <summary>
        /// Initialized like the teams, so progress is non-null even when tag 7 is absent from the
        /// message.
        /// </summary>
        [ProtoMemberAttribute(7)]
        public Log_ProtoBuf_Data.PvpProgress progress = new Log_ProtoBuf_Data.PvpProgress();
        
        [ProtoMemberAttribute(1000)]
        public Log_ProtoBuf_Data.Response response = new Log_ProtoBuf_Data.Response();
    }
    
    [ProtoContractAttribute()]
    public class PvpDamage {
        
        [ProtoMemberAttribute(1)]
        public int value;
        
        /// <summary>
        /// NORMAL is 0, so a new PvpDamage reads as NORMAL, and a NORMAL damage writes no tag 2.
        /// </summary>
        [ProtoMemberAttribute(2)]
        public PvpDamage.DamageType type;
        
        /// <summary>
        /// Wire values are the integers shown. Changing one changes how every existing message with
        /// that type decodes.
        /// </summary>
        public enum DamageType {
            
            NORMAL = 0,
            
            CRITICAL = 1,
            
            DODGE = 2,
            
            HEAL = 3,
        }
    }
}
