// The server stand-in's items: using items of the inventory, selling them and the nickname ticket.
// What an item does is its effect (the item table's effect column): the inventory's own effects
// are here (boxes, gold pouches, indulgences, the RP potion, sealed contracts); an item whose
// effect has no rule cannot be used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        const int NicknameTicket = 70;

        // what using items of an effect does, by the effect's name: the effect it took, or null
        // when it cannot be used now (the modes that have such items add their rules)
        readonly Dictionary<string, Func<Account, int, ItemUseEffect>> itemEffects = new Dictionary<string, Func<Account, int, ItemUseEffect>>();

        void RegisterItemRoutes()
        {
            Post("item/use", UseItem);
            Post("item/sell", SellItem);
            Put("user/nick_name", SetNickname);
        }

        // uses count of an item (ItemParm), spent when its effect takes; -1 fewer in the
        // inventory, -2 it cannot be used (no rule for its effect, or not now)
        object UseItem(Call c)
        {
            Account a = c.account;
            ItemParm use = c.Body<ItemParm>();
            ItemUseResult result = new ItemUseResult { itemId = use.itemId, count = use.count, repeat = 1 };
            if (a.ItemCount(use.itemId) < Math.Max(1, use.count))
                return Fail(result, -1);
            JsonObject row = data.Row("item", "id", use.itemId);
            string effect = row == null ? "" : GameData.Str(row, "effect");
            if (itemEffects.TryGetValue(effect, out var rule))
            {
                ItemUseEffect taken = rule(a, use.count);
                if (taken == null)
                    return Fail(result, -2);
                result.results.Add(taken);
            }
            else if (row == null || !UseOwnItem(a, row, use.count, result))
                return Fail(result, -2);
            a.AddItem(use.itemId, -use.count);
            return result;
        }

        // the inventory's items, by their effect: a box opens each of count with its own result
        // (a box whose effect names a cost takes its price in gold for each); a pouch gives its
        // price in gold; an indulgence lowers evil by ten times its tier, not below nothing; the
        // RP potion fills the gauge (not when full); a sealed contract brings a hero of its tier
        // (not past the hero cap, with the recruits' heroes still waiting). False when it cannot
        // be used now.
        bool UseOwnItem(Account a, JsonObject row, int count, ItemUseResult result)
        {
            UserPlayer p = a.player;
            int tier = GameData.Int(row, "tier");
            int price = GameData.Int(row, "pricevalue");
            switch (GameData.Str(row, "effect"))
            {
                case "treasure":
                case "treasure_cost":
                    long cost = GameData.Str(row, "effect") == "treasure_cost" ? (long)price * count : 0;
                    if (p.gold < cost)
                        return false;
                    p.gold -= cost;
                    result.cost = (int)cost;
                    for (int i = 0; i < count; i++)
                        result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.GOODS, goods = OpenBox(a, tier) });
                    return true;
                case "exchange_gold":
                    Goods gold = new Goods { gold = (long)price * count };
                    p.gold += gold.gold;
                    result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.GOODS, goods = gold });
                    return true;
                case "evil":
                    int lowered = Math.Min(p.evil, 10 * tier * count);
                    p.evil -= lowered;
                    result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.EVIL, value = lowered });
                    return true;
                case "rp":
                    RechargeRp(p);
                    if (p.rp >= p.maxRp)
                        return false;
                    result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.GOODS, goods = new Goods(), value = p.maxRp - p.rp });
                    p.rp = p.maxRp;
                    return true;
                case "hero":
                    JsonObject[] named = data.Rows("hero_named").Where(r => GameData.Int(r, "tier") == tier).ToArray();
                    if (named.Length == 0 || a.heroes.Count + a.recruits.Sum(r => r.heroes.Count) + count > p.heroMax)
                        return false;
                    Goods heroes = new Goods();
                    for (int i = 0; i < count; i++)
                    {
                        UserHero hero = NewHero(a, named[BattleDraw(named.Select(r => (int)Math.Round(GameData.Float(r, "rate") * 100)).ToArray())]);
                        a.heroes.Add(hero);
                        heroes.heroes[hero.dataId] = heroes.heroes.GetValueOrDefault(hero.dataId) + 1;
                    }
                    result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.GOODS, goods = heroes });
                    return true;
                default:
                    return false;
            }
        }

        // what a box of a tier holds, one of three alike: gold (1,000 × its tier × 1..10), one of
        // the items the shop stocks up to its tier (drawn by their rate), or an artifact up to its
        // tier at a grade of 1..20 × its tier (an artifact owned keeps the better grade); gold
        // when the tables have none of the kind drawn
        Goods OpenBox(Account a, int tier)
        {
            Goods goods = new Goods();
            int kind = random.Next(3);
            JsonObject[] items = data.Rows("item").Where(r => GameData.Int(r, "rate") > 0 && GameData.Int(r, "tier") <= tier).ToArray();
            JsonObject[] artifacts = data.Rows("artifact").Where(r => GameData.Int(r, "tier") <= tier).ToArray();
            if (kind == 1 && items.Length > 0)
            {
                int id = GameData.Int(items[BattleDraw(items.Select(r => GameData.Int(r, "rate")).ToArray())], "id");
                goods.items[id] = 1;
                a.AddItem(id, 1);
            }
            else if (kind == 2 && artifacts.Length > 0)
            {
                int id = GameData.Int(artifacts[random.Next(artifacts.Length)], "id");
                int grade = random.Next(1, 20 * tier + 1);
                goods.artifacts[id] = grade;
                if (!a.inventory.artifacts.TryGetValue(id, out Artifact owned) || owned.grade < grade)
                    a.inventory.artifacts[id] = new Artifact { id = id, grade = grade };
            }
            else
            {
                goods.gold = 1000L * tier * random.Next(1, 11);
                a.player.gold += goods.gold;
            }
            return goods;
        }

        // sells count of an item (ItemParm) for a tenth of its price each, as the sell popup
        // shows it; -4 the item is not for sale, -3 fewer in the inventory
        object SellItem(Call c)
        {
            Account a = c.account;
            ItemParm sell = c.Body<ItemParm>();
            ItemParm reply = new ItemParm { itemId = sell.itemId, count = sell.count };
            JsonObject row = data.Row("item", "id", sell.itemId);
            if (row == null || GameData.Int(row, "sell") != 1)
                return Fail(reply, -4);
            if (sell.count < 1 || a.ItemCount(sell.itemId) < sell.count)
                return Fail(reply, -3);
            a.AddItem(sell.itemId, -sell.count);
            a.player.gold += GameData.Int(row, "pricevalue") / 10 * (long)sell.count;
            return reply;
        }

        // a new nickname for a nickname ticket; -2 no name, -3 no ticket
        object SetNickname(Call c)
        {
            Account a = c.account;
            string name = c.Body<StringValue>().value;
            if (string.IsNullOrWhiteSpace(name))
                return Fail(new StringValue(), -2);
            if (a.ItemCount(NicknameTicket) < 1)
                return Fail(new StringValue(), -3);
            a.AddItem(NicknameTicket, -1);
            a.user.nickName = name.Trim();
            return new StringValue { value = a.user.nickName };
        }
    }
}
