// The server stand-in's exploration dungeon: a board of fields from the start to the goal, walked
// by dice rolls that cost the team's stamina; each field the team lands on acts (stamina, a find,
// a trap), the goal opens a reward chest, and a team out of stamina goes home with its finds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class Dungeon
    {
        // the traps a shield skill still blocks, and that skill's place in the skill list
        public int shields, shieldIndex;
    }

    public sealed partial class GameServer
    {
        // the exploration states: before the first roll, rolling, at the goal with the chest to
        // pick, out of stamina, the chest opened
        const int ExploreReady = 0, ExploreRolling = 1, ExploreGoal = 2, ExploreSpent = 3, ExploreOpened = 4;
        // field types: stamina, a find, a trap (1 back to the start, 2 back three, 3 ahead three,
        // 4 half the stamina), a rare find; the start and the goal
        const int FieldStamina = 1, FieldFind = 2, FieldTrap = 3, FieldJackpot = 4, FieldStart = 0, FieldGoal = -1;
        // skill types of exploration besides food (7, stamina back): a shield against traps, a rush
        // ahead
        const int SkillShield = 8, SkillRush = 9;
        // a skill the client cannot use now (no uses left, or the team rolls no more)
        const int SkillRefused = -22;

        // what each field of adv_exploration_field does (the table holds only names and icons): its
        // type and value by id (springs and swamps, a crate of planks, whirlpool, quicksand,
        // tailwind, ambush, buried treasure)
        static readonly Dictionary<int, (int type, int value)> FieldEffects = new Dictionary<int, (int, int)>
        {
            [1] = (FieldStamina, 5), [2] = (FieldStamina, -5), [3] = (FieldFind, 700), [4] = (FieldTrap, 1),
            [5] = (FieldTrap, 2), [6] = (FieldTrap, 3), [7] = (FieldTrap, 4), [8] = (FieldJackpot, 308)
        };
        // what the chest at the goal may hold (item ids), by the room's level
        static readonly int[][] ChestRewards = { new[] { 1, 304, 201 }, new[] { 2, 308, 205 }, new[] { 3, 405, 308 } };

        // the board: the start, 8 fields more than 4 a level drawn from adv_exploration_field, the
        // goal; stamina is the team's EP
        void StartExploration(Account a, Dungeon d)
        {
            AdventureExplorationData e = new AdventureExplorationData { ep = d.team.ep };
            List<JsonObject> fields = data.Rows("adv_exploration_field").ToList();
            e.map.Add(new AdventureExplorationField { type = FieldStart });
            for (int i = 0; i < 8 + 4 * (d.shown.gate % 10); i++)
            {
                int id = GameData.Int(fields[random.Next(fields.Count)], "id");
                (int type, int value) effect = FieldEffects.GetValueOrDefault(id);
                e.map.Add(new AdventureExplorationField { type = effect.type, id = id, value = effect.value });
            }
            e.map.Add(new AdventureExplorationField { type = FieldGoal });
            d.shown.data.exploration = e;
            d.shown.maxStack = d.shown.curStack = d.team.ep;
        }

        // command 0 rolls (or, out of stamina or with the chest opened, goes home), 1-3 opens the
        // chest at the goal, 1000/1001 use a skill; -1 a command the state does not take
        AdventureResult RollExploration(Account a, Dungeon d, AdventureRoll roll)
        {
            int state = d.shown.data.state;
            if (roll.command == 1000 || roll.command == 1001)
                return ExplorationSkill(d, roll.args.Count > 0 ? roll.args[0] : -1);
            if (roll.command == 0 && (state == ExploreReady || state == ExploreRolling))
                return ExplorationMove(d, random.Next(1, 7), null);
            if (roll.command >= 1 && roll.command <= 3 && state == ExploreGoal)
                return OpenChest(d);
            if (roll.command == 0 && (state == ExploreSpent || state == ExploreOpened))
                return new AdventureResult { state = state, nextState = DungeonOver };
            return Fail(new AdventureResult(), -1);
        }

        // the team walks steps ahead, no farther than the goal (a roll costs a stamina each field
        // walked; a rush is free), and the field it stops on acts; a shield blocks a trap the team
        // rolls onto
        AdventureResult ExplorationMove(Dungeon d, int steps, GeneralSkillResult rush)
        {
            AdventureExplorationData e = d.shown.data.exploration;
            int goal = e.map.Count - 1, from = e.position;
            e.position = Math.Min(goal, e.position + steps);
            AdventureExplorationField field = e.map[e.position];
            AdventureResult result = new AdventureResult { state = ExploreRolling, generalSkillResult = rush };
            result.exploration = new AdventureExplorationResult { dice = rush == null ? steps : 0, field = field };
            if (rush == null)
                d.shown.curStack -= e.position - from;
            if (rush == null && d.shields > 0 && field.type == FieldTrap && field.value != 3)
            {
                d.shields--;
                SkillStatus shield = d.shown.data.skillsStatus[d.shieldIndex];
                shield.isActive = d.shields > 0;
                result.generalSkillResult = new GeneralSkillResult { skill = shield.id, index = d.shieldIndex, remain = d.shields };
            }
            else if (field.type == FieldStamina)
                d.shown.curStack = Math.Min(d.shown.maxStack, d.shown.curStack + field.value);
            else if (field.type == FieldFind || field.type == FieldJackpot)
                AddGoods(d.shown.result, new Goods { items = { [field.value] = 1 } });
            else if (field.type == FieldTrap && field.value == 1)
                e.position = 0;
            else if (field.type == FieldTrap && field.value == 2)
                e.position = Math.Max(0, e.position - 3);
            else if (field.type == FieldTrap && field.value == 3)
                e.position = Math.Min(goal, e.position + 3);
            else if (field.type == FieldTrap && field.value == 4)
                d.shown.curStack /= 2;
            d.shown.curStack = Math.Max(0, d.shown.curStack);
            result.exploration.position = e.position;
            result.exploration.curStack = d.shown.curStack;
            d.won = e.position == goal;
            result.nextState = d.won ? ExploreGoal : d.shown.curStack <= 0 ? ExploreSpent : ExploreRolling;
            return result;
        }

        // the chest at the goal: one of the room level's rewards, drawn at random
        AdventureResult OpenChest(Dungeon d)
        {
            int[] rewards = ChestRewards[d.shown.gate % 10 - 1];
            int item = rewards[random.Next(rewards.Length)];
            AddGoods(d.shown.result, new Goods { items = { [item] = 1 } });
            AdventureResult result = new AdventureResult { state = ExploreGoal, nextState = ExploreOpened };
            result.exploration = new AdventureExplorationResult { finalResult = item, position = d.shown.data.exploration.position, curStack = d.shown.curStack };
            return result;
        }

        // a skill of the team's list, while the team rolls: food gives stamina back (value), a
        // shield stands ready for the next traps (value), a rush moves ahead (value); -22 no uses
        // left, or the team rolls no more
        AdventureResult ExplorationSkill(Dungeon d, int index)
        {
            List<SkillStatus> skills = d.shown.data.skillsStatus;
            int state = d.shown.data.state;
            if (index < 0 || index >= skills.Count || skills[index].remain <= 0 || (state != ExploreReady && state != ExploreRolling))
                return Fail(new AdventureResult(), SkillRefused);
            SkillStatus skill = skills[index];
            int value = GameData.Int(data.Row("skill", "id", skill.id), "value");
            skill.remain--;
            GeneralSkillResult used = new GeneralSkillResult { skill = skill.id, index = index, remain = skill.remain, value = value };
            if (skill.type == SkillRush)
            {
                AdventureResult moved = ExplorationMove(d, value, used);
                moved.activatedSkillIndex = -1;
                return moved;
            }
            AdventureResult result = new AdventureResult { state = ExploreReady, nextState = state, activatedSkillIndex = -1 };
            if (skill.type == SkillShield)
            {
                d.shields = value;
                d.shieldIndex = index;
                skill.isActive = true;
                result.activatedSkillIndex = index;
                return result;
            }
            d.shown.curStack = Math.Min(d.shown.maxStack, d.shown.curStack + value);
            result.generalSkillResult = used;
            result.exploration = new AdventureExplorationResult { position = d.shown.data.exploration.position, curStack = d.shown.curStack };
            return result;
        }
    }
}
