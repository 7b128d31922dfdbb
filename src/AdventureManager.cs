/*
 * Holds the adventure panel and picks which adventure game to show from the server's status
 * response. Awake starts with the panel transparent and every game object inactive.
 * Response_AdventureStatus sets curDungeon from the first non-null dungeon section and sends an
 * entry event. It then activates and shows the matching game. GetCurrentAdvGame gives other
 * classes that same game.
 */
using UnityEngine;

public class AdventureManager : MonoBehaviour
{
    public UIPanel panel;

    public bool isAdv = false;

	public enum Dungeon
	{
		None = 0,
		Battle = 1,
		Trade = 2,
		Explore = 3,
	}

	public Dungeon curDungeon = Dungeon.None;

	public AdventureGame[] advGames;
    public AdventureSkillController advSkillController;

    void Awake()
    {
		curDungeon = Dungeon.None;

        panel.alpha = 0;
        foreach (AdventureGame game in advGames)
        {
            game.gameObject.SetActive(false);
        }
    }

    public void Adv_Compensation(TheLogData.TimelineData data)
    {
    }

    public void Request_AdventureStatus()
    {
        LogNetworkController.instance.AdventureStatus(Response_AdventureStatus);
    }

    void Response_AdventureStatus(Log_ProtoBuf_Data.UserAdventure data)
    {
        if (data.response.result == 0)
        {
            // Checked in order battle, trade, exploration, so the first non-null section decides
            // the dungeon. Each branch sends its own label with the gate.
            if (data.data.battle != null)
            {
                curDungeon = Dungeon.Battle;
                Singleton<Firebase_Manager>.instance.SendEvent_AdventureEnter("전투", data.gate);
            }
            else if(data.data.trade != null)
            {
                curDungeon = Dungeon.Trade;
                Singleton<Firebase_Manager>.instance.SendEvent_AdventureEnter("무역", data.gate);
            }
			else if(data.data.exploration != null)
			{
				curDungeon = Dungeon.Explore;
				Singleton<Firebase_Manager>.instance.SendEvent_AdventureEnter("탐험", data.gate);
			}
			else
			{
				curDungeon = Dungeon.None;
			}

			if (curDungeon != Dungeon.None)
			{
				// advGames is indexed by the enum value minus one, so the array must be ordered
				// Battle, Trade, Explore. Explore (3) uses index 2.
				advGames[(int)curDungeon - 1].gameObject.SetActive(true);
				advGames[(int)curDungeon - 1].Show(data);
			}
        }
    }

	public AdventureGame GetCurrentAdvGame()
	{
		// Returns null when no dungeon is active, so callers check for null.
		if (curDungeon == Dungeon.None)
		{
			return null;
		}

		return advGames[(int)curDungeon - 1];
	}
}
