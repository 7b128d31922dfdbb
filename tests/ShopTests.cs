/*
 * Drives the shop tab through its screen and also sends LogNetworkController requests straight to
 * the server, then compares the client's TheLog_DataManager, the server's Account and the screen
 * dump. Send starts a request with a callback that stores the reply, waits with Game.Until until
 * it is set, and returns it so that a test can read its result code, 0 on success and negative on
 * refusal. Purchases made on the screen get the store's unpaid answer, so Paid builds the paid
 * answer that tests hand to the item list themselves. The stock tests move the server's
 * shopRefreshedAt to end a cycle without waiting for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GameServerStandin;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;
using Record = UnityEngine.Standin.Record;

// The shop tab: the exchange, package and stock pages, buying with gold and diamonds, the stock's
// cycle and its restocks, and store purchases, which the billing stand-in answers unpaid.
public class ShopTests
{
    /// <summary>
    /// each path takes the slot's index at its end, as Exchange + "3", and the same index ends the
    /// slot's child names, as btn_buy3.
    /// </summary>
    const string Exchange = "ShopManager/svList0/exchange/btn_slot";
    const string Package = "ShopManager/svList1/package/btn_slot";
    const string Stock = "ShopManager/svList2/";
    const string Festival = "com.example.thelog.package_904";

    static TheLog_DataManager Data
    {
        get { return Singleton<TheLog_DataManager>.instance; }
    }

    static Account Server
    {
        get { return Game.Accounts.Single(); }
    }

    /// <summary>
    /// T is a class so that null can mean no reply yet; Until keeps the game running until the
    /// callback has set it.
    /// </summary>
    static T Send<T>(Action<Action<T>> request) where T : class
    {
        T reply = null;
        request(r => reply = r);
        Game.Until(() => reply != null);
        return reply;
    }

    // the store's answer to a paid purchase, which only a test makes
    static IapResponse Paid(string productId, string orderId)
    {
        // purchaseData is JSON with the product and order ids, which is what makes a second answer
        // with the same order id a repeat; the single product's price of 19.99 matches the package
        // page's fourth slot.
        IapResponse paid = new IapResponse { purchaseData = "{\"productId\":\"" + productId + "\",\"orderId\":\"" + orderId + "\"}", signature = "signed" };
        paid.products.Add(new IapResponse.Product { id = productId, type = "inapp", price = 19.99 });
        return paid;
    }

    [Fact]
    public void TheShopsPagesSellForGoldAndDiamondsAndTheStoreAnswersUnpaid()
    {
        Game.SignedIn();
        Assert.Contains("StartPackagePanel/lbl_name: \"Starter Package\"", Game.Screen());

        // the offer opens the package page; the store does not take the payment
        Game.Do("tap StartPackagePanel/btn_shop", "wait 2");
        Assert.Contains(Package + "0/lbl_name0: \"Starter Package\"", Game.Screen());
        Assert.Contains(Package + "3/lbl_price3: \"$19.99\"", Game.Screen());
        Game.Do("tap " + Package + "0/btn_buy0", "wait 1");
        // Record.Of("Purchase") lists the product ids sent to the store; the unpaid answer leaves
        // the server without purchases and the diamonds at the starting 500.
        Assert.Equal("com.example.thelog.start_1", Record.Of("Purchase").Last());
        Assert.Contains("PopUpDialogue/lblMessage: \"The purchase was not completed.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1", "tap " + Package + "3", "wait 1");
        Assert.Contains("PopUpPackageItemInfo/wdg_904/item1/spr_icon [icon_item033]", Game.Screen());
        Assert.Empty(Server.purchases);
        Assert.Equal(500, Server.player.diamond);

        // 50 diamonds for a purse of gold
        Game.Do("click PopUpPackageItemInfo.Request_Close", "tap ShopManager/topMenuButtons0", "wait 1");
        Assert.Contains(Exchange + "3/lbl_price3: \"50 Diamonds\"", Game.Screen());
        Game.Do("tap " + Exchange + "3/btn_buy3", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Exchange 50 diamonds for Purse of Gold?\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        // 500 − 50 = 450 diamonds, and gold goes from 100,000 to 150,000, so the purse holds
        // 50,000.
        Assert.Equal(450, Data.Data_UserInfo.diamond.Value);
        Assert.Equal(150000, Data.Data_UserInfo.gold.Value);

        // two of the stock's first item for gold
        Game.Do("tap ShopManager/topMenuButtons2", "wait 1");
        // the price and quantity come from the rolled stock and the item table, not fixed numbers;
        // Max then Yes buys the whole quantity, so the gold falls by price × left.
        ShopItem first = Data.Data_ShopItems.itemList[0];
        itemTable.Row info = Singleton<CSVDataManager>.instance.GetItemInfo(first.item_id);
        int left = first.item_quantity, owned = Server.ItemCount(info.id);
        Assert.Contains(Stock + "btn_stock0/lbl_stockPrice0: \"" + info.pricevalue.ToString("n0") + "\"", Game.Screen());
        Game.Do("tap " + Stock + "btn_stock0", "wait 1", "click PopUpItemSellBuy.OnClickMax", "click PopUpItemSellBuy.OnClickYes", "wait 2");
        Assert.Equal(150000 - info.pricevalue * left, Server.player.gold);
        Assert.Equal(owned + left, Server.ItemCount(info.id));
        Assert.Contains(Stock + "btn_stock0/lbl_stockPrice0: \"Sold out\"", Game.Screen());
        // the side menu's inventory shows them at once
        Game.Do("tap SideMenuManager/btn_menu", "wait 1");
        // the pattern needs the item's icon line followed directly by a count line showing the new
        // total.
        Assert.Matches(@"/sprItem \[" + info.icon + @"\]\n\S+/lblCount: ""x" + (owned + left) + @"""", Game.Screen());

        // the device keeps the stock until its cycle ends
        Game.Boot(sameDevice: true, sameServer: true);
        Game.SignIn();
        Game.Do("tap GameProc/bottomMenuButtons3", "wait 1", "tap ShopManager/topMenuButtons2", "wait 1");
        Assert.Contains(Stock + "btn_stock0/lbl_stockPrice0: \"Sold out\"", Game.Screen());
    }

    [Fact]
    public void ABuyNeedsTheGoldOrDiamondsItCosts()
    {
        Game.SignedIn();
        Game.Do("tap GameProc/bottomMenuButtons3", "wait 1", "tap ShopManager/topMenuButtons2", "wait 1");

        // the popup's Max asks for more than the gold covers: the server refuses, the gold shop is offered
        int slot = Data.Data_ShopItems.itemList.FindIndex(x => x.item_quantity > 1);
        itemTable.Row info = Singleton<CSVDataManager>.instance.GetItemInfo(Data.Data_ShopItems.itemList[slot].item_id);
        Server.player.gold = info.pricevalue;
        Game.Do("click TheLog_DataManager.Request_GetUserPlayerData", "wait 1");
        int owned = Server.ItemCount(info.id);
        Game.Do("tap " + Stock + "btn_stock" + slot, "wait 1", "click PopUpItemSellBuy.OnClickMax", "click PopUpItemSellBuy.OnClickYes", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Not enough gold. Go to the gold shop?\"", Game.Screen());
        Assert.Equal(info.pricevalue, Server.player.gold);
        Assert.Equal(owned, Server.ItemCount(info.id));
        // Yes on the refusal switches to the exchange page.
        Game.Do("click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Contains("ShopManager/topMenuButtons0 <toggle on>", Game.Screen());

        // 40 diamonds do not buy a purse of gold for 50
        Server.player.diamond = 40;
        // the view refuses first; the same kind of buy sent straight to the server is answered
        // with -39 and leaves the 40 diamonds.
        Game.Do("click TheLog_DataManager.Request_GetUserPlayerData", "wait 1", "tap " + Exchange + "3/btn_buy3", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Not enough diamonds. Go to the shop?\"", Game.Screen());
        Assert.Equal(-39, Send<ItemParm>(r => LogNetworkController.instance.BuyItem(11, 1, r)).response.result);
        Assert.Equal(40, Server.player.diamond);

        // nor does the server sell what the stock never holds
        Assert.Equal(-1, Send<ItemParm>(r => LogNetworkController.instance.BuyItem(44, 1, r)).response.result);
    }

    // the player buys all of the stock's first item
    static void SellOutFirst()
    {
        // only works with the stock page open, and with gold enough for the whole slot.
        Game.Do("tap " + Stock + "btn_stock0", "wait 1", "click PopUpItemSellBuy.OnClickMax", "click PopUpItemSellBuy.OnClickYes", "wait 2");
        Assert.Contains(Stock + "btn_stock0/lbl_stockPrice0: \"Sold out\"", Game.Screen());
    }

    [Fact]
    public void EachRestockInACycleCostsMoreAndANewCycleBringsNewStockAndCountsAgain()
    {
        Game.SignedIn();
        // a million gold keeps every sell-out here within the gold.
        Server.player.gold = 1000000;
        Game.Do("click TheLog_DataManager.Request_GetUserPlayerData", "tap GameProc/bottomMenuButtons3", "wait 1", "tap ShopManager/topMenuButtons2", "wait 1");
        SellOutFirst();
        // each restock in a cycle costs 10 more than the one before: 10 and 20 are spent, leaving
        // 500 − 30 = 470 diamonds, a count of 2 and a next price of 30.
        Assert.Contains(Stock + "btn_refresh/lbl_refreshPrice: \"10\"", Game.Screen());
        Game.Do("tap " + Stock + "btn_refresh", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Restock the shop for 10 diamonds?\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        Assert.DoesNotContain("Sold out", Game.Screen());
        Game.Do("tap " + Stock + "btn_refresh", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Equal(500 - 10 - 20, Server.player.diamond);
        Assert.Equal(2, Server.player.shopRefreshedCnt);
        Assert.Contains(Stock + "btn_refresh/lbl_refreshPrice: \"30\"", Game.Screen());

        // six different items the table stocks, up to their max_stock
        List<ShopItem> stock = Data.Data_ShopItems.itemList;
        // a restock rolls six distinct items, each with a table rate above 0 and a quantity from 1
        // up to its max_stock.
        Assert.Equal(6, stock.Select(x => x.item_id).Distinct().Count());
        Assert.All(stock, x => Assert.True(Singleton<CSVDataManager>.instance.GetItemInfo(x.item_id).rate > 0));
        Assert.All(stock, x => Assert.InRange(x.item_quantity, 1, Singleton<CSVDataManager>.instance.GetItemInfo(x.item_id).max_stock));

        // the third costs 30, more than 25 diamonds
        Server.player.diamond = 25;
        // the refused restock leaves shopRefreshedCnt at 2.
        Assert.Equal(-39, Send<Result>(r => LogNetworkController.instance.ShopRefresh(2, r)).response.result);
        Assert.Equal(2, Server.player.shopRefreshedCnt);

        // the cycle ends in a second: the page counts down to it, then the stock and the count
        // start anew
        Server.player.shopRefreshedAt = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 3600 * 1000 + 1500;
        Game.Do("tap ShopManager/topMenuButtons0", "wait 1", "tap ShopManager/topMenuButtons2", "wait 1");
        SellOutFirst();
        // after the sleep and the wait the page has loaded the new cycle: fresh stock, the count
        // back to 0, the price back to 10 and a timer just under an hour.
        Thread.Sleep(1500);
        Game.Do("wait 2");
        Assert.DoesNotContain("Sold out", Game.Screen());
        Assert.Equal(0, Server.player.shopRefreshedCnt);
        Assert.Contains(Stock + "btn_refresh/lbl_refreshPrice: \"10\"", Game.Screen());
        Assert.Contains(Stock + "lbl_refreshTimer: \"00:59:5", Game.Screen());
    }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothingAndAPaidOneOnlyOnce()
    {
        Game.SignedIn();
        // the fourth package's buy gets the unpaid answer, so neither gold nor item 33 is granted.
        Game.Do("tap GameProc/bottomMenuButtons3", "wait 1", "tap ShopManager/topMenuButtons1", "wait 1", "tap " + Package + "3/btn_buy3", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"The purchase was not completed.\"", Game.Screen());
        Assert.Equal(100000, Server.player.gold);
        Assert.Equal(0, Server.ItemCount(33));
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");

        // a receipt without its payload is refused
        ApplyPaymentParam receipt = new ApplyPaymentParam { purchaseData = Paid(Festival, "order-1").purchaseData };
        // receipt only carries the purchaseData string; sent with a signature but no store
        // payload, the server answers -1 and the gold stays.
        Assert.Equal(-1, Send<PurchaseItemList>(r => LogNetworkController.instance.ApplyPurchase(PaymentType.GOOGLE, receipt.purchaseData, "signed", false, r)).response.result);
        Assert.Equal(100000, Server.player.gold);

        // the store's paid answer: the payload, then the receipt grants the package
        NewShop_ItemList list = UnityEngine.Object.FindObjectOfType<NewShop_ItemList>();
        // Response_Purchase takes the paid answer as the store would deliver it, then the client
        // sends the receipt; the grant is 2,000,000 gold and one item 33, and the attribution
        // record names the product.
        list.Response_Purchase(Paid(Festival, "order-1"));
        Game.Do("wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Thank you for your purchase!\"", Game.Screen());
        Assert.Equal(100000 + 2000000, Data.Data_UserInfo.gold.Value);
        Assert.Equal(1, Server.ItemCount(33));
        Assert.Equal(1, Server.purchases[Festival]);
        Assert.Contains("af_content_id=" + Festival, Record.Of("Attribution").Last());

        // the same order again grants nothing
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        // the same order id a second time: the screen reports failure, the server's gold is
        // unchanged and the purchase count stays 1.
        list.Response_Purchase(Paid(Festival, "order-1"));
        Game.Do("wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"The purchase was not completed.\"", Game.Screen());
        Assert.Equal(100000 + 2000000, Server.player.gold);
        Assert.Equal(1, Server.purchases[Festival]);
    }
}
