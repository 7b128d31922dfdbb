using System;
using UnityEngine;

/// <summary>
/// Controller of the battle balancing prototype. A designer types the three heroes' and the ship's
/// battle power, both sides' health and the monster's damage (PrototypeEdit), then rolls the dice
/// against the monster until one side falls; PrototypeRestart resets the fight and counts tries.
/// The rules follow the adventure battle: the team's rank sets the lowest roll that hits, a hit
/// deals the team's battle power (double on a 6, the critical), and a lower roll lets the monster
/// counter for its damage.
/// </summary>
public class PrototypeAdvBattle : MonoBehaviour
{
	/// <summary>
	/// Which value the shared edit panel replaces.
	/// </summary>
	public enum EDIT_TYPE
	{
		HERO1_BP,
		HERO2_BP,
		HERO3_BP,
		SHIP_BP,
		P_HP,
		M_HP,
		M_DMG
	}

	// Labels of the edited values.
	public UILabel lab_hero1_bp;
	public UILabel lab_hero2_bp;
	public UILabel lab_hero3_bp;
	public UILabel lab_ship_bp;
	public UILabel lab_p_hp;
	public UILabel lab_m_hp;
	public UILabel lab_m_dmg;
	public UILabel lab_total_try;

	public UILabel lab_team_bp;
	public UILabel lab_rank;
	public UILabel lab_min_dice;
	public PrototypeRankParam[] rank_marks;

	public UIProgressBar pb_player;
	public UILabel lab_player_hp;
	public UIProgressBar pb_monster;
	public UILabel lab_monster_hp;

	public UIButton btn_roll;
	public UILabel lab_dice;
	public UILabel lab_log;
	public PrototypeRestart restart;

	public int hero1_bp;
	public int hero2_bp;
	public int hero3_bp;
	public int ship_bp;

	// Current and maximum health; the edit panel sets the maximums and refills.
	public int p_hp;
	public int p_max_hp;
	public int m_hp;
	public int m_max_hp;
	public int m_dmg;

	public int total_try;

	/// <summary>
	/// Battle power per rank step: the total battle power divided by this, plus one, is the rank,
	/// from 1 (F) to 8 (SS). With 1,000, a total of 3,500 is rank 4 (C).
	/// </summary>
	public int bp_per_rank = 1000;

	/// <summary>
	/// Rank ids as the team rank icons use them; index 0 is unused.
	/// </summary>
	private readonly string[] RANK_TEXT = { string.Empty, "F", "E", "D", "C", "B", "A", "S", "SS" };
	private const int MAX_RANK = 8;

	private int rank = 1;
	private int min_dice = 6;
	private bool isOver = false;

	void Awake()
	{
		QualalinLibrary.AddOnClickEvent(this, btn_roll, "OnClickRoll");
	}

	void Start()
	{
		lab_hero1_bp.text = hero1_bp.ToString("n0");
		lab_hero2_bp.text = hero2_bp.ToString("n0");
		lab_hero3_bp.text = hero3_bp.ToString("n0");
		lab_ship_bp.text = ship_bp.ToString("n0");
		lab_p_hp.text = p_max_hp.ToString("n0");
		lab_m_hp.text = m_max_hp.ToString("n0");
		lab_m_dmg.text = m_dmg.ToString("n0");
		lab_total_try.text = total_try.ToString("n0");

		UpdateRank();
		ResetGameData();
	}

	/// <summary>
	/// Total battle power of the three heroes and the ship, in long so large test values cannot
	/// overflow.
	/// </summary>
	private long TeamBp
	{
		get { return (long)hero1_bp + hero2_bp + hero3_bp + ship_bp; }
	}

	/// <summary>
	/// Recomputes the rank from the battle power and with it the lowest roll that hits: 6 for
	/// ranks F and E, one less every two ranks, down to 3 for S and SS.
	/// </summary>
	public void UpdateRank()
	{
		long bp = TeamBp;
		long step = (bp_per_rank > 0) ? bp_per_rank : 1;

		rank = (int)Math.Max(1L, Math.Min((long)MAX_RANK, bp / step + 1));
		min_dice = 6 - (rank - 1) / 2;

		lab_team_bp.text = bp.ToString("n0");
		lab_rank.text = RANK_TEXT[rank];
		lab_min_dice.text = $"▲ {min_dice}";

		// Only the mark of the current rank is lit.
		for (int i = 0; i < rank_marks.Length; i++)
		{
			UIWidget widget = rank_marks[i].GetComponent<UIWidget>();
			if (widget != null)
			{
				widget.alpha = (rank_marks[i].rank == rank) ? 1f : 0.3f;
			}
		}
	}

	public void UpdatePlayerHp()
	{
		// Doubles avoid integer division, which would leave the bar at 0 or 1.
		pb_player.value = (p_max_hp > 0) ? (float)((double)p_hp / (double)p_max_hp) : 0f;
		lab_player_hp.text = $"{p_hp.ToString("n0")} / {p_max_hp.ToString("n0")}";
	}

	public void UpdateMonsterHp()
	{
		pb_monster.value = (m_max_hp > 0) ? (float)((double)m_hp / (double)m_max_hp) : 0f;
		lab_monster_hp.text = $"{m_hp.ToString("n0")} / {m_max_hp.ToString("n0")}";
	}

	/// <summary>
	/// Starts a new fight with both sides at full health. The edited values and the try count are
	/// kept.
	/// </summary>
	public void ResetGameData()
	{
		p_hp = p_max_hp;
		m_hp = m_max_hp;
		UpdatePlayerHp();
		UpdateMonsterHp();

		lab_dice.text = "?";
		lab_log.text = string.Empty;

		isOver = false;
		btn_roll.isEnabled = true;
	}

	private void OnClickRoll()
	{
		if (isOver)
		{
			return;
		}

		// A side without health would end the fight on the first roll, so both must be set first.
		if (p_max_hp <= 0 || m_max_hp <= 0)
		{
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_no);
			lab_log.text = "체력을 먼저 입력하세요";
			return;
		}

		int dice = UnityEngine.Random.Range(1, 7);
		lab_dice.text = dice.ToString();

		if (dice >= min_dice)
		{
			long damage = TeamBp;

			if (dice == 6)
			{
				damage *= 2;
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_attack_critical);
			}
			else
			{
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_attack);
			}

			m_hp = (int)Math.Max(0L, m_hp - damage);
			lab_log.text = $"공격 성공 : -{damage.ToString("n0")}";
			UpdateMonsterHp();
		}
		else
		{
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_counteratack);

			p_hp = Math.Max(0, p_hp - m_dmg);
			lab_log.text = $"반격 : -{m_dmg.ToString("n0")}";
			UpdatePlayerHp();
		}

		if (m_hp <= 0)
		{
			EndGame(true);
		}
		else if (p_hp <= 0)
		{
			EndGame(false);
		}
	}

	/// <summary>
	/// Locks the dice and opens the restart popup with the outcome.
	/// </summary>
	private void EndGame(bool win)
	{
		isOver = true;
		btn_roll.isEnabled = false;

		if (win)
		{
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_cheer);
			restart.lab_message.text = "승리";
		}
		else
		{
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_hero_fire);
			restart.lab_message.text = "패배";
		}

		restart.Open();
	}
}
