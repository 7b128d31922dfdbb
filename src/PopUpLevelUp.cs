/*
 * Chooses how many of item 41 to spend training the hero held by popup_training. Start hooks press
 * events so that holding plus or minus repeats a step every 0.05 s. Plus rises only while the user
 * has curAmount+1 of item 41, and minus stops at 1. OnClickYes sends TrainHero; on success the
 * hero and inventory are requested again, and NotifyGetHero refreshes the training view and closes
 * this popup.
 */
using UnityEngine;
using System.Collections;

public class PopUpLevelUp : PopUpPanel
{
	public UISprite sprBg;
	
	public UILabel lblMessage;
	public UILabel lblAmount;

	public UIButton btnMinus;
	public UIButton btnPlus;

	public PopUpTraining popup_training;

	private int curAmount = 1;

	private Coroutine plusCoroutine;
	private Coroutine minusCoroutine;

	void Awake()
	{
		sprBg.alpha = 0f;
	}

	void Start()
	{
		UIEventListener.Get(btnPlus.gameObject).onPress = OnPress_Plus;
		UIEventListener.Get(btnMinus.gameObject).onPress = OnPress_Minus;
	}

	/// <summary>
	/// A press restarts the repeat coroutine and a release stops it, so at most one plus repeater
	/// runs.
	/// </summary>
	void OnPress_Plus(GameObject sender, bool state)
	{
		if(state)
		{
			if(plusCoroutine != null)
			{
				StopCoroutine(plusCoroutine);
				plusCoroutine = null;
			}
			plusCoroutine = StartCoroutine(PlusCoroutine());
		}
		else
		{
			if(plusCoroutine != null)
			{
				StopCoroutine(plusCoroutine);
				plusCoroutine = null;
			}
		}
	}

	/// <summary>
	/// The first repeat comes 0.05 s after the press, so holding for one second steps about 20
	/// times.
	/// </summary>
	IEnumerator PlusCoroutine()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			OnClickPlus();
		}
	}

	void OnPress_Minus(GameObject sender, bool state)
	{
		if(state)
		{
			if(minusCoroutine != null)
			{
				StopCoroutine(minusCoroutine);
				minusCoroutine = null;
			}
			minusCoroutine = StartCoroutine(MinusCoroutine());
		}
		else
		{
			if(minusCoroutine != null)
			{
				StopCoroutine(minusCoroutine);
				minusCoroutine = null;
			}
		}
	}
	
	IEnumerator MinusCoroutine()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			OnClickMinus();
		}
	}
	
	public void OnClickPlus()
	{
		// Checks the next amount before raising it, so the count goes up only when that many are
		// owned.
		if(TheLog_DataManager.instance.Data_UserInfo.HasItem(41, curAmount + 1) == false)
			return;

		lblAmount.text = (++curAmount).ToString("n0");
		lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_Training"), curAmount.ToString("n0"));
	}

	public void OnClickMinus()
	{
		if(curAmount <= 1)
			return;

		lblAmount.text = (--curAmount).ToString("n0");
		lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_Training"), curAmount.ToString("n0"));
	}
	
	public void OnClickYes()
	{
		// A UID of -1 sends no request.
		if(popup_training.curHero.UID.Value == -1)
			return;
		LogNetworkController.instance.TrainHero(popup_training.curHero.UID.Value, 41, curAmount, Result_TrainHero);
	}

	void Result_TrainHero(Log_ProtoBuf_Data.Int32Value data)
	{ 
		if (data.response.result == 0)
		{
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_hero_exp_up);
			TheLog_DataManager.instance.Request_GetHero(data.value, gameObject);
			TheLog_DataManager.instance.Request_GetInventory(true, gameObject);
		}
		else if(data.response.result == -2)
		{
			// Result -2 queues the not-have-item dialogue; other failure codes show nothing.
			DialogueParameter dialogueParameter = new DialogueParameter();
			dialogueParameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dialogueParameter.spriteName = "icon_border";
			dialogueParameter.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_NotHaveItem");
			
			PopUpDialogue.instance.AddDialogueParameter(dialogueParameter);
		}
	}

	public void NotifyGetInventory()
	{
		popup_training.RefreshData();
	}

	public void NotifyGetHero()
	{
		popup_training.RefreshData();
		Request_Close();
	}

	public void OnClickNo()
	{
		Request_Close();
	}

	public override void Request_Open ()
	{
		base.Request_Open ();
		// Each opening starts again from one item.
		curAmount = 1;
		lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_Training"), curAmount.ToString("n0"));
		lblAmount.text = curAmount.ToString("n0");
	}
	
	public override void Request_Close ()
	{
		base.Request_Close ();
	}
	
	public override void Open_Panel ()
	{
		base.Open_Panel ();
		sprBg.alpha = 1f;
	}
	
	public override void Close_Panel (bool isEffect = true)
	{
		base.Close_Panel (isEffect);
		sprBg.alpha = 0f;
	}
}
