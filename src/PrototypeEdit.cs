/*
 * Single-field edit panel whose type, set by the button that opens it, decides which battle value
 * on the manager the typed number replaces. Confirming plays a sound, parses the input, stores the
 * value, updates its label and refreshes rank or HP displays, then hides the panel.
 */
using UnityEngine;

public class PrototypeEdit : MonoBehaviour
{
	public PrototypeAdvBattle manager;
	public UIPanel panel;
	public UIInput input;
	public PrototypeAdvBattle.EDIT_TYPE type;

	public void Open()
	{
		panel.alpha = 1f;
		// Selecting the input lets typing start without another click.
		input.isSelected = true;
	}


	public void Close()
    {
		panel.alpha = 0;
	}

	public void ConfirmEdit()
	{
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_hero_trade_on);
		// Empty or non-numeric input makes int.Parse throw, so Close is skipped and the panel
		// stays visible, though the sound has already played.
		switch (type)
        {
			case PrototypeAdvBattle.EDIT_TYPE.HERO1_BP:
				manager.hero1_bp = int.Parse(input.value);
				// "n0" adds group separators and no decimals, so 12345 shows as "12,345" in
				// cultures that use commas.
				manager.lab_hero1_bp.text = manager.hero1_bp.ToString("n0");
				manager.UpdateRank();
				break;
			case PrototypeAdvBattle.EDIT_TYPE.HERO2_BP:
				manager.hero2_bp = int.Parse(input.value);
				manager.lab_hero2_bp.text = manager.hero2_bp.ToString("n0");
				manager.UpdateRank();
				break;
			case PrototypeAdvBattle.EDIT_TYPE.HERO3_BP:
				manager.hero3_bp = int.Parse(input.value);
				manager.lab_hero3_bp.text = manager.hero3_bp.ToString("n0");
				manager.UpdateRank();
				break;
			case PrototypeAdvBattle.EDIT_TYPE.SHIP_BP:
				manager.ship_bp = int.Parse(input.value);
				manager.lab_ship_bp.text = manager.ship_bp.ToString("n0");
				manager.UpdateRank();
				break;
			case PrototypeAdvBattle.EDIT_TYPE.P_HP:
				manager.p_max_hp = int.Parse(input.value);
				manager.lab_p_hp.text = manager.p_max_hp.ToString("n0");
				// Changing max HP also refills current HP to the new maximum before the HP display
				// refreshes.
				manager.p_hp = manager.p_max_hp;
				manager.UpdatePlayerHp();
				break;
			case PrototypeAdvBattle.EDIT_TYPE.M_HP:
				manager.m_max_hp = int.Parse(input.value);
				manager.lab_m_hp.text = manager.m_max_hp.ToString("n0");
				manager.m_hp = manager.m_max_hp;
				manager.UpdateMonsterHp();
				break;
			case PrototypeAdvBattle.EDIT_TYPE.M_DMG:
				// Damage only updates its label, with no rank or HP refresh.
				manager.m_dmg = int.Parse(input.value);
				manager.lab_m_dmg.text = manager.m_dmg.ToString("n0");
				break;

		}
		Close();
	}
}
