using UnityEngine;
using Log_ProtoBuf_Data;

/// <summary>
/// Root of the personal arena: the lobby (record, history, ranking) and the match intro and
/// battle field it leads to. Show brings the lobby back and refreshes it.
/// </summary>
public class Arena_Personal : MonoBehaviour
{
	public GameObject lobby;
	public Arena_Personal_Info arenapersonalinfo;
	public Arena_Personal_HistoryList arenapersonalhistory;
	public Arena_Rank arenarank;
	public Arena_Personal_Match arenapersonalmatch;
	public Arena_Personal_Field arenapersonalfield;

	public UIButton btn_match;
	public UIButton btn_rank;

	/// <summary>
	/// The player's team, fetched before each match request and handed to the match intro.
	/// </summary>
	private PvpTeam myTeam;

	void Awake()
	{
		EventDelegate.Add(btn_match.onClick, new EventDelegate(this, "OnClick_Match"));
		EventDelegate.Add(btn_rank.onClick, new EventDelegate(this, "OnClick_Rank"));
	}

	/// <summary>
	/// Hides the match intro, battle field and ranking, shows the lobby, and asks the server for
	/// the current record and history.
	/// </summary>
	public void Show()
	{
		arenapersonalfield.gameObject.SetActive(false);
		arenapersonalmatch.gameObject.SetActive(false);
		arenarank.gameObject.SetActive(false);
		lobby.SetActive(true);

		btn_match.isEnabled = true;

		arenapersonalinfo.SettingData();
		arenapersonalhistory.SettingData();
	}

	/// <summary>
	/// Fetches the player's team, then an opponent; the button stays disabled until the replies
	/// arrive, so one tap asks for one match.
	/// </summary>
	private void OnClick_Match()
	{
		btn_match.isEnabled = false;
		LogNetworkController.instance.GetArenaTeam(Response_ArenaTeam);
	}

	private void Response_ArenaTeam(PvpTeam data)
	{
		if (data.response.result != 0 || data.heroes.Count == 0)
		{
			btn_match.isEnabled = true;
			ShowMatchError();
			return;
		}

		myTeam = data;
		// A team enters the arena, where others may meet it, when its captain first asks for a match.
		if (!data.isRegistered)
			LogNetworkController.instance.RegisterArena(registered => LogNetworkController.instance.GetArenaMatch(Response_ArenaMatch));
		else
			LogNetworkController.instance.GetArenaMatch(Response_ArenaMatch);
	}

	/// <summary>
	/// Hands both teams to the match intro, which starts the battle field after its animation.
	/// </summary>
	private void Response_ArenaMatch(PvpMatchInfo data)
	{
		btn_match.isEnabled = true;

		if (data.response.result != 0)
		{
			ShowMatchError();
			return;
		}

		arena_tierinfoTable.Row tierinfo = Singleton<CSVDataManager>.instance.GetArenaTierInfo(myTeam.tier);
		string tierIcon = tierinfo != null ? tierinfo.icon : string.Empty;

		// The score comes from the lobby record, written the way the intro writes the opponent's.
		PvpInfo record = arenapersonalinfo.curInfoData;
		string score = record != null ? record.score.ToString("N0") + "pts" : string.Empty;

		lobby.SetActive(false);
		arenapersonalmatch.gameObject.SetActive(true);
		arenapersonalmatch.SettingData(tierIcon, score, myTeam, data);
	}

	private void OnClick_Rank()
	{
		arenarank.gameObject.SetActive(true);
		arenarank.SetData();
	}

	private void ShowMatchError()
	{
		DialogueParameter param = new DialogueParameter();
		param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
		param.spriteName = "icon_negative";
		param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_RecvArenaData");
		PopUpDialogue.instance.AddDialogueParameter(param);
	}
}
