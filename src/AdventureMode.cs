/*
 * Runs a dice adventure against the server. Each Request_ method calls LogNetworkController with a
 * matching Response_ callback. The responses update the dice, gold and item counters, queue
 * TimelineData entries built by Gen_AdvEvent into TL_Mng, and close the mode through
 * HideAdeventureMode on failure codes. Begin or Status leads to InitAdventureMode, which resets
 * state and wires the item buttons; DoAction then rolls until a chance is agreed, after which it
 * sends chance tries instead. isChance and bGuardItem are shared by the responses and
 * AdventureItemRefresh to decide which item buttons are usable.
 */
using UnityEngine;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using TheLogData;

//--------------------------------------------------------------------------------

public class AdventureMode : MonoBehaviour 
{
	//--------------------------------------------------------------------------------
	// attribute;

	public TimeLineManager TL_Mng;
	/// <summary>
	/// Set to full alpha on entry and to zero only when the exit fade finishes.
	/// </summary>
	public UIPanel panel;
	/// <summary>
	/// The same tween fades the background in on entry and out on exit, with from and to swapped
	/// each time.
	/// </summary>
	public TweenAlpha taBg;

	public UILabel lbl_herocount;
	public UILabel lbl_dicecount;
	public UILabel lbl_gold;
	public UILabel lbl_item;

	int dicecount;
	long earninggold;
	int itemcount;
	public bool isActive;
	/// <summary>
	/// True once a chance has been agreed. It switches DoAction to chance tries and changes which
	/// items AdventureItemRefresh allows.
	/// </summary>
	public bool isChance;

	/// <summary>
	/// The cost of one roll, taken from the gate table. It is charged to EarningGold on every
	/// successful roll and shown in the ADV_Introduce_01 entry.
	/// </summary>
	public long rollpay;

	/// <summary>
	/// Set when the guard item is used. It is cleared on entry and on each agreed chance, so the
	/// guard can be used once per chance.
	/// </summary>
	bool bGuardItem;

	public List< AdventureItem > advItems;
	[HideInInspector]
	public bool isAdventure;
	/// <summary>
	/// The setters below also rewrite their labels, so assign through them rather than to the
	/// backing fields.
	/// </summary>
	int DiceCount{ 
		get { return dicecount; }
		set
		{ 
			dicecount = value;
			lbl_dicecount.text = dicecount.ToString( "N0" );
		}
	}

	long EarningGold{
		get { return earninggold; }
		set
		{ 
			earninggold = value;
			// Earnings never go below zero: with 30 gold and a rollpay of 50, a roll leaves 0
			// rather than -20.
			if( earninggold < 0 ) earninggold = 0;
			lbl_gold.text = earninggold.ToString( "N0" );
		}
	}

	int ItemCount{
		get { return itemcount; }
		set
		{ 
			itemcount = value; 
			lbl_item.text = itemcount.ToString( "N0" );
		}
	}

	//--------------------------------------------------------------------------------
	// inner;
	int		curGateId = -1;


	//--------------------------------------------------------------------------------
	// item event

	private void OnUseItem( AdventureItem ai )
	{
		// Asks the server to consume one unit of the clicked item. The outcome arrives in
		// Result_UseItem.
		LogNetworkController.instance.UseItem( ai.itemID, 1, Result_UseItem );
	}

	//--------------------------------------------------------------------------------

	private void Result_UseItem( ItemUseResult data )
	{
		if( data.response.result == 0 )
		{
			// 된거

			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton< LocalizeSystem >.instance.GetSystemText( "Msg_Desc_UseItemSuccess" );
			PopUpDialogue.instance.AddDialogueParameter( param );

			// Removes one unit from the local inventory so the button counts match what the server
			// consumed.
			Singleton< TheLog_DataManager >.instance.Data_UserInfo.AddItem( data.itemId, -1 );

			if( data.itemId == 201 ) // item : dice
			{
				DiceCount += 1;	
			}
			else if( data.itemId == 205 ) // item : guard
			{
				bGuardItem = true;
			}

			// Refreshes the buttons so the new count shows and a used guard becomes disabled.
			AdventureItemRefresh();
		}
		else if( data.response.result == -1 )
		{
			// 아이템 없는데??? 이경우가 있는건가???

			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton< LocalizeSystem >.instance.GetSystemText( "Msg_Desc_NotHaveItem" );
			PopUpDialogue.instance.AddDialogueParameter( param );
		}
		else
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton< LocalizeSystem >.instance.GetSystemText( "Msg_Desc_UseItemFail" );
			PopUpDialogue.instance.AddDialogueParameter( param );
		}
	}

	//--------------------------------------------------------------------------------

	private void AdventureItemRefresh() // call in chance mode
	{
		// Outside a chance, the guard (205) is disabled and other items follow the inventory.
		// Inside a chance, only the guard is offered, and only until it has been used.
		foreach( var ai in advItems )
		{
			if( isChance )
			{
				if( ai.itemID == 205 )
				{
					if( bGuardItem )
						ai.Disable();
					else
						ai.RefreshStatus();
				}
				else
				{
					ai.Disable();
				}
			}
			else
			{
				if( ai.itemID == 205 )
					ai.Disable();
				else
					ai.RefreshStatus();
			}
		}
	}

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------

	public void InitAdventureMode( Log_ProtoBuf_Data.UserAdventure data )
	{
		// attach item button event
		foreach( var ai in advItems )
		{
			// Clearing first keeps repeated InitAdventureMode calls from stacking handlers, which
			// would send one request per stacked OnUseItem on a single click.
			ai.onClick = null;
			ai.onClick += OnUseItem;
		}

		// If the gate is not found, rollpay keeps its previous value.
		adv01_gateTable.Row g = Singleton< CSVDataManager >.instance.GetGateInfo( data.gate );
		if( g != null )
		{
			rollpay = g.roll_pay;
		}

		curGateId = data.gate;
		DiceCount = (int)data.curStack;
		// The earnings and items are the adventure's own (none for a new one), and no guard is up.
		EarningGold = data.result.gold;
		ItemCount = 0;
		foreach( var item in data.result.items ) ItemCount += item.Value;
		bGuardItem = false;
		panel.alpha = 1.0f;
		// Drops the OnFinished callback left by an earlier exit; otherwise the end of this fade-in
		// would set the panel alpha back to zero.
		taBg.onFinished.Clear();
		taBg.from = 0.0f;
		taBg.to = 1.0f;
		// Rewinds to the from value so the fade restarts even if an earlier tween was mid-play.
		taBg.ResetToBeginning();
		taBg.PlayForward();
		Singleton< SoundPool >.instance.PlayAudio( Singleton< SoundPool >.instance.snd_adv_enter );
		isActive = true;
		isChance = false;

		AdventureItemRefresh();

		adv01_gateTable.Row gt = Singleton< CSVDataManager >.instance.GetGateTable( curGateId );
		
		// The four intro entries are queued in this order. Introduce_01 gets rollpay as its format
		// argument.
		TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Begin", false, gt.name ) );
		TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Introduce_01", false, rollpay ) );
		TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Introduce_02", false ) );
		TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Introduce_03", false ) );

		isAdventure = true;
	}



	//--------------------------------------------------------------------------------

	public void HideAdeventureMode()
	{
		Singleton< SoundPool >.instance.PlayAudio( Singleton< SoundPool >.instance.snd_adv_exit );

		// The callback is found by the name "OnFinished", so renaming that method breaks the panel
		// hiding after the fade-out.
		taBg.AddOnFinished( new EventDelegate( this, "OnFinished" ) );
		taBg.from = 1.0f;
		taBg.to = 0.0f;
		taBg.ResetToBeginning();
		taBg.PlayForward();

		// The flags drop at once, before the fade ends, so DoAction and the refresh rules see the
		// mode as closed straight away.
		isActive = false;
		isChance = false;
		isAdventure = false;
	}

	//--------------------------------------------------------------------------------

	private void OnFinished()
	{
		panel.alpha = 0.0f;
	}

	//--------------------------------------------------------------------------------

	public void DoAction()
	{
		if( !isChance )
			Request_AdventureRoll();
		else
			Request_AdventureChanceTry();
	}

	//--------------------------------------------------------------------------------

	TimelineData Gen_AdvEvent( string key, bool bvote, params object[] obj )
	{
		// Reads the timeline text row for the key. Its description and summary are format strings
		// filled from obj, so ADV_Introduce_01 with a rollpay of 500 puts 500 in place of {0}.
		TimelineData data = new TimelineData();

		text_timelineTable.Row tlt = Singleton< CSVDataManager >.instance.GetTimelineText( key );
		npcTable.Row np = Singleton< CSVDataManager >.instance.GetNPCInfo( tlt.sender );

		data.sender = "adv";
		data.npcid = tlt.sender;
		data.infoImage = tlt.img;
		data.tier = 1;
		// Vote entries get 2 and all others get 0.
		data.isVote = bvote ? 2 : 0;
		data.desc = string.Format( tlt.description, obj );
		data.tag = string.Format( tlt.summary, obj );
		
		if( key == "ADV_Chance_04" || key == "ADV_Chance_09" )
		{
			// The first argument picks the die image, so an argument of 3 gives "dice_3".
			data.itemImage = "dice_" + obj[0];
		}

		// The team name uses the NPC's from field when the sender is in the NPC table, and falls
		// back to the text row's from field otherwise.
		if( np != null )
		{
			data.teamname = "@" + np.from;
		}
		else
		{
			data.teamname = "@" + tlt.from;
		}

		if( key == "ADV_Chance_Win" )
		{
			data.effectId = 1;
			// The unboxing cast needs obj[0] boxed as a long; both callers pass expressions that
			// include the long EarningGold, so an int argument here would throw.
			data.result_gold = (long)obj[0];
		}

		if( key == "ADV_Chance_Lose" )
		{
			data.effectId = 2;
			data.result_gold = (long)obj[0];
		}

		return data;
	}

	//--------------------------------------------------------------------------------

	public void Adv_Compensation( TimelineData data ) // call timeline view when select first
	{
		// Settles one entry into the counters. A nonzero result_item adds exactly one to ItemCount
		// whatever the amount, and the sign of the gold picks the increase or decrease sound.
		long gold = data.result_gold;

		EarningGold += gold;

		if( data.result_item != 0 )
		{
			ItemCount += 1;
			Singleton< SoundPool >.instance.PlayAudio( Singleton< SoundPool >.instance.snd_timeline_get );
		}

		if( gold > 0 )
		{
			Singleton< SoundPool >.instance.PlayAudio( Singleton< SoundPool >.instance.snd_gold_inc );
		}
		else if( gold < 0 )
		{
			Singleton< SoundPool >.instance.PlayAudio( Singleton< SoundPool >.instance.snd_gold_dec );
		}

		if( data.effectId != 0 )
		{
			// effectId is 1 for a chance win and 2 for a chance loss, as set in Gen_AdvEvent.
			QualalinGraphics.instance.ShowEffect( data.effectId );
		}

		// Marks the entry as settled before the notifier is updated.
		data.isProceed = true;
		TL_Mng.UpdateTimeLineNotifier();
	}

	//--------------------------------------------------------------------------------
	// server communication;
	//--------------------------------------------------------------------------------

	public void Request_AdventureBegin()
	{
		LogNetworkController.instance.AdventureBegin( Response_AdventureBegin );
	}

	//--------------------------------------------------------------------------------

	void Response_AdventureBegin( Log_ProtoBuf_Data.UserAdventure data )
	{
		// result: 0 success or proceed, -1: fail, begin error.
		// gatedata, multiplyer, gold, item.

		if( data.response.result == 0 )
		{
			// Result 0 covers both a new adventure and one already in progress, and both are shown
			// through InitAdventureMode.
			this.InitAdventureMode( data );
		}
		else if( data.response.result == -1 )
		{
			// not proceed.
			HideAdeventureMode();
		}
		else
		{
			HideAdeventureMode();
		}
	}

	//--------------------------------------------------------------------------------

	public void Request_AdventureRoll()
	{
		// The roll request carries a fresh AdventureRoll with no fields set.
		LogNetworkController.instance.AdventureRoll( new AdventureRoll(), Response_AdventureRoll );
	}

	//--------------------------------------------------------------------------------

	void Response_AdventureRoll( Log_ProtoBuf_Data.AdventureResult data )
	{
		// result: 0 success, -1: initialized or proceed, -2: success, have chance to use item, -3: have no dice, -4: cant roll.
		// begin error. 

		if( data.response.result == 0 ) // success
		{
			// The dice and the roll cost are deducted locally to mirror the server, and the
			// EarningGold setter clamps the result at zero.
			DiceCount -= 1;
			EarningGold -= rollpay;

			// The face thrown and what it brought (its slot of the die the server sends as a wheel)
			// come as an entry, whose gold and item go into the earnings when it is settled.
			WheelSlot face = data.bardSkillResult.wheel.slots[ data.bardSkillResult.selected ];
			// selected is a zero-based slot index, so slot 2 shows as die face 3 and the image
			// "dice_3".
			TimelineData roll = Gen_AdvEvent( "ADV_Chance_09", false, data.bardSkillResult.selected + 1 );
			roll.result_gold = face.value.gold;
			// Only the last item key is kept in result_item. With no items, it keeps its initial
			// value and Adv_Compensation counts no item.
			foreach( int item in face.value.items.Keys )
				roll.result_item = item;
			TL_Mng.AddTimeLineDatas( roll );
		}
		else if( data.response.result == -1 )
		{
			// error
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -2 ) // success, have chance to use item
		{
			// add timeline, pause timeline until select.

			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Wait_01", false, EarningGold.ToString("n0"), itemcount ) );
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Wait_02", false ) );
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Wait_03", false ) );
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_01", true ) );
		}
		else if( data.response.result == -3 ) // have no dice
		{
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -4 ) // cant roll
		{
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();

			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.message = Singleton< LocalizeSystem >.instance.GetSystemText( "Msg_Desc_NotEnoughRollPay" );
			// This failure uses the negative icon, unlike the item-use popups.
			param.spriteName = "icon_negative";
			PopUpDialogue.instance.AddDialogueParameter( param );
		}
		else
		{
			// error
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
	}

	//--------------------------------------------------------------------------------

	public void Request_AdventureChanceAgree( int select )
	{
		// The select value is sent as given; Response_AdventureChanceAgree treats a returned type
		// of 0 as stopping.
		LogNetworkController.instance.AdventureChanceAgree( select, Response_AdventureChanceAgree );
	}

	
	//--------------------------------------------------------------------------------

	void Response_AdventureChanceAgree( Log_ProtoBuf_Data.AdventureAgreeChanceResult data )
	{
		if( data.response.result == 0 )
		{
			// success

			if( data.type == 0 )// stop
			{
				// Stopping queues the give-up entry and closes the mode, but the timeline is still
				// advanced below.
				TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_Giveup", false ) );
				HideAdeventureMode();
			}
			else
			{	
				// 초회 진입 != 재진입
				if( !isChance )
				{
					// Only the first entry into a chance gets the ADV_Chance_02 lead-in. Later
					// entries start at ADV_Chance_03, and ADV_Chance_04 shows data.value as the
					// die image.
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_02", false ) );
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_03", false ) );
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_04", false, data.value ) );
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_05", false ) );
				}
				else
				{
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_03", false ) );
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_04", false, data.value ) );
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_05", false ) );
				}

				// chance mod flag
				isChance = true;
				// isChance is set only after the first-entry test above has read its old value.
				// The guard is reset so each new chance allows one guard use.
				bGuardItem = false;

				AdventureItemRefresh();
			}

			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -1 )
		{
			// not proceed
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -2 )
		{
			// fail: already agreed
			isChance = true;
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else
		{
			// error
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
	}

	//--------------------------------------------------------------------------------

	public void Request_AdventureChanceTry()
	{
		LogNetworkController.instance.AdventureChanceTry( Response_AdventureChanceTry );
	}

	//--------------------------------------------------------------------------------

	void Response_AdventureChanceTry( Log_ProtoBuf_Data.AdventureTryChanceResult data )
	{
		// In data.gold, zero or more is a win carrying the new total, -5 is a loss, -1 is a draw
		// and -2 is an item effect.
		if( data.response.result == 0 )
		{
			
			// success
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_06", false ) );
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_07", false ) );
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_08", false ) );
			TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_09", false, data.dice ) );

			if( data.gold >= 0 ) // success
			{
				// The entry carries the difference, so settling it lands EarningGold on the server
				// total: with 1000 earned and data.gold 3000, the entry adds 2000, which brings it
				// to 3000.
				TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_Win", false, data.gold - EarningGold ) );
			}
			else if( data.gold == -5 ) // lose
			{
				// The entry carries minus the current earnings, so settling it brings 1000 down to
				// 0.
				TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_Lose", false, -EarningGold ) );
				TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_ChanceResult_Lose", false ) );
			}

			// With chances left, a draw or item effect re-agrees at once with select 1; because
			// isChance is already true, that takes the shorter entry sequence. A win instead
			// offers a vote showing the remaining count.
			if( data.remainChance > 0 )
			{
				if( data.gold == -1 ) // success - draw
				{
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_Chance_Draw", false ) );
					Request_AdventureChanceAgree(1);
				}
				else if( data.gold == -2 ) // success - item effect
				{
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_ChanceResult_Buff", false ) );
					Request_AdventureChanceAgree(1);
				}
				else if( data.gold >= 0 )
				{
					TL_Mng.AddTimeLineDatas( Gen_AdvEvent( "ADV_ChanceResult_Win", true, data.remainChance ) );
				}
			}
		}
		else if( data.response.result == -1 )
		{
			// not proceed
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -2 )
		{
			// try count 0
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -3 )
		{
			// chance none
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
		else if( data.response.result == -4 )
		{
			// error
			HideAdeventureMode();
			TL_Mng.TLLM_Local.NewTimeLineData();
		}
	}

	//--------------------------------------------------------------------------------

	public void Request_AdventureStatus()
	{
		// Status reuses the Begin handler, so an adventure still open on the server is restored
		// through InitAdventureMode and any failure closes the mode.
		LogNetworkController.instance.AdventureStatus( Response_AdventureBegin );
	}
}
