// The server stand-in's teams: their heroes, ship and name while in port, new team slots, setting
// sail and sailing back, and ship repairs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterTeamRoutes()
        {
            Post("team/modify/heroes", ModifyTeamHeroes);
            Post("team/modify/ship", ModifyTeamShip);
            Post("team/departure", c => TeamsAway(c, Depart));
            Post("team/return", c => TeamsAway(c, SailBack));
            Post("team/slot/add", AddTeamSlot);
            Put("team/setName", SetTeamName);
            Post("ship/repair", RepairShip);
        }

        // the gold a new team of a kind costs, by how many there will be, as the client counts it
        static readonly long[] TeamSlotCost = { 0, 0, 18000, 36000, 90000, 270000, 945000, 3780000, 17010000, 85050000, 510300000 };

        // a new team of the slot's kind (1 battle, 2 trade, 4 exploration); -1 no such kind, -2
        // too little gold
        object AddTeamSlot(Call c)
        {
            Account a = c.account;
            int slot = c.Body<Int32Value>().value;
            int type = slot == 4 ? TeamExplore : slot;
            if (type != TeamBattle && type != TeamTrade && type != TeamExplore)
                return Fail(new Int32Value(), -1);
            long cost = TeamSlotCost[Math.Min(a.teams.Count(t => t.type == type) + 1, TeamSlotCost.Length - 1)];
            if (a.player.gold < cost)
                return Fail(new Int32Value(), -2);
            a.player.gold -= cost;
            UserTeam team = new UserTeam { id = a.NextId(), type = type };
            a.teams.Add(team);
            UpdateTeam(a, team);
            return new Int32Value { value = team.id };
        }

        // -1 no such team, or no name
        object SetTeamName(Call c)
        {
            ModifyTeamName change = c.Body<ModifyTeamName>();
            UserTeam team = c.account.Team(change.teamId);
            if (team == null || string.IsNullOrWhiteSpace(change.name))
                return Fail(new StringValue(), -1);
            team.teamName = change.name.Trim();
            return new StringValue { value = team.teamName };
        }

        // a ship back to full durability for its table's repair cost times the share of it lost
        // (less the artifacts' repair share); -1 no such ship, -2 too little gold
        object RepairShip(Call c)
        {
            Account a = c.account;
            UserShip ship = a.Ship(c.Body<Int32Value>().value);
            if (ship == null)
                return Fail(new Int32Value(), -1);
            JsonObject row = data.Row("ship", "id", ship.dataId);
            long cost = (long)Math.Round(GameData.Int(row, "repair_cost") * 100 * ((ship.maxHp - ship.hp) / (float)ship.maxHp));
            cost = (long)Math.Round(cost * (1 - a.player.artifactShipRepair));
            if (a.player.gold < cost)
                return Fail(new Int32Value(), -2);
            a.player.gold -= cost;
            ship.hp = ship.maxHp;
            return new Int32Value { value = ship.id };
        }

        static bool InPort(UserTeam team)
        {
            return !team.isSailing && !team.isSailingBack;
        }

        // the three slots of a team in port (-1 empty), each of the account's heroes at most once;
        // -1 no such team in port, -2 a hero is not the account's, -3 over the ship's cost limit
        object ModifyTeamHeroes(Call c)
        {
            Account a = c.account;
            ModifyTeamHeroes change = c.Body<ModifyTeamHeroes>();
            UserTeam team = a.Team(change.teamId);
            if (team == null || !InPort(team))
                return Fail(new Int32Value(), -1);
            List<int> slots = change.heroIds.Select(id => id > 0 ? id : -1).Concat(Enumerable.Repeat(-1, 3)).Take(3).ToList();
            List<UserHero> members = slots.Where(id => id > 0).Distinct().Select(a.Hero).ToList();
            if (members.Any(h => h == null))
                return Fail(new Int32Value(), -2);
            if (members.Sum(h => h.cost) > (a.Ship(team.shipId)?.maxCost ?? 0))
                return Fail(new Int32Value(), -3);
            foreach (UserHero hero in a.heroes.Where(h => h.teamId == team.id))
                hero.teamId = -1;
            foreach (UserHero hero in members)
            {
                // a hero taken from another team in port leaves it
                UserTeam before = a.Team(hero.teamId);
                if (before != null && before != team && InPort(before))
                    before.heroIds = before.heroIds.Select(id => id == hero.id ? -1 : id).ToList();
                hero.teamId = team.id;
            }
            team.heroIds = slots;
            foreach (UserTeam t in a.teams)
                UpdateTeam(a, t);
            return new Int32Value { value = team.id };
        }

        // a ship for a team in port, or none (-1, and its heroes leave it); -1 no such team in
        // port or ship, -4 the heroes' cost is over the ship's limit
        object ModifyTeamShip(Call c)
        {
            Account a = c.account;
            ModifyTeamShip change = c.Body<ModifyTeamShip>();
            UserTeam team = a.Team(change.teamId);
            UserShip ship = change.shipId > 0 ? a.Ship(change.shipId) : null;
            if (team == null || !InPort(team) || (change.shipId > 0 && ship == null))
                return Fail(change, -1);
            if (ship != null && team.cost > ship.maxCost)
                return Fail(change, -4);
            UserShip old = a.Ship(team.shipId);
            if (old != null)
                old.teamId = -1;
            if (ship == null)
            {
                foreach (UserHero hero in a.heroes.Where(h => h.teamId == team.id))
                    hero.teamId = -1;
                team.heroIds = new List<int> { -1, -1, -1 };
                team.shipId = 0;
            }
            else
            {
                UserTeam before = a.Team(ship.teamId);
                if (before != null && before != team)
                    before.shipId = 0;
                ship.teamId = team.id;
                team.shipId = ship.id;
            }
            foreach (UserTeam t in a.teams)
                UpdateTeam(a, t);
            return new ModifyTeamShip { teamId = team.id, shipId = ship?.id ?? -1 };
        }

        // each team of the list, or the first refusal: its code
        object TeamsAway(Call c, System.Func<Account, UserTeam, int> step)
        {
            IntegerList ids = c.Body<IntegerList>();
            foreach (int id in ids.values)
            {
                UserTeam team = c.account.Team(id);
                int result = team == null ? -3 : step(c.account, team);
                if (result != 0)
                    return Fail(new IntegerList { values = ids.values }, result);
            }
            return new IntegerList { values = ids.values };
        }

        // -1 no hero, -2 no ship, -3 not in port, -4 the ship needs repair
        int Depart(Account a, UserTeam team)
        {
            UserShip ship = a.Ship(team.shipId);
            if (!InPort(team))
                return -3;
            if (!team.heroIds.Any(id => a.Hero(id) != null))
                return -1;
            if (ship == null)
                return -2;
            if (ship.hp <= 0)
                return -4;
            team.isSailing = true;
            team.departureTime = Now();
            team.returnTime = 0;
            return 0;
        }

        // the way home takes the ship's speed in seconds; -3 the team is not at sea
        int SailBack(Account a, UserTeam team)
        {
            if (!team.isSailing || team.isSailingBack)
                return -3;
            team.isSailingBack = true;
            team.returnTime = Now() + (a.Ship(team.shipId)?.speed ?? 0) * 1000L;
            return 0;
        }
    }
}
