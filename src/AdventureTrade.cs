/*
 * Runs the trade stage of an adventure as a chain of Unity coroutines that drive NGUI tweens. Show
 * resets every widget, StartGame runs Init, Init runs Shuffle, and Shuffle passes a result built
 * by ConvertData to Roll. Roll lets SkillPreProcess take over skill results; otherwise RollProc
 * picks a coroutine from nextState, and each coroutine ends with Request_Roll, whose answer comes
 * back through Response_Roll. The steps share cur_dealer, select_command, profit, curAdv.curStack
 * and each dealer's command, which ShowResult reads to sort the cards and draw the graphs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using System.Linq;
using System;

/// <summary>
/// Trade screen of the adventure. Only one step coroutine should be driving the screen at a time,
/// because they all write the same labels and tweens.
/// </summary>
public class AdventureTrade : AdventureGame {
    /// <summary>
    /// Accept, haggle and reject buttons. Their tweenTarget is cleared in Show so the matching ts_
    /// scale tweens alone decide whether they are visible.
    /// </summary>
    public UIButton			btn_accept;
	public UIButton			btn_haggle;
	public UIButton			btn_reject;
	public TweenScale		ts_accept;
	public TweenScale		ts_haggle;
	public TweenScale		ts_reject;
    public UILabel			lab_room_name;
	public UILabel			lab_room_summary;
	public UILabel			lab_team_name;
	public UILabel			lab_team_tp;
	public UICountLabel		lab_balance;
	public UICountLabel		lab_profit;
	public UICountLabel		lab_haggle_pay;
	public TweenAlpha		ta_dealer_panel;
	/// <summary>
	/// Parallel arrays with one slot per dealer card. The loops in Show and ShowResult use a
	/// literal 10, so each array needs at least ten elements.
	/// </summary>
	public TweenPosition[]	tp_dealers;
	public TweenScale[]		ts_dealers;
	public UISprite[]		spr_dealers;
	public TweenAlpha		ta_accepted_group;
	public TweenAlpha		ta_rejected_group;
	public Transform		accepted_target;
	public Transform		rejected_target;
	public UILabel lab_accepted_count;
	public UILabel lab_rejected_count;
	public TweenColor		tc_bg;
	public TweenAlpha		ta_light;
	public TweenAlpha		ta_log;
	public UIAtlas			atlas_item;
	public UIAtlas			atlas_product;
	public UISprite			spr_product;
	public UILabel			lab_product_name;
	public UILabel			lab_product_amount;
	public UILabel			lab_product_cost_price;
	public UILabel			lab_product_suggest_price;
	public UILabel			lab_product_total_price;
	public UILabel			lab_product_a_profit;
	public UISprite			spr_mini_product;
	public TweenAlpha		ta_mini_product;
	public Character		player_character;
	public Character		dealer_character;
	public TweenPosition	tp_player_character;
	public TweenPosition	tp_dealer_character;
	public UISprite			spr_finger;
	public TweenAlpha		ta_dice;
	public Animator			player_dice;
	public Animator			dealer_dice;
	public UILabel			lab_cur_suggest_price;
	public UILabel			lab_haggle_suggest_price;
	public UILabel			lab_haggle_total_price;
	public UILabel			lab_haggle_a_profit;
	public UISprite			spr_player_emoticon;
	public TweenScale		ts_player_emoticon;
	public UISprite			spr_dealer_emoticon;
	public TweenScale		ts_dealer_emoticon;
	public TweenAlpha		ta_widget_reward;
	public TweenAlpha		ta_widget_graph;
	public TweenScale[]		ts_graph;
	public TweenAlpha[]		ta_graph;
	public UISprite[]		spr_graph;
	public UISprite[]		spr_star;
	public TweenScale		ts_max_ER_graph;
	public TweenScale		ts_player_graph;
	public TweenAlpha		ta_widget_result;
	public UICountLabel		lab_result_profit;
	public UILabel			lab_result_eror;
	public UICountLabel		lab_result_gold;

	/// <summary>
	/// 1-based index of the dealer on screen after EnterDealer has run. The current dealer's data
	/// is therefore at dealers[cur_dealer - 1].
	/// </summary>
	private int				cur_dealer;
	/// <summary>
	/// Running profit of this trade session. Init rebuilds it from stored values, CalculateProfit
	/// adds to it, and ShowResult shows it and compares it with the best possible profit.
	/// </summary>
	private long			profit;

	public AdventureTrade_Torch torchController;

	public UIPanel panel_log;
	public GameObject fx_1;
	public ParticleSystem fx_2;

	public ParticleSystem fx_specialTreatment;

	public UILabel		lbl_DespoilAlert;

	/// <summary>
	/// Server state codes from the last roll. RollProc switches on nextState, and curState tells a
	/// fresh entry (0) or the end of a haggle (3) apart from other cases.
	/// </summary>
	private int				nextState;
	private int				curState;
	/// <summary>
	/// Player choice for the current dealer: 0 none yet, 1 accept, 2 haggle, 3 reject. Deal sends
	/// it to Request_Roll and ExitDealer settles money by it.
	/// </summary>
	private int				select_command;
	/// <summary>
	/// Buttons that Deal showed for this dealer. Despoil reuses the array to hide them again, so it
	/// relies on Deal having filled it first.
	/// </summary>
	private TweenScale[]	targets;
	private int				accepted_count;
	private int				rejected_count;


	/// <summary>
	/// Card i is drawn at depth 111 + i, so a later card covers an earlier one wherever they
	/// overlap in the stacked piles.
	/// </summary>
	private readonly int BASE_DEPTH = 111;
	/// <summary>
	/// Off-screen and on-screen positions of the player (left) and dealer (right) characters. Deal
	/// compares against RIGHT_HIDE to tell whether a dealer is on screen.
	/// </summary>
	private readonly Vector3 LEFT_HIDE	= new Vector3(-600.0f, -100.0f, 0.0f);
	private readonly Vector3 LEFT_SHOW	= new Vector3(-190.0f, -100.0f, 0.0f);
	private readonly Vector3 RIGHT_HIDE	= new Vector3(600.0f, -100.0f, 0.0f);
	private readonly Vector3 RIGHT_SHOW	= new Vector3(190.0f, -100.0f, 0.0f);

	private readonly Color profit_color	= new Color(1.0f, 0.24f, 0.24f);
	private readonly Color loss_color	= new Color(0.24f, 0.6f, 1.0f);

	/// <summary>
	/// STARTING_POS is where the cards start before they are dealt into the row.
	/// </summary>
	private readonly Vector3 STARTING_POS = new Vector3( 0.0f, 60.0f, 0.0f);
	private readonly Vector3 TARGET_POS = new Vector3(195.0f, -490.0f, 0.0f);
	/// <summary>
	/// Row layout: card i rests at x = -288 + 64·i, so the ten cards run from -288 to 288 at y =
	/// -50.
	/// </summary>
	private readonly int BASE_X = -288;
	private readonly int BASE_Y = -50;
	private readonly int GAP = 64;

	/// <summary>
	/// Pool of hero ids. EnterDealer picks one at random and uses that hero's images for the dealer
	/// character.
	/// </summary>
	private readonly int[] random_ids = new int[] {
			43,44,45,
			71,
			115,
			144,
			155,
			125,
			164, 165,
			203, 204, 205,
			225,
			245,
			275, 285,
			305,
			315,
			323, 324, 325,
			335,
			345,
			355,
			365,
			902
	};

	private readonly int rage_id = 225;


	/// <summary>
	/// Resets every widget of the stage to its hidden or empty state before base.Show, so a screen
	/// left in any state by an earlier visit starts clean. Cards go back to STARTING_POS face down,
	/// bars to zero height, stars into 30-unit steps, and the three money labels to 0. It then
	/// plays the enter sound and trade music and offers the first-time tutorial if a
	/// Tutorial_WebImage exists in the scene.
	/// </summary>
	public override void Show(UserAdventure data) {
		fab.UpdateDistrict(18);

		btn_accept.tweenTarget = null;
		btn_haggle.tweenTarget = null;
		btn_reject.tweenTarget = null;
		ts_accept.value = new Vector3(0.0f, 0.0f, 1.0f);
		ts_haggle.value = new Vector3(0.0f, 0.0f, 1.0f);
		ts_reject.value = new Vector3(0.0f, 0.0f, 1.0f);

		tc_bg.value = new Color(0.1f, 0.1f, 0.1f);
		ta_dealer_panel.value = 0.0f;
		for(int i=0; i<10; i++) {
			// Clears completion callbacks added by an earlier ShowResult, which would otherwise
			// count cards again the next time the cards move.
			tp_dealers[i].onFinished.Clear();
			tp_dealers[i].value = STARTING_POS;
			ts_dealers[i].value = new Vector3(1.0f, 1.0f, 1.0f);
			spr_dealers[i].alpha = 1.0f;
			spr_dealers[i].spriteName = "adventure_trade_dealer_back";
            spr_dealers[i].depth = BASE_DEPTH + i;
		}
		ta_light.value = 0.0f;
		ta_log.value = 0.0f;
		tp_player_character.value = LEFT_HIDE;
		tp_dealer_character.value = RIGHT_HIDE;
		ta_accepted_group.value = 0.0f;
		ta_rejected_group.value = 0.0f;
		lab_accepted_count.text = "0";
		lab_rejected_count.text = "0";
		select_command		= 0;
		lab_balance.SetValue(0, 0.0f, 0.5f);
		lab_profit.SetValue(0, 0.0f, 0.5f);
		lab_haggle_pay.SetValue(0, 0.0f, 0.5f);
		ta_mini_product.value = 0.0f;
		spr_finger.alpha = 0.0f;
		ta_dice.value = 0.0f;
		lab_cur_suggest_price.text = string.Empty;
		lab_haggle_suggest_price.text = "???";
		lab_haggle_total_price.text = "???";
		lab_haggle_a_profit.text = "???";
		ts_player_emoticon.value = new Vector3(0.0f, 0.0f, 1.0f);
		ts_dealer_emoticon.value = new Vector3(0.0f, 0.0f, 1.0f);
		ta_widget_reward.value = 0.0f;
		// The graph widget starts at 0.2 alpha, dimmed but visible, and ShowResult fades it from
		// 0.2 to 1.
		ta_widget_graph.value = 0.2f;
		for(int i=0; i<10; i++) {
			ts_graph[i].value = new Vector3(1.0f,  0.0f, 1.0f);
			ta_graph[i].value = 1.0f;
			ta_graph[i].ResetToBeginning();
			ta_graph[i].enabled = false;
			spr_graph[i].color = Color.gray;
			spr_star[i].transform.localPosition = new Vector3(30.0f * i, 0.0f, 0.0f);
			spr_star[i].alpha = 0.0f;
		}
		ts_max_ER_graph.value = new Vector3(1.0f, 0.0f, 1.0f);
		ts_player_graph.value = new Vector3(1.0f, 0.0f, 1.0f);
		ta_widget_result.value = 0.0f;
		profit = 0;
		lab_result_profit.SetValue(profit, 0.0f, 0.5f);
		lab_result_gold.SetValue(0, 0.0f, 0.5f);

		panel_log.alpha = 0.0f;

		base.Show(data);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_enter);
		SoundPool.instance.PlayBgm(SoundPool.instance.bgm_adv_trade);

		Tutorial_WebImage temp = GameObject.FindObjectOfType<Tutorial_WebImage>();
		if(temp != null)
			temp.Check_FirstTutorial("Dungeon_Trade");
	}
	/// <summary>
	/// Plays the exit sound and stops the trade music after the base class hides the screen.
	/// </summary>
	public override void Hide() {
		base.Hide();

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_exit);
		SoundPool.instance.StopBgm();
	}
	public override void OnHideFinished() {
		base.OnHideFinished();
	}
	/// <summary>
	/// Starts the intro chain after the base setup. The handle is stored in cor_init.
	/// </summary>
	public override void StartGame(){
		base.StartGame();
		cor_init = StartCoroutine(Init());
	}
	/// <summary>
	/// Fills the header from the room table and team data, then fades in the dealer panel and
	/// starts Shuffle. If the room for the gate is missing, it asks to leave the adventure and
	/// stops.
	/// </summary>
	IEnumerator Init() {
		adv_trade_roomTable.Row room = CSVDataManager.instance.GetAdvTradeRoomInfo(curAdv.gate);
		curTeam = TheLog_DataManager.instance.GetTeamData(curAdv.teamId);
		if(room == null) {
			Request_AdventureExit();
			yield break;
		}

		lab_room_name.text = room.name;
		lab_room_summary.text = string.Format("#{0}", room.summary);
		lab_team_name.text = curTeam.teamname.Value;
		lab_team_tp.text = string.Format("{0} : {1:n0}", LocalizeSystem.instance.GetSystemText("Adv_Trade_TeamTp"), curAdv.data.trade.tp);

		// A curDealer of -1 is treated as 0, meaning no dealer has been handled yet. The value is
		// written back to curAdv so ConvertData reads the same index.
		if(curAdv.data.trade.curDealer == -1) {
			curAdv.data.trade.curDealer = 0;
		}
		cur_dealer = curAdv.data.trade.curDealer;

		lab_balance.SetValue(curAdv.curStack, 0.0f, 0.5f);
		// Rebuilds the session profit when a session resumes. For example, maxStack 1000, curStack
		// 700 and result.gold 400 give (400 + 700) - 1000 = 100.
		profit = (curAdv.result.gold + curAdv.curStack) - curAdv.maxStack;
		lab_profit.SetValue(profit, 0.0f, 0.5f);
		lab_haggle_pay.SetValue(0, 0.0f, 0.5f);

		yield return new WaitForSeconds(0.5f);

		panel_log.alpha = 1.0f;

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		ta_dealer_panel.ResetToBeginning();
		ta_dealer_panel.from = 0.0f;
		ta_dealer_panel.to = 1.0f;
		ta_dealer_panel.PlayForward();

		yield return new WaitForSeconds(0.5f);

		StartCoroutine(Shuffle());
	}

	/// <summary>
	/// Intro animation: deals every card into a stack near the right, spreads them across the row,
	/// gathers them into a stack on the left, then spreads odd and even cards back to x = -288 +
	/// 64·i. It then lights the table, turns face up the cards of dealers already handled (i &lt;
	/// cur_dealer), slides in the first hero of the team, and makes the first Roll from the stored
	/// adventure data.
	/// </summary>
	IEnumerator Shuffle() {
		for(int i=0; i<tp_dealers.Length; i++) {
			tp_dealers[i].value = STARTING_POS;
		}
		for(int i=0; i<tp_dealers.Length; i++) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);
			tp_dealers[i].ResetToBeginning();
			tp_dealers[i].duration = 0.2f;
			tp_dealers[i].from = STARTING_POS;
			// Stacks the cards at x = 288 - 10·i, from 288 for card 0 down to 198 for card 9, so
			// card 9 sits left-most and on top.
			tp_dealers[i].to = new Vector3(BASE_X + (GAP * 9) - 10*i, BASE_Y, 0.0f);
			tp_dealers[i].PlayForward();
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(0.5f);
		for(int i=0; i<tp_dealers.Length; i++) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
			tp_dealers[i].ResetToBeginning();
			tp_dealers[i].duration = 0.15f;
			// Each pass starts from the previous pass's target, so the moves chain without
			// jumping.
			tp_dealers[i].from = tp_dealers[i].to;
			tp_dealers[i].to = new Vector3(BASE_X + GAP * i, BASE_Y, 0.0f);
			tp_dealers[i].PlayForward();
			yield return new WaitForSeconds(0.05f);
		}
		for(int i=0; i<tp_dealers.Length; i++) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
			tp_dealers[i].ResetToBeginning();
			tp_dealers[i].duration = 0.2f;
			tp_dealers[i].from = tp_dealers[i].to;
			// Gathers the cards into a left-hand stack, 10 units apart from x = -288.
			tp_dealers[i].to = new Vector3(BASE_X + 10*i, BASE_Y, 0.0f);
			tp_dealers[i].PlayForward();
			yield return new WaitForSeconds(0.05f);
		}

		// Odd cards spread first and even cards follow, which gives the alternating fan-out. Both
		// passes end at the same row positions as the earlier spread.
		for(int i=1; i<tp_dealers.Length; i+=2) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);
			tp_dealers[i].ResetToBeginning();
			tp_dealers[i].duration = 0.2f;
			tp_dealers[i].from = tp_dealers[i].to;
			tp_dealers[i].to = new Vector3(BASE_X + GAP * i, BASE_Y, 0.0f);
			tp_dealers[i].PlayForward();
			yield return new WaitForSeconds(0.1f);
		}
		for(int i=0; i<tp_dealers.Length; i+=2) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);
			tp_dealers[i].ResetToBeginning();
			tp_dealers[i].duration = 0.2f;
			tp_dealers[i].from = tp_dealers[i].to;
			tp_dealers[i].to = new Vector3(BASE_X + GAP * i, BASE_Y, 0.0f);
			tp_dealers[i].PlayForward();
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.1f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_hero_trade_on);
		tc_bg.ResetToBeginning();
		tc_bg.PlayForward();
		ta_light.ResetToBeginning();
		ta_light.from = 0.0f;
		ta_light.to = 1.0f;
		ta_light.PlayForward();

		yield return new WaitForSeconds(0.5f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);
		for(int i=0; i<10; i++) {
			// Only cards of dealers handled before this session resumed are flipped with a
			// negative X scale. The current dealer's card is flipped later in EnterDealer.
			if(i < cur_dealer) {
				ts_dealers[i].ResetToBeginning();
				ts_dealers[i].from = new Vector3(1.0f, 1.0f, 1.0f);
				ts_dealers[i].to = new Vector3(-1.0f, 1.0f, 1.0f);
				ts_dealers[i].PlayForward();
				spr_dealers[i].spriteName = "adventure_trade_dealer";
			}
		}

		player_character.SetCharacterImage(TheLog_DataManager.instance.GetHeroData(curTeam.heroID_Array[0].Value).character_parts, 0, 0);
		player_character.ResetBottomPivot();

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		tp_player_character.ResetToBeginning();
		tp_player_character.from = LEFT_HIDE;
		tp_player_character.to = LEFT_SHOW;
		tp_player_character.PlayForward();

		yield return new WaitForSeconds(0.5f);

		Roll(ConvertData(curAdv));
	}
	/// <summary>
	/// Builds the first AdventureResult locally from the stored adventure so the first Roll needs
	/// no request. It copies the state into nextState and sets cur_dealer to the stored curDealer.
	/// </summary>
	public AdventureResult ConvertData(UserAdventure data) {
		AdventureResult result = new AdventureResult();
		result.nextState = data.data.state;
		result.trade = new AdventureTradeResult();
		result.trade.dealer = new AdventureTradeDealer();
		result.trade.curDealer = data.data.trade.curDealer;
		cur_dealer = result.trade.curDealer;
		// Here cur_dealer still counts the dealers already handled, so it indexes the next dealer.
		// EnterDealer raises it by one and reads the same entry back as dealers[cur_dealer - 1].
		result.trade.dealer = data.data.trade.dealers[cur_dealer];
		result.trade.dealerDice = data.data.trade.dealerDice;

		Debug.Log("data.data.state : " + data.data.state);
		Debug.Log("data.data.trade.curDealer : " + data.data.trade.curDealer);

		return result;
	}

	public override void Request_Roll(int select) {
		base.Request_Roll(select);
	}
	/// <summary>
	/// Only a response whose result code is 0 moves the stage forward. Any other code leaves the
	/// screen as it is.
	/// </summary>
	public override void Response_Roll (AdventureResult data) {
		base.Response_Roll(data);
		if(data.response.result == 0) {
			Roll(data);
		}
	}

	/// <summary>
	/// Records both states before SkillPreProcess, because RollProc and the step coroutines read
	/// curState and nextState from the fields, not from data.
	/// </summary>
	private void Roll(AdventureResult data) {
		curState = data.state;
		nextState = data.nextState;
		Debug.Log("curState : " + data.state + " / nextState : " + data.nextState);
		if( SkillPreProcess(data) ) return;

		RollProc(data);
	}

	/// <summary>
	/// nextState 1 after a haggle (curState 3) means the dice result must be shown before the next
	/// dealer comes in. States 28 and 29 both end the stage with ShowResult, and unlisted states do
	/// nothing.
	/// </summary>
	private void RollProc(AdventureResult data) {
		switch(nextState) {
		case 0	: StartCoroutine(EnterDealer(data)); break; // None
		case 1	:
			if(curState == 3) {
				StartCoroutine(ShowHaggleResult(data));
			} else {
				StartCoroutine(EnterDealer(data));
			}
			break; // Waiting
		case 2	: StartCoroutine(Deal(data)); break; // Deal
		case 3	: StartCoroutine(Haggle(data)); break; // Haggle
		case 28 : case 29 : StartCoroutine(ShowResult(data)); break; // Closed, Clear
		}
	}

	/// <summary>
	/// Each click handler accepts only the first choice while canRoll is set. select_command stays
	/// non-zero until EnterDealer clears it for the next dealer, so later clicks are ignored. The
	/// WaitUntil in Deal picks up the change.
	/// </summary>
	public void OnClick_Accept() {
		if(!canRoll || select_command != 0) return;
		select_command = 1;
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
	}
	public void OnClick_Haggle() {
		if(!canRoll || select_command != 0) return;
		select_command = 2;
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
	}
	public void OnClick_Reject() {
		if(!canRoll || select_command != 0) return;
		select_command = 3;
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
	}

	/// <summary>
	/// Applies a signed amount to the coins on hand and animates the balance label over 0.5 s.
	/// Callers pass negative amounts for payments.
	/// </summary>
	private void CalculateBalance(long amt) {
		curAdv.curStack += amt;
		lab_balance.SetValue(curAdv.curStack, 0.0f, 0.5f);
	}

	/// <summary>
	/// Adds a signed amount to the session profit and animates the profit label. Haggle fees are
	/// passed as negatives.
	/// </summary>
	private void CalculateProfit(long amt) {
		profit += amt;
		lab_profit.SetValue(profit, 0.0f, 0.5f);
	}

	/// <summary>
	/// Returns true when a skill animation takes over this result, and RollProc is then not called
	/// from Roll. Skills 131–138 stop every running coroutine and start Despoil, and 147–148 start
	/// SeeThrough. Skills 155–158 return false so normal processing goes on, and Haggle checks the
	/// same range to waive its fee.
	/// </summary>
	private bool SkillPreProcess(AdventureResult data) {
		if(data.generalSkillResult == null || data.generalSkillResult.skill == 0) return false;

		if( 131 <= data.generalSkillResult.skill && data.generalSkillResult.skill <=138) {
			StopAllCoroutines();
			StartCoroutine(Despoil(data));
			return true;
		}

		if( 147 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 148) {
			StartCoroutine(SeeThrough(data));
			return true;
		}

		if( 155 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 158) {
			SpecialTreatment();
			return false;
		}

		return false;
	}

	/// <summary>
	/// Hides the choice buttons, turns the torches off and reveals the real prices of a blind deal.
	/// A value of 1 in the skill result counts as success: the dealer is marked command 1 and, for
	/// a product, profit gains amount × cost. Any other value marks command 3. After ExitDealer
	/// starts, it calls RollProc directly so the same result goes on without SkillPreProcess again.
	/// </summary>
	IEnumerator Despoil(AdventureResult data) {
		for(int i=0; i<targets.Length; i++) {
			targets[i].ResetToBeginning();
			targets[i].from = new Vector3(1.0f, 1.0f, 1.0f);
			targets[i].to = new Vector3(0.0f, 0.0f, 1.0f);
			targets[i].PlayForward();
		}
		yield return new WaitForSeconds(0.2f);
		torchController.TurnTorchesOff();


		if (data.trade.dealer.isBlind) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_attack_critical);
			// Same price reveal as in Deal. Total is amount × suggest and a_profit is amount ×
			// cost minus that total, so amount 5, suggest 100 and cost 120 show total 500 and
			// +100.
			long total = data.trade.dealer.amount * data.trade.dealer.suggest;
			long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
			string sign = (a_profit >= 0) ? "+" : string.Empty;

			if(data.trade.dealer.cost == 0)
				lab_product_cost_price.text = LocalizeSystem.instance.GetSystemText("Adv_Trade_CanNotPricing");
			else
				lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
			lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
			lab_product_total_price.text = total.ToString ("n0");
			lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString ("n0"));
		}
		yield return new WaitForSeconds(0.5f);

		if(data.generalSkillResult.value == 1) {
			lbl_DespoilAlert.text = LocalizeSystem.instance.GetSystemText("Adv_Skill_DespoilSuccess");
			lbl_DespoilAlert.GetComponent<TweenAlpha>().ResetToBeginning();
			lbl_DespoilAlert.GetComponent<TweenAlpha>().delay = 1f;
			lbl_DespoilAlert.GetComponent<TweenAlpha>().PlayForward();
		
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_counteratack);
			yield return new WaitForSeconds(1.0f);

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_team_container);
			if(data.trade.dealer.product != 0) {
				long pay = data.trade.dealer.amount * data.trade.dealer.cost;
				CalculateProfit(pay);
			}
			curAdv.data.trade.dealers[cur_dealer-1].command = 1;

		} else {
			lbl_DespoilAlert.text = LocalizeSystem.instance.GetSystemText("Adv_Skill_DespoilFailed");
			lbl_DespoilAlert.GetComponent<TweenAlpha>().ResetToBeginning();
			lbl_DespoilAlert.GetComponent<TweenAlpha>().delay = 1f;
			lbl_DespoilAlert.GetComponent<TweenAlpha>().PlayForward();
		
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_artifact_break);
			yield return new WaitForSeconds(0.5f);
			curAdv.data.trade.dealers[cur_dealer-1].command = 3;
		}

		StartCoroutine(ExitDealer(data));
		RollProc(data);
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Reveals the cost, suggested price, total and expected profit of the current dealer with a
	/// critical sound. It changes no money or command.
	/// </summary>
	IEnumerator SeeThrough(AdventureResult data) {
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_attack_critical);

		long total = data.trade.dealer.amount * data.trade.dealer.suggest;
		long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
		string sign = (a_profit >= 0) ? "+" : string.Empty;

		if(data.trade.dealer.cost == 0)
			lab_product_cost_price.text = LocalizeSystem.instance.GetSystemText("Adv_Trade_CanNotPricing");
		else
			lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
		lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
		lab_product_total_price.text = total.ToString ("n0");
		lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString ("n0"));

		yield return new WaitForSeconds (0.5f);
	}

	void SpecialTreatment(){

	}

	IEnumerator RageEvent(AdventureResult data) {

		yield return 0;
	}

	/// <summary>
	/// Brings the next dealer on: raises cur_dealer, dresses the dealer in a random hero's images,
	/// fills the product panel and shows the haggle fee. It then fades in the log, flips this
	/// dealer's card and, unless doNotRoll is set, requests the next roll. It takes 0.3 + 0.5 = 0.8
	/// s, which is the wait Deal and Haggle use when they call it themselves.
	/// </summary>
	IEnumerator EnterDealer(AdventureResult data, bool doNotRoll = false) {
		select_command = 0;
		cur_dealer++;
		// After the tenth dealer there is no card left, so it requests a roll with no choice and
		// shows nothing.
		if(cur_dealer > 10) {
			Request_Roll(0);
			yield break;
		}

		int random_id = random_ids[UnityEngine.Random.Range(0, random_ids.Length)];

		hero_namedTable.Row info = CSVDataManager.instance.GetHero(random_id);
		Dictionary<TheLogData.Character_Parts, string> partsData = new Dictionary<TheLogData.Character_Parts, string>();
		partsData.Add(TheLogData.Character_Parts.Parts_Head, info.img + "_head");
		partsData.Add(TheLogData.Character_Parts.Parts_HeadBack, info.img + "_head_back");
		partsData.Add(TheLogData.Character_Parts.Parts_Mid, info.img + "_top");
		partsData.Add(TheLogData.Character_Parts.Parts_Bottom, info.img + "_bot");
		partsData.Add(TheLogData.Character_Parts.Parts_ETC, info.img + "_etc");
		dealer_character.SetCharacterImage(partsData, 0, 0);
		dealer_character.ResetBottomPivot();

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		tp_dealer_character.ResetToBeginning();
		tp_dealer_character.from = RIGHT_HIDE;
		tp_dealer_character.to = RIGHT_SHOW;
		tp_dealer_character.PlayForward();

        
        // data.trade.dealer now refers to the same object as the curAdv entry, so any change made
        // through it, such as the cost reset below, also applies to the stored dealer.
        data.trade.dealer = curAdv.data.trade.dealers[cur_dealer-1];
        if(data.trade.dealer.product != 0) {
            spr_product.atlas = atlas_product;
            spr_mini_product.spriteName = "icon_christmas_box";

            adv_trade_productTable.Row product = CSVDataManager.instance.GetAdvTradeProductInfo(data.trade.dealer.product);
            long total = data.trade.dealer.amount * data.trade.dealer.suggest;
            long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
            string sign = (a_profit >= 0) ? "+" : string.Empty;

            spr_product.spriteName = product.icon;
            lab_product_name.text = product.name;
            lab_product_amount.text = data.trade.dealer.amount.ToString("n0");
            // A blind deal shows the cost and a suggested range of cost × min_suggest_price to
            // cost × max_suggest_price, each rounded, and hides the total and profit. For example,
            // cost 100 with factors 0.8 and 1.5 shows 80 ~ 150.
            if (data.trade.dealer.isBlind) {
                long minPrice = Mathf.RoundToInt(data.trade.dealer.cost * product.min_suggest_price);
                long maxPrice = Mathf.RoundToInt(data.trade.dealer.cost * product.max_suggest_price);
                lab_product_cost_price.text = string.Format("[FF8047FF]{0:n0}[-]", data.trade.dealer.cost);
                lab_product_suggest_price.text = string.Format("[FF8047FF]{0:n0} ~ {1:n0}[-]", minPrice, maxPrice);
                lab_product_total_price.text = "???";
                lab_product_a_profit.text = "???";

                if (a_profit > 0) {
                    // Either branch lights the torches with one of the first three IllusionType
                    // values, because Range(0, 3) returns 0, 1 or 2.
                    int randomTorch = UnityEngine.Random.Range(0, 3);
                    torchController.TurnTorchesOn((AdventureTrade_Torch.IllusionType)randomTorch);
                }
                else {
                    int randomTorch = UnityEngine.Random.Range(0, 3);
                    torchController.TurnTorchesOn((AdventureTrade_Torch.IllusionType)randomTorch);
                }

            }
            else {
                lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
                lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
                lab_product_total_price.text = total.ToString("n0");
                lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString("n0"));
            }
            // Fee shown for a product: 10% of the table cost_price × amount, rounded. For example,
            // 120 × 5 × 0.1 = 60.
            long haggle_pay = Mathf.RoundToInt(product.cost_price * data.trade.dealer.amount * 0.1f);
            lab_haggle_pay.SetValue(haggle_pay, 0.0f, 0.5f);
        }
        else {
			// An item deal has no cost, so the label always reads the cannot-price text and
			// a_profit equals -total. Through the shared reference, the stored dealer's cost also
			// becomes 0.
			data.trade.dealer.cost = 0;
			spr_product.atlas = atlas_item;
            spr_mini_product.spriteName = "icon_gems_box";

            itemTable.Row item = CSVDataManager.instance.GetItemInfo(data.trade.dealer.item);
            long total = data.trade.dealer.amount * data.trade.dealer.suggest;
            long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
            string sign = (a_profit >= 0) ? "+" : string.Empty;

            spr_product.spriteName = item.icon;
            lab_product_name.text = string.Format("{0} {1}", item.name, LocalizeSystem.instance.GetSystemText("Adv_Trade_Belong"));
            lab_product_amount.text = data.trade.dealer.amount.ToString("n0");
            if(data.trade.dealer.cost == 0)
                lab_product_cost_price.text = LocalizeSystem.instance.GetSystemText("Adv_Trade_CanNotPricing");
            else
                lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
            lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
            lab_product_total_price.text = total.ToString("n0");
            lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString("n0"));

			torchController.TurnTorchesOn(AdventureTrade_Torch.IllusionType.Real_01);
            // For an item, the fee shown is 10% of suggest × amount instead.
            long haggle_pay = Mathf.RoundToInt(data.trade.dealer.suggest * data.trade.dealer.amount * 0.1f);
            lab_haggle_pay.SetValue(haggle_pay, 0.0f, 0.5f);
        }
		yield return new WaitForSeconds(0.3f);

		ta_log.ResetToBeginning();
		ta_log.from = 0.0f;
		ta_log.to = 1.0f;
		ta_log.PlayForward();

		ta_mini_product.ResetToBeginning();
		ta_mini_product.from = 0.0f;
		ta_mini_product.to = 1.0f;
		ta_mini_product.PlayForward();

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);
		// Flips the current dealer's card face up. cur_dealer has already been raised, so its
		// index is cur_dealer - 1.
		ts_dealers[cur_dealer-1].ResetToBeginning();
		ts_dealers[cur_dealer-1].from = new Vector3(1.0f, 1.0f, 1.0f);
		ts_dealers[cur_dealer-1].to = new Vector3(-1.0f, 1.0f, 1.0f);
		ts_dealers[cur_dealer-1].PlayForward();
		spr_dealers[cur_dealer-1].spriteName = "adventure_trade_dealer";

		yield return new WaitForSeconds(0.5f);

		if(!doNotRoll) Request_Roll(0);
	}

	/// <summary>
	/// Shows the buttons the player can afford, waits for a choice, then plays the dealer's
	/// reaction and requests a roll with the choice. A haggle choice (2) skips the reaction and
	/// exit here, so the dealer stays for the Haggle step.
	/// </summary>
	IEnumerator Deal(AdventureResult data) {
		// A session resumed straight into this state has no dealer on screen yet. The dealer is
		// brought in without a roll, and the 0.8 s wait covers EnterDealer's own timing.
		if(curState == 0 && tp_dealer_character.value == RIGHT_HIDE) {
			StartCoroutine(EnterDealer(data, true));
			yield return new WaitForSeconds(0.8f);
		}
		data.trade.dealer = curAdv.data.trade.dealers[cur_dealer-1];
		long pay = data.trade.dealer.amount * data.trade.dealer.suggest;
		long haggle_tax = Mathf.RoundToInt(data.trade.dealer.cost * data.trade.dealer.amount * 0.1f);
		// Chooses the buttons from coins on hand, pay = amount × suggest and tax = 10% of amount ×
		// cost. With pay 500 and tax 60: 530 coins show accept and reject, 400 shows only reject,
		// and 600 or more shows all three.
		if(curAdv.curStack >= pay && curAdv.curStack < (pay + haggle_tax)) {
			targets = new TweenScale[2];
			targets[0] = ts_accept;
			targets[1] = ts_reject;
		} else if(curAdv.curStack < pay) {
			targets = new TweenScale[1];
			targets[0] = ts_reject;
		} else {
			targets = new TweenScale[3];
			targets[0] = ts_accept;
			targets[1] = ts_haggle;
			targets[2] = ts_reject;
		}

		for(int i=0; i<targets.Length; i++) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
			targets[i].ResetToBeginning();
			targets[i].from = new Vector3(0.0f, 0.0f, 1.0f);
			targets[i].to = new Vector3(1.0f, 1.0f, 1.0f);
			targets[i].PlayForward();
			yield return new WaitForSeconds(0.15f);
		}

		yield return new WaitForSeconds(0.3f);

		// Opens input for the click handlers and suspends until one of them sets select_command.
		canRoll = true;
		yield return new WaitUntil(()=>select_command != 0);

		for(int i=0; i<targets.Length; i++) {
			targets[i].ResetToBeginning();
			targets[i].from = new Vector3(1.0f, 1.0f, 1.0f);
			targets[i].to = new Vector3(0.0f, 0.0f, 1.0f);
			targets[i].PlayForward();
		}
		yield return new WaitForSeconds(0.2f);
		torchController.TurnTorchesOff();

		// For a blind deal, accept and reject both reveal the real prices first, so the player
		// sees the outcome before the dealer leaves.
		if(select_command == 1) {
			if (data.trade.dealer.isBlind) {
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_attack_critical);
				long total = data.trade.dealer.amount * data.trade.dealer.suggest;
				long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
				string sign = (a_profit >= 0) ? "+" : string.Empty;

				if(data.trade.dealer.cost == 0)
					lab_product_cost_price.text = LocalizeSystem.instance.GetSystemText("Adv_Trade_CanNotPricing");
				else
					lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
				lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
				lab_product_total_price.text = total.ToString ("n0");
				lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString ("n0"));
				yield return new WaitForSeconds(0.5f);
			}

			spr_dealer_emoticon.spriteName = "emt_p_accept";
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_yes);

			yield return new WaitForSeconds(1.0f);
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			StartCoroutine(ExitDealer(data));
		}
		else if(select_command == 3) {
			if (data.trade.dealer.isBlind) {
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_attack_critical);
				long total = data.trade.dealer.amount * data.trade.dealer.suggest;
				long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
				string sign = (a_profit >= 0) ? "+" : string.Empty;

				if(data.trade.dealer.cost == 0)
					lab_product_cost_price.text = LocalizeSystem.instance.GetSystemText("Adv_Trade_CanNotPricing");
				else
					lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
				lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
				lab_product_total_price.text = total.ToString ("n0");
				lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString ("n0"));
				yield return new WaitForSeconds(0.5f);
			}

			spr_dealer_emoticon.spriteName = "emt_d_haggle_fail";
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_no);

			yield return new WaitForSeconds(1.0f);
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			StartCoroutine(ExitDealer(data));
		}
		yield return new WaitForSeconds(0.5f);

		// For accept and reject, ExitDealer has already recorded the money and command. The server
		// gets the same code.
		Request_Roll(select_command);
	}

	/// <summary>
	/// Slides the dealer and the log panel out and settles the deal by select_command. Accept pays
	/// amount × suggest and earns amount × cost minus that payment. A successful haggle does the
	/// same at the haggle price, and a failed haggle or a reject pays nothing. The dealer's command
	/// becomes 1, 2 or 3 here, and ShowResult later sorts the cards by it.
	/// </summary>
	IEnumerator ExitDealer(AdventureResult data, bool haggle_success = false) {
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		tp_dealer_character.ResetToBeginning();
		tp_dealer_character.from = RIGHT_SHOW;
		tp_dealer_character.to = RIGHT_HIDE;
		tp_dealer_character.PlayForward();

		ta_log.ResetToBeginning();
		ta_log.from = 1.0f;
		ta_log.to = 0.0f;
		ta_log.PlayForward();

		ta_mini_product.ResetToBeginning();
		ta_mini_product.from = 1.0f;
		ta_mini_product.to = 0.0f;
		ta_mini_product.PlayForward();

		switch(select_command) {
		case 1:
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_team_container);
			long a_total = data.trade.dealer.amount * data.trade.dealer.suggest;
			// Example: amount 5, suggest 100, cost 120 lower the balance by 500 and add 600 - 500
			// = 100 to profit. A cost below suggest gives a negative profit.
			long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - a_total;
			CalculateBalance(-a_total);
			CalculateProfit(a_profit);
			curAdv.data.trade.dealers[cur_dealer-1].command = 1;
			break;
		case 2:
			if(haggle_success) {
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_team_container);
				long h_total = data.trade.dealer.amount * data.trade.dealer.haggle;
				long h_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - h_total;
				CalculateBalance(-h_total);
				CalculateProfit(h_profit);
				curAdv.data.trade.dealers[cur_dealer-1].command = 2;
			} else {
				curAdv.data.trade.dealers[cur_dealer-1].command = 3;
			}
			break;
		case 3:
			curAdv.data.trade.dealers[cur_dealer-1].command = 3;
			break;
		}

		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Charges or waives the haggle fee, shows the dealer's die, reveals the haggle and real
	/// prices, then waits for a click before requesting the roll that resolves the player's die.
	/// </summary>
	IEnumerator Haggle(AdventureResult data) {
		if(curState == 0) {
			select_command = 2;
			// Same resumed-session entry as in Deal. The dealer comes in without a roll, and the
			// step waits out EnterDealer's 0.8 s.
			StartCoroutine(EnterDealer(data, true));
			yield return new WaitForSeconds(0.8f);
		}

		// With a special-treatment skill the fee is waived and only its label is zeroed. Any other
		// case charges the fee.
		if(data.generalSkillResult != null && 155 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 158) {
			// The effect is parented to the fee label so it plays at the label, 50 units to its
			// left.
			ParticleSystem ps = Instantiate(fx_specialTreatment);
			ps.transform.parent = lab_haggle_pay.transform;
			ps.transform.localPosition = new Vector3(-50f, 0f, 0f);
			ps.Play();
			
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_skill_specialTreatment);
			lab_haggle_pay.SetValue(0, 0.0f, 0.5f);
		}
		else {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_gold_dec);
			// The fee charged is 10% of the dealer's cost × amount, rounded, and it lowers both
			// the balance and the profit by the same amount.
			long pay = Mathf.RoundToInt(data.trade.dealer.cost * data.trade.dealer.amount * 0.1f);
			CalculateBalance(-pay);
			CalculateProfit(-pay);
		}

		yield return new WaitForSeconds(0.8f);
		player_dice.SetTrigger("tIdle");
		dealer_dice.SetTrigger("tIdle");

		lab_cur_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
		lab_haggle_suggest_price.text = "???";
		lab_haggle_total_price.text = "???";
		lab_haggle_a_profit.text = "???";
		ta_dice.ResetToBeginning();
		ta_dice.from = 0.0f;
		ta_dice.to = 1.0f;
		ta_dice.PlayForward();

		yield return new WaitForSeconds(0.2f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_gold_inc);
		// The die animation trigger is built from the DICE prefix and the dealer's roll.
		dealer_dice.SetTrigger(DICE + data.trade.dealerDice);

		yield return new WaitForSeconds(1.0f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_loot);

		yield return 0;

		// Haggle figures follow the same formula as a deal at the haggle price. For example,
		// amount 5, haggle 90 and cost 120 give total 450 and +150.
		long haggle_total = data.trade.dealer.amount * data.trade.dealer.haggle;
		long haggle_a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - haggle_total;
		string haggle_sign = (haggle_a_profit >= 0) ? "+" : string.Empty;

		lab_haggle_suggest_price.text = data.trade.dealer.haggle.ToString("n0");
		lab_haggle_total_price.text = haggle_total.ToString("n0");
		lab_haggle_a_profit.text = string.Format("{0}{1}", haggle_sign, haggle_a_profit.ToString("n0"));

		long total = data.trade.dealer.amount * data.trade.dealer.suggest;
		long a_profit = (data.trade.dealer.amount * data.trade.dealer.cost) - total;
		string sign = (a_profit >= 0) ? "+" : string.Empty;

		lab_product_cost_price.text = data.trade.dealer.cost.ToString("n0");
		lab_product_suggest_price.text = data.trade.dealer.suggest.ToString("n0");
		lab_product_total_price.text = total.ToString ("n0");
		lab_product_a_profit.text = string.Format("{0}{1}", sign, a_profit.ToString ("n0"));

		// The screen waits for any left click, shown by the finger hint, rather than a button. The
		// next roll then resolves the haggle.
		canRoll = true;
		spr_finger.alpha = 1.0f;
		yield return new WaitUntil( ()=>Input.GetMouseButtonDown(0));

		spr_finger.alpha = 0.0f;
		Request_Roll(0);
	}

	/// <summary>
	/// Plays the player's die and, by comparing the two dice, shows the fail, big-fail or success
	/// emoticons. It exits the dealer, with haggle_success only when the player's roll is higher,
	/// and 0.6 s later brings in the next dealer, which also requests the next roll.
	/// </summary>
	IEnumerator ShowHaggleResult(AdventureResult data) {
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_gold_inc);
		player_dice.SetTrigger(DICE + data.trade.playerDice);

		yield return new WaitForSeconds(1.0f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_loot);

		yield return new WaitForSeconds(0.5f);

		ta_dice.ResetToBeginning();
		ta_dice.from = 1.0f;
		ta_dice.to = 0.0f;
		ta_dice.PlayForward();

		// 1이 뜨면 대실패
		if(data.trade.playerDice == 1){
			//플레이어 이모티콘, 세팅, 재생 
			spr_player_emoticon.spriteName = "emt_p_haggle_fail";
			ts_player_emoticon.ResetToBeginning();
			ts_player_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_player_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_player_emoticon.PlayForward();
			//딜러 이모티콘, 세팅, 재생
			spr_dealer_emoticon.spriteName = "emt_d_haggle_bigfail";
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_honor_dec);

			yield return new WaitForSeconds(1.0f);

			ts_player_emoticon.ResetToBeginning();
			ts_player_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_player_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_player_emoticon.PlayForward();

			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			// On a roll of 1, ExitDealer runs without haggle_success, so under command 2 the
			// dealer is marked 3 and no money changes, the same as an ordinary failure.
			StartCoroutine(ExitDealer(data));
		//플레이어의 다이스가 딜러의 다이스보다 높지 못 하면 거래 실패
		}else if(data.trade.playerDice <= data.trade.dealerDice){
			//플레이어 이모티콘, 세팅, 재생
			spr_player_emoticon.spriteName = "emt_p_haggle_fail";
			ts_player_emoticon.ResetToBeginning();
			ts_player_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_player_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_player_emoticon.PlayForward();
			//딜러 이모티콘, 세팅, 재생
			spr_dealer_emoticon.spriteName = "emt_d_haggle_fail";
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_honor_dec);

			yield return new WaitForSeconds(1.0f);

			ts_player_emoticon.ResetToBeginning();
			ts_player_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_player_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_player_emoticon.PlayForward();

			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			StartCoroutine(ExitDealer(data));

		//플레이어의 다이스가 딜러의 다이스보다 높다면 거래 성공
		}else if(data.trade.playerDice > data.trade.dealerDice){
			//플레이어 이모티콘, 세팅, 재생
			spr_player_emoticon.spriteName = "emt_p_haggle_success";
			ts_player_emoticon.ResetToBeginning();
			ts_player_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_player_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_player_emoticon.PlayForward();
			//딜러 이모티콘, 세팅, 재생
			spr_dealer_emoticon.spriteName = "emt_d_haggle_success";
			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_honor_inc);

			yield return new WaitForSeconds(1.0f);

			ts_player_emoticon.ResetToBeginning();
			ts_player_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_player_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_player_emoticon.PlayForward();

			ts_dealer_emoticon.ResetToBeginning();
			ts_dealer_emoticon.from = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealer_emoticon.to = new Vector3(0.0f, 0.0f, 1.0f);
			ts_dealer_emoticon.PlayForward();

			// Only this branch settles at the haggle price. ExitDealer uses it when select_command
			// is 2.
			StartCoroutine(ExitDealer(data, true));
		}



		yield return new WaitForSeconds(0.6f);

		// This EnterDealer requests the next roll itself, so no separate Request_Roll is needed
		// here.
		StartCoroutine(EnterDealer(data));
	}

	/// <summary>
	/// End screen. It flips back rejected cards, moves every card into the accepted or rejected
	/// pile while the counters tick up, and draws one bar per dealer scaled to the largest profit
	/// or loss. It then compares the session profit with the best greedy plan, shows profit,
	/// efficiency and final gold, waits for a click, requests the closing roll and reports the
	/// result to analytics.
	/// </summary>
	IEnumerator ShowResult(AdventureResult data) {
		advMng.advSkillController.Hide();
		accepted_count = 0;
		rejected_count = 0;
		panel_log.alpha = 0.0f;

		for(int i=0; i<10; i++) {
		// Only dealers marked 3 have their cards turned face down again. Accepted and haggled
		// cards stay face up.
		if(curAdv.data.trade.dealers[i].command == 3) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);
			spr_dealers[i].spriteName = "adventure_trade_dealer_back";
			ts_dealers[i].ResetToBeginning();
			ts_dealers[i].from = new Vector3(-1.0f, 1.0f, 1.0f);
			ts_dealers[i].to = new Vector3(1.0f, 1.0f, 1.0f);
			ts_dealers[i].PlayForward();
		yield return new WaitForSeconds(0.1f);
		}}

		// Raises every card by 50 depth together, which keeps their order among themselves.
		for(int i=0; i<10; i++) {
			spr_dealers[i].depth += 50;
		}
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_hero_trade_on);
		ta_widget_reward.ResetToBeginning();
		ta_widget_reward.from = 0.0f;
		ta_widget_reward.to = 1.0f;
		ta_widget_reward.PlayForward();

		yield return new WaitForSeconds(0.4f);

		ta_accepted_group.ResetToBeginning();
		ta_accepted_group.from = 0.0f;
		ta_accepted_group.to = 1.0f;
		ta_accepted_group.PlayForward();
		ta_rejected_group.ResetToBeginning();
		ta_rejected_group.from = 0.0f;
		ta_rejected_group.to = 1.0f;
		ta_rejected_group.PlayForward();

		yield return new WaitForSeconds(0.3f);

		for(int i=0; i<10; i++) {
			tp_dealers[i].onFinished.Clear();
			tp_dealers[i].ResetToBeginning();
			tp_dealers[i].duration = 0.4f;
			tp_dealers[i].from = tp_dealers[i].to;
			// Commands 1 and 2 count as accepted. Any other value, including a dealer never
			// reached, goes to the rejected pile.
			if (curAdv.data.trade.dealers[i].command == 1 || curAdv.data.trade.dealers[i].command == 2) {
				// NGUI's EventDelegate finds the callback by method name, so renaming
				// CountAcceptedDeal or CountRejectedDeal breaks the counters.
				tp_dealers[i].AddOnFinished(new EventDelegate(this, "CountAcceptedDeal"));
				tp_dealers[i].to = accepted_target.localPosition;
			}
			else {
				tp_dealers[i].AddOnFinished(new EventDelegate(this, "CountRejectedDeal"));
				tp_dealers[i].to = rejected_target.localPosition;
			}
			tp_dealers[i].PlayForward();
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_trade_dealer_enter);

			yield return new WaitForSeconds(0.05f);
		}

		yield return new WaitForSeconds(1.0f);
		for(int i=0; i<10; i++) {
			spr_dealers[i].alpha = 0.0f;
		}

		ta_accepted_group.ResetToBeginning();
		ta_accepted_group.from = 1.0f;
		ta_accepted_group.to = 0.0f;
		ta_accepted_group.PlayForward();
		ta_rejected_group.ResetToBeginning();
		ta_rejected_group.from = 1.0f;
		ta_rejected_group.to = 0.0f;
		ta_rejected_group.PlayForward();

		// 이 아래 그래프 계산식은 독특한 로직 + csv 내부 데이터들로 이루어진 어려운 계산이니
		// 무척 공들여서 이해해야 한다.

		List<long> p_list = new List<long>();			// 손익계산 : Profit
		List<long> abs_p_list = new List<long>();		// 절대값 손익계산 : Absoulte P
		List<double> p_rate_list = new List<double>();	// 손익계산% : P Rate
		long max_p = 0;
		int max_idx = 0;

		for(int i=0; i<10; i++) {
			Log_ProtoBuf_Data.AdventureTradeDealer dealer = curAdv.data.trade.dealers[i];
			// p is the profit the deal offered, whether or not it was taken: (cost - suggest) ×
			// amount.
			long p = (dealer.cost - dealer.suggest) * dealer.amount;
			p_list.Add(p);
			abs_p_list.Add(p < 0 ? -p : p);
		}

		for(int i=0; i<10; i++) {
			if(max_p < abs_p_list[i]) {
				max_p = abs_p_list[i];
				max_idx = i;
			}
		}

		// Each rate is p divided by the largest absolute p, so it lies between -1 and 1. For p
		// values 300, -150 and 0: 1, -0.5 and 0.
		for(int i=0; i<10; i++) {
			double p_rate = (double)p_list[i] / (double)max_p;
			p_rate_list.Add(p_rate);
		}

		ta_widget_graph.ResetToBeginning();
		ta_widget_graph.from = 0.2f;
		ta_widget_graph.to = 1.0f;
		ta_widget_graph.PlayForward();

		yield return new WaitForSeconds(0.5f);

		for(int i=0; i<10; i++) {
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
			// Only a positive rate gets profit_color. Zero and negative rates use loss_color, and
			// a negative Y scale makes the bar grow the other way.
			if(p_rate_list[i] > 0) {
				spr_graph[i].color = profit_color;
			} else {
				spr_graph[i].color = loss_color;
			}
			ts_graph[i].ResetToBeginning();
			ts_graph[i].duration = 0.5f;
			ts_graph[i].from = new Vector3(1.0f, 0.0f, 1.0f);
			ts_graph[i].to = new Vector3(1.0f, (float)p_rate_list[i], 1.0f);
			ts_graph[i].PlayForward();
			yield return new WaitForSeconds(0.15f);
		}

		yield return new WaitForSeconds(0.5f);

		// Accepted and haggled dealers get a star and a half-faded bar. The star moves to -20 over
		// a profit bar and to 20 over a loss bar.
		for(int i=0; i<10; i++) {
			if(curAdv.data.trade.dealers[i].command == 1 || curAdv.data.trade.dealers[i].command == 2) {
				spr_star[i].alpha = 1.0f;
				ta_graph[i].enabled = true;
				ta_graph[i].ResetToBeginning();
				ta_graph[i].from = 1.0f;
				ta_graph[i].to = 0.5f;
				ta_graph[i].PlayForward();
				if(p_rate_list[i] > 0) {
					spr_star[i].transform.localPosition = new Vector3(spr_star[i].transform.localPosition.x, -20.0f, 0.0f);
				} else {
					spr_star[i].transform.localPosition = new Vector3(spr_star[i].transform.localPosition.x, 20.0f, 0.0f);
				}
			} else {
				spr_star[i].alpha = 0.0f;
			}
		}
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_gold);

		yield return new WaitForSeconds(0.3f);

		List<Log_ProtoBuf_Data.AdventureTradeDealer> copy_dealers = new List<AdventureTradeDealer>();
		// The assignment shares the list instead of copying it, so Sort reorders
		// curAdv.data.trade.dealers itself. Any index-based read of the dealers after this point
		// sees the sorted order.
		copy_dealers = curAdv.data.trade.dealers;
		copy_dealers.Sort(new DealerComparer());

		// 직전 거래 후 잉여금을 계산해준다.
		// ex) 2달러에 거래후 남은 금액이 0.9달러이면 0.9달러 가지고 최대거래 가능한 금액 계산 = 금액*고가/저가
		// 90% 까지 사용할 수 있게 계산되어 있음. 그래서 사용한 것.
		long balance = ((long)(curAdv.maxStack * 0.9f));
		long max_er = 0;
		for(int i=0; i<10; i++) {
			long total = copy_dealers[i].suggest * copy_dealers[i].amount;
			// This profit is a local value for each deal. After the loop, profit again means the
			// session total field used for player_er.
			long profit = (copy_dealers[i].cost - copy_dealers[i].suggest) * copy_dealers[i].amount;
			if(balance < total || profit < 0) break;

			max_er += profit;
			balance -= total;
		}

		// 플레이어 효율 = 벌어들인이익/최대거래가능이익*100 (% 처리), 실제 설정 시에는 *100 안하고 값을 설정하니 그리 알아둘것.
		float player_er = (max_er == 0) ? 0.0f : (float)((double)profit / (double)max_er);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		ts_max_ER_graph.ResetToBeginning();
		ts_max_ER_graph.duration = 0.5f;
		ts_max_ER_graph.from = new Vector3(1.0f, 0.0f, 1.0f);
		ts_max_ER_graph.to = new Vector3(1.0f, 1.0f, 1.0f);
		ts_max_ER_graph.PlayForward();

		yield return new WaitForSeconds(0.3f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		ts_player_graph.ResetToBeginning();
		ts_player_graph.duration = 0.5f;
		ts_player_graph.from = new Vector3(1.0f, 0.0f, 1.0f);
		// The efficiency bar is clamped to -1.5..1.5, but the percentage label is not. Profit 80
		// against max_er 160 gives a half-height bar and "50%".
		ts_player_graph.to = new Vector3(1.0f, Mathf.Clamp(player_er, -1.5f, 1.5f), 1.0f);
		ts_player_graph.PlayForward();

		yield return new WaitForSeconds(0.3f);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
		ta_widget_result.ResetToBeginning();
		ta_widget_result.from = 0.0f;
		ta_widget_result.to = 1.0f;
		ta_widget_result.PlayForward();
		lab_result_profit.SetValue(profit, 0.0f, 0.5f);
		lab_result_eror.text = string.Format("{0:f0}%", player_er * 100.0f);
		// Final gold is the starting coins plus the session profit. For example, 1000 + 100 shows
		// 1,100.
		lab_result_gold.SetValue(profit + curAdv.maxStack, 0.0f, 0.5f);

		yield return new WaitForSeconds(0.3f);
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_team_container);

		// Waits for any left click before the closing roll. The analytics event sends the gate and
		// the final gold as N0 text.
		yield return new WaitUntil(() => Input.GetMouseButtonDown(0));
		Request_Roll(0);
		Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("무역", curAdv.gate, (profit + curAdv.maxStack).ToString("N0"));
	}

	/// <summary>
	/// Completion callback of a card's move into the accepted pile. It plays a sound and adds one
	/// to the accepted count.
	/// </summary>
	private void CountAcceptedDeal() {
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_get);

		accepted_count += 1;
		lab_accepted_count.text = accepted_count.ToString();
	}

	/// <summary>
	/// Completion callback for the rejected pile, matching CountAcceptedDeal.
	/// </summary>
	private void CountRejectedDeal() {
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_get);

		rejected_count += 1;
		lab_rejected_count.text = rejected_count.ToString();
	}
}
