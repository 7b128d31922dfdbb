/*
 * Runs the reward wheel as a singleton. It fills the wheel's slots from a server wheel, shows a
 * yes/no dialogue, spins to a slot chosen by the server and reports the end through a delegate.
 * The dialogue's answer comes back by method name to Response_PlayChoice, which passes it on to
 * onPlayerChoice. Spinning and idling are separate coroutines, and each starter stops both before
 * starting its own, so only one of them moves the wheel at a time. While a spin runs, isActive
 * blocks the click that hides the wheel and requests fresh user data, player data and inventory.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TheLogData;
using Log_ProtoBuf_Data;

public class BigwheelRewardData
{
	public int type;
	public int value;
	public int multi;
	public int rate;
}

public class Bigwheel : Singleton<Bigwheel>
{
	public enum WheelType
	{
		bard,
		netty
	}
	public delegate void OnWheelEnd();
	/// <summary>
	/// Called after a spin ends and its highlight has been shown for two seconds.
	/// </summary>
	public OnWheelEnd onWheelEnd;
	public delegate void OnPlayerChoice(bool yes);
	public OnPlayerChoice onPlayerChoice;
	
	public UIPanel panel;
	public AnimationCurve rotateCurve;
	
	public Transform targetObj;
	public BigwheelReward[] rewardItems;
	
	public BigwheelReward curRewardItem;
	public GameObject highlight;
	public GameObject aura;
	public ParticleSystem fx_highlight;
	
	private Coroutine coroutine_Idle;
	private Coroutine coroutine_Rotate;
	
	/// <summary>
	/// One background per WheelType, indexed by the enum value, so the array order must match the
	/// enum order.
	/// </summary>
	public GameObject[] obj_bgs;
	bool isActive=false;
	
	public void SetRewards(Log_ProtoBuf_Data.Wheel wheel)
	{
		
		if (wheel==null) {
			return;
		}
		
		// Slots beyond the wheel's own slot count are disabled, and wheel slots past the end of
		// the item array are ignored.
		for (int i=0; i<rewardItems.Length; i++) {
			if (wheel.slots.Count>i) {
				rewardItems[i].SetRewardData( wheel.slots[i] );
			} else {
				rewardItems[i].SetDisable();	
			}
		}
		
		
	}
	
	public void ShowMessage(WheelType type)
	{
		for(int i=0;i<obj_bgs.Length;i++)
		{
			if(i==(int)type)
			{
				obj_bgs[i].gameObject.SetActive(true);
			}
			else
			{
				obj_bgs[i].gameObject.SetActive(false);
			}
		}
		
		switch (type) {
		case WheelType.bard:
			DialogueParameter d1 = new DialogueParameter();
			d1.type = DIALOGUE_TYPE.YES_OR_NO;
			d1.target = gameObject;
			d1.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_BardMessage");
			// The dialogue calls back by this method name on target, so renaming
			// Response_PlayChoice would cut off the answer.
			d1.methodName = "Response_PlayChoice";
			d1.isBard = true;
			
			PopUpDialogue.instance.AddDialogueParameter( d1 );
			break;
		case WheelType.netty:
			DialogueParameter d2 = new DialogueParameter();
			d2.type = DIALOGUE_TYPE.YES_OR_NO;
			d2.target = gameObject;
			d2.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Wheel_Netty");
			d2.methodName = "Response_PlayChoice";
			d2.spriteName = "icon_border";
			d2.isBard = false;

			PopUpDialogue.instance.AddDialogueParameter( d2 );
			break;
		}
	}
	
	void Response_PlayChoice(bool yes)
	{
		// An answer that arrives with no listener is dropped.
		if(onPlayerChoice==null) return;
		onPlayerChoice(yes);
	}
	
	public void Hide()
	{
		// Hides the wheel through panel alpha while its objects stay active.
		panel.alpha = 0f;
		aura.SetActive(false);
		if (coroutine_Rotate != null) {
			StopCoroutine(coroutine_Rotate);	
		}
		
		if (coroutine_Idle != null) {
			StopCoroutine(coroutine_Idle);	
		}
	}
	
	public void StartRotateWheel(Log_ProtoBuf_Data.WheelResult wheelresult, float duration) 
	{
		isActive = true;
		highlight.SetActive(false);
		SetRewards(wheelresult.wheel);
		panel.alpha = 1f;
		// Each slot spans 360 / slot count degrees. The target is the chosen slot's angle plus a
		// whole-degree offset from -10 to 9, since the int overload of Random.Range excludes its
		// upper bound. Example: with 8 slots, slot 3 gives 135 plus the offset. The highlight uses
		// the exact angle without the offset.
		float target = ( (360f/rewardItems.Length) * wheelresult.selected ) + Random.Range(-10, 10) ;
		highlight.transform.localEulerAngles = new Vector3(0, 0, -( (360f/rewardItems.Length) * wheelresult.selected ));
		if (coroutine_Idle != null) {
			StopCoroutine(coroutine_Idle);	
		}
		
		if (coroutine_Rotate != null) {
			StopCoroutine(coroutine_Rotate);	
		}
		coroutine_Rotate = StartCoroutine( RotateWheel(target, duration) );
	}
	
	void StartIdleWheel()
	{
		if (coroutine_Rotate != null) {
			StopCoroutine(coroutine_Rotate);	
		}
		
		if (coroutine_Idle != null) {
			StopCoroutine(coroutine_Idle);	
		}
		coroutine_Idle = StartCoroutine( IdleWheel() );
	}
	
	IEnumerator IdleWheel()
	{
		highlight.SetActive(false);
		while (true) {
			// Turns the wheel by -10 degrees per second, driven by frame time.
			targetObj.transform.localEulerAngles = new Vector3(0,0, targetObj.transform.localEulerAngles.z - 10f * Time.deltaTime);
			yield return null;
		}
	}
	
	
	IEnumerator RotateWheel(float targetangle, float duration)
	{
		float wheeltimer = 0f;
		// Turns frame time into progress from 0 to 1, so a spin lasts duration seconds.
		float durationvalue = 1f/duration;
		float initrotate = targetObj.transform.localEulerAngles.z;
		// The end angle is initrotate + rotatevalue = targetangle - 1800, which is the target
		// after five full backward turns, as long as the curve ends at 1. Example: going from 30
		// degrees to 135 turns the wheel by -1905 degrees.
		float rotatevalue = -1800f-(targetObj.transform.localEulerAngles.z-targetangle);
		float angle = (360f/rewardItems.Length);
		int previndex = rewardItems.Length-Mathf.RoundToInt(targetObj.transform.localEulerAngles.z / angle);
		
		int num = 0;
		while(true)
		{
			wheeltimer+=durationvalue*Time.deltaTime;
			// On the final frame, progress is pinned to exactly 1 to set the end angle, and num
			// keeps the slot it had on the previous frame.
			if(wheeltimer>=1f)
			{
				wheeltimer = 1f;
				float rotatecurve = rotatevalue * rotateCurve.Evaluate(wheeltimer);
				targetObj.transform.localEulerAngles = new Vector3(0,0,initrotate+rotatecurve);
				break;
			}
			float rotatecurve2 = rotatevalue * rotateCurve.Evaluate(wheeltimer);
			targetObj.transform.localEulerAngles = new Vector3(0,0,initrotate+rotatecurve2);
			// Unity reports z between 0 and 360, so rounding z / angle gives 0 up to the slot
			// count, and the count itself wraps to slot 0. Example: with 8 slots, 350 degrees
			// rounds to 8, which becomes 0.
			num = Mathf.RoundToInt( targetObj.transform.localEulerAngles.z / angle );
			
			if (num >= rewardItems.Length) {
				num = 0;
			}
			
			// Each change of slot plays a tick sound and copies that slot's data into
			// curRewardItem, whose data later picks the end sound.
			if (previndex != num) {
				Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_bigwheel_spin);
				previndex = num;
				curRewardItem.SetRewardData( rewardItems[num].curData );
				
			}
			yield return null;
		}
		
		
		
		Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_skill_up);
		highlight.SetActive(true);
		fx_highlight.transform.position = rewardItems[num].transform.position;
		fx_highlight.Play();
		
		yield return new WaitForSeconds(2.0f);
		
		
		isActive = false;
		
		if (onWheelEnd != null) {
			// A type 1 slot, shown as a multiplier, with a multiplier of 0 plays the losing sound
			// before the end callback.
			if ((curRewardItem.curData.type == 1) && (curRewardItem.curData.multi == 0)) {
				Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_adv_lose);
			}
			onWheelEnd();
		}
	}
	
	void OnClick()
	{
		// Clicks are ignored while a spin is running.
		if (isActive == true)
			return;
		
		Hide();
		// 휠에 의해 갱신된 자원을 서버에 요청.
		Singleton<TheLog_DataManager>.instance.Request_GetUserData();
		Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true, null);
		Singleton<TheLog_DataManager>.instance.Request_GetInventory(true, null);
	}
}
