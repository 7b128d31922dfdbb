// The server stand-in's timeline: refresh points, the events a refresh brings (news from the
// harbour or from each team at sea, teams back in port, deliveries), claiming their rewards, votes,
// and the world timeline that every account shares (posts, likes, attacks).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // a refresh point comes back every 30 seconds; a vote stays open 3 hours
        const long RpRechargeMs = 30 * 1000;
        const long VoteOpenMs = 3 * 3600 * 1000;
        const long PostCost = 50000;
        const int HomingPigeon = 100, AttackPermit = 101;

        // a post on the world timeline, by whom, and whether it was attacked already
        sealed class WorldPost
        {
            public Account owner;
            public TimelineEvent post;
            public string sender;
            public bool attacked;
        }

        readonly List<WorldPost> world = new List<WorldPost>();

        void RegisterTimelineRoutes()
        {
            Post("timeline/refresh", RefreshTimeline);
            Get("user/rp/refresh", c => { RechargeRp(c.account.player); return new RefreshedRp { rp = c.account.player.rp, rechargeAt = c.account.player.rpRechargedAt }; });
            Post("user/rp/buy", BuyRp);
            Post("timeline/result", ClaimTimelineResult);
            Post("timeline/vote", Vote);
            Post("timeline/send_world", SendWorld);
            Post("timeline/get_world", GetWorld);
            Post("timeline/like", Like);
            Post("timeline/attack_world", AttackWorld);
        }

        // the points that came back since the last recharge; a full gauge starts counting anew
        static void RechargeRp(UserPlayer p)
        {
            long now = Now();
            if (p.rp >= p.maxRp)
            {
                p.rpRechargedAt = now;
                return;
            }
            long ticks = (now - p.rpRechargedAt) / RpRechargeMs;
            p.rp = (int)Math.Min(p.maxRp, p.rp + ticks * (1 + p.artifactRpRechargeAmount));
            p.rpRechargedAt += ticks * RpRechargeMs;
        }

        // what came due (teams back in port, deliveries); a refresh the player asks for (use_rp)
        // costs rpConsumption points and brings news of each team at sea, or of the harbour when
        // none sails; -1 too few points
        object RefreshTimeline(Call c)
        {
            Account a = c.account;
            UserPlayer p = a.player;
            bool useRp = c.Body<BoolValue>().value;
            RechargeRp(p);
            if (useRp && p.rp < p.rpConsumption)
                return Fail(new EventList(), -1);
            // the player is in a dungeon: the client goes back to it
            if (useRp && a.dungeon != null)
                return Fail(new EventList(), -2);

            EventList list = new EventList();
            list.events.AddRange(a.pending);
            a.pending.Clear();
            foreach (UserTeam team in a.teams.Where(t => t.isSailingBack && t.returnTime <= Now()))
            {
                team.isSailing = false;
                team.isSailingBack = false;
                a.returnedTeams.Add(team.id);
                UserShip ship = a.Ship(team.shipId);
                SailSummary summary = new SailSummary { teamId = team.id, gold = (int)team.gold, items = team.items, artifacts = team.artifacts };
                summary.ship = new SailSummaryShip { maxGold = ship?.maxGold ?? 0, maxObj = ship?.maxObj ?? 0 };
                list.events.Add(new Event { issuedAt = Now(), type = EventType.SUMMARY, summary = summary });
                list.events.Add(new Event { issuedAt = Now(), type = EventType.SAILBACK, sailBack = new SailBack { id = team.id, arriveAt = team.returnTime } });
            }
            if (useRp)
            {
                p.rp -= p.rpConsumption;
                List<UserTeam> atSea = a.teams.Where(t => t.isSailing && !t.isSailingBack).ToList();
                foreach (UserTeam team in atSea.Count == 0 ? new List<UserTeam> { null } : atSea)
                {
                    Event news = ConditionEvent(a, team);
                    if (news != null)
                        list.events.Add(news);
                }
            }
            return list;
        }

        // an event of event_list_client told by a team's hero, or by an NPC of the harbour (none
        // when the table has no such event): a team may find a dungeon of its kind; otherwise
        // gold by its tier, now and then honor, evil or a found material, an artifact from a tier
        // 5 event, and a vote when the event has answers; a team's heroes gain experience and its
        // ship takes wear. Honor and evil count at once (the client holds them apart until the
        // entry is seen); gold, items and artifacts wait to be claimed, a team's in its hold until
        // it is back in port.
        Event ConditionEvent(Account a, UserTeam team)
        {
            List<JsonObject> rows = data.Rows("event_list_client").Where(r => GameData.Int(r, "id") < 1000 || IsDungeonEvent(r, team)).ToList();
            if (rows.Count == 0)
                return null;
            JsonObject row = rows[random.Next(rows.Count)];
            if (IsDungeonEvent(row, team))
                return DungeonInvite(a, team, row);
            int tier = GameData.Int(row, "tier");
            List<int> npcs = data.Rows("npc").Select(r => int.Parse(GameData.Str(r, "id"))).Where(id => id != 9).ToList();
            Condition condition = new Condition { eventId = GameData.Int(row, "id"), tier = tier, team = team?.id ?? -1 };
            condition.sender = team == null ? npcs[random.Next(npcs.Count)] : 999;

            ConditionResult result = condition.result = new ConditionResult();
            Goods goods = result.goods;
            goods.gold = 100L * tier * random.Next(1, 11);
            result.honor = random.Next(2) * 10 * tier;
            result.evil = random.Next(4) == 0 ? 5 * tier : 0;
            if (random.Next(3) == 0)
            {
                List<JsonObject> materials = data.Rows("item").Where(r => GameData.Str(r, "type") == "material" && GameData.Int(r, "tier") <= tier).ToList();
                goods.items[GameData.Int(materials[random.Next(materials.Count)], "id")] = 1;
            }
            if (tier >= 5)
            {
                List<JsonObject> found = data.Rows("artifact").ToList();
                result.artifact = GameData.Int(found[random.Next(found.Count)], "id");
                result.artifactGrade = 1;
            }
            if (GameData.Str(row, "answerlist").Length > 0)
            {
                condition.isVote = 1;
                condition.voteId = a.NextId();
                a.votes[condition.voteId] = Now() + VoteOpenMs;
                result.ad = OfferVideo(a, row, condition.voteId, goods.gold);
            }

            a.player.honor += result.honor;
            a.player.evil += result.evil;
            result.title = RaiseTitle(a.player);
            Dictionary<int, int> items = team == null ? a.unclaimed.items : team.items;
            Dictionary<int, int> artifacts = team == null ? a.unclaimed.artifacts : team.artifacts;
            if (team == null)
                a.unclaimed.gold += goods.gold;
            else
                team.gold += goods.gold;
            // a team's heroes learn at sea, and the sea wears its ship down, more in greater events
            UserShip ship = team == null ? null : a.Ship(team.shipId);
            if (team != null)
            {
                result.exp = 10 * tier;
                team.exp += result.exp;
            }
            if (ship != null)
            {
                result.ship = -Math.Min(ship.hp, tier * random.Next(1, 6));
                ship.hp += result.ship;
            }
            foreach (var item in goods.items)
                items[item.Key] = items.GetValueOrDefault(item.Key) + item.Value;
            if (result.artifact != 0)
                artifacts[result.artifact] = result.artifactGrade;
            return new Event { issuedAt = Now(), type = EventType.CONDITION, condition = condition };
        }

        // the title the player's honor reaches by table title, with its refresh point gauge; the
        // new title's id, or 0 when it stays
        int RaiseTitle(UserPlayer p)
        {
            JsonObject reached = data.Rows("title").Where(r => int.Parse(GameData.Str(r, "honor")) <= p.honor).OrderBy(r => GameData.Int(r, "id")).LastOrDefault();
            if (reached == null || GameData.Int(reached, "id") <= p.title)
                return 0;
            p.title = GameData.Int(reached, "id");
            p.maxRp = GameData.Int(reached, "max_rp_value") + p.artifactMaxRp;
            return p.title;
        }

        // an RP potion fills the gauge; -3 no potion, -5 the gauge is full
        object BuyRp(Call c)
        {
            Account a = c.account;
            RechargeRp(a.player);
            if (a.ItemCount(61) == 0)
                return Fail(new Result(), -3);
            if (a.player.rp >= a.player.maxRp)
                return Fail(new Result(), -5);
            a.AddItem(61, -1);
            a.player.rp = a.player.maxRp;
            return new Result();
        }

        // the rewards the client claims, each no more than the timeline gave and not yet claimed,
        // or all of them (getAll); the teams back in port hand over their hold and their heroes
        // their experience
        object ClaimTimelineResult(Call c)
        {
            Account a = c.account;
            TimelineResult claim = c.Body<TimelineResult>();
            Goods owed = a.unclaimed;
            long gold = claim.getAll ? owed.gold : Math.Min(claim.goods.gold, owed.gold);
            a.player.gold += gold;
            owed.gold -= gold;
            foreach (int id in owed.items.Keys.ToList())
            {
                int count = claim.getAll ? owed.items[id] : Math.Min(claim.goods.items.GetValueOrDefault(id), owed.items[id]);
                a.AddItem(id, count);
                if ((owed.items[id] -= count) == 0)
                    owed.items.Remove(id);
            }
            foreach (int id in owed.artifacts.Keys.ToList())
            {
                if (claim.getAll || claim.goods.artifacts.ContainsKey(id))
                {
                    a.inventory.artifacts[id] = new Artifact { id = id, grade = owed.artifacts[id] };
                    owed.artifacts.Remove(id);
                }
            }

            TimelineResult reply = new TimelineResult();
            foreach (int id in a.returnedTeams.Where(id => claim.getAll || claim.sailedBackTeams.Contains(id)).ToList())
            {
                UserTeam team = a.Team(id);
                a.returnedTeams.Remove(id);
                reply.sailedBackTeams.Add(id);
                if (team == null)
                    continue;
                a.player.gold += team.gold;
                foreach (var item in team.items)
                    a.AddItem(item.Key, item.Value);
                foreach (var artifact in team.artifacts)
                    a.inventory.artifacts[artifact.Key] = new Artifact { id = artifact.Key, grade = artifact.Value };
                foreach (UserHero hero in team.heroIds.Select(a.Hero).Where(h => h != null))
                    GainExp(hero, team.exp);
                UpdateTeam(a, team);
                team.gold = 0;
                team.exp = 0;
                team.items.Clear();
                team.artifacts.Clear();
            }
            return reply;
        }

        // the answer to an open vote; -1 the vote is gone (closed, answered or never made)
        object Vote(Call c)
        {
            VoteParam vote = c.Body<VoteParam>();
            if (!c.account.votes.TryGetValue(vote.voteId, out long closes) || closes < Now())
                return Fail(new Int32Value(), -1);
            c.account.votes.Remove(vote.voteId);
            AnswerVideo(c.account, vote);
            return new Int32Value { value = vote.vote };
        }

        // a post of a timeline entry: type 0 costs 50,000 gold, type 1 (with a memo) a homing
        // pigeon too, type 2 (a great event, shared by itself) nothing; -1 no entry, -2 too little
        // gold, -3 no homing pigeon
        object SendWorld(Call c)
        {
            Account a = c.account;
            SendWorldTimelineParam param = c.Body<SendWorldTimelineParam>();
            if (param.timelineEvent == null || string.IsNullOrEmpty(param.timelineEvent.eventDesc))
                return Fail(new TimelineEvent(), -1);
            long cost = param.type == 2 ? 0 : PostCost;
            if (a.player.gold < cost)
                return Fail(new TimelineEvent(), -2);
            if (param.type == 1 && a.ItemCount(HomingPigeon) == 0)
                return Fail(new TimelineEvent(), -3);
            a.player.gold -= cost;
            if (param.type == 1)
                a.AddItem(HomingPigeon, -1);

            // the post's time is its key, one apart from every other
            TimelineEvent post = param.timelineEvent;
            post.issuedAt = Math.Max(Now(), world.Count == 0 ? 0 : world[0].post.issuedAt + 1);
            JsonObject desc = new JsonObject { ["memo"] = param.memo ?? "", ["ownerNick"] = a.user.nickName };
            post.customDesc = desc.ToJsonString();
            post.likes = new List<int>();
            string sender = (JsonNode.Parse(post.eventDesc) as JsonObject)?["sender"]?.ToString() ?? "";
            world.Insert(0, new WorldPost { owner = a, post = post, sender = sender });
            return post;
        }

        // count posts from the timestamp on, newest first (or, reversed, those after it, oldest
        // first)
        object GetWorld(Call c)
        {
            GetWorldTimelineParam param = c.Body<GetWorldTimelineParam>();
            IEnumerable<WorldPost> posts = param.reverse
                ? world.Where(w => w.post.issuedAt > param.timestamp).Reverse()
                : world.Where(w => w.post.issuedAt <= param.timestamp);
            return new TimelineEventList { events = posts.Take(param.count).Select(w => w.post).ToList() };
        }

        WorldPost FindPost(Call c)
        {
            long key = c.Body<Int64Value>().value;
            return world.FirstOrDefault(w => w.post.issuedAt == key);
        }

        // -1 the player liked it already, -2 no such post
        object Like(Call c)
        {
            WorldPost w = FindPost(c);
            if (w == null)
                return Fail(new TimelineEvent(), -2);
            if (w.post.likes.Contains(c.account.user.id))
                return Fail(new TimelineEvent(), -1);
            w.post.likes.Add(c.account.user.id);
            return w.post;
        }

        // the player's heroes in port against the post owner's crew, each side's power swayed by
        // its condition (0 worst to 4 best); a won attack takes a tenth of the owner's gold (at
        // most 10,000). Both hear of it in their next refresh. Below the third evil title an
        // attack takes an attack permit. -2 the post cannot be attacked (none, the player's own, a
        // message, attacked already, no permit), -3 no hero in port
        object AttackWorld(Call c)
        {
            Account a = c.account;
            WorldPost w = FindPost(c);
            bool permit = a.player.evil >= 50 || a.ItemCount(AttackPermit) > 0;
            if (w == null || w.owner == a || w.sender == "custom" || w.attacked || !permit)
                return Fail(new TimelineEvent(), -2);
            HashSet<int> atSea = new HashSet<int>(a.teams.Where(t => t.isSailing).SelectMany(t => t.heroIds));
            List<UserHero> free = a.heroes.Where(h => !atSea.Contains(h.id)).ToList();
            if (free.Count == 0)
                return Fail(new TimelineEvent(), -3);
            if (a.player.evil < 50)
                a.AddItem(AttackPermit, -1);

            int attackerCond = random.Next(5), ownerCond = random.Next(5);
            int attackerPower = free.Sum(h => h.bp), ownerPower = w.owner.heroes.Sum(h => h.bp);
            bool won = attackerPower * (8 + attackerCond) > ownerPower * (8 + ownerCond);
            long loot = won ? Math.Min(w.owner.player.gold / 10, 10000) : 0;
            w.owner.player.gold -= loot;
            a.unclaimed.gold += loot;
            w.attacked = true;

            JsonObject desc = JsonNode.Parse(w.post.customDesc).AsObject();
            desc["enemyNick"] = a.user.nickName;
            desc["ownerPower"] = ownerPower;
            desc["ownerCond"] = ownerCond;
            desc["enemyPower"] = attackerPower;
            desc["enemyCond"] = attackerCond;
            desc["battleStat"] = won ? "lose" : "win";
            w.post.customDesc = desc.ToJsonString();

            // each side's delivery tells it from its own side: 2 attack won, 3 attack lost, 4
            // defence held, 5 defence lost
            JsonObject mine = new JsonObject { ["ownerNick"] = a.user.nickName, ["ownerPower"] = attackerPower, ["ownerCond"] = attackerCond,
                ["enemyNick"] = w.owner.user.nickName, ["enemyPower"] = ownerPower, ["enemyCond"] = ownerCond };
            JsonObject theirs = new JsonObject { ["ownerNick"] = w.owner.user.nickName, ["ownerPower"] = ownerPower, ["ownerCond"] = ownerCond,
                ["enemyNick"] = a.user.nickName, ["enemyPower"] = attackerPower, ["enemyCond"] = attackerCond };
            Delivery attack = new Delivery { id = a.NextId(), type = won ? 2 : 3, description = mine.ToJsonString(), arriveAt = Now() };
            attack.product.gold = loot;
            a.pending.Add(new Event { issuedAt = Now(), type = EventType.DELIVERY, delivery = attack });
            Delivery defence = new Delivery { id = w.owner.NextId(), type = won ? 5 : 4, description = theirs.ToJsonString(), arriveAt = Now() };
            w.owner.pending.Add(new Event { issuedAt = Now(), type = EventType.DELIVERY, delivery = defence });
            return w.post;
        }
    }
}
