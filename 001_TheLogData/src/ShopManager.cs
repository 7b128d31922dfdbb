using System;
using System.Collections.Generic;
using UnityEngine;
using TheLogData;
using Log_ProtoBuf_Data;

/// <summary>
/// The shop tab. Its pages are the exchange products, the packages and the rotating stock of
/// items bought with gold; the exchange and package pages fill themselves (NewShop_ItemList)
/// when shown, the stock page is kept here.
/// </summary>
public class ShopManager : TabManager
{
	/// <summary>
	/// Order is load-bearing: each value indexes svList, topMenuButtons and topMenuToggle. NONE
	/// must stay last, as the "no page yet" marker.
	/// </summary>
	public enum STATE { EXCHANGE, PACKAGE, ITEM, NONE }

	public List<UIButton> topMenuButtons = new List<UIButton>();
	public List<UIToggle> topMenuToggle = new List<UIToggle>();

	// Stock page: one viewer, price label and button per stock slot.
	public ItemViewerMini[] stockViewers;
	public UILabel[] lbl_stockPrice;
	public UIButton[] btn_stock;
	public UILabel lbl_refreshTimer;
	public PopUpItemSellBuy popupBuy;

	private STATE state = STATE.NONE;

	void Awake()
	{
		Initialize();

		for (int i = 0; i < topMenuButtons.Count; ++i)
		{
			// Button i opens page i, so topMenuButtons must be ordered like STATE.
			QualalinLibrary.AddOnClickEvent(this, topMenuButtons[i], "ChangeState", (STATE)i, typeof(STATE));
		}
		for (int i = 0; i < btn_stock.Length; ++i)
		{
			QualalinLibrary.AddOnClickEvent(this, btn_stock[i], "OnClickStock", i, typeof(int));
		}
	}

	/// <summary>
	/// Opens on the exchange page and asks for the purchase list again, so the bonuses shown are
	/// current.
	/// </summary>
	public override void OnTabEnabled()
	{
		base.OnTabEnabled();
		Singleton<TheLog_DataManager>.instance.Request_PurchaseItemList();
		ChangeState(STATE.EXCHANGE);
	}

	/// <summary>
	/// Shows only the page of s. Other screens send this with SendMessage (e.g. "not enough
	/// diamonds" moves here with EXCHANGE), so it takes the state alone.
	/// </summary>
	public void ChangeState(STATE s)
	{
		if (s == STATE.NONE)
			return;

		state = s;

		for (int i = 0; i < svList.Count; i++)
		{
			svList[i].gameObject.SetActive(i == (int)state);
		}
		if ((int)state < svList.Count)
		{
			svList[(int)state].ResetPosition();
		}

		for (int i = 0; i < topMenuToggle.Count; i++)
		{
			topMenuToggle[i].Set(i == (int)state, true);
		}

		if (state == STATE.ITEM)
		{
			ShowStock();
		}
	}

	/// <summary>
	/// While the stock page is shown, counts down to the next restock and restocks when it is due.
	/// </summary>
	void Update()
	{
		if (state != STATE.ITEM)
			return;

		TimeSpan rest = GetRestockTime();
		if (rest.Ticks <= 0L)
		{
			ShopItems shopItems = Singleton<TheLog_DataManager>.instance.Data_ShopItems;
			shopItems.last_update_time.Value = DateTime.UtcNow.Ticks;
			shopItems.PopulateItems();
			ShowStock();
			rest = GetRestockTime();
		}

		lbl_refreshTimer.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)rest.TotalHours, rest.Minutes, rest.Seconds);
	}

	/// <summary>
	/// Time left in the one-hour stock cycle, shortened by the player's artifact bonus
	/// (milliseconds). The cycle start is not saved with the stock, so stock loaded from the
	/// device starts a new cycle the first time it is looked at.
	/// </summary>
	private TimeSpan GetRestockTime()
	{
		TheLog_DataManager dataMng = Singleton<TheLog_DataManager>.instance;
		if (dataMng.Data_ShopItems.last_update_time.Value == 0L)
		{
			dataMng.Data_ShopItems.last_update_time.Value = DateTime.UtcNow.Ticks;
		}

		return dataMng.Data_ShopItems.CheckUpdateCycle() - TimeSpan.FromMilliseconds(dataMng.Data_UserInfo.artifactShopRefreshTime);
	}

	/// <summary>
	/// Slot i shows stock entry i with the count left and the gold price of one; a sold-out entry
	/// keeps its icon but cannot be tapped, and slots past the stock are emptied.
	/// </summary>
	private void ShowStock()
	{
		List<ShopItem> stock = Singleton<TheLog_DataManager>.instance.Data_ShopItems.itemList;

		int count = Mathf.Clamp(stockViewers.Length, 0, lbl_stockPrice.Length);
		count = Mathf.Clamp(count, 0, btn_stock.Length);
		for (int i = 0; i < count; i++)
		{
			itemTable.Row info = i < stock.Count ? Singleton<CSVDataManager>.instance.GetItemInfo(stock[i].item_id) : null;
			if (info == null)
			{
				stockViewers[i].Clear();
				lbl_stockPrice[i].text = string.Empty;
				btn_stock[i].isEnabled = false;
			}
			else if (stock[i].item_quantity <= 0)
			{
				stockViewers[i].Map_Qty(info.id, 0, false);
				lbl_stockPrice[i].text = Singleton<LocalizeSystem>.instance.GetSystemText("UnableToBuy");
				btn_stock[i].isEnabled = false;
			}
			else
			{
				stockViewers[i].Map(info.id, stock[i].item_quantity);
				lbl_stockPrice[i].text = info.pricevalue.ToString("n0");
				btn_stock[i].isEnabled = true;
			}
		}
	}

	/// <summary>
	/// Opens the quantity popup for stock entry index, up to what is left of it. Without gold for
	/// even one, the player is offered the gold shop instead.
	/// </summary>
	private void OnClickStock(int index)
	{
		List<ShopItem> stock = Singleton<TheLog_DataManager>.instance.Data_ShopItems.itemList;
		if (index >= stock.Count || stock[index].item_quantity <= 0)
			return;

		itemTable.Row info = Singleton<CSVDataManager>.instance.GetItemInfo(stock[index].item_id);
		if (info == null)
			return;

		if (!Singleton<TheLog_DataManager>.instance.HasGold(info.pricevalue))
		{
			PopUpDialogue.instance.MoveToNegShop();
			return;
		}

		popupBuy.ShowPopup(PopUpItemSellBuy.Type.Buy, info.id, stock[index].item_quantity, Result_BuyItem);
	}

	/// <summary>
	/// On success the gold, inventory and stock are updated locally at once (the stock is saved
	/// with the rest of the shop data), then the player's data is fetched again from the server.
	/// </summary>
	private void Result_BuyItem(ItemParm data)
	{
		if (popupBuy.isOpen)
		{
			popupBuy.Request_Close();
		}

		if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
		{
			TheLog_DataManager dataMng = Singleton<TheLog_DataManager>.instance;
			itemTable.Row info = Singleton<CSVDataManager>.instance.GetItemInfo(data.itemId);
			if (info != null)
			{
				dataMng.UpdateGold(-info.pricevalue * data.count);
			}
			dataMng.Data_UserInfo.AddItem(data.itemId, data.count);

			ShopItem bought = dataMng.Data_ShopItems.itemList.Find(x => x.item_id == data.itemId);
			if (bought != null)
			{
				bought.item_quantity = Mathf.Clamp(bought.item_quantity - data.count, 0, bought.item_quantity);
				dataMng.Data_ShopItems.SaveData(TheLog_DataManager.ShopSaveID);
			}

			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_dec);
			ShowStock();

			dataMng.Request_GetUserPlayerData(false, null);
		}
		else
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_negative";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}
}
