// The server stand-in's shop: the stock's items bought for gold and gold for diamonds, the
// stock's hourly cycle and the restocks bought in it, and store purchases. The stock itself is
// drawn on the device; the server keeps its cycle and how often it was restocked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // the stock's cycle is an hour
        const long ShopCycleMs = 3600 * 1000;

        // the store products whose payload an account asked for and did not apply yet, and the
        // store orders applied so far
        readonly HashSet<(Account, string)> payloads = new HashSet<(Account, string)>();
        readonly HashSet<string> orders = new HashSet<string>();

        void RegisterShopRoutes()
        {
            Post("item/buy", BuyItem);
            Get("user/shop/refresh", c => new Int64Value { value = ShopCycleEnd(c.account.player) });
            Post("user/shop/refresh", RefreshShop);
            Get("purchase/payload/{}", PurchasePayload);
            Post("purchase/apply", ApplyPurchase);
        }

        // count of an item the stock can hold (a rate in the item table) for its price in gold
        // each, or of an exchange product priced in diamonds (price_dia) for its amount in gold;
        // -1 neither, -2 too little gold, -39 too few diamonds
        object BuyItem(Call c)
        {
            UserPlayer p = c.account.player;
            ItemParm buy = c.Body<ItemParm>();
            ItemParm reply = new ItemParm { itemId = buy.itemId, count = buy.count };
            JsonObject item = data.Row("item", "id", buy.itemId);
            JsonObject exchange = data.Row("exchangeitem", "id", buy.itemId);
            if (buy.count < 1)
                return Fail(reply, -1);
            if (item != null && GameData.Int(item, "rate") > 0)
            {
                long price = long.Parse(GameData.Str(item, "price")) * buy.count;
                if (p.gold < price)
                    return Fail(reply, -2);
                p.gold -= price;
                c.account.AddItem(buy.itemId, buy.count);
                return reply;
            }
            if (item == null && exchange != null && GameData.Int(exchange, "price_dia") > 0)
            {
                long price = (long)GameData.Int(exchange, "price_dia") * buy.count;
                if (p.diamond < price)
                    return Fail(reply, -39);
                p.diamond -= price;
                p.gold += (long)GameData.Int(exchange, "amount") * buy.count;
                return reply;
            }
            return Fail(reply, -1);
        }

        // the end of the stock's cycle, an hour from shopRefreshedAt less the artifacts' bonus;
        // one that is over gives way to a new one, which counts its restocks from 0
        static long ShopCycleEnd(UserPlayer p)
        {
            long length = ShopCycleMs - p.artifactShopRefreshTime;
            if (Now() >= p.shopRefreshedAt + length)
            {
                p.shopRefreshedAt = Now();
                p.shopRefreshedCnt = 0;
            }
            return p.shopRefreshedAt + length;
        }

        // a restock in the cycle (the type, the client's page, is not read) for system_status's
        // shop_refresh_price in diamonds times the cycle's restocks so far plus one; -39 too few
        // diamonds
        object RefreshShop(Call c)
        {
            UserPlayer p = c.account.player;
            ShopCycleEnd(p);
            JsonObject row = data.Rows("system_status").FirstOrDefault(r => GameData.Str(r, "key") == "shop_refresh_price");
            long price = (row == null ? 0 : long.Parse(GameData.Str(row, "value"))) * (p.shopRefreshedCnt + 1);
            if (p.diamond < price)
                return Fail(new Result(), -39);
            p.diamond -= price;
            p.shopRefreshedCnt++;
            return new Result();
        }

        // what a store product gives: an exchange product sold for cash its amount in diamonds, a
        // package or start package its amount's parts ("gold:n", "dia:n", "<item>:<count>" by |);
        // null when no product sold for cash has that id
        Goods StoreGoods(string productId, out bool startPackage)
        {
            JsonObject exchange = data.Rows("exchangeitem").FirstOrDefault(r => GameData.Str(r, "android") == productId && GameData.Str(r, "price_type") == "cash");
            JsonObject start = data.Rows("startpackageitem").FirstOrDefault(r => GameData.Str(r, "sku") == productId);
            JsonObject row = start ?? data.Rows("packageitem").FirstOrDefault(r => GameData.Str(r, "sku") == productId);
            startPackage = start != null;
            if (exchange != null)
                return new Goods { diamond = GameData.Int(exchange, "amount") };
            if (row == null)
                return null;
            Goods goods = new Goods();
            foreach (string[] part in GameData.Str(row, "amount").Split('|', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split(':')))
            {
                if (part[0] == "gold")
                    goods.gold += long.Parse(part[1]);
                else if (part[0] == "dia")
                    goods.diamond += long.Parse(part[1]);
                else
                    goods.items[int.Parse(part[0])] = int.Parse(part[1]);
            }
            return goods;
        }

        // the payload of a paid store purchase, which its apply needs; -1 no such product, -2 a
        // start package bought already
        object PurchasePayload(Call c)
        {
            string productId = c.args[0];
            PayloadResult reply = new PayloadResult { itemId = productId };
            if (StoreGoods(productId, out bool startPackage) == null)
                return Fail(reply, -1);
            if (startPackage && c.account.user.btPkg.Contains(productId))
                return Fail(reply, -2);
            reply.payload = Guid.NewGuid().ToString("N");
            payloads.Add((c.account, productId));
            return reply;
        }

        // a paid store purchase: the store's receipt (purchaseData: {"productId", "orderId"}) of a
        // product whose payload was asked for, in an order not applied before; its goods are
        // added, a start package is kept in btPkg, and the answer is the purchase list; -1 no
        // payload asked for that product, -2 the order was applied already
        object ApplyPurchase(Call c)
        {
            Account a = c.account;
            JsonObject receipt = null;
            try
            {
                receipt = JsonNode.Parse(c.Body<ApplyPaymentParam>().purchaseData ?? "") as JsonObject;
            }
            catch (JsonException)
            {
            }
            string productId = receipt?["productId"]?.ToString() ?? "";
            string orderId = receipt?["orderId"]?.ToString() ?? "";
            if (!payloads.Contains((a, productId)))
                return Fail(new PurchaseItemList(), -1);
            if (orderId == "" || orders.Contains(orderId))
                return Fail(new PurchaseItemList(), -2);
            payloads.Remove((a, productId));
            orders.Add(orderId);
            Goods goods = StoreGoods(productId, out bool startPackage);
            a.player.gold += goods.gold;
            a.player.diamond += goods.diamond;
            foreach (var item in goods.items)
                a.AddItem(item.Key, item.Value);
            if (startPackage)
                a.user.btPkg.Add(productId);
            a.purchases[productId] = a.purchases.TryGetValue(productId, out int n) ? n + 1 : 1;
            return PurchaseList(c);
        }
    }
}
