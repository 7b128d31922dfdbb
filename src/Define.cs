/// <summary>
/// Codes and kinds shared by the screens. Result codes are the game server's: 0 is success and a
/// failure is negative.
/// </summary>
public static class Define
{
	// Background a screen asks the floating action button to show; each is a FAB district.
	public enum BackGround
	{
		ADVENTURE_EXPLORATION = 19,
	}

	// Server result codes named by category and code.
	public enum RESULT_CODE
	{
		SUCCESS = 0,
		// hero slots already at their maximum
		ERROR_3_0701 = -37,
		// not enough diamonds
		ERROR_3_0901 = -39,
		// the hero is away on a voyage
		ERROR_26_131401 = -2613,
	}
}

public enum DIALOGUE_TYPE
{
	CONFIRM_ONLY,
	YES_OR_NO,
}

// Item ids of the item table.
public enum ITEM
{
	OPTION_CHANGE = 71,
	OPTION_VALUE_CHANGE = 72,
}

// Item ids of the item table that unlock an achievement. The five boxes are consecutive.
public enum ITEM_TYPE
{
	BOX_NORMAL = 1,
	BOX_10TH = 2,
	BOX_BATTLE = 3,
	BOX_ANNIV = 4,
	BOX_HOLIDAY = 5,
	KINGS_CONTRACTION = 20,
	PIRATEKINGS_CONTRACTION = 21,
	ITEM_BUFF_1 = 30,
	ITEM_BUFF_3 = 32,
	ARTMEDALSEASON = 50,
}

// Grade of a hero's option, as the hero_option table gives it.
public enum GRADE
{
	NORMAL = 1,
	MASTER = 2,
	LEGEND = 3,
}

// Server result codes of the item calls.
public enum LOG_RESULT
{
	RESULT_SUCCESS = 0,
	RESULT_ERROR_FAIL = -1,
	RESULT_ERROR_PROTOCOLSTRUCT = -2,
	RESULT_ERROR_STORE_ITEMCOUNT = -3,
	RESULT_ERROR_EVENT_FAIL = -4,
}

// Server result codes of the timeline calls.
public static class LogResult
{
	public const int SUCCESS = 0;
	public const int NON_EXIST_ITEM = -3;
	public const int FULL_RP = -5;
}

public enum ERROR_CODE
{
	NONE = 0,
}

// States of a battle dungeon, as the server reports them.
public enum ADVENTURE_STATE
{
	BATTLE_BEGIN = 0,
	BATTLE_MONSTER = 1,
	BATTLE_BOSS_START = 2,
	BATTLE_BOSS = 3,
	BATTLE_SKILL = 4,
	BATTLE_SELECT = 5,
	RESULT_LOSE = 6,
	RESULT_LOSE_EXIT = 7,
}

// States of an exploration dungeon, as the server reports them.
public enum STATE
{
	Ready = 0,
	DiceRoll = 1,
	NormalResult = 2,
	ExtraRoll = 3,
	ExtraResult = 4,
}

// Districts of the floating action button that the timeline's sub-tabs show; the timeline's is
// its tab's, as GameProc gives each tab its index.
public enum REPORT_DISTRICT
{
	TIMELINE = 0,
	INFO = 5,
	NOTICE = 6,
}

// How an entry was posted to the world timeline, as the timeline's own posts number them.
public enum ETimelinePostType
{
	Manual = 0,
	_WithMemo = 1,
	Auto = 2,
}

// What a timeline entry shows as its sender's picture.
public enum TIMELINE_PROFILETYPE
{
	character,
	npc,
	symbol,
}

// Directions the timeline list is pulled.
public enum TimelineAction
{
	Top,
	Down,
}
