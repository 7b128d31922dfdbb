/*
 * Asks how many of one item to buy or sell and shows the running price. ShowPopup stores the mode,
 * item id, upper limit and result callback, then opens with the amount reset to 1. Holding plus or
 * minus runs one stepping coroutine at a time. OnClickYes forwards the amount and callback to
 * BuyItem or SellItem without closing the popup itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopUpItemSellBuy : PopUpPanel
{
	public enum Type
	{
		Sell,
		Buy,
	}

	private Type CurType;

	private int curAmount = 1;
	private int curId;
	private int maxCount;

	private itemTable.Row curInfo;

	public GameObject btn_minus;
	public GameObject btn_plus;
	public GameObject btn_max;

	public UISprite sprBg;

	public UILabel lblMessage;
	public UILabel lblAmount;

	/// <summary>
	/// Holds the running stepper, and null means none is running. While one button is held,
	/// pressing the other starts nothing.
	/// </summary>
	private Coroutine CalculateAmountCoroutine = null;

	private System.Action<Log_ProtoBuf_Data.ItemParm> targetCallback;

	void Awake()
	{
		sprBg.alpha = 0f;
	}

	public void ShowPopup(Type type, int id, int max, System.Action<Log_ProtoBuf_Data.ItemParm> callback)
	{
		CurType = type;
		curId = id;
		maxCount = max;
		targetCallback = callback;

		curInfo = CSVDataManager.instance.GetItemInfo(curId);

		Request_Open();
	}

	public void OnPressPlus()
	{
		if(CalculateAmountCoroutine == null)
			CalculateAmountCoroutine = StartCoroutine(CalculateAmount(1));
	}

	public void OnReleasePlus()
	{
		if(CalculateAmountCoroutine != null)
		{
			StopCoroutine(CalculateAmountCoroutine);
			CalculateAmountCoroutine = null;
		}
	}

	public void OnPressMinus()
	{
		if(CalculateAmountCoroutine == null)
			CalculateAmountCoroutine = StartCoroutine(CalculateAmount(-1));
	}

	public void OnReleaseMinus()
	{
		if(CalculateAmountCoroutine != null)
		{
			StopCoroutine(CalculateAmountCoroutine);
			CalculateAmountCoroutine = null;
		}
	}

	public void OnClickYes()
	{
		if(CurType == Type.Buy)
		{
			LogNetworkController.instance.BuyItem(curId, curAmount, targetCallback, null);
		}
		else
		{
			LogNetworkController.instance.SellItem(curId, curAmount, targetCallback);
		}
	}
	
	public void OnClickNo()
	{
		Request_Close();
	}

	public void OnClickMax()
	{
		// Jumps straight to maxCount and rebuilds the text the same way PrintText does.
		curAmount = maxCount;

		long total = 0;
		if(CurType == Type.Sell)
		{
			// The sell value truncates a tenth of the unit price before multiplying. A price of 95
			// gives 9 per unit, so 3 units show 27.
			total = (long)(curInfo.pricevalue * 0.1f) * curAmount;
			lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_SellPopup"), total);
		}
		else
		{
			total = curInfo.pricevalue * curAmount;
			lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_BuyPopup"), total);
		}

		lblAmount.text = curAmount.ToString("n0");
	}

	/// <summary>
	/// Each loop takes one step and then halves the wait, so a held button moves at once, then
	/// after 0.5, 0.25 and 0.125 s, and faster from there. When buying, a step the user cannot
	/// afford is undone. Amounts below 1 or above maxCount are clamped. In each of these cases the
	/// coroutine clears its handle and ends, so the next press can start a new one.
	/// </summary>
	private IEnumerator CalculateAmount(int value)
	{
		float delay = 1f;
		while(true)
		{
			curAmount += value;

			if(CurType == Type.Buy && TheLog_DataManager.instance.HasGold(curInfo.pricevalue * curAmount) == false)
			{
				curAmount -= value;
				PrintText();
				CalculateAmountCoroutine = null;
				break;
			}
			else if(curAmount < 1)
			{
				curAmount = 1;
				PrintText();
				CalculateAmountCoroutine = null;
				break;
			}
			else if(curAmount > maxCount)
			{
				curAmount = maxCount;
				PrintText();
				CalculateAmountCoroutine = null;
				break;
			}

			PrintText();
			delay *= 0.5f;
			yield return new WaitForSeconds(delay);
		}
	}

	private void PrintText()
	{
		long total = 0;
		if(CurType == Type.Sell)
		{
			total = (long)(curInfo.pricevalue * 0.1f) * curAmount;
			lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_SellPopup"), total);
		}
		else
		{
			total = curInfo.pricevalue * curAmount;
			lblMessage.text = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_BuyPopup"), total);
		}
		
		lblAmount.text = curAmount.ToString("n0");
	}

	public override void Request_Open ()
	{
		base.Request_Open ();
		curAmount = 1;
		PrintText();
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
		// Stopping here keeps a held button from changing the amount after the panel has closed.
		if(CalculateAmountCoroutine != null)
		{
			StopCoroutine(CalculateAmountCoroutine);
			CalculateAmountCoroutine = null;
		}
		sprBg.alpha = 0f;
	}
}
