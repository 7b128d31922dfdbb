/*
 * Declares protobuf-net message contracts for status results, user profile and login, inventory,
 * heroes, ships, teams, adventure turns, timeline events and artifact seasons. Each class only
 * holds fields, and protobuf-net reads and writes them by the number on each ProtoMember, so that
 * tag, not the field name or its place in the class, identifies a value on the wire. Many
 * top-level messages carry a Response at tag 1000, while nested parts such as Item, Wheel or
 * AdventureTradeDealer do not. UserAdventure nests AdventureData with battle, trade and
 * exploration parts, and AdventureResult nests matching result parts.
 */
namespace Log_ProtoBuf_Data
{
	using ProtoBuf;
	using System.Collections.Generic;
	
	#region Result
	/// <summary>
	/// Status block shared by many messages; result is a bare int code and message is free text,
	/// and this file assigns no meaning to any code value.
	/// </summary>
	[ProtoContract]
	public class Response
	{
		[ProtoMember(1)]
		public int result;

		[ProtoMember(2)]
		public string message;
	}

	[ProtoContract]
	public class Result
	{
		/// <summary>
		/// Tag 1000 is the same in every message that carries a Response, so a reader finds the
		/// status under one tag whatever the message type; Result is the case with no payload
		/// beside it.
		/// </summary>
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	/// <summary>
	/// Int32Value, Int64Value, StringValue and BoolValue each wrap one value at tag 1 plus the
	/// Response at 1000; only the value's type differs, and that decides its encoding: varint for
	/// int, long and bool, length-delimited bytes for string.
	/// </summary>
	[ProtoContract]
	public class Int32Value
	{
		[ProtoMember(1)]
		public int value;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class Int64Value
	{
		[ProtoMember(1)]
		public long value;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class StringValue
	{
		[ProtoMember(1)]
		public string value;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class BoolValue
	{
		[ProtoMember(1)]
		public bool value;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class IntegerList
	{
		/// <summary>
		/// IsPacked writes the whole list as one length-delimited tag-1 record of back-to-back
		/// varints instead of one tag per element; for example 3, 5, 7 becomes a single record
		/// holding three varints. The initializer keeps values non-null when tag 1 never arrives.
		/// </summary>
		[ProtoMember(1, IsPacked = true)]
		public List<int> values = new List<int>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	#endregion
	
	#region User
	[ProtoContract]
	public class User
	{
		[ProtoMember(1)]
		public int id;

    	[ProtoMember(2)]
		public string nickName;

    	[ProtoMember(3)]
		public int symbolBgId;

    	[ProtoMember(4)]
		public int symbolFgId;

    	[ProtoMember(5)]
		public string lastVersion;

		/// <summary>
		/// Repeated string field: each entry is written as its own tag-6 record in list order,
		/// since strings cannot be packed; the initializer keeps an empty list rather than null
		/// when none arrive.
		/// </summary>
		[ProtoMember(6)]
		public List<string> btPkg = new List<string>();

		[ProtoMember(7)]
		public bool isTutorialCompleted;

		[ProtoMember(8)]
		public int wheels;
		
		[ProtoMember(9)]
		public long vipLimit;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	/// <summary>
	/// Tags 1 to 11 are independent optional strings; protobuf-net leaves null strings off the
	/// wire, so a login message may carry any subset of these identifiers and tokens.
	/// </summary>
	[ProtoContract]
	public class UserLogin
	{
		[ProtoMember(1)]
		public string account;
		
		[ProtoMember(2)]
		public string password;
		
		[ProtoMember(3)]
		public string googleId;
		
		[ProtoMember(4)]
		public string googleToken;
		
		[ProtoMember(5)]
		public string gcmRegistrationId;
		
		[ProtoMember(6)]
		public string facebookId;
		
		[ProtoMember(7)]
		public string facebookToken;
		
		[ProtoMember(8)]
		public string advertiseId;

		[ProtoMember(9)]
		public string apnsToken;

		[ProtoMember(10)]
		public string appleId;

		[ProtoMember(11)]
		public string googleAdvertiseId;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class UserPlayer
	{
		[ProtoMember(1)]
		public long gold;
		
		[ProtoMember(2)]
		public int evil;
		
		[ProtoMember(3)]
		public int honor;
		
		[ProtoMember(4)]
		public int title;
		
		[ProtoMember(5)]
		public int rp;
		
		[ProtoMember(6)]
		public long rpRechargedAt;
		
		[ProtoMember(7)]
		public int maxRp;

		[ProtoMember(8)]
		public int rpConsumption;
		
		[ProtoMember(9)]
		public long shopRefreshedAt;
		
		[ProtoMember(10)]
		public int shopRefreshedCnt;

		// ARTIFACT EFFECT
		[ProtoMember(11)]
		public float artifactHonorEffect;

		/// <summary>
		/// Float fields are written as fixed four-byte values rather than varints, so each one
		/// costs the same bytes whatever its value.
		/// </summary>
		[ProtoMember(12)]
		public float artifactGoldEffect;
		
		[ProtoMember(13)]
		public int artifactMaxRp;
		
		[ProtoMember(14)]
		public int artifactRpRechargeAmount;
		
		[ProtoMember(15)]
		public int artifactShopRefreshTime;
		
		[ProtoMember(16)]
		public float artifactHeroTrainingBookExp;
		
		[ProtoMember(17)]
		public float artifactHeroRecruitDelay;
		
		[ProtoMember(18)]
		public float artifactHeroTradeDelay;
		
		[ProtoMember(19)]
		public float artifactShipBuildDelay;
		
		[ProtoMember(20)]
		public float artifactShipRepair;
		
		[ProtoMember(21)]
		public int heroMax;
		
		[ProtoMember(22)]
		public int heroExtension;
		
		// 30 ~ : multi-currency
		[ProtoMember(30)]
		public long diamond;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class Item
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public int count;
	}
	
	[ProtoContract]
	public class Artifact
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public int grade;
	}
	
	/// <summary>
	/// Dictionaries go on the wire as repeated key/value entries; the int keys sit beside Item.id
	/// and Artifact.id inside each value, and nothing in this class keeps key and id equal.
	/// </summary>
	[ProtoContract]
	public class UserInventory
	{
		[ProtoMember(1)]
		public Dictionary<int, Item> items = new Dictionary<int, Item>();
		
		[ProtoMember(2)]
		public Dictionary<int, Artifact> artifacts = new Dictionary<int, Artifact>();
		
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	#endregion
	
	#region Hero
	[ProtoContract]
	public class UserHero
	{
		// basic info
		[ProtoMember(1)]
		public int id;
		
		/// <summary>
		/// name is typed int, so it travels as a number rather than display text.
		/// </summary>
		[ProtoMember(2)]
		public int name;
		
		[ProtoMember(3)]
		public int dataId;
		
		// basic stat
		[ProtoMember(4)]
		public int bp;

		[ProtoMember(5)]
		public int tp;

		[ProtoMember(6)]
		public int ep;
		
		// extra info
		[ProtoMember(7)]
		public int tier;
		
		[ProtoMember(8)]
		public int attr;
		
		[ProtoMember(9)]
		public int level;
		
		[ProtoMember(10)]
		public int skill;
		
		[ProtoMember(11)]
		public int exp;
		
		[ProtoMember(12)]
		public bool isUnnamed;
		
		[ProtoMember(13)]
		public int avatar;
		
		// team
		[ProtoMember(14)]
		public bool isTrading;
		
		[ProtoMember(15)]
		public int teamId;
		
		// artifact bonus
		[ProtoMember(16)]
		public int artifactBp;
		
		[ProtoMember(17)]
		public int artifactTp;
		
		[ProtoMember(18)]
		public int artifactEp;
		
		// final
		[ProtoMember(19)]
		public int cost;
		
		[ProtoMember(20)]
		public int grade;
		
		/// <summary>
		/// Nested message at tag 21; the initializer gives a non-null HeroGradeOptions with an
		/// empty options list, so callers need no null check even when no grade options were read.
		/// </summary>
		[ProtoMember(21)]
		public HeroGradeOptions gradOptions = new HeroGradeOptions();
		
		[ProtoMember(22)]
		public long deadAt;
		
		[ProtoMember(23)]
		public bool locked;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	// attachment for User Hero.
	[ProtoContract]
	public class HeroGradeOption
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public float value;
	}
	
	/// <summary>
	/// Wraps the option list in its own message so it nests in UserHero under a single tag; entries
	/// keep the order in which they were written.
	/// </summary>
	[ProtoContract]
	public class HeroGradeOptions
	{
		[ProtoMember(1)]
		public List<HeroGradeOption> options = new List<HeroGradeOption>();
	}
	
	[ProtoContract]
	public class HeroUpgarde
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public int require;
		
		[ProtoMember(3)]
		public int item;
	}
	
	[ProtoContract]
	public class HeroUpgradeResult
	{
		/// <summary>
		/// Serialized as its underlying int: SUCCESS is 0 and FAIL is 1, so when tag 3 carries no
		/// value the field keeps the enum's zero, SUCCESS. Reordering or inserting members would
		/// change these numbers and how existing payloads decode.
		/// </summary>
		public enum HeroUpgradeType
		{
			SUCCESS, FAIL
		}
		
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public int upgrade;
		
		[ProtoMember(3)]
		public HeroUpgradeType type;
		
		[ProtoMember(4)]
		public bool isdouble;
		
		[ProtoMember(5)]
		public bool isbroken;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class HeroChangeGradeOption
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public int slot;
	}
	
	[ProtoContract]
	public class HeroChangeGradeOptionResult
	{
		[ProtoMember(1)]
		public int id;
		
		/// <summary>
		/// option starts as an empty HeroChangeGradeOption, so its id and slot read as 0 rather
		/// than throwing when tag 2 is absent.
		/// </summary>
		[ProtoMember(2)]
		public HeroChangeGradeOption option = new HeroChangeGradeOption();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class UserHeroList
	{
		[ProtoMember(1)]
		public List<UserHero> heroes = new List<UserHero>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	#endregion
	
	#region Ship
	[ProtoContract]
	public class UserShip
	{
    	// basic
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public int dataId;
		
		[ProtoMember(3)]
		public int rank;
		
		[ProtoMember(4)]
		public int hp;

		[ProtoMember(5)]
		public bool isShipping;

		[ProtoMember(6)]
		public int speed;

		[ProtoMember(7)]
		public int maxGold;
		
		[ProtoMember(8)]
		public int maxObj;
		
		[ProtoMember(9)]
		public int maxTrade;

		[ProtoMember(10)]
		public int maxHp;

		[ProtoMember(11)]
		public int addScore;

		[ProtoMember(12)]
		public int addBp;

		[ProtoMember(13)]
		public int addTp;

		[ProtoMember(14)]
		public int addEp;

		[ProtoMember(15)]
		public int teamId;
		
		// artifact bonus
		[ProtoMember(16)]
		public int artifactSpeed;
		
		[ProtoMember(17)]
		public int artifactItemStorage;
		
		[ProtoMember(18)]
		public int artifactGoldStorage;
		
		// final
		[ProtoMember(19)]
		public int maxCost;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class UserShipList
	{
		[ProtoMember(1)]
		public List<UserShip> ships = new List<UserShip>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	#endregion
	
	#region Team
	[ProtoContract]
	public class UserTeam
	{
    	// basic
		[ProtoMember(1)]
		public int id;

		[ProtoMember(2)]
		public int type;
		
		[ProtoMember(3)]
		public long departureTime;
		
		[ProtoMember(4)]
		public long returnTime;
		
		/// <summary>
		/// Packed list of hero ids; like the other packed lists it is one length-delimited record,
		/// and the initializer keeps it non-null.
		/// </summary>
		[ProtoMember(5, IsPacked=true)]
		public List<int> heroIds = new List<int>();
		
		[ProtoMember(6)]
		public bool isSailing;

		[ProtoMember(7)]
		public bool isSailingBack;
		
		[ProtoMember(8)]
		public string teamName;
		
		[ProtoMember(9)]
		public long gold;
		
		/// <summary>
		/// artifacts and items here map int to int, unlike UserInventory, which maps to full Item
		/// and Artifact messages; each entry is written as a key/value pair.
		/// </summary>
		[ProtoMember(10)]
		public Dictionary<int, int> artifacts = new Dictionary<int, int>();
		
		[ProtoMember(11)]
		public Dictionary<int, int> items = new Dictionary<int, int>();
		
		[ProtoMember(12)]
		public int exp;
		
		// from ship
		[ProtoMember(13)]
		public int shipId;

		[ProtoMember(14)]
		public int tier;
		
		[ProtoMember(15)]
		public int rankId;
		
		// calculated from status
		[ProtoMember(16)]
		public int bp;

		[ProtoMember(17)]
		public int tp;

		[ProtoMember(18)]
		public int ep;
		
		[ProtoMember(19)]
		public int artifactBp;
		
		[ProtoMember(20)]
		public int artifactTp;
		
		[ProtoMember(21)]
		public int artifactEp;
		
		[ProtoMember(22)]
		public int cost;
		
		[ProtoMember(23)]
		public int maxCost;
		
		[ProtoMember(24)]
		public bool inAdventure;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class UserTeamList
	{
		[ProtoMember(1)]
		public List<UserTeam> teams = new List<UserTeam>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	#endregion
	
	#region Adventure
	/// <summary>
	/// battle, trade and exploration start null and are written only when set, so a reader must
	/// null-check each one; tag 5 is unused in this class, and skillsStatus sits at 6.
	/// </summary>
	[ProtoContract]
	public class AdventureData
	{
		[ProtoMember(1)]
		public int state;
		
		[ProtoMember(2)]
		public AdventureBattleData battle;
		
		[ProtoMember(3)]
		public AdventureTradeData trade;
		
		[ProtoMember(4)]
		public AdventureExplorationData exploration;
		
		[ProtoMember(6)]
		public List<SkillStatus> skillsStatus = new List<SkillStatus>();

		[ProtoMember(1000)]
		public Response response = new Response();
	}

	[ProtoContract]
	public class AdventureBattleData
	{
		[ProtoMember(1)]
		public int bp;

		[ProtoMember(2)]
		public int maxMonsterCount;

		[ProtoMember(3)]
		public int monsterCount;
		
		[ProtoMember(4)]
		public int monsterId;
		
		[ProtoMember(5)]
		public long monsterHp;
		
		[ProtoMember(6)]
		public int finalResult;
		
		[ProtoMember(7)]
		public bool isJackpot;

		/// <summary>
		/// Not marked IsPacked, so each int goes out as its own tag-8 record, unlike the packed int
		/// lists elsewhere in this file.
		/// </summary>
		[ProtoMember(8)]
		public List<int> finalResultChoice = new List<int>();
	}

	[ProtoContract]
	public class AdventureTradeData
	{
		[ProtoMember(1)]
		public int tp;

		[ProtoMember(2)]
		public int curDealer;

		[ProtoMember(3)]
		public List<AdventureTradeDealer> dealers = new List<AdventureTradeDealer>();

		[ProtoMember(4)]
		public int dealerDice;
	}

	[ProtoContract]
	public class AdventureTradeDealer
	{
		[ProtoMember(1)]
		public int product;

		[ProtoMember(2)]
		public long cost;

		[ProtoMember(3)]
		public long suggest;

		[ProtoMember(4)]
		public long haggle;

		[ProtoMember(5)]
		public int amount;
		
		[ProtoMember(6)]
		public int item;

		[ProtoMember(7)]
		public bool isBlind;

		[ProtoMember(8)]
		public int command;
	}

	[ProtoContract]
	public class AdventureExplorationData
	{
		[ProtoMember(1)]
		public int ep;

		[ProtoMember(2)]
		public List<AdventureExplorationField> map = new List<AdventureExplorationField>();
		
		[ProtoMember(3)]
		public int position;
	}

	/// <summary>
	/// battle, trade, exploration and generalSkillResult start null and appear only when set, while
	/// bardSkillResult is built by its initializer and so is never null after construction; tags 6
	/// to 10 are unused here.
	/// </summary>
	[ProtoContract]
	public class AdventureResult
	{
		[ProtoMember(1)]
		public int state;

		[ProtoMember(2)]
		public int nextState;

		[ProtoMember(3)]
		public AdventureBattleResult battle;

		[ProtoMember(4)]
		public AdventureTradeResult trade;

		[ProtoMember(5)]
		public AdventureExplorationResult exploration;
		
		[ProtoMember(11)]
		public GeneralSkillResult generalSkillResult;

		[ProtoMember(12)]
		public WheelResult bardSkillResult = new WheelResult();

		[ProtoMember(13)]
		public int activatedSkillIndex;

		[ProtoMember(1000)]
		public Response response = new Response();
	}

	[ProtoContract]
	public class WheelResult
	{
		/// <summary>
		/// wheel starts as an empty Wheel with no slots, so code reading slots gets an empty list
		/// rather than null.
		/// </summary>
		[ProtoMember(1)]
		public Wheel wheel = new Wheel();

		[ProtoMember(2)]
		public int selected;

		[ProtoMember(1000)]
		public Response response = new Response();
	}

	[ProtoContract]
	public class Wheel
	{
		[ProtoMember(1)]
		public int id;

		[ProtoMember(2)]
		public List<WheelSlot> slots = new List<WheelSlot>();
	}

	[ProtoContract]
	public class WheelSlot
	{
		[ProtoMember(1)]
		public int type;

		/// <summary>
		/// value starts null, so a slot may come through with no Goods at all.
		/// </summary>
		[ProtoMember(2)]
		public Goods value;

		[ProtoMember(3)]
		public int multi;

		[ProtoMember(4)]
		public int rate;
	}

	[ProtoContract]
	public class SkillStatus
	{
		[ProtoMember(1)]
		public int id;

		[ProtoMember(2)]
		public int type;

		[ProtoMember(3)]
		public int remain;

		[ProtoMember(4)]
		public bool isActive;
		
		[ProtoMember(5)]
		public bool used;
	}

	[ProtoContract]
	public class GeneralSkillResult
	{
		[ProtoMember(1)]
		public int skill;

		[ProtoMember(2)]
		public int index;

		[ProtoMember(3)]
		public int remain;

		[ProtoMember(4)]
		public int value;
	}

	[ProtoContract]
	public class AdventureBattleResult
	{
		// monster info
		[ProtoMember(1)]
		public int monster;
		
		[ProtoMember(2)]
		public long monsterHp;
		
		[ProtoMember(3)]
		public long playerHp;

		// combat
		[ProtoMember(4)]
		public bool isAttack;

		[ProtoMember(5)]
		public bool isDodge;

		[ProtoMember(6)]
		public int damage;

		[ProtoMember(7)]
		public int resultItem;
		
		[ProtoMember(8)]
		public bool isJackpot;
		
		[ProtoMember(9)]
		public int finalItemCnt;
		
		// roulette result
		[ProtoMember(10)]
		public int dice;
	}

	[ProtoContract]
	public class AdventureTradeResult
	{
		[ProtoMember(1)]
		public int curDealer;

		[ProtoMember(2)]
		public int dealerDice;

		[ProtoMember(3)]
		public int playerDice;

		[ProtoMember(4)]
		public AdventureTradeDealer dealer;

		[ProtoMember(5)]
		public int command;

		[ProtoMember(6)]
		public bool success;
	}

	[ProtoContract]
	public class AdventureExplorationResult
	{
		[ProtoMember(1)]
		public int dice;
		
		[ProtoMember(2)]
		public int position;

		[ProtoMember(3)]
		public AdventureExplorationField field;
		
		[ProtoMember(4)]
		public long curStack;
		
		[ProtoMember(5)]
		public int finalResult;
	}

	[ProtoContract]
	public class AdventureExplorationField
	{
		[ProtoMember(1)]
		public int type;

		[ProtoMember(2)]
		public int id;

		[ProtoMember(3)]
		public int value;
	}

	/// <summary>
	/// result starts as a new Goods while data starts null and is written only when set; tags 5 and
	/// 7 to 9 are unused in this class.
	/// </summary>
	[ProtoContract]
	public class UserAdventure
	{
		[ProtoMember(1)]
		public int gate;
		
		[ProtoMember(2)]
		public int teamId;
		
		[ProtoMember(3)]
		public long curStack;
		
		[ProtoMember(4)]
		public Goods result = new Goods();
		
		[ProtoMember(6)]
		public long maxStack;
		
		[ProtoMember(10)]
		public AdventureData data;

		[ProtoMember(1000)]
		public Response response = new Response();
	}
	#endregion
	
	[ProtoContract]
	public class TimelineResult
	{
		[ProtoMember(1)]
		public bool getAll;
		
		/// <summary>
		/// Packed list of team ids at tag 5, with tags 2 to 4 unused; goods is built by its
		/// initializer and never null after construction.
		/// </summary>
		[ProtoMember(5, IsPacked=true)]
		public List<int> sailedBackTeams = new List<int>();
		
		[ProtoMember(6)]
		public Goods goods = new Goods();

		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class CustomDesc
	{
    	[ProtoMember(1)]
		public string memo;
		
		[ProtoMember(2)]
		public string ownerNick;
		
		[ProtoMember(3)]
		public int ownerPower;
		
		[ProtoMember(4)]
		public int ownerCond;
		
		[ProtoMember(5)]
		public string enemyNick;

    	[ProtoMember(6)]
		public int enemyPower;
		
		[ProtoMember(7)]
		public int enemyCond;
		
		[ProtoMember(8)]
		public string battleStat;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class TimelineEvent
	{
		[ProtoMember(1)]
		public long issuedAt;
		
		[ProtoMember(2)]
		public string eventDesc;
		
		/// <summary>
		/// customDesc is a plain string, not the CustomDesc message declared above, so protobuf-net
		/// treats its content as opaque text.
		/// </summary>
		[ProtoMember(3)]
		public string customDesc;
		
		[ProtoMember(4)]
		public string reply;
		
		/// <summary>
		/// Packed int list; duplicates are kept as written, since a List does not de-duplicate.
		/// </summary>
		[ProtoMember(5, IsPacked=true)]
		public List<int> likes = new List<int>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class TimelineEventList
	{
		[ProtoMember(1)]
		public List<TimelineEvent> events = new List<TimelineEvent>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	[ProtoContract]
	public class ArtifactSeason
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public string name;
		
		[ProtoMember(3)]
		public string description;
		
		[ProtoMember(4)]
		public bool active;
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
	
	/// <summary>
	/// Each ArtifactSeason in seasons carries its own Response at tag 1000 besides the list's own
	/// Response, so a status can travel per season as well as for the whole list.
	/// </summary>
	[ProtoContract]
	public class ArtifactSeasonList
	{
		[ProtoMember(1)]
		public List<ArtifactSeason> seasons = new List<ArtifactSeason>();
		
		[ProtoMember(1000)]
		public Response response = new Response();
	}
}
