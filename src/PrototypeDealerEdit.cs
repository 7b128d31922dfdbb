/*
 * Shows or hides a trade-settings panel through its alpha. On confirm, it parses the panel's text
 * fields into the trade manager's price, amount and other values, recomputes tax and rank, hides
 * the panel and reinitializes the manager.
 */
using UnityEngine;

public class PrototypeDealerEdit : MonoBehaviour
{
	public PrototypeAdvTrade manager;
	public UIPanel panel;
	public UIInput[] input_cost_price;
	public UIInput[] input_suggest_price;
	public UIInput[] input_amount;
	public UIInput input_hero1_tp;
	public UIInput input_hero2_tp;
	public UIInput input_hero3_tp;
	public UIInput input_ship_tp;
	public UIInput input_gold_pot;
	public UIInput input_dungeon_tp;

	public void Open()
    {
		panel.alpha = 1;
	}

	public void Close()
    {
		panel.alpha = 0;
	}
	public void Confirm()
    {
		// Assumes at least ten entries in each input array and in each manager array.
		for (int i = 0; i < 10; i++)
		{
			// Any row with a field that is empty, non-numeric or out of range resets all three
			// values of that row to zero, even ones that already parsed.
			try
			{
				manager.d_cost_price[i] = long.Parse(input_cost_price[i].value);
				manager.d_suggest_price[i] = long.Parse(input_suggest_price[i].value);
				manager.d_amount[i] = long.Parse(input_amount[i].value);
			}
			catch
			{
				manager.d_cost_price[i] = 0;
				manager.d_suggest_price[i] = 0;
				manager.d_amount[i] = 0;
			}
			
		}

		// An empty field keeps the previous value, but non-numeric text throws here because these
		// parses are not guarded.
		if (input_hero1_tp.value != string.Empty)
			manager.hero1_tp = int.Parse(input_hero1_tp.value);
		if (input_hero2_tp.value != string.Empty)
			manager.hero2_tp = int.Parse(input_hero2_tp.value);
		if (input_hero3_tp.value != string.Empty)
			manager.hero3_tp = int.Parse(input_hero3_tp.value);
		if (input_ship_tp.value != string.Empty)
			manager.ship_tp = int.Parse(input_ship_tp.value);
		if (input_dungeon_tp.value != string.Empty)
			manager.dungeon_tp = int.Parse(input_dungeon_tp.value);

		if (input_gold_pot.value != string.Empty)
			manager.gold_pot = long.Parse(input_gold_pot.value);
		// Tax is 5% of the gold pot, truncated: 1,999 gives 99.95, which is stored as 99.
		manager.tax = (long)((float)manager.gold_pot * 0.05f);
		
		manager.UpdateRank();

		Close();
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);

		manager.InitializeDatas();
	}
}
