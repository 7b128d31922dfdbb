// The server stand-in's heroes' training: levels from training manuals, a named hero's tier up
// with a medal, a new skill for a ticket and gold, and a tier 5 hero's option slots rolled anew
// with the option scrolls.
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // a training manual gives 100 experience; a medal (42..45) is item 41 + the hero's tier;
        // a skill change costs a ticket and 100,000 gold; the option slots open at grade 30, 60
        // and 99 of a tier 5 hero, their options of hero_option grade 1, 2 and 3 (the id's
        // hundreds)
        const int TrainingManual = 41, ManualExp = 100, SkillTicket = 40, OptionScroll = 71, ValueScroll = 72;
        const long SkillChangeGold = 100000;
        const int ResultHeroAtSea = -2613;
        static readonly int[] SlotGrades = { 30, 60, 99 };

        void RegisterTrainingRoutes()
        {
            Post("hero/training", Train);
            Post("hero/tier_up", TierUp);
            Post("hero/skill_change", ChangeSkill);
            Post("hero/change_grade_option", c => ChangeOption(c, false));
            Post("hero/change_grade_option_value", c => ChangeOption(c, true));
        }

        // the hero_named row of a named hero, or null
        JsonObject NamedRow(UserHero hero)
        {
            return hero.isUnnamed ? null : data.Row("hero_named", "id", hero.dataId);
        }

        // a named hero's max level is its row's, an unnamed one's 10 + 20 per tier
        int MaxLevel(UserHero hero)
        {
            JsonObject row = NamedRow(hero);
            return row == null ? 10 + 20 * hero.tier : GameData.Int(row, "max_lv");
        }

        // the experience the hero's level takes, by its row's exp_type (an unnamed hero's is
        // type_100); 0 past the exp table
        int NeedExp(UserHero hero)
        {
            JsonObject row = NamedRow(hero);
            JsonObject level = data.Row("exp", "lv", hero.level);
            return level == null ? 0 : GameData.Int(level, row == null ? "type_100" : GameData.Str(row, "exp_type"));
        }

        // experience for the hero: each level reached adds the row's stat rises (1 each for an
        // unnamed hero); what passes the max level is lost
        void GainExp(UserHero hero, int exp)
        {
            JsonObject row = NamedRow(hero);
            hero.exp += exp;
            while (hero.level < MaxLevel(hero) && NeedExp(hero) > 0 && hero.exp >= NeedExp(hero))
            {
                hero.exp -= NeedExp(hero);
                hero.level++;
                hero.bp += row == null ? 1 : GameData.Int(row, "str_add");
                hero.tp += row == null ? 1 : GameData.Int(row, "int_add");
                hero.ep += row == null ? 1 : GameData.Int(row, "luck_add");
            }
            if (hero.level >= MaxLevel(hero))
                hero.exp = 0;
        }

        // manuals spent for experience; -1 no such hero or not manuals, -2 too few manuals, -3
        // the hero is at its max level
        object Train(Call c)
        {
            Account a = c.account;
            TrainingParam train = c.Body<TrainingParam>();
            UserHero hero = a.Hero(train.heroId);
            if (hero == null || train.itemId != TrainingManual || train.itemCnt < 1)
                return Fail(new Int32Value(), -1);
            if (a.ItemCount(TrainingManual) < train.itemCnt)
                return Fail(new Int32Value(), -2);
            if (hero.level >= MaxLevel(hero))
                return Fail(new Int32Value(), -3);
            a.AddItem(TrainingManual, -train.itemCnt);
            GainExp(hero, train.itemCnt * ManualExp);
            UpdateHeroTeam(a, hero);
            return new Int32Value { value = hero.id };
        }

        // a named hero at its max level below tier 5 spends the medal of its tier: one tier up
        // (and its cost), and it climbs again from level 1 with its stats kept; -1 no such hero,
        // -2 tier 5 already, -3 an unnamed hero, -4 below its max level, -5 no medal
        object TierUp(Call c)
        {
            Account a = c.account;
            UserHero hero = a.Hero(c.Body<Int32Value>().value);
            if (hero == null)
                return Fail(new Int32Value(), -1);
            if (hero.tier >= 5)
                return Fail(new Int32Value(), -2);
            if (NamedRow(hero) == null)
                return Fail(new Int32Value(), -3);
            if (hero.level < MaxLevel(hero))
                return Fail(new Int32Value(), -4);
            int medal = TrainingManual + hero.tier;
            if (a.ItemCount(medal) < 1)
                return Fail(new Int32Value(), -5);
            a.AddItem(medal, -1);
            hero.tier++;
            hero.cost = hero.tier;
            hero.level = 1;
            hero.exp = 0;
            UpdateHeroTeam(a, hero);
            return new Int32Value { value = hero.id };
        }

        // a named hero (not a bard, 901..903) gets another skill of the table, of its tier or
        // lower, for a ticket and the gold; -1 no such hero, unnamed or a bard, -3 no ticket, -2
        // too little gold
        object ChangeSkill(Call c)
        {
            Account a = c.account;
            UserHero hero = a.Hero(c.Body<Int32Value>().value);
            if (hero == null || NamedRow(hero) == null || (hero.dataId >= 901 && hero.dataId <= 903))
                return Fail(new Int32Value(), -1);
            if (a.ItemCount(SkillTicket) < 1)
                return Fail(new Int32Value(), -3);
            if (a.player.gold < SkillChangeGold)
                return Fail(new Int32Value(), -2);
            int[] skills = data.Rows("skill").Where(r => GameData.Int(r, "tier") <= hero.tier).Select(r => GameData.Int(r, "id")).Where(id => id != hero.skill).ToArray();
            if (skills.Length == 0)
                return Fail(new Int32Value(), -1);
            a.AddItem(SkillTicket, -1);
            a.player.gold -= SkillChangeGold;
            hero.skill = skills[random.Next(skills.Length)];
            return new Int32Value { value = hero.id };
        }

        // an option slot of a tier 5 hero in port (an entry of its gradOptions, id 0 while empty),
        // open at the hero's grade, rolls a new option of its grade for an option change scroll,
        // or (value) a new value of its option for a value scroll, drawn in the option's min_max;
        // -1 no such hero, a closed slot or (value) no option in it, -2 no scroll, -2613 the hero
        // is at sea
        object ChangeOption(Call c, bool value)
        {
            Account a = c.account;
            HeroChangeGradeOption change = c.Body<HeroChangeGradeOption>();
            UserHero hero = a.Hero(change.id);
            if (hero == null)
                return Fail(new HeroChangeGradeOptionResult(), -1);
            UserTeam team = a.Team(hero.teamId);
            if (team != null && !InPort(team))
                return Fail(new HeroChangeGradeOptionResult(), ResultHeroAtSea);
            HeroGradeOption option = hero.gradOptions.options.ElementAtOrDefault(change.slot);
            if (hero.tier < 5 || option == null || change.slot >= SlotGrades.Length || hero.grade < SlotGrades[change.slot])
                return Fail(new HeroChangeGradeOptionResult(), -1);
            JsonObject row = data.Row("hero_option", "id", option.id);
            if (value && row == null)
                return Fail(new HeroChangeGradeOptionResult(), -1);
            if (a.ItemCount(value ? ValueScroll : OptionScroll) < 1)
                return Fail(new HeroChangeGradeOptionResult(), -2);
            if (!value)
            {
                JsonObject[] rows = data.Rows("hero_option").Where(r => GameData.Int(r, "id") / 100 == change.slot + 1).ToArray();
                row = rows[random.Next(rows.Length)];
                option.id = GameData.Int(row, "id");
            }
            a.AddItem(value ? ValueScroll : OptionScroll, -1);
            int[] range = GameData.Str(row, "min_max").Split('~').Select(s => int.Parse(s.Trim())).ToArray();
            option.value = random.Next(range[0], range[1] + 1);
            return new HeroChangeGradeOptionResult { id = hero.id, option = new HeroChangeGradeOption { id = option.id, slot = change.slot } };
        }

        // the sums of the hero's team, if it is in one
        void UpdateHeroTeam(Account a, UserHero hero)
        {
            UserTeam team = a.Team(hero.teamId);
            if (team != null)
                UpdateTeam(a, team);
        }
    }
}
