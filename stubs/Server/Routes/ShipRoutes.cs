// The server stand-in's ships: the dock, scrapping and building.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterShipRoutes()
        {
            Post("ship/remove", RemoveShip);
            Post("ship/build", StartBuild);
            Post("ship/build/immediate", c => FinishBuild(c, true));
            Post("ship/build/result", c => FinishBuild(c, false));
        }

        // a ship in no team is scrapped for a quarter of its build_gold; -1 no such ship, -2 it
        // is in a team
        object RemoveShip(Call c)
        {
            Account a = c.account;
            Int32Value reply = new Int32Value { value = c.Body<Int32Value>().value };
            UserShip ship = a.Ship(reply.value);
            if (ship == null)
                return Fail(reply, -1);
            if (ship.teamId != -1)
                return Fail(reply, -2);
            a.player.gold += GameData.Int(data.Row("ship", "id", ship.dataId), "build_gold") / 4;
            a.ships.Remove(ship);
            return reply;
        }

        // a ship of a ship row is built for its build_gold and the items of its recipe
        // ("id:count|..."), ready build_time seconds later (less the artifacts' delay); the new
        // ship's id is kept in the build; -1 no such row or one of its kind under way, -2 too
        // little gold, -3 too few materials
        object StartBuild(Call c)
        {
            Account a = c.account;
            int type = c.Body<Int32Value>().value;
            JsonObject row = data.Row("ship", "id", type);
            if (row == null || a.builds.Any(b => b.type == type))
                return Fail(new Int32Value(), -1);
            if (a.player.gold < GameData.Int(row, "build_gold"))
                return Fail(new Int32Value(), -2);
            var recipe = GameData.Str(row, "recipe").Split('|', StringSplitOptions.RemoveEmptyEntries)
                .Select(part => part.Split(':')).Select(p => (id: int.Parse(p[0]), count: int.Parse(p[1]))).ToList();
            if (recipe.Any(m => a.ItemCount(m.id) < m.count))
                return Fail(new Int32Value(), -3);
            a.player.gold -= GameData.Int(row, "build_gold");
            foreach (var m in recipe)
                a.AddItem(m.id, -m.count);
            Build build = new Build { id = a.NextId(), type = type, product = a.NextId() };
            build.arriveAt = Now() + (long)(GameData.Int(row, "build_time") * (1 - a.player.artifactShipBuildDelay) * 1000);
            a.builds.Add(build);
            return new Int32Value { value = build.id };
        }

        // a build ends, at once for the row's immediate_cost in its immediate_costtype (dia for
        // diamonds, else gold) or once its time is up: the ship comes under the build's id, of a
        // rank drawn by ship_rank's rates, its stats times that rank's factors; -1 no such build,
        // -2 too little to pay, -3 not over yet
        object FinishBuild(Call c, bool skip)
        {
            Account a = c.account;
            Int32Value reply = new Int32Value { value = c.Body<Int32Value>().value };
            Build build = a.builds.FirstOrDefault(b => b.id == reply.value);
            if (build == null)
                return Fail(reply, -1);
            if (!skip && build.arriveAt > Now())
                return Fail(reply, -3);
            JsonObject row = data.Row("ship", "id", build.type);
            if (skip)
            {
                int cost = GameData.Int(row, "immediate_cost");
                bool diamonds = GameData.Str(row, "immediate_costtype") == "dia";
                if ((diamonds ? a.player.diamond : a.player.gold) < cost)
                    return Fail(reply, -2);
                if (diamonds)
                    a.player.diamond -= cost;
                else
                    a.player.gold -= cost;
            }

            JsonObject[] ranks = data.Rows("ship_rank").ToArray();
            int rank = BattleDraw(ranks.Select(r => GameData.Int(r, "rate")).ToArray());
            UserShip ship = NewShip(a, row, rank + 1);
            Func<int, string, int> times = (value, key) => (int)Math.Round(value * GameData.Float(ranks[rank], key));
            ship.id = build.product;
            ship.speed = times(ship.speed, "speed");
            ship.maxGold = times(ship.maxGold, "max_gold");
            ship.maxObj = times(ship.maxObj, "max_object");
            ship.maxTrade = times(ship.maxTrade, "max_trade");
            ship.hp = ship.maxHp = times(ship.maxHp, "hp");
            ship.addBp = times(ship.addBp, "bp_add");
            ship.addTp = times(ship.addTp, "tp_add");
            ship.addEp = times(ship.addEp, "ep_add");
            a.ships.Add(ship);
            a.builds.Remove(build);
            return reply;
        }
    }
}
