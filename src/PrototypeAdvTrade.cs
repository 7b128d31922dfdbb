using System;
using UnityEngine;

/// <summary>
/// Controller of the trade balancing prototype. A designer types ten dealers, the team's and the
/// dungeon's trade power and the gold pot (PrototypeDealerEdit), then meets the dealers in order:
/// accept buys the offer, reject skips it, and haggling (PrototypeHaggle) pays the tax for a dice
/// roll that may cut the offer by haggle_rate. The rules follow the adventure trade: a deal's
/// profit is its cost price minus the price paid, times the amount, and the run's profit is what
/// the balance and the bought goods are worth over the starting pot.
/// </summary>
public class PrototypeAdvTrade : MonoBehaviour
{
	private const int DEALER_COUNT = 10;

	public UILabel lab_deal;
	public UILabel lab_amount;
	public UILabel lab_cost_price;
	public UILabel lab_suggest_price;
	public UILabel lab_total_price;
	public UILabel lab_a_profit;
	public UILabel lab_balance;
	public UILabel lab_profit;
	public UILabel lab_team_tp;
	public UILabel lab_rank;
	public UILabel lab_haggle_rate;
	public PrototypeRankParam[] rank_marks;

	public UIButton btn_accept;
	public UIButton btn_haggle;
	public UIButton btn_reject;
	public PrototypeHaggle haggle;

	// One entry per dealer, as PrototypeDealerEdit fills them. A row with no amount is no deal.
	public long[] d_cost_price = new long[DEALER_COUNT];
	public long[] d_suggest_price = new long[DEALER_COUNT];
	public long[] d_amount = new long[DEALER_COUNT];

	public int hero1_tp;
	public int hero2_tp;
	public int hero3_tp;
	public int ship_tp;
	public int dungeon_tp;

	/// <summary>
	/// Starting balance of a run.
	/// </summary>
	public long gold_pot;

	/// <summary>
	/// What each haggle costs; PrototypeDealerEdit sets it to 5% of the pot.
	/// </summary>
	public long tax;

	public long balance;

	/// <summary>
	/// Share of the offer a won haggle takes off, set by the rank.
	/// </summary>
	public float haggle_rate;

	/// <summary>
	/// The dealer on screen, one-based: 0 before the first and DEALER_COUNT + 1 after the last.
	/// </summary>
	public int cur_deal;

	/// <summary>
	/// Haggle rate each rank adds: rank 1 (F) takes 5% off, rank 8 (SS) 40%.
	/// </summary>
	public float haggle_rate_per_rank = 0.05f;

	private readonly string[] RANK_TEXT = { string.Empty, "F", "E", "D", "C", "B", "A", "S", "SS" };
	private const int MAX_RANK = 8;

	/// <summary>
	/// Cost-price value of the goods bought this run.
	/// </summary>
	private long goods_value;

	/// <summary>
	/// The balance the profit label was last worked out from.
	/// </summary>
	private long shown_balance;

	void Awake()
	{
		QualalinLibrary.AddOnClickEvent(this, btn_accept, "OnClickAccept");
		QualalinLibrary.AddOnClickEvent(haggle, btn_haggle, "Open");
		QualalinLibrary.AddOnClickEvent(this, btn_reject, "OnClickReject");
	}

	void Start()
	{
		UpdateRank();
		InitializeDatas();
	}

	/// <summary>
	/// PrototypeHaggle takes its tax straight off balance, so the profit follows any change of
	/// balance here rather than only after the manager's own buttons.
	/// </summary>
	void Update()
	{
		if (balance != shown_balance)
		{
			UpdateProfit();
		}
	}

	/// <summary>
	/// Ranks the team's trade power against the dungeon's: every quarter of the dungeon's TP is one
	/// rank, so matching it is rank 4 (C) and twice it rank 8 (SS). A dungeon with no TP set asks
	/// for nothing and gives the top rank. The rank sets haggle_rate.
	/// </summary>
	public void UpdateRank()
	{
		long team_tp = (long)hero1_tp + hero2_tp + hero3_tp + ship_tp;
		int rank = MAX_RANK;

		if (dungeon_tp > 0)
		{
			rank = (int)Math.Max(1L, Math.Min((long)MAX_RANK, team_tp * 4 / dungeon_tp));
		}

		haggle_rate = rank * haggle_rate_per_rank;

		lab_team_tp.text = $"{team_tp.ToString("n0")} / {dungeon_tp.ToString("n0")}";
		lab_rank.text = RANK_TEXT[rank];
		lab_haggle_rate.text = $"{haggle_rate * 100f:0.#} %";

		for (int i = 0; i < rank_marks.Length; i++)
		{
			UIWidget widget = rank_marks[i].GetComponent<UIWidget>();
			if (widget != null)
			{
				widget.alpha = (rank_marks[i].rank == rank) ? 1f : 0.3f;
			}
		}
	}

	/// <summary>
	/// Starts a run with the current dealers: the balance is refilled from the pot, nothing is
	/// bought yet, and the first dealer comes in.
	/// </summary>
	public void InitializeDatas()
	{
		balance = gold_pot;
		goods_value = 0;
		cur_deal = 0;

		lab_balance.text = balance.ToString("n0");
		UpdateProfit();

		NextDeal();
	}

	private void OnClickAccept()
	{
		if (!HasDeal())
		{
			return;
		}

		int index = cur_deal - 1;
		long total = d_suggest_price[index] * d_amount[index];

		// The offer is bought whole or not at all.
		if (balance < total)
		{
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_no);
			return;
		}

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_team_container);

		balance -= total;
		goods_value += d_cost_price[index] * d_amount[index];
		lab_balance.text = balance.ToString("n0");
		UpdateProfit();

		NextDeal();
	}

	/// <summary>
	/// Lets the current dealer go without buying. PrototypeHaggle also calls this when the dealer
	/// storms off.
	/// </summary>
	public void OnClickReject()
	{
		if (!HasDeal())
		{
			return;
		}

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);

		NextDeal();
	}

	private bool HasDeal()
	{
		return cur_deal >= 1 && cur_deal <= DEALER_COUNT;
	}

	/// <summary>
	/// Moves to the next dealer with an offer, skipping rows without an amount. After the last
	/// dealer the run is over and the buttons are locked.
	/// </summary>
	private void NextDeal()
	{
		do
		{
			cur_deal++;
		}
		while (cur_deal <= DEALER_COUNT && d_amount[cur_deal - 1] <= 0);

		bool open = HasDeal();
		btn_accept.isEnabled = open;
		btn_haggle.isEnabled = open;
		btn_reject.isEnabled = open;

		if (!open)
		{
			lab_deal.text = "거래 종료";
			lab_amount.text = string.Empty;
			lab_cost_price.text = string.Empty;
			lab_suggest_price.text = string.Empty;
			lab_total_price.text = string.Empty;
			lab_a_profit.text = string.Empty;
			return;
		}

		int index = cur_deal - 1;
		long total = d_suggest_price[index] * d_amount[index];

		lab_deal.text = $"{cur_deal} / {DEALER_COUNT}";
		lab_amount.text = d_amount[index].ToString("n0");
		lab_cost_price.text = d_cost_price[index].ToString("n0");
		lab_suggest_price.text = d_suggest_price[index].ToString("n0");
		lab_total_price.text = total.ToString("n0");
		// Same formula PrototypeHaggle uses after a discount: cost minus offer, times the amount.
		lab_a_profit.text = ((d_cost_price[index] - d_suggest_price[index]) * d_amount[index]).ToString("n0");
	}

	/// <summary>
	/// Run profit: balance plus the cost value of the goods bought, minus the pot. Paid haggle tax
	/// counts against it through the balance.
	/// </summary>
	private void UpdateProfit()
	{
		shown_balance = balance;
		lab_profit.text = (balance + goods_value - gold_pot).ToString("n0");
	}
}
