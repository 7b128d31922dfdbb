using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Log_ProtoBuf_Data;

/// <summary>
/// The product list of one shop page: the exchange products, or the packages (start packages
/// not yet bought first). Each slot shows the product's icon, name, price and the purchase bonus
/// the store currently grants for it; tapping a slot opens the package contents popup, its buy
/// button buys the product: for diamonds from the game server, for cash through the store.
/// </summary>
public class NewShop_ItemList : MonoBehaviour
{
	/// <summary>
	/// The page this list belongs to: ShopManager.STATE.EXCHANGE or ShopManager.STATE.PACKAGE.
	/// </summary>
	public ShopManager.STATE shop = ShopManager.STATE.EXCHANGE;

	// One entry per slot in each array; the button is the slot's root and is hidden when unused.
	public UIButton[] btn_slot;
	public UISprite[] spr_icon;
	public UILabel[] lbl_name;
	public UILabel[] lbl_price;
	public UILabel[] lbl_bonus;
	public UIButton[] btn_buy;

	/// <summary>
	/// One row of the exchange, package or start package table, reduced to what a slot shows.
	/// productId is the store's product id, which the purchase list is keyed by.
	/// </summary>
	private class Product
	{
		public string productId;
		public string name;
		public string icon;
		public string price;
		public int infourl;
		// Diamond-priced exchange products are bought from the game server by their row id.
		public int exchangeId;
		public int diamond;
		public bool startPackage;
	}

	private List<Product> products = new List<Product>();

	private Product exchanging;
	private IapResponse paidResponse;

	void Awake()
	{
		for (int i = 0; i < btn_slot.Length; i++)
		{
			QualalinLibrary.AddOnClickEvent(this, btn_slot[i], "OnClickSlot", i, typeof(int));
		}
		for (int i = 0; i < btn_buy.Length; i++)
		{
			QualalinLibrary.AddOnClickEvent(this, btn_buy[i], "OnClickBuy", i, typeof(int));
		}
	}

	/// <summary>
	/// The page is rebuilt each time it is shown, so bought start packages drop out.
	/// </summary>
	void OnEnable()
	{
		BuildProducts();
		ShowProducts();
	}

	/// <summary>
	/// Redraws the bonus and sold-out state of every shown product from the purchase list the
	/// server last sent.
	/// </summary>
	public void BonusInfoUpdate()
	{
		TheLogData.PurchaseInfo purchaseInfo = Singleton<TheLog_DataManager>.instance.Data_PurchaseInfo;
		int totalBuyCount = purchaseInfo.GetTotalBuyCount();

		int count = Mathf.Clamp(products.Count, 0, SlotCount());
		for (int i = 0; i < count; i++)
		{
			PurchaseItem purchase = purchaseInfo.GetPurchaseInfo(products[i].productId);

			lbl_bonus[i].text = BonusText(purchase, totalBuyCount);

			// A one-time product already bought, or one the store has switched off, cannot be
			// bought again.
			bool soldOut = purchase != null && ((purchase.isOnetime && purchase.buyCount > 0) || !purchase.activate);
			lbl_price[i].text = soldOut ? Singleton<LocalizeSystem>.instance.GetSystemText("UnableToBuy") : products[i].price;
		}
	}

	/// <summary>
	/// Bonuses whose condition holds for the next purchase, one per line: the store's first
	/// purchase bonus while the player has bought nothing, and the Nth-purchase bonus of this
	/// product when the next purchase is its Nth.
	/// </summary>
	private string BonusText(PurchaseItem purchase, int totalBuyCount)
	{
		if (purchase == null || purchase.conditionBonuses == null)
			return string.Empty;

		List<string> bonuses = new List<string>();
		foreach (PurchaseConditionBonus bonus in purchase.conditionBonuses)
		{
			switch (bonus.conditionType)
			{
			case PurchaseConditionBonus.ConditionType.FirstPurchaseInStore:
				if (totalBuyCount == 0)
					bonuses.Add(bonus.description);
				break;
			case PurchaseConditionBonus.ConditionType.NThPurchaseForItem:
				if (purchase.buyCount + 1 == bonus.conditionValue)
					bonuses.Add(bonus.description);
				break;
			}
		}
		return string.Join("\n", bonuses.ToArray());
	}

	private void BuildProducts()
	{
		products.Clear();

		if (shop == ShopManager.STATE.EXCHANGE)
		{
			foreach (exchangeitemTable.Row row in Singleton<CSVDataManager>.instance.GetExchangeItems())
			{
				Product product = new Product();
				// Exchange rows carry only the per-store ids; the Google Play one is what the
				// purchase list reports.
				product.productId = row.android;
				product.name = row.name;
				product.icon = row.iconname;
				product.price = PriceText(row.price_dia, row.price_KRW, row.price_USD);
				product.infourl = row.infourl;
				product.exchangeId = row.id;
				product.diamond = row.price_dia;
				products.Add(product);
			}
		}
		else if (shop == ShopManager.STATE.PACKAGE)
		{
			List<string> bought = Singleton<TheLog_DataManager>.instance.Data_UserInfo.btPkg;
			foreach (startpackageitemTable.Row row in Singleton<CSVDataManager>.instance.GetStartPackageItems())
			{
				if (bought != null && bought.Contains(row.sku))
					continue;

				Product product = new Product();
				product.productId = row.sku;
				product.name = row.name;
				product.icon = row.iconname;
				product.price = PriceText(row.price_dia, row.price_KRW, row.price_USD);
				product.startPackage = true;
				// The start package table keeps its info id as text; anything but a number opens
				// nothing.
				int.TryParse(row.infourl, out product.infourl);
				products.Add(product);
			}
			foreach (packageitemTable.Row row in Singleton<CSVDataManager>.instance.GetPackageItems())
			{
				Product product = new Product();
				product.productId = row.sku;
				product.name = row.name;
				product.icon = row.iconname;
				product.price = PriceText(row.price_dia, row.price_KRW, row.price_USD);
				product.infourl = row.infourl;
				products.Add(product);
			}
		}
	}

	/// <summary>
	/// Fills the slots in table order; products beyond the slot count are not shown.
	/// </summary>
	private void ShowProducts()
	{
		int count = SlotCount();
		for (int i = 0; i < count; i++)
		{
			if (i < products.Count)
			{
				btn_slot[i].gameObject.SetActive(true);
				spr_icon[i].spriteName = products[i].icon;
				lbl_name[i].text = products[i].name;
			}
			else
			{
				btn_slot[i].gameObject.SetActive(false);
			}
		}

		BonusInfoUpdate();
	}

	/// <summary>
	/// Diamond-priced products show their diamonds; the others show won to Korean players and
	/// dollars to everyone else, as the game's two languages go.
	/// </summary>
	private string PriceText(int diamond, int krw, float usd)
	{
		if (diamond > 0)
			return diamond.ToString("n0") + " " + Singleton<LocalizeSystem>.instance.GetSystemText("Text_Diamond");

		if (Singleton<ClientInfo>.instance.GetLanguage() == SystemLanguage.Korean)
			return "₩" + krw.ToString("n0");

		return "$" + usd.ToString("0.00", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The number of complete slots, in case the arrays differ in length.
	/// </summary>
	private int SlotCount()
	{
		int count = btn_slot.Length;
		count = Mathf.Clamp(count, 0, spr_icon.Length);
		count = Mathf.Clamp(count, 0, lbl_name.Length);
		count = Mathf.Clamp(count, 0, lbl_price.Length);
		count = Mathf.Clamp(count, 0, lbl_bonus.Length);
		return count;
	}

	/// <summary>
	/// Products with an info id (e.g. packages 900 and 904) open the list of what they contain.
	/// </summary>
	private void OnClickSlot(int index)
	{
		if (index >= products.Count || products[index].infourl <= 0)
			return;

		if (PopUpPackageItemInfo.instance != null)
		{
			PopUpPackageItemInfo.instance.ShowPackageItemInfo(products[index].infourl);
		}
	}

	/// <summary>
	/// A diamond-priced exchange is confirmed first; without the diamonds the player is offered
	/// the shop's diamonds instead. Everything else is bought through the store.
	/// </summary>
	private void OnClickBuy(int index)
	{
		if (index >= products.Count)
			return;

		Product product = products[index];
		if (product.diamond <= 0)
		{
			IapBilling.Purchase(product.productId, Response_Purchase, Response_PurchaseFailed);
			return;
		}

		if (!Singleton<TheLog_DataManager>.instance.HasDiamond(product.diamond))
		{
			PopUpDialogue.instance.AddDialogueParameter(PopUpDialogue.instance.DP_NED_SHOP);
			return;
		}

		exchanging = product;
		DialogueParameter param = new DialogueParameter();
		param.type = DIALOGUE_TYPE.YES_OR_NO;
		param.target = gameObject;
		param.spriteName = "icon_exchange";
		param.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_ExchangePopup"), product.diamond, product.name);
		param.methodName = "OnExchangeAnswer";
		PopUpDialogue.instance.AddDialogueParameter(param);
	}

	void OnExchangeAnswer(bool yes)
	{
		if (yes && exchanging != null)
		{
			LogNetworkController.instance.BuyItem(exchanging.exchangeId, 1, Response_Exchange);
		}
		exchanging = null;
	}

	/// <summary>
	/// The gold and diamonds are fetched again; a refusal for want of diamonds offers the shop's
	/// diamonds.
	/// </summary>
	private void Response_Exchange(ItemParm data)
	{
		if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
		{
			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_inc);
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(false, null);
		}
		else if (data.response.result == (int)Define.RESULT_CODE.ERROR_3_0901)
		{
			PopUpDialogue.instance.AddDialogueParameter(PopUpDialogue.instance.DP_NED_SHOP);
		}
		else
		{
			ShowMessage("Msg_Desc_NetworkProcError");
		}
	}

	/// <summary>
	/// The store's answer to a paid purchase: the game server gives the purchase's payload, then
	/// takes the store's receipt and grants the goods.
	/// </summary>
	public void Response_Purchase(IapResponse response)
	{
		if (response.products.Count == 0)
			return;

		paidResponse = response;
		LogNetworkController.instance.GetPurchasePayload(response.products[0].id, Response_PurchasePayload);
	}

	/// <summary>
	/// The store's answer when the purchase was not paid (cancelled or failed): nothing is granted.
	/// </summary>
	private void Response_PurchaseFailed(string productId)
	{
		ShowMessage("Msg_Desc_PurchaseFail");
	}

	private void Response_PurchasePayload(PayloadResult data)
	{
		if (data.response.result != (int)LOG_RESULT.RESULT_SUCCESS || paidResponse == null)
		{
			ShowMessage("Msg_Desc_PurchaseFail");
			return;
		}

		LogNetworkController.instance.ApplyPurchase(PaymentType.GOOGLE, paidResponse.purchaseData, paidResponse.signature, false, Response_ApplyPurchase);
	}

	/// <summary>
	/// The server answers the purchase list with the new purchase counted; the player's goods are
	/// fetched again, a start package leaves the page, and the purchase is reported to analytics.
	/// </summary>
	private void Response_ApplyPurchase(PurchaseItemList data)
	{
		if (data.response.result != (int)LOG_RESULT.RESULT_SUCCESS)
		{
			ShowMessage("Msg_Desc_PurchaseFail");
			return;
		}

		TheLog_DataManager dataMng = Singleton<TheLog_DataManager>.instance;
		dataMng.Data_PurchaseInfo.SetInfoData(data);
		string productId = paidResponse.products[0].id;
		if (products.Exists(x => x.startPackage && x.productId == productId))
		{
			dataMng.Data_UserInfo.AddBtPkg(productId);
		}
		dataMng.Request_GetUserPlayerData(false, null);
		dataMng.Request_GetInventory(false, null);

		Singleton<Firebase_Manager>.instance.SendEvent_Purchase(paidResponse.products);
		Singleton<AppsFlyer_Manager>.instance.PurchaseEvent(paidResponse.products);
		paidResponse = null;

		BuildProducts();
		ShowProducts();
		ShowMessage("Msg_Desc_PurchaseComplete");
	}

	private void ShowMessage(string key)
	{
		DialogueParameter param = new DialogueParameter();
		param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
		param.spriteName = "icon_border";
		param.message = Singleton<LocalizeSystem>.instance.GetSystemText(key);
		PopUpDialogue.instance.AddDialogueParameter(param);
	}
}
