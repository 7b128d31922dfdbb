// The server stand-in's hero trades: three heroes go to the merchants for a while, and one hero of
// a tier drawn by the trade rates of theirs comes back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterHeroTradeRoutes()
        {
            Post("hero/trade", StartTrade);
            Post("hero/trade/immediate", c => FinishTrade(c, true));
            Post("hero/trade/result", c => FinishTrade(c, false));
        }

        // three of the account's heroes in no team for the sum of their tiers' costs, back after
        // the sum of their delays; the new hero's id is kept in the trade; -1 not three such
        // heroes, -2 a trade is under way, -3 not enough gold
        object StartTrade(Call c)
        {
            Account a = c.account;
            List<UserHero> heroes = c.Body<IntegerList>().values.Distinct().Select(a.Hero).ToList();
            if (heroes.Count != 3 || heroes.Any(h => h == null || h.teamId != -1))
                return Fail(new Int32Value(), -1);
            if (a.trades.Count > 0)
                return Fail(new Int32Value(), -2);
            List<JsonObject> rates = heroes.Select(h => data.Row("traderates", "tier", h.tier)).ToList();
            long cost = rates.Sum(r => (long)GameData.Int(r, "cost"));
            if (a.player.gold < cost)
                return Fail(new Int32Value(), -3);
            a.player.gold -= cost;
            foreach (UserHero hero in heroes)
                hero.isTrading = true;
            Trade trade = new Trade { id = a.NextId(), hero = a.NextId(), trade = heroes.Select(h => h.id).ToList() };
            trade.tradeAt = Now() + rates.Sum(r => GameData.Int(r, "delaysec")) * 1000L;
            a.trades.Add(trade);
            return new Int32Value { value = trade.id };
        }

        // a trade ends, at once for 2 gold per second left squared (as the client counts it) or
        // once its time is up: the three heroes go, the new one comes with a tier drawn by their
        // tiers' averaged rates; -1 no such trade, -2 not enough gold, -3 not over yet
        object FinishTrade(Call c, bool skip)
        {
            Account a = c.account;
            Trade trade = a.trades.FirstOrDefault(t => t.id == c.Body<Int32Value>().value);
            if (trade == null)
                return Fail(new Int32Value(), -1);
            double left = Math.Max(0, trade.tradeAt - Now()) / 1000.0;
            if (!skip && left > 0)
                return Fail(new Int32Value(), -3);
            long cost = (long)(left * left * 2);
            if (a.player.gold < cost)
                return Fail(new Int32Value(), -2);
            a.player.gold -= cost;

            List<JsonObject> rates = trade.trade.Select(id => data.Row("traderates", "tier", a.Hero(id).tier)).ToList();
            double[] weights = Enumerable.Range(1, 5).Select(t => rates.Average(r => (double)GameData.Float(r, "rate_tier" + t))).ToArray();
            double draw = random.NextDouble() * weights.Sum();
            int tier = 1;
            while (tier < 5 && (draw -= weights[tier - 1]) >= 0)
                tier++;
            List<JsonObject> named = data.Rows("hero_named").Where(r => Math.Max(1, GameData.Int(r, "tier")) == tier).ToList();
            if (named.Count == 0)
                named = data.Rows("hero_named").ToList();
            UserHero hero = NewHero(a, named[random.Next(named.Count)]);
            hero.id = trade.hero;

            a.heroes.RemoveAll(h => trade.trade.Contains(h.id));
            a.heroes.Add(hero);
            a.trades.Remove(trade);
            return new Int32Value { value = trade.id };
        }
    }
}
