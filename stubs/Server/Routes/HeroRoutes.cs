// The server stand-in's hero roster and the hero slots: locking heroes, dismissing them, the heroes
// of a fallen team dead, reviving one for diamonds (hero_upgrade) and buying more hero slots
// (heroslotextend).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // the slots one extension adds to heroMax; how long a fallen hero can be revived (the
        // client's dead timer then takes it off the list)
        const int HeroSlotsPerExtension = 5;
        const long HeroDeadMs = 24 * 3600 * 1000;

        void RegisterHeroRoutes()
        {
            Post("hero/protect/lock", c => LockHeroes(c, true));
            Post("hero/protect/unlock", c => LockHeroes(c, false));
            Post("hero/remove", RemoveHeroes);
            Post("hero/resurrect", ResurrectHero);
            Post("user/player/heroExtension", ExtendHeroSlots);
        }

        // locks or unlocks the listed heroes, answering their ids; -1 a hero is not the account's
        object LockHeroes(Call c, bool locked)
        {
            IntegerList ids = c.Body<IntegerList>();
            List<UserHero> heroes = ids.values.Select(c.account.Hero).ToList();
            if (heroes.Any(h => h == null))
                return Fail(new IntegerList { values = ids.values }, -1);
            foreach (UserHero hero in heroes)
                hero.locked = locked;
            return new IntegerList { values = ids.values };
        }

        // dismisses the listed heroes, all or none, answering their ids; -1 a hero is not the
        // account's, -2 one is in a team, locked or in a trade
        object RemoveHeroes(Call c)
        {
            IntegerList ids = c.Body<IntegerList>();
            List<UserHero> heroes = ids.values.Distinct().Select(c.account.Hero).ToList();
            if (heroes.Any(h => h == null))
                return Fail(new IntegerList { values = ids.values }, -1);
            if (heroes.Any(h => h.teamId != -1 || h.locked || h.isTrading))
                return Fail(new IntegerList { values = ids.values }, -2);
            c.account.heroes.RemoveAll(heroes.Contains);
            return new IntegerList { values = heroes.Select(h => h.id).ToList() };
        }

        // the heroes of a team that fell in a battle are dead
        void FallTeam(Account a, UserTeam team)
        {
            foreach (UserHero hero in team.heroIds.Select(a.Hero).Where(h => h != null))
                hero.deadAt = Now() + HeroDeadMs;
        }

        // a dead hero back to life for the resurrect_price of its grade; -1 no such hero, or not
        // dead, or its time to be revived is over, -39 too few diamonds
        object ResurrectHero(Call c)
        {
            UserHero hero = c.account.Hero(c.Body<Int32Value>().value);
            if (hero == null || hero.deadAt == 0 || hero.deadAt < Now())
                return Fail(new Result(), -1);
            JsonObject row = data.Row("hero_upgrade", "grade", hero.grade);
            int price = row == null ? 0 : GameData.Int(row, "resurrect_price");
            if (c.account.player.diamond < price)
                return Fail(new Result(), -39);
            c.account.player.diamond -= price;
            hero.deadAt = 0;
            return new Result();
        }

        // the next extension at the cost heroslotextend gives its count, answering the new
        // heroMax; -37 no row for the next count, -39 too few diamonds
        object ExtendHeroSlots(Call c)
        {
            UserPlayer p = c.account.player;
            JsonObject row = data.Row("heroslotextend", "count", p.heroExtension + 1);
            if (row == null)
                return Fail(new Int32Value(), -37);
            int cost = GameData.Int(row, "cost");
            if (p.diamond < cost)
                return Fail(new Int32Value(), -39);
            p.diamond -= cost;
            p.heroExtension++;
            p.heroMax += HeroSlotsPerExtension;
            return new Int32Value { value = p.heroMax };
        }
    }
}
