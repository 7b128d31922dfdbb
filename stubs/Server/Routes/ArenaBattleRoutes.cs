// The server stand-in's arena battles: the player's arena team, the opponents, the battle played
// from both teams' heroes, and the history with its replays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // a team of three; the battle clock runs 120 seconds; the points a battle moves; the
        // status a skill's strike leaves (a row of arena_battledescription)
        const int ArenaHeroes = 3;
        const int BattleSeconds = 120;
        const int WinPoints = 20, LossPoints = 10;
        const int Burn = 3;

        // a hero in a battle: its captain, its record, the hit points it has left, the burn it
        // suffers and for how many more turns, what it dealt and healed
        sealed class Fighter
        {
            public int team;
            public PvpHero hero;
            public int hp;
            public int burn;
            public int burnTurns;
            public int done;
        }

        // the captains whose teams others may meet, and every battle fought (its id is its place
        // in the list, from 1)
        readonly HashSet<Account> arenaRegistered = new HashSet<Account>();
        readonly List<PvpData> arenaBattles = new List<PvpData>();

        void RegisterArenaBattleRoutes()
        {
            Get("pvp/team", c => ArenaTeam(c.account));
            Post("pvp/register", c => { arenaRegistered.Add(c.account); return new BoolValue { value = true }; });
            Post("pvp/unregister", c => { arenaRegistered.Remove(c.account); return new BoolValue { value = true }; });
            // the client's match list answers one opponent as well
            Post("pvp/match/one", ArenaMatch);
            Post("pvp/match/list", ArenaMatch);
            Post("pvp/battle", ArenaBattle);
            Get("pvp/history/list/{}", ArenaHistoryList);
            Get("pvp/history/{}", ArenaHistory);
        }

        // the arena team: the captain's three strongest heroes (by their stats' sum) with their
        // stats and hit points (five times that sum), and the ship of the first battle team; it
        // goes by its captain's id
        PvpTeam ArenaTeam(Account a)
        {
            PvpTeam t = new PvpTeam { id = a.user.id, nick = a.user.nickName, isRegistered = arenaRegistered.Contains(a), symbolBgId = a.user.symbolBgId, symbolFgId = a.user.symbolFgId, tier = Record(a).tier };
            foreach (UserHero h in a.heroes.OrderByDescending(h => h.bp + h.tp + h.ep).Take(ArenaHeroes))
                t.heroes.Add(new PvpHero { id = h.id, dataId = h.dataId, bp = h.bp, tp = h.tp, ep = h.ep, skill = h.skill, level = h.level, hp = 5 * (h.bp + h.tp + h.ep) });
            t.hp = t.heroes.Sum(h => h.hp);
            UserTeam team = a.teams.FirstOrDefault(x => x.type == TeamBattle);
            UserShip ship = team == null ? null : a.Ship(team.shipId);
            if (ship != null)
                t.ship = new PvpShip { id = ship.id, dataId = ship.dataId };
            return t;
        }

        // the other registered captains whose teams are full, in the order they came
        List<Account> Opponents(Account a)
        {
            return accounts.Where(o => o != a && arenaRegistered.Contains(o) && ArenaTeam(o).heroes.Count == ArenaHeroes).ToList();
        }

        // why the captain may not fight: -1 not registered or the team not full, -3 no ticket left
        int ArenaRefusal(Account a)
        {
            if (!arenaRegistered.Contains(a) || ArenaTeam(a).heroes.Count != ArenaHeroes)
                return -1;
            return Record(a).ticket <= 0 ? -3 : 0;
        }

        // an opponent drawn from the others; -1, -3 as above, -2 nobody to meet
        object ArenaMatch(Call c)
        {
            int refusal = ArenaRefusal(c.account);
            List<Account> others = Opponents(c.account);
            if (refusal != 0 || others.Count == 0)
                return Fail(new PvpMatchInfo(), refusal != 0 ? refusal : -2);
            Account o = others[random.Next(others.Count)];
            PvpTeam t = ArenaTeam(o);
            PvpMatchInfo match = new PvpMatchInfo { id = o.user.id, ship = t.ship.dataId, nick = t.nick, tier = t.tier, score = o.pvp.score };
            match.power = t.heroes.Sum(h => h.bp + h.tp + h.ep + h.hp);
            match.heroes.AddRange(t.heroes.Select(h => h.dataId));
            return match;
        }

        // a battle with the opponent the body names, for a ticket (the first one of five taken
        // starts the hour to the next): the winner gains points, the loser loses some (not below
        // 0), both records count it, the challenger gets gold and honor (more for a win) and both
        // captains keep it in their history; -1, -3 as above, -2 no such opponent
        object ArenaBattle(Call c)
        {
            Account a = c.account;
            int target = c.Body<Int32Value>().value;
            Account o = Opponents(a).FirstOrDefault(x => x.user.id == target);
            int refusal = ArenaRefusal(a);
            if (refusal != 0 || o == null)
                return Fail(new PvpData(), refusal != 0 ? refusal : -2);
            PvpInfo mine = Record(a), theirs = Record(o);
            if (mine.ticket == MaxTickets)
                mine.lastTicketTime = Now();
            mine.ticket--;

            PvpData d = new PvpData { challengerId = a.user.id, opponentId = o.user.id, challengerTeam = ArenaTeam(a), opponentTeam = ArenaTeam(o) };
            // the heroes go by their places on the field: the opponent's 1-3, the challenger's 4-6
            for (int i = 0; i < ArenaHeroes; i++)
            {
                d.opponentTeam.heroes[i].id = i + 1;
                d.challengerTeam.heroes[i].id = i + 1 + ArenaHeroes;
            }
            Fight(d);

            bool won = d.winner == a.user.id;
            PvpInfo winner = won ? mine : theirs, loser = won ? theirs : mine;
            d.winnerIncPoint = WinPoints;
            d.loserDecPoint = Math.Min(LossPoints, loser.score);
            winner.score += d.winnerIncPoint;
            loser.score -= d.loserDecPoint;
            winner.cntWin++;
            mine.cntBattle++;
            theirs.cntBattle++;
            d.rewardGold = won ? 1000 : 300;
            d.rewardHonor = won ? 10 : 3;
            a.player.gold += d.rewardGold;
            a.player.honor += d.rewardHonor;
            RaiseTitle(a.player);
            arenaBattles.Add(d);
            return d;
        }

        // the battle, second by second from the clock's top: the heroes act in turn by place (the
        // challenger's first). A burning hero takes its burn first. A hero strikes a living foe at
        // random with its bp, or on one turn in three uses its skill where the battle table
        // describes it: a heal (skill type 1, or 7 that restores) gives the weakest ally the
        // skill's value in percent of its hit points, a multiple strike (type 3) strikes value
        // times, any other strikes with the hero's best stat and sets the foe burning for two
        // turns. It ends when a side is down or the clock runs out (then the greater share of hit
        // points left wins, the opponent on a tie); the MVP is the winner's hero that dealt and
        // healed most.
        void Fight(PvpData d)
        {
            List<Fighter> all = new List<Fighter>();
            for (int i = 0; i < ArenaHeroes; i++)
            {
                foreach (PvpTeam team in new[] { d.challengerTeam, d.opponentTeam })
                    all.Add(new Fighter { team = team.id, hero = team.heroes[i], hp = team.heroes[i].hp });
            }
            List<PvpAction> progress = d.progress.progress;
            int clock = BattleSeconds;
            for (int turn = 0; clock > 1 && Standing(all, d.challengerId) > 0 && Standing(all, d.opponentId) > 0; turn++)
            {
                Fighter f = all[turn % all.Count];
                if (f.hp <= 0)
                    continue;
                clock--;
                if (f.burnTurns > 0)
                {
                    f.hp -= f.burn;
                    PvpAction tick = new PvpAction { remainTime = clock, team = f.team, hero = f.hero.id, effectDamage = new PvpEffectDamage { id = Burn } };
                    tick.effectDamage.damages.Add(new PvpDamage { value = f.burn });
                    // the last turn of it puts the fire out
                    if (--f.burnTurns == 0)
                        tick.statusEffect = new PvpStatusEffect { targetTeam = f.team, targetHero = f.hero.id, id = Burn };
                    progress.Add(tick);
                    if (f.hp <= 0)
                        continue;
                }
                List<Fighter> foes = all.Where(x => x.team != f.team && x.hp > 0).ToList();
                List<Fighter> hurt = all.Where(x => x.team == f.team && x.hp > 0 && x.hp < x.hero.hp).ToList();
                Fighter foe = foes[random.Next(foes.Count)];
                PvpAction act = new PvpAction { remainTime = clock, team = f.team, hero = f.hero.id };
                progress.Add(act);
                JsonObject skill = data.Row("skill", "id", f.hero.skill);
                bool described = data.Rows("arena_battledescription").Any(r => GameData.Str(r, "type") == "skill" && GameData.Int(r, "id") == f.hero.skill);
                int kind = skill == null ? 0 : GameData.Int(skill, "type"), value = skill == null ? 0 : GameData.Int(skill, "value");
                bool heal = kind == 1 || kind == 7;
                if (!described || random.Next(3) != 0 || (heal && hurt.Count == 0))
                {
                    act.attack = new PvpAttack { targetTeam = foe.team, targetHero = foe.hero.id };
                    act.attack.damages.Add(Strike(f, foe, f.hero.bp));
                    continue;
                }
                act.skill = new PvpSkill { id = f.hero.skill, targetTeam = foe.team, targetHero = foe.hero.id };
                if (heal)
                {
                    Fighter weakest = hurt.OrderBy(x => x.hp / (float)x.hero.hp).First();
                    int gain = Math.Min(weakest.hero.hp - weakest.hp, Math.Max(1, weakest.hero.hp * value / 100));
                    weakest.hp += gain;
                    f.done += gain;
                    act.skill.targetTeam = weakest.team;
                    act.skill.targetHero = weakest.hero.id;
                    act.skill.damages.Add(new PvpDamage { value = gain, type = PvpDamage.DamageType.HEAL });
                }
                else if (kind == 3)
                {
                    for (int i = 0; i < value; i++)
                        act.skill.damages.Add(Strike(f, foe, f.hero.bp));
                }
                else
                {
                    PvpDamage hit = Strike(f, foe, Math.Max(f.hero.bp, Math.Max(f.hero.tp, f.hero.ep)));
                    act.skill.damages.Add(hit);
                    if (hit.type == PvpDamage.DamageType.DODGE || foe.hp <= 0 || foe.burnTurns > 0)
                        continue;
                    foe.burn = Math.Max(1, hit.value / 10);
                    foe.burnTurns = 2;
                    PvpStatusEffect fire = new PvpStatusEffect { targetTeam = foe.team, targetHero = foe.hero.id, id = Burn, remain = foe.burnTurns };
                    fire.args.Add(foe.burnTurns);
                    progress.Add(new PvpAction { remainTime = clock, team = foe.team, hero = foe.hero.id, statusEffect = fire });
                }
            }

            int challengerLeft = Standing(all, d.challengerId), opponentLeft = Standing(all, d.opponentId);
            float challengerShare = challengerLeft / (float)d.challengerTeam.hp, opponentShare = opponentLeft / (float)d.opponentTeam.hp;
            d.winner = opponentLeft == 0 || (challengerLeft > 0 && challengerShare > opponentShare) ? d.challengerId : d.opponentId;
            d.progress.winner = d.winner;
            d.mvp = all.Where(x => x.team == d.winner).OrderByDescending(x => x.done).First().hero.id;
        }

        // the hit points a side has left
        static int Standing(List<Fighter> all, int team)
        {
            return all.Where(x => x.team == team).Sum(x => Math.Max(0, x.hp));
        }

        // one blow of the power and up to half again: missed when the foe dodges (half its ep in
        // percent, at most half the time), doubled on a critical (half the striker's tp in percent,
        // at most half the time)
        PvpDamage Strike(Fighter f, Fighter foe, int power)
        {
            if (random.Next(100) < Math.Min(50, foe.hero.ep / 2))
                return new PvpDamage { type = PvpDamage.DamageType.DODGE };
            PvpDamage hit = new PvpDamage { value = power + random.Next(power / 2 + 1) };
            if (random.Next(100) < Math.Min(50, f.hero.tp / 2))
            {
                hit.value *= 2;
                hit.type = PvpDamage.DamageType.CRITICAL;
            }
            foe.hp -= hit.value;
            f.done += hit.value;
            return hit;
        }

        static bool Fought(Account a, PvpData d)
        {
            return d.challengerId == a.user.id || d.opponentId == a.user.id;
        }

        // the captain's battles, newest first: those before the id given (0: from the newest),
        // twenty at most, each with its MVP's hero and level
        object ArenaHistoryList(Call c)
        {
            int before = int.Parse(c.args[0]);
            PvpHistoryList list = new PvpHistoryList();
            for (int id = before > 0 ? Math.Min(before - 1, arenaBattles.Count) : arenaBattles.Count; id >= 1 && list.histories.Count < 20; id--)
            {
                PvpData d = arenaBattles[id - 1];
                if (!Fought(c.account, d))
                    continue;
                PvpHero mvp = d.challengerTeam.heroes.Concat(d.opponentTeam.heroes).First(h => h.id == d.mvp);
                list.histories.Add(new PvpHistory
                {
                    id = id, challengerId = d.challengerId, challengerNick = d.challengerTeam.nick, opponentId = d.opponentId, opponentNick = d.opponentTeam.nick,
                    winner = d.winner, mvpid = mvp.dataId, mvpLvel = mvp.level,
                    challengersymbolBgId = d.challengerTeam.symbolBgId, challengersymbolFgId = d.challengerTeam.symbolFgId,
                    opponentsymbolBgId = d.opponentTeam.symbolBgId, opponentsymbolFgId = d.opponentTeam.symbolFgId,
                });
            }
            return list;
        }

        // a battle of the captain's as it was played, to replay; -1 no such battle of the captain's
        object ArenaHistory(Call c)
        {
            int id = int.Parse(c.args[0]);
            if (id < 1 || id > arenaBattles.Count || !Fought(c.account, arenaBattles[id - 1]))
                return Fail(new PvpData(), -1);
            return arenaBattles[id - 1];
        }
    }
}
