// The server stand-in's recruiting: recruits of recruititem for gold or contracts, their wait,
// skipping it for gold, and the heroes of hero_named they bring when it ends.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterRecruitRoutes()
        {
            Post("hero/recruit", StartRecruit);
            Post("hero/recruit/immediate", SkipRecruit);
            Post("hero/recruit/result", FinishRecruit);
        }

        // a recruit of a recruititem row (type 0 for its price in gold, 1 for count contracts of
        // its ticket): count heroes, hired delaysec later; one of seven also gives a contract of
        // the next kind (none after the legend's, 34); -1 no such row, no price in gold, or one
        // of its kind under way, -2 too little gold, -4 too few contracts, -5 the heroes, with
        // those still waiting, would pass the hero cap
        object StartRecruit(Call c)
        {
            Account a = c.account;
            RecruitParam param = c.Body<RecruitParam>();
            Int32Value reply = new Int32Value { value = param.recruitType };
            JsonObject row = data.Row("recruititem", "id", param.recruitType);
            if (row == null || (param.type == 0 && GameData.Int(row, "price") <= 0) || a.recruits.Any(r => r.id == param.recruitType))
                return Fail(reply, -1);
            int count = GameData.Int(row, "count");
            int ticket = GameData.Int(row, "ticketid");
            if (param.type == 0 && a.player.gold < GameData.Int(row, "price"))
                return Fail(reply, -2);
            if (param.type == 1 && a.ItemCount(ticket) < count)
                return Fail(reply, -4);
            if (a.heroes.Count + a.recruits.Sum(r => r.heroes.Count) + count > a.player.heroMax)
                return Fail(reply, -5);

            if (param.type == 0)
                a.player.gold -= GameData.Int(row, "price");
            else
                a.AddItem(ticket, -count);
            if (count == 7 && ticket != 34)
                a.AddItem(ticket + 1, 1);
            Recruit recruit = new Recruit { id = param.recruitType, hireAt = Now() + GameData.Int(row, "delaysec") * 1000L };
            for (int i = 0; i < count; i++)
                recruit.heroes.Add(a.NextId());
            a.recruits.Add(recruit);
            return reply;
        }

        // the recruit ends now for gold by the whole seconds left, as the client counts them
        // (left² × 3 for one hero, × 18 for seven, nothing for other counts); -1 no such recruit,
        // -2 too little gold
        object SkipRecruit(Call c)
        {
            Account a = c.account;
            Int32Value reply = new Int32Value { value = c.Body<Int32Value>().value };
            Recruit recruit = a.recruits.FirstOrDefault(r => r.id == reply.value);
            if (recruit == null)
                return Fail(reply, -1);
            long left = Math.Max(0, (recruit.hireAt - Now()) / 1000);
            long cost = left * left * (recruit.heroes.Count == 1 ? 3 : recruit.heroes.Count == 7 ? 18 : 0);
            if (a.player.gold < cost)
                return Fail(reply, -2);
            a.player.gold -= cost;
            Hire(a, recruit);
            return reply;
        }

        // the recruit whose wait is over ends; -1 no such recruit, or it is still waiting
        object FinishRecruit(Call c)
        {
            Account a = c.account;
            Int32Value reply = new Int32Value { value = c.Body<Int32Value>().value };
            Recruit recruit = a.recruits.FirstOrDefault(r => r.id == reply.value);
            if (recruit == null || recruit.hireAt > Now())
                return Fail(reply, -1);
            Hire(a, recruit);
            return reply;
        }

        // the recruit's heroes join under the ids it holds: each of a tier drawn by the row's
        // rate_tier_1..5, then a hero_named row of that tier drawn by its rate
        void Hire(Account a, Recruit recruit)
        {
            JsonObject row = data.Row("recruititem", "id", recruit.id);
            int[] tierRates = Enumerable.Range(1, 5).Select(t => GameData.Int(row, "rate_tier_" + t)).ToArray();
            foreach (int id in recruit.heroes)
            {
                int tier = BattleDraw(tierRates) + 1;
                JsonObject[] named = data.Rows("hero_named").Where(r => GameData.Int(r, "tier") == tier).ToArray();
                UserHero hero = NewHero(a, named[BattleDraw(named.Select(r => (int)Math.Round(GameData.Float(r, "rate") * 100)).ToArray())]);
                hero.id = id;
                a.heroes.Add(hero);
            }
            a.recruits.Remove(recruit);
        }
    }
}
