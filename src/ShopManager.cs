using System;
using System.Collections.Generic;
using UnityEngine;
using TheLogData;
using Log_ProtoBuf_Data;

/// <summary>
/// The shop tab. Its pages are the exchange products, the packages and the rotating stock of
/// items bought with gold; the exchange and package pages fill themselves (NewShop_ItemList)
/// when shown, the stock page is kept here. The stock is drawn on the device; its hourly cycle
/// and the restocks bought in it are the server's.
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
	public UIButton btn_refresh;
	public UILabel lbl_refreshPrice;
	public PopUpItemSellBuy popupBuy;

	private STATE state = STATE.NONE;
	private bool askingCycle = false;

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
		QualalinLibrary.AddOnClickEvent(this, btn_refresh, "OnClickRefresh");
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
			AskRestockTime();
		}
	}

	/// <summary>
	/// While the stock page is shown, counts down to the end of the stock's cycle and then asks
	/// the server, which starts the next one.
	/// </summary>
	void Update()
	{
		if (state != STATE.ITEM)
			return;

		TimeSpan rest = Singleton<TheLog_DataManager>.instance.Data_ShopItems.CheckUpdateCycle();
		if (rest.Ticks <= 0L)
		{
			AskRestockTime();
			rest = TimeSpan.Zero;
		}

		lbl_refreshTimer.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)rest.TotalHours, rest.Minutes, rest.Seconds);
	}

	private void AskRestockTime()
	{
		if (askingCycle)
			return;

		askingCycle = true;
		LogNetworkController.instance.GetShopRefreshTime(Response_RestockTime);
	}

	/// <summary>
	/// The server's end of the cycle (the artifact bonus already taken off), so the cycle is taken
	/// to start an hour before it. When the cycle has moved on since the stock was drawn, the stock
	/// is drawn again; stock loaded from the device is kept until its first cycle ends. A cycle
	/// new to this run brings the server's restock count again, which starts from 0 in a new one.
	/// </summary>
	private void Response_RestockTime(Int64Value data)
	{
		askingCycle = false;
		if (data.response.result != (int)LOG_RESULT.RESULT_SUCCESS)
			return;

		TheLog_DataManager dataMng = Singleton<TheLog_DataManager>.instance;
		long start = data.value.JavaToCSharpUTC().Ticks - TimeSpan.FromHours(1).Ticks;
		if (dataMng.Data_ShopItems.last_update_time.Value != start)
		{
			if (dataMng.Data_ShopItems.last_update_time.Value != 0L)
			{
				dataMng.Data_ShopItems.PopulateItems();
			}
			dataMng.Data_ShopItems.last_update_time.Value = start;
			dataMng.Request_GetUserPlayerData(false, gameObject);
		}

		ShowStock();
	}

	/// <summary>
	/// The player's data brings the server's restock count, which the price shows.
	/// </summary>
	void NotifyGetUserPlayerData()
	{
		if (state == STATE.ITEM)
		{
			ShowStock();
		}
	}

	/// <summary>
	/// The next restock bought in this cycle costs system_status's shop_refresh_price in
	/// diamonds, once more for each restock bought before it.
	/// </summary>
	private long RefreshPrice()
	{
		system_statusTable.Row row = Singleton<CSVDataManager>.instance.GetSystemStatus("shop_refresh_price");
		long price = row == null ? 0L : long.Parse(row.value);
		return price * (Singleton<TheLog_DataManager>.instance.Data_ShopItems.refreshCount + 1);
	}

	/// <summary>
	/// A restock is confirmed first; without the diamonds the player is offered the shop's diamonds.
	/// </summary>
	private void OnClickRefresh()
	{
		long price = RefreshPrice();
		if (!Singleton<TheLog_DataManager>.instance.HasDiamond(price))
		{
			PopUpDialogue.instance.AddDialogueParameter(PopUpDialogue.instance.DP_NED_SHOP);
			return;
		}

		DialogueParameter param = new DialogueParameter();
		param.type = DIALOGUE_TYPE.YES_OR_NO;
		param.target = gameObject;
		param.spriteName = "icon_exchange";
		param.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_ShopRefresh"), price);
		param.methodName = "OnRefreshAnswer";
		PopUpDialogue.instance.AddDialogueParameter(param);
	}

	void OnRefreshAnswer(bool yes)
	{
		if (yes)
		{
			LogNetworkController.instance.ShopRefresh((int)STATE.ITEM, Response_Refresh);
		}
	}

	/// <summary>
	/// A bought restock draws the stock again at once; the diamonds and the count are taken
	/// locally, then fetched again from the server.
	/// </summary>
	private void Response_Refresh(Result data)
	{
		TheLog_DataManager dataMng = Singleton<TheLog_DataManager>.instance;
		if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
		{
			dataMng.UpdateDiamond(-RefreshPrice());
			dataMng.Data_ShopItems.refreshCount++;
			dataMng.Data_ShopItems.PopulateItems();
			ShowStock();
			dataMng.Request_GetUserPlayerData(false, gameObject);
		}
		else if (data.response.result == (int)Define.RESULT_CODE.ERROR_3_0901)
		{
			PopUpDialogue.instance.AddDialogueParameter(PopUpDialogue.instance.DP_NED_SHOP);
		}
		else
		{
			PopUpDialogue.instance.NetworkError();
		}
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

		lbl_refreshPrice.text = RefreshPrice().ToString("n0");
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
	/// with the rest of the shop data), then the player's data and inventory are fetched again.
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
			dataMng.Request_GetInventory(false, null);
		}
		else if (data.response.result == -2)
		{
			// The quantity popup's Max can ask for more than the gold covers.
			PopUpDialogue.instance.MoveToNegShop();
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
