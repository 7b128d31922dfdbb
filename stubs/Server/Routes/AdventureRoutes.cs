// The server stand-in's dungeons: a team at sea finds one on the timeline, goes in on the team's
// vote, plays the dungeon of its kind (battle, trade, exploration) roll by roll, and comes out
// with what it earned, told on the timeline; a won dungeon may bring the bard and his wheel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    // a dungeon a team is in: what adventure/status shows (the gate, the team, the mode's data and
    // state, the haul in result), the room's row, and what each mode keeps besides
    public sealed partial class Dungeon
    {
        public UserAdventure shown;
        public UserTeam team;
        public JsonObject room;
        // 1 battle, 2 trade, 3 exploration (the team's type), 0 the gate adventure
        public int kind;
        public bool won;
    }

    public sealed partial class GameServer
    {
        // the state that closes a dungeon on the client, and the bard's offer
        public const int DungeonOver = 30, BardOffer = 101;
        // the timeline's dungeon events by team type: battle 1001-1009, trade 1011-1019,
        // exploration 1021-1029
        static readonly int[] DungeonEvents = { 0, 1000, 1010, 1020 };

        void RegisterAdventureRoutes()
        {
            Post("timeline/team_vote", TeamVote);
            Get("adventure/status", c => c.account.dungeon?.shown ?? new UserAdventure { data = new AdventureData() });
            Post("adventure/roll", RollDungeon);
            Post("adventure/exit", c => { EndDungeon(c.account); return new Response(); });
        }

        static bool IsDungeonEvent(JsonObject row, UserTeam team)
        {
            int id = GameData.Int(row, "id");
            return team != null && team.type < DungeonEvents.Length && id > DungeonEvents[team.type] && id < DungeonEvents[team.type] + 10;
        }

        // the invitation into a dungeon: a team vote (isVote 2) on the room (gate), open 3 hours
        Event DungeonInvite(Account a, UserTeam team, JsonObject row)
        {
            Condition condition = new Condition { eventId = GameData.Int(row, "id"), tier = GameData.Int(row, "tier"), team = team.id, sender = 999 };
            condition.isVote = 2;
            condition.voteId = team.id;
            condition.gate = condition.eventId;
            condition.result = new ConditionResult();
            a.invites[team.id] = (condition.gate, Now() + VoteOpenMs);
            return new Event { issuedAt = Now(), type = EventType.CONDITION, condition = condition };
        }

        // the team's answer to its invitation: 1 goes in, any other sails on; -1 no invitation
        // open for the team (or another dungeon under way)
        object TeamVote(Call c)
        {
            Account a = c.account;
            VoteParam vote = c.Body<VoteParam>();
            UserTeam team = a.Team(vote.voteId);
            if (team == null || !a.invites.TryGetValue(team.id, out var invite) || invite.closes < Now() || (vote.vote == 1 && a.dungeon != null))
                return Fail(new Int32Value(), -1);
            a.invites.Remove(team.id);
            if (vote.vote == 1)
                EnterDungeon(a, team, invite.gate);
            return new Int32Value { value = vote.vote };
        }

        void EnterDungeon(Account a, UserTeam team, int gate)
        {
            string[] rooms = { null, "adv_battle_room", "adv_trade_room", "adv_exploration_room" };
            Dungeon d = new Dungeon { team = team, kind = team.type, room = data.Row(rooms[team.type], "id", gate) };
            d.shown = new UserAdventure { gate = gate, teamId = team.id, data = new AdventureData() };
            d.shown.data.skillsStatus = TeamSkills(a, team, team.type);
            a.dungeon = d;
            if (d.kind == 1)
                StartBattle(a, d);
            else if (d.kind == 2)
                StartTrade(a, d);
            else
                StartExploration(a, d);
        }

        // a skill of each of the team's heroes that serves this kind of dungeon (skill table
        // adv_type), usable once
        List<SkillStatus> TeamSkills(Account a, UserTeam team, int kind)
        {
            List<SkillStatus> skills = new List<SkillStatus>();
            foreach (UserHero hero in team.heroIds.Select(a.Hero).Where(h => h != null))
            {
                JsonObject skill = data.Row("skill", "id", hero.skill);
                if (skill != null && GameData.Int(skill, "adv_type") == kind)
                    skills.Add(new SkillStatus { id = hero.skill, type = GameData.Int(skill, "type"), remain = 1 });
            }
            return skills;
        }

        // a roll of the dungeon's mode, or the answer to the bard; -1 no dungeon under way
        object RollDungeon(Call c)
        {
            Account a = c.account;
            Dungeon d = a.dungeon;
            if (d == null)
                return Fail(new AdventureResult(), -1);
            if (d.kind == 0)
                return RollGate(a, d);
            AdventureRoll roll = c.Body<AdventureRoll>();
            AdventureResult result;
            if (d.shown.data.state == BardOffer)
                result = RollBard(a, d, roll.command == 1);
            else if (d.kind == 1)
                result = RollBattle(a, d, roll);
            else if (d.kind == 2)
                result = RollTrade(a, d, roll);
            else
                result = RollExploration(a, d, roll);
            if (result.response.result != 0)
                return result;
            // a won dungeon brings the bard once
            if (result.nextState == DungeonOver && d.won && result.state != BardOffer)
                result.nextState = BardOffer;
            d.shown.data.state = result.nextState;
            if (result.nextState == DungeonOver)
                EndDungeon(a);
            return result;
        }

        // the bard's wheel: the slots of skill_Bard for the room's level ("kind:value:count:rate"),
        // one drawn by its rate, its prize the player's at once
        AdventureResult RollBard(Account a, Dungeon d, bool play)
        {
            AdventureResult result = new AdventureResult { state = BardOffer, nextState = DungeonOver };
            if (!play)
                return result;
            JsonObject row = data.Row("skill_Bard", "gate", d.shown.gate % 10);
            Wheel wheel = result.bardSkillResult.wheel;
            wheel.id = d.shown.gate % 10;
            foreach (string slot in GameData.Str(row, "result_slot").Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = slot.Split(':');
                Goods prize = new Goods();
                if (parts[0] == "gold")
                    prize.gold = long.Parse(parts[1]);
                else
                    prize.items[int.Parse(parts[1])] = int.Parse(parts[2]);
                wheel.slots.Add(new WheelSlot { type = 2, value = prize, multi = 1, rate = int.Parse(parts[3]) });
            }
            int draw = random.Next(Math.Max(1, wheel.slots.Sum(s => s.rate)));
            int selected = 0;
            while (selected < wheel.slots.Count - 1 && (draw -= wheel.slots[selected].rate) >= 0)
                selected++;
            result.bardSkillResult.selected = selected;
            if (wheel.slots.Count > 0)
            {
                Goods prize = wheel.slots[selected].value;
                a.player.gold += prize.gold;
                foreach (var item in prize.items)
                    a.AddItem(item.Key, item.Value);
            }
            return result;
        }

        static void AddGoods(Goods to, Goods from)
        {
            to.gold += from.gold;
            to.diamond += from.diamond;
            foreach (var item in from.items)
                to.items[item.Key] = to.items.GetValueOrDefault(item.Key) + item.Value;
            foreach (var artifact in from.artifacts)
                to.artifacts[artifact.Key] = artifact.Value;
        }

        // the dungeon ends: what the team earned comes with the timeline's delivery of its result
        // (102 battle, 202 trade, 302 exploration), to be claimed like the timeline's rewards
        void EndDungeon(Account a)
        {
            Dungeon d = a.dungeon;
            if (d == null)
                return;
            a.dungeon = null;
            if (d.kind == 0)
                return;
            Goods haul = d.shown.result;
            AddGoods(a.unclaimed, haul);
            Delivery delivery = new Delivery { id = a.NextId(), type = d.kind * 100 + 2, product = haul, arriveAt = Now() };
            a.pending.Add(new Event { issuedAt = Now(), type = EventType.DELIVERY, delivery = delivery });
        }
    }
}
