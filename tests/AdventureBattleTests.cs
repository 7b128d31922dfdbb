/*
 * Each test boots a new game with its own server, whose data a prepare callback edits first
 * (battle monster rows, hero skills), then signs in, finishes the tutorial only if it is running,
 * and enters dungeon 0. It drives the client with Game.Do command strings ("tap" a path, "click" a
 * Type.Method with an argument, "wait") and checks the text that Game.Screen dumps. Roll and
 * Refresh wrap the two commands that recur most. The fallen-team test also reads the server's
 * account directly: its hero's deadAt and the player's diamonds.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

// The battle dungeon: a room fought to its boss and its reward, a fallen team (its heroes dead, and
// revived), a roll the server refuses, and the team's battle skills.
public class AdventureBattleTests
{
    /// <summary>
    /// The trailing slash makes this a prefix of every element under the battle screen, so
    /// Contains(Battle + name) pins one label and DoesNotContain(Battle) proves the whole battle
    /// screen has closed.
    /// </summary>
    const string Battle = "AdventureManager/battle/";

    // a run whose timeline offers the first battle room, its monsters changed as given and every
    // hero with that skill; the team goes in
    static void Enter(Action<JsonObject> monster = null, int skill = 0)
    {
        Game.Boot(prepare: s =>
        {
            // Game.Events(1001) returns a prepare step of its own, run on the same server before
            // the monster and hero rows are edited.
            Game.Events(1001)(s);
            // With no monster callback, ?.Invoke makes this loop do nothing, and the rows stay as
            // loaded.
            foreach (JsonObject row in s.data.Rows("adv_battle_monster"))
                monster?.Invoke(row);
            if (skill > 0)
            {
                foreach (JsonObject row in s.data.Rows("hero_named"))
                    row["skill"] = (double)skill;
            }
        });
        Game.SignIn();
        if (Singleton<TutorialManager>.instance.isActive)
            Game.FinishTutorial();
        Game.EnterDungeon(0);
    }

    // monsters the team never hits, that strike back for that much
    static Action<JsonObject> Untouchable(int power)
    {
        return row =>
        {
            // The dice in the first test match [1-6], so a minimum of 7 is never met. power goes
            // in as a string while min_dice and dodge go in as numbers, just as the theory below
            // writes hp as a string.
            row["min_dice"] = 7.0;
            row["dodge"] = 0.0;
            row["power"] = power.ToString();
        };
    }

    static string Roll()
    {
        // Rolls once and returns the screen after the wait, so one call both acts and gives the
        // text to check.
        Game.Do("tap " + Battle + "btn_roll", "wait 4");
        return Game.Screen();
    }

    static void Refresh()
    {
        // Pulling the timeline's top action after leaving is what brings the "#Battle result"
        // entry the tests look for.
        Game.Do("click TimeLineManager.doAction Top", "wait 2");
    }

    [Fact]
    public void ARoomIsFoughtToItsBossAndTheChosenCardComesHomeOnTheTimeline()
    {
        Enter();
        string screen = Game.Screen();
        Assert.Contains(Battle + "lab_room_name: \"Smugglers' Cove\"", screen);
        Assert.Contains(Battle + "lab_player_hp: \"100 / 100\"", screen);
        Assert.Contains(Battle + "lab_log_dice: \"Roll 2 or higher to attack\"", screen);
        screen = Roll();
        Assert.Matches("lab_log_dice: \"Dice: [1-6]\"", screen);
        Assert.Matches("lab_log_result: \".+\"", screen);

        // the player rolls whenever the dice may be touched, until the boss falls and the cards come
        for (int i = 0; i < 60 && !Game.Screen().Contains("lab_reward_name"); i++)
            Game.Do("tap " + Battle + "btn_roll", "wait 1");
        Game.Do("wait 2");
        // Before a pick, card 1's count reads "?". After the pick, the same label shows the amount
        // from lab_reward_result inside a colour tag. For example, "Reward: Oak Plank x3" gives
        // Groups[1] "Oak Plank", Groups[2] "3" and the label "[4CD2FFFF]3[-]".
        Assert.Contains(Battle + "widget_reward/lab_reward_counts1: \"?\"", Game.Screen());
        Game.Do("tap " + Battle + "widget_reward/tp_reward_selects1", "wait 2");
        Match reward = Regex.Match(Game.Screen(), "lab_reward_result: \"Reward: (.+) x([0-9]+)\"");
        Assert.True(reward.Success);
        Assert.Contains(Battle + "widget_reward/lab_reward_counts1: \"[4CD2FFFF]" + reward.Groups[2].Value + "[-]\"", Game.Screen());

        // a touch closes the reward; the won battle brings the bard, who is turned away
        Game.Do("tap", "wait 1");
        Assert.Contains("The bard offers a song of fortune.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "wait 2");
        Assert.DoesNotContain(Battle, Game.Screen());
        Refresh();
        Assert.Contains("#Battle result", Game.Screen());
        // with the monsters' drops
        Match earned = Regex.Match(Game.Screen(), "Earned " + Regex.Escape(reward.Groups[1].Value) + " x([0-9]+)");
        // The timeline adds the monsters' drops to the card's amount, so the earned count may only
        // be equal or larger. For example, card x3 plus 2 dropped gives "Earned Oak Plank x5",
        // which passes since 5 >= 3.
        Assert.True(earned.Success && int.Parse(earned.Groups[1].Value) >= int.Parse(reward.Groups[2].Value));
    }

    [Fact]
    public void TheBardsWheelStopsOnTheSlotTheServerDrewAndItsPrizeIsThePlayers()
    {
        Enter();
        for (int i = 0; i < 60 && !Game.Screen().Contains("lab_reward_name"); i++)
            Game.Do("tap " + Battle + "btn_roll", "wait 1");
        // Same fight loop as above. Card 1 is then picked by calling the handler directly, a tap
        // closes the reward, the bard is accepted with OnClickYes, and the long wait lets the
        // wheel spin and stop.
        Game.Do("wait 2", "click AdventureBattle.OnClick_SelectReward 1", "wait 2", "tap", "wait 1", "click PopUpDialogue.OnClickYes", "wait 14");
        // The icon is either icon_exchange_3, leaving group 2 unmatched (a gold prize, as the
        // check below shows), or icon_itemN with N in group 2. Group 3 is the value without its
        // "x". For example, "x1,500" is parsed below as 1500.
        Match prize = Regex.Match(Game.Screen(), "Bigwheel/curRewardItem/item/spr_icon \\[icon_(exchange_3|item([0-9]+))\\]\n.+lbl_value: \"x?([0-9,]+)\"");
        Assert.True(prize.Success);
        Assert.Contains("Bigwheel/rewardItems5/item/lbl_value", Game.Screen());
        TheLogData.UserInfo me = Singleton<TheLog_DataManager>.instance.Data_UserInfo;
        long gold = me.gold.Value;
        int item = prize.Groups[2].Success ? int.Parse(prize.Groups[2].Value) : 0;
        // Counts are taken before the wheel closes, since closing it is what hands over the prize.
        // The item count is only read for an item prize.
        int count = item > 0 ? me.GetItemCount(item) : 0;

        // a touch closes the wheel and brings back what it gave
        Game.Do("tap Bigwheel", "wait 2");
        Assert.DoesNotContain("Bigwheel/", Game.Screen());
        long won = long.Parse(prize.Groups[3].Value.Replace(",", ""));
        // For an item prize, gold must not change and only that item's count grows by the amount
        // won.
        Assert.Equal(item > 0 ? gold : gold + won, me.gold.Value);
        if (item > 0)
            Assert.Equal(count + won, me.GetItemCount(item));
    }

    [Fact]
    public void AFallenTeamLeavesTheDungeonWithoutTheBard()
    {
        // A strike of 1000 against the team's 100 HP ends the fight on the first roll, hence "0 /
        // 100".
        Enter(Untouchable(1000));
        Game.Do("tap " + Battle + "btn_roll", "wait 2");
        string screen = Game.Screen();
        Assert.Contains(Battle + "lab_player_hp: \"0 / 100\"", screen);
        Assert.Contains("lab_log_result: \"Your team fell to", screen);
        Game.Do("wait 2");
        Assert.DoesNotContain(Battle, Game.Screen());
        Assert.DoesNotContain("The bard", Game.Screen());
        Refresh();
        Assert.Contains("#Battle result", Game.Screen());

        // the team's hero fell: dead for a day, as the next sync of the heroes shows, and revived
        // for its grade's diamonds
        GameServerStandin.Account server = Game.Accounts.Single();
        // Single throws unless exactly one hero has a nonzero deadAt, so this also checks that one
        // hero, and only one, fell.
        Log_ProtoBuf_Data.UserHero fallen = server.heroes.Single(h => h.deadAt != 0);
        long diamonds = server.player.diamond;
        // Re-requesting the hero list lets the client see the death, before bottom menu button 1
        // opens the heroes.
        Singleton<TheLog_DataManager>.instance.Request_GetHeroList(false);
        Game.Do("wait 1", "tap GameProc/bottomMenuButtons1", "wait 1");
        // The hero is chosen by UID and by type Hero, since HeroItem objects of other types can
        // share the screen.
        UnityEngine.Object.FindObjectsOfType<HeroItem>().First(i => i.UID == fallen.id && i.type == HeroItemType.Hero).OnClickButton();
        Game.Do("wait 1");
        // A day minus the few seconds the test has run: the hours and minutes are fixed at 23h
        // 59m, and only the seconds vary.
        Assert.Matches("DeadTimer/lbl_time: \"23h 59m [0-9]+s\"", Game.Screen());
        Assert.Contains("HeroSelectView/lbl_rebirthprice: \"10\"", Game.Screen());
        Game.Do("click HeroSelectView.OnClickRebirth", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Assert.DoesNotContain("DeadTimer/lbl_time", Game.Screen());
        // One tuple comparison checks both effects of the rebirth: deadAt cleared to 0 and the
        // shown price of 10 taken from the server's diamonds.
        Assert.Equal((0, diamonds - 10), (fallen.deadAt, server.player.diamond));
    }

    [Fact]
    public void ARollTheServerRefusesEndsTheAdventure()
    {
        Enter();
        // a card taken in the middle of a fight
        Game.Do("click AdventureBattle.Request_Roll 2", "wait 2");
        Assert.Contains("Network error. Please try again.", Game.Screen());
        Assert.DoesNotContain(Battle, Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm");
        Refresh();
        Assert.Contains("#Battle result", Game.Screen());
    }

    [Fact]
    public void AHealIsSpentOnceAndASkillWithNoUsesLeftIsRefused()
    {
        // A strike of 10 wounds without killing, so the heal has HP to restore. The assertions
        // show the skill 101 given to every hero as First Aid.
        Enter(Untouchable(10), 101);
        // The first roll must leave the team below full, or the heal could not be seen.
        Assert.DoesNotContain("lab_player_hp: \"100 / 100\"", Roll());
        Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 3");
        string screen = Game.Screen();
        Assert.Contains("lab_message: \"[807E83]First Aid[-] used!\"", screen);
        Assert.Matches("lab_log_damage: \"Recovered [1-9][0-9]* HP\"", screen);
        Assert.Contains(Battle + "lab_player_hp: \"100 / 100\"", screen);

        Roll();
        // The second use comes after another wounding roll, so a refused heal is shown both by the
        // message and by HP staying below 100.
        Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 2");
        Assert.Contains("This skill cannot be used now.", Game.Screen());
        Assert.DoesNotContain(Battle + "lab_player_hp: \"100 / 100\"", Game.Screen());
    }

    /// <summary>
    /// Case one (min dice 7) never lets the team strike, so its only damage is reflected. Case two
    /// (min dice 1) lets every roll hit twice. Dodge 0 and 5000 HP keep the monster hit and alive.
    /// </summary>
    [Theory]
    [InlineData(111, 7, "Reflected ([0-9]+) damage", 1)]
    [InlineData(121, 1, "2 hits of ([0-9]+) damage", 2)]
    public void AnArmedSkillGoesOffOnTheNextFittingBlow(int skill, int minDice, string shown, int hits)
    {
        Enter(row =>
        {
            row["min_dice"] = (double)minDice;
            row["dodge"] = 0.0;
            row["hp"] = "5000";
        }, skill);
        // The skill is armed before the roll, and goes off on that roll's first fitting blow.
        Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 2");
        Match fired = Regex.Match(Roll(), shown);
        Assert.True(fired.Success);
        // The expected HP is 5000 minus hits times the shown damage, formatted with n0. For
        // example, 2 hits of 120 give "4,760 / 5,000".
        Assert.Contains(Battle + "lab_monster_hp: \"" + (5000 - hits * int.Parse(fired.Groups[1].Value)).ToString("n0") + " / 5,000\"", Game.Screen());
    }
}
