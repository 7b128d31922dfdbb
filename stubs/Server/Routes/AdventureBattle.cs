// The server stand-in's battle dungeon: the room's monsters one by one and then its boss, fought
// with dice; the team's health is its ship's. Each fallen monster drops its item into the haul; the
// fallen boss leaves three cards of the room's reward, one of them maybe the jackpot. The team's
// battle skills heal it, throw back part of a counter, or strike several times.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    // the battle's regular monsters still to come, and the card that holds the jackpot (-1 none)
    public sealed partial class Dungeon
    {
        public List<int> monsters;
        public int jackpotCard = -1;
    }

    public sealed partial class GameServer
    {
        // the battle's states as the client names them (ADVENTURE_STATE): begun, a monster
        // fought, the boss fought, a monster fallen (BATTLE_BOSS), the boss fallen (BATTLE_SKILL),
        // the cards, the team fallen, the card shown
        const int BattleBegin = 0, BattleMonster = 1, BattleBoss = 2, BattleMonsterDown = 3, BattleBossDown = 4,
            BattleCards = 5, BattleLost = 6, BattleCardShown = 7;
        // the battle skills' types (skill table, adv_type 1) and the answer to a skill not usable
        const int SkillHeal = 1, SkillReflect = 2, SkillMultiAttack = 3, SkillNotUsable = -22;

        // the team's bp and its ship's health; as many monsters as the room's spawn names, each
        // drawn from it by the boundary weights
        void StartBattle(Account a, Dungeon d)
        {
            AdventureBattleData battle = d.shown.data.battle = new AdventureBattleData { bp = d.team.bp };
            UserShip ship = a.Ship(d.team.shipId);
            d.shown.maxStack = ship?.maxHp ?? 0;
            d.shown.curStack = ship?.hp ?? 0;
            int[] spawn = BattleInts(d.room, "spawn"), weights = BattleInts(d.room, "boundary");
            d.monsters = spawn.Select(_ => spawn[BattleDraw(weights)]).ToList();
            battle.maxMonsterCount = battle.monsterCount = d.monsters.Count;
        }

        // a roll by state: 0 meets the next monster or the boss, strikes in a fight, draws the
        // cards, or leaves; 1-3 takes a card (0 none); 1000/1001 use a skill; -1 anything else
        AdventureResult RollBattle(Account a, Dungeon d, AdventureRoll roll)
        {
            int state = d.shown.data.state;
            if (roll.command == 1000 || roll.command == 1001)
                return UseBattleSkill(d, roll);
            if (state == BattleCards && roll.command >= 0 && roll.command <= 3)
                return TakeCard(d, roll.command);
            if (roll.command != 0 || state == BattleCards)
                return Fail(new AdventureResult(), -1);
            AdventureResult result = new AdventureResult { state = state, battle = new AdventureBattleResult { playerHp = d.shown.curStack } };
            if (state == BattleBegin || state == BattleMonsterDown)
                Encounter(d, result);
            else if (state == BattleMonster || state == BattleBoss)
            {
                Strike(d, result);
                if (result.nextState == BattleLost)
                    FallTeam(a, d.team);
            }
            else if (state == BattleBossDown)
                DrawCards(d, result);
            else
                result.nextState = DungeonOver;
            return result;
        }

        // the next monster at full health, else the boss
        void Encounter(Dungeon d, AdventureResult result)
        {
            AdventureBattleData battle = d.shown.data.battle;
            bool boss = d.monsters.Count == 0;
            result.nextState = boss ? BattleBoss : BattleMonster;
            battle.monsterId = boss ? GameData.Int(d.room, "boss") : d.monsters[0];
            if (!boss)
                d.monsters.RemoveAt(0);
            battle.monsterHp = long.Parse(GameData.Str(data.Row("adv_battle_monster", "id", battle.monsterId), "hp"));
            result.battle.monster = battle.monsterId;
            result.battle.monsterHp = battle.monsterHp;
        }

        // one exchange: a die of the monster's min_dice or more strikes for bp times the die, a
        // lower one lets the monster strike back for its power times a draw between min_power and
        // max_power; either blow misses by the monster's dodge. An armed multi-attack strikes its
        // value's times, an armed reflection throws its value's percent of a counter back. A fallen
        // monster drops its item into the haul.
        void Strike(Dungeon d, AdventureResult result)
        {
            AdventureBattleData battle = d.shown.data.battle;
            AdventureBattleResult r = result.battle;
            JsonObject monster = data.Row("adv_battle_monster", "id", battle.monsterId);
            r.monster = battle.monsterId;
            r.dice = random.Next(1, 7);
            r.isAttack = r.dice >= GameData.Int(monster, "min_dice");
            r.isDodge = random.NextDouble() < GameData.Float(monster, "dodge");
            if (r.isAttack)
            {
                r.damage = battle.bp * r.dice;
                if (!r.isDodge)
                {
                    result.generalSkillResult = FireBattleSkill(d, SkillMultiAttack);
                    if (result.generalSkillResult != null)
                        result.generalSkillResult.value *= r.damage;
                    battle.monsterHp -= result.generalSkillResult?.value ?? r.damage;
                }
            }
            else
            {
                double power = GameData.Float(monster, "min_power") + random.NextDouble() * (GameData.Float(monster, "max_power") - GameData.Float(monster, "min_power"));
                r.damage = (int)(long.Parse(GameData.Str(monster, "power")) * power);
                if (!r.isDodge)
                {
                    d.shown.curStack = Math.Max(0, d.shown.curStack - r.damage);
                    result.generalSkillResult = FireBattleSkill(d, SkillReflect);
                    if (result.generalSkillResult != null)
                    {
                        result.generalSkillResult.value = r.damage * result.generalSkillResult.value / 100;
                        battle.monsterHp -= result.generalSkillResult.value;
                    }
                }
            }
            battle.monsterHp = Math.Max(0, battle.monsterHp);
            r.monsterHp = battle.monsterHp;
            r.playerHp = d.shown.curStack;
            bool boss = result.state == BattleBoss;
            if (d.shown.curStack <= 0)
                result.nextState = BattleLost;
            else if (battle.monsterHp > 0)
                result.nextState = result.state;
            else
            {
                result.nextState = boss ? BattleBossDown : BattleMonsterDown;
                r.resultItem = GameData.Int(monster, "result");
                AddGoods(d.shown.result, new Goods { items = { [r.resultItem] = 1 } });
                if (!boss)
                    battle.monsterCount--;
            }
        }

        // the armed skill of that type goes off, if any: its use is spent
        GeneralSkillResult FireBattleSkill(Dungeon d, int type)
        {
            int index = d.shown.data.skillsStatus.FindIndex(s => s.isActive && s.type == type && s.remain > 0);
            return index < 0 ? null : SpendSkill(d, index);
        }

        // a use of the team's skill spent: what the client is told, with the skill's value
        GeneralSkillResult SpendSkill(Dungeon d, int index)
        {
            SkillStatus skill = d.shown.data.skillsStatus[index];
            skill.remain--;
            skill.isActive = false;
            skill.used = true;
            return new GeneralSkillResult { skill = skill.id, index = index, remain = skill.remain, value = GameData.Int(data.Row("skill", "id", skill.id), "value") };
        }

        // the boss fallen: the reward is drawn from the room's result by result_boundary; each card
        // holds jackpot_boundary's first count, and by the room's jackpot chance one card the
        // second
        void DrawCards(Dungeon d, AdventureResult result)
        {
            AdventureBattleData battle = d.shown.data.battle;
            int[] items = BattleInts(d.room, "result"), counts = BattleInts(d.room, "jackpot_boundary");
            battle.finalResult = items[BattleDraw(BattleInts(d.room, "result_boundary"))];
            d.jackpotCard = random.NextDouble() < GameData.Float(d.room, "jackpot") ? random.Next(3) : -1;
            battle.finalResultChoice = Enumerable.Range(0, 3).Select(i => i == d.jackpotCard ? counts[1] : counts[0]).ToList();
            battle.isJackpot = d.jackpotCard >= 0;
            result.nextState = BattleCards;
            result.battle.resultItem = battle.finalResult;
            result.battle.isJackpot = battle.isJackpot;
        }

        // the card taken (1-3) goes into the haul and wins the battle; 0 leaves without one
        AdventureResult TakeCard(Dungeon d, int card)
        {
            AdventureBattleData battle = d.shown.data.battle;
            AdventureBattleResult r = new AdventureBattleResult { resultItem = battle.finalResult, playerHp = d.shown.curStack };
            if (card > 0)
            {
                r.finalItemCnt = battle.finalResultChoice[card - 1];
                r.isJackpot = card - 1 == d.jackpotCard;
                AddGoods(d.shown.result, new Goods { items = { [r.resultItem] = r.finalItemCnt } });
                d.won = true;
            }
            return new AdventureResult { state = BattleCards, nextState = BattleCardShown, battle = r };
        }

        // a skill of the team by its button's index, in a fight: 1000 arms it (a heal is then
        // applied by 1001: its value percent of the ship's health); -22 no uses left, not armed,
        // or no fight
        AdventureResult UseBattleSkill(Dungeon d, AdventureRoll roll)
        {
            int state = d.shown.data.state, index = roll.args.Count > 0 ? roll.args[0] : -1;
            SkillStatus skill = index >= 0 && index < d.shown.data.skillsStatus.Count ? d.shown.data.skillsStatus[index] : null;
            bool manual = roll.command == 1001;
            if (skill == null || skill.remain <= 0 || (state != BattleMonster && state != BattleBoss) || skill.isActive != manual || (manual && skill.type != SkillHeal))
                return Fail(new AdventureResult(), SkillNotUsable);
            AdventureBattleData battle = d.shown.data.battle;
            AdventureResult result = new AdventureResult { state = state, nextState = state, activatedSkillIndex = -1 };
            result.battle = new AdventureBattleResult { monster = battle.monsterId, monsterHp = battle.monsterHp };
            if (!manual)
            {
                skill.isActive = true;
                result.activatedSkillIndex = index;
            }
            else
            {
                long before = d.shown.curStack;
                result.generalSkillResult = SpendSkill(d, index);
                d.shown.curStack = Math.Min(d.shown.maxStack, before + d.shown.maxStack * result.generalSkillResult.value / 100);
                result.generalSkillResult.value = (int)(d.shown.curStack - before);
            }
            result.battle.playerHp = d.shown.curStack;
            return result;
        }

        // a column of "a|b|c" numbers
        static int[] BattleInts(JsonObject row, string key)
        {
            return GameData.Str(row, key).Split('|', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }

        // an index drawn by these weights
        int BattleDraw(int[] weights)
        {
            int draw = random.Next(Math.Max(1, weights.Sum()));
            int index = 0;
            while (index < weights.Length - 1 && (draw -= weights[index]) >= 0)
                index++;
            return index;
        }
    }
}
