/*
 * Fills one battle-history row: the other party's symbol and nickname relative to the local user,
 * the MVP hero's name and level, and a win or lose label and icon. The row keeps its PvpHistory so
 * its replay button can open the battle field on that history id.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class Arena_Personal_HistoryItem : MonoBehaviour {
	public Symbol symbol;

	public UISprite spr_battleresult;
	public UILabel lbl_opponent;
	public UILabel lbl_battleresult;
	public UILabel lbl_mvp;

	private Log_ProtoBuf_Data.PvpHistory curData;

	public void SettingData(Log_ProtoBuf_Data.PvpHistory data)
	{
		// Rows whose response result is not 0 are left unchanged and keep no data.
		if(data.response.result == 0)
		{
			curData = data;
			if(data.challengerId == TheLog_DataManager.instance.Data_UserInfo.id.Value)
			{
				symbol.SetSymbol(data.opponentsymbolFgId, data.opponentsymbolBgId);
				lbl_opponent.text = data.opponentNick;
			}
			else
			{
				symbol.SetSymbol(data.challengersymbolFgId, data.challengersymbolBgId);
				lbl_opponent.text = data.challengerNick;
			}

			hero_namedTable.Row herorow = CSVDataManager.instance.GetHero(data.mvpid);
			if(herorow != null)
			{
				lbl_mvp.text = herorow.name + string.Format("(Lv.{0})", data.mvpLvel);
			}
			else
			{
				lbl_mvp.text = "none";
			}

			if(data.winner == TheLog_DataManager.instance.Data_UserInfo.id.Value)
			{
				lbl_battleresult.text = "[00ff00]WIN[-]";
				spr_battleresult.spriteName = "icon_log_win";
			}
			else
			{
				lbl_battleresult.text = "[ff0000]LOSE[-]";
				spr_battleresult.spriteName = "icon_log_lose";
			}
		}
	}

	public void OnClick_Replay()
	{
		Arena_Personal root = GameObject.FindObjectOfType<Arena_Personal>();
		if(root == null)
			return;

		Arena_Personal_Field field = root.arenapersonalfield;
		if(field == null)
			return;

		// The field is activated first, because Unity cannot start the coroutines SetReplay
		// launches on an inactive object.
		field.gameObject.SetActive(true);
		field.SetReplay(curData.id);
	}

}
