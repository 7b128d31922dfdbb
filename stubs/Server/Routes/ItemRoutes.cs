// The server stand-in's items: using items of the inventory. What an item does is its effect (the
// item table's effect column); an item whose effect has no rule here cannot be used.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // what using items of an effect does, by the effect's name: the effect it took, or null
        // when it cannot be used now (the modes that have such items add their rules)
        readonly Dictionary<string, Func<Account, int, ItemUseEffect>> itemEffects = new Dictionary<string, Func<Account, int, ItemUseEffect>>();

        void RegisterItemRoutes()
        {
            Post("item/use", UseItem);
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
            ItemUseEffect effect = null;
            if (row != null && itemEffects.TryGetValue(GameData.Str(row, "effect"), out var rule))
                effect = rule(a, use.count);
            if (effect == null)
                return Fail(result, -2);
            a.AddItem(use.itemId, -use.count);
            result.results.Add(effect);
            return result;
        }
    }
}
