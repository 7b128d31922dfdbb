/*
 * Unlocks Google Play achievements through GooglePlayManager when certain items are used or an
 * artifact is obtained. Item ids are matched against the ITEM_TYPE enum, and each match unlocks
 * one achievement id taken from the static fields below. Ids that match no branch do nothing.
 */
using UnityEngine;
using C2TPro;
using LitJson;
using SA.Common.Pattern;

public class LogAchievements
{
	public static void UnlockUseItemAchievement (int id)
	{
		// The five box types share one branch and pick their achievement by offset from
		// BOX_NORMAL.
		if(id == (int)ITEM_TYPE.BOX_NORMAL || 
			id == (int)ITEM_TYPE.BOX_10TH ||
			id == (int)ITEM_TYPE.BOX_BATTLE ||
			id == (int)ITEM_TYPE.BOX_ANNIV ||
			id == (int)ITEM_TYPE.BOX_HOLIDAY)
		{
			// The offset indexes TREASUREBOX, so this holds only while the five box values are
			// consecutive in the order listed beside that array, e.g. BOX_BATTLE gives index 2.
			int boxkind = id - (int)ITEM_TYPE.BOX_NORMAL;
			GooglePlayManager.Instance.UnlockAchievementById(TREASUREBOX[boxkind]) ;
		}
		else if(id == (int)ITEM_TYPE.KINGS_CONTRACTION)
		{
			GooglePlayManager.Instance.UnlockAchievementById(KINGS_CONTRACTION);
		}
		else if(id == (int)ITEM_TYPE.PIRATEKINGS_CONTRACTION)
		{
			GooglePlayManager.Instance.UnlockAchievementById(PIRATEKINGS_CONTRACTION);
		}
		else if(id >= (int)ITEM_TYPE.ITEM_BUFF_1 && id<=(int)ITEM_TYPE.ITEM_BUFF_3)
		{
			GooglePlayManager.Instance.UnlockAchievementById(INDULGENCE);
		}
		else if(id == (int)ITEM_TYPE.ARTMEDALSEASON)
		{
			GooglePlayManager.Instance.UnlockAchievementById(SEASON_ARTIFACT_BID);
		}
	}

	/// <summary>
	/// Only the artifact furysdiary unlocks an achievement here; every other artifact id is
	/// ignored.
	/// </summary>
	public static void UnlockGetArtifactAchievement (int id)
	{
		if(id == (int)SPXMgr.ArtifactID.furysdiary)
		{
			GooglePlayManager.Instance.UnlockAchievementById(GET_FURYS_LOG);
		}
	}


	/// <summary>
	/// Fourteen title achievement ids, indexed from 0.
	/// </summary>
	public static string[] TITLE = { "YOUR_ACHIEVEMENT_ID_TITLE_01",
									"YOUR_ACHIEVEMENT_ID_TITLE_02",
									"YOUR_ACHIEVEMENT_ID_TITLE_03",
									"YOUR_ACHIEVEMENT_ID_TITLE_04",
									"YOUR_ACHIEVEMENT_ID_TITLE_05",
									"YOUR_ACHIEVEMENT_ID_TITLE_06",
									"YOUR_ACHIEVEMENT_ID_TITLE_07",
									"YOUR_ACHIEVEMENT_ID_TITLE_08",
									"YOUR_ACHIEVEMENT_ID_TITLE_09",
									"YOUR_ACHIEVEMENT_ID_TITLE_10",
									"YOUR_ACHIEVEMENT_ID_TITLE_11",
									"YOUR_ACHIEVEMENT_ID_TITLE_12",
									"YOUR_ACHIEVEMENT_ID_TITLE_13",
									"YOUR_ACHIEVEMENT_ID_TITLE_14"};
	/// <summary>
	/// Four achievement ids, indexed from 0.
	/// </summary>
	public static string[] EVIL = {"YOUR_ACHIEVEMENT_ID_EVIL_01",
									"YOUR_ACHIEVEMENT_ID_EVIL_02",
									"YOUR_ACHIEVEMENT_ID_EVIL_03",
									"YOUR_ACHIEVEMENT_ID_EVIL_04"
								};
	public static string INDULGENCE = "YOUR_ACHIEVEMENT_ID_INDULGENCE";
	/// <summary>
	/// Order must follow the box enum values noted beside each entry, since
	/// UnlockUseItemAchievement indexes this array by offset from BOX_NORMAL.
	/// </summary>
	public static string[] TREASUREBOX = {"YOUR_ACHIEVEMENT_ID_TREASUREBOX_01",    // BOX_NORMAL = 1,
									"YOUR_ACHIEVEMENT_ID_TREASUREBOX_02",    // BOX_10TH,
									"YOUR_ACHIEVEMENT_ID_TREASUREBOX_03",    // BOX_BATTLE,
									"YOUR_ACHIEVEMENT_ID_TREASUREBOX_04",    // BOX_ANNIV,
									"YOUR_ACHIEVEMENT_ID_TREASUREBOX_05"};   // BOX_HOLIDAY,


    /// <summary>
    /// Unlocked when the ARTMEDALSEASON item is used.
    /// </summary>
    public static string SEASON_ARTIFACT_BID = "YOUR_ACHIEVEMENT_ID_SEASON_ARTIFACT_BID";
    public static string WTL_PVP_ATK = "YOUR_ACHIEVEMENT_ID_WTL_PVP_ATK";
    public static string WTL_PVP_WIN = "YOUR_ACHIEVEMENT_ID_WTL_PVP_WIN";
    public static string WTL_PVP_DEFEAT = "YOUR_ACHIEVEMENT_ID_WTL_PVP_DEFEAT";

    public static string KINGS_CONTRACTION = "YOUR_ACHIEVEMENT_ID_KINGS_CONTRACTION";
    public static string PIRATEKINGS_CONTRACTION = "YOUR_ACHIEVEMENT_ID_PIRATEKINGS_CONTRACTION";
    public static string GET_FURYS_LOG = "YOUR_ACHIEVEMENT_ID_GET_FURYS_LOG";
}
