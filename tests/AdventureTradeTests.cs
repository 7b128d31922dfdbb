using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GameServerStandin;
using UnityEngine;
using Xunit;

// The trade dungeon: the room's dealers one by one, each accepted, haggled over with dice or
// rejected, the trade skills, and the profit the team brings home on the timeline.
public class AdventureTradeTests
{
    const string Trade = "AdventureManager/trade/";
    static AdventureTrade screen;

    // a new account's trade team goes into the room of event 1011 (its row set as given) and the
    // first dealer makes his offer
    static void Enter(string column = null, double value = 0, int skill = 0)
    {
        Game.Boot(prepare: s =>
        {
            Game.Events(1011)(s);
            if (column != null)
                s.data.Set("adv_trade_room/0/" + column, value);
            // every hero has that skill
            for (int i = 0; skill != 0 && i < s.data.Rows("hero_named").Count(); i++)
                s.data.Set("hero_named/" + i + "/skill", (double)skill);
        });
        Game.SignIn();
        Game.FinishTutorial();
        Game.EnterDungeon(1);
        screen = UnityEngine.Object.FindObjectOfType<AdventureTrade>();
        Game.Until(() => screen.canRoll);
    }

    // the number a label of the trade screen shows
    static long Shown(string label)
    {
        Match m = Regex.Match(Game.Screen(), Regex.Escape(Trade + label) + ": \"([^\"]*)\"");
        return long.Parse(m.Groups[1].Value, NumberStyles.AllowThousands | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
    }

    static bool Offered(string choice)
    {
        return Game.Screen().Contains(Trade + "ts_" + choice + "/btn_" + choice + " <button>");
    }

    // the face a die shows: its animator's last dice trigger
    static int Die(Animator dice)
    {
        List<string> triggers = (List<string>)typeof(Animator).GetField("triggers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dice);
        return int.Parse(triggers.Last(t => t.StartsWith("tDice")).Substring(5));
    }

    // the player's choice at a deal; a haggle's fee is paid, the dealer throws, the player's
    // touch throws the team's die
    static void Choose(string choice)
    {
        Assert.Equal("", Game.Do("tap " + Trade + "ts_" + choice + "/btn_" + choice));
        Game.Until(() => !screen.canRoll);
        if (choice != "haggle")
            return;
        Game.Until(() => screen.canRoll);
        Game.Do("tap", "wait 1");
    }

    // the end of a trade with a profit: the result, the bard's offer (declined), and the next
    // refresh of the timeline
    static string Finish()
    {
        Game.Do("wait 15");
        Assert.Equal(Shown("lab_profit"), Shown("lab_result_profit"));
        Game.Do("tap", "wait 2");
        Assert.Contains("The bard offers a song of fortune.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "wait 2");
        Assert.DoesNotContain(Trade, Game.Screen());
        Game.Do("click TimeLineManager.doAction Top", "wait 2");
        return Game.Screen();
    }

    [Fact]
    public void TheTeamDealsWithTheRoomsDealersAndBringsItsProfitHome()
    {
        Enter();
        string shown = Game.Screen();
        Assert.Contains(Trade + "lab_room_name: \"Floating Bazaar\"", shown);
        Assert.Contains(Trade + "lab_team_tp: \"Team TP : 20\"", shown);
        Assert.Contains(Trade + "lab_balance: \"2,000\"", shown);
        // the first of ten dealers turns up with his offer: the goods' worth, his price, the fee
        // of a haggle (a tenth of the worth)
        Assert.Contains(Trade + "spr_dealers0 [adventure_trade_dealer]", shown);
        Assert.Contains(Trade + "spr_dealers9 [adventure_trade_dealer_back]", shown);
        Assert.Contains(Trade + "lab_product_name: \"Rum\"", shown);
        Assert.Contains(Trade + "lab_product_amount: \"2\"", shown);
        Assert.Contains(Trade + "lab_product_cost_price: \"30\"", shown);
        Assert.Contains(Trade + "lab_product_suggest_price: \"38\"", shown);
        Assert.Contains(Trade + "lab_product_a_profit: \"-16\"", shown);
        Assert.Contains(Trade + "lab_haggle_pay: \"6\"", shown);
        Assert.True(Offered("accept") && Offered("haggle") && Offered("reject"));

        // a haggle: the fee is paid, the dealer's die and his lower price are shown, the team's
        // die beats his and the goods are bought at that price
        Choose("haggle");
        Assert.Equal(3, Die(screen.dealer_dice));
        Assert.Equal(5, Die(screen.player_dice));
        Assert.Contains(Trade + "lab_haggle_suggest_price: \"21\"", Game.Screen());
        Game.Until(() => screen.canRoll);
        Assert.Equal(2000 - 6 - 2 * 21, Shown("lab_balance"));
        Assert.Equal(-6 + 2 * (30 - 21), Shown("lab_profit"));

        // the second sells the room's special item, dearer than the team's gold: only rejecting
        shown = Game.Screen();
        Assert.Contains(Trade + "lab_product_name: \"Pouch of Pearls (item)\"", shown);
        Assert.Contains(Trade + "lab_product_suggest_price: \"20,000\"", shown);
        Assert.True(!Offered("accept") && !Offered("haggle") && Offered("reject"));
        Choose("reject");

        // the rest: what sells below its worth is bought, a blind deal (its price unknown) is not
        for (int i = 2; i < 10; i++)
        {
            Game.Until(() => screen.canRoll);
            Choose(Offered("accept") && Game.Screen().Contains(Trade + "lab_product_a_profit: \"+") ? "accept" : "reject");
        }
        Assert.Contains("Earned 128 gold", Finish());
    }

    // the books of a deal accepted, rejected, and haggles won and lost (a 1 fails, and so does a
    // die no higher than the dealer's), as the screen keeps them and as the server pays them
    [Fact]
    public void EachDealMovesTheGoldAsTheChoiceAndTheDiceSay()
    {
        Enter("jackpot", 0);
        long balance = Shown("lab_balance"), profit = Shown("lab_profit");
        long total = Shown("lab_product_total_price"), gain = Shown("lab_product_a_profit");
        Choose("accept");
        Game.Until(() => screen.canRoll);
        Assert.Equal((balance - total, profit + gain), (Shown("lab_balance"), Shown("lab_profit")));
        (balance, profit) = (balance - total, profit + gain);
        Choose("reject");
        Assert.Equal((balance, profit), (Shown("lab_balance"), Shown("lab_profit")));

        bool[] haggles = new bool[2];
        for (int i = 2; i < 10; i++)
        {
            Game.Until(() => screen.canRoll);
            long fee = Shown("lab_haggle_pay");
            Choose("haggle");
            int dealer = Die(screen.dealer_dice), team = Die(screen.player_dice);
            bool won = team != 1 && team > dealer;
            haggles[won ? 1 : 0] = true;
            long paid = won ? Shown("lab_haggle_total_price") : 0, made = won ? Shown("lab_haggle_a_profit") : 0;
            Game.Do("wait 3");
            Assert.Equal(won ? "emt_p_haggle_success" : "emt_p_haggle_fail", screen.spr_player_emoticon.spriteName);
            (balance, profit) = (balance - fee - paid, profit - fee + made);
            Assert.Equal((balance, profit), (Shown("lab_balance"), Shown("lab_profit")));
        }
        Assert.Equal(new[] { true, true }, haggles);
        Assert.Contains("Earned " + profit.ToString("n0") + " gold", Finish());
    }

    // an accept the team's gold does not cover (the button was not offered) is refused: the
    // client leaves the dungeon, and the next refresh brings the trade's result, nothing earned
    [Fact]
    public void AnAcceptTheGoldDoesNotCoverEndsTheTrade()
    {
        Enter("jackpot", 1);
        Assert.Contains(Trade + "lab_product_suggest_price: \"20,000\"", Game.Screen());
        Assert.False(Offered("accept"));
        Choose("accept");
        Game.Do("wait 3");
        Assert.Contains("Network error. Please try again.", Game.Screen());
        Assert.DoesNotContain(Trade, Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click TimeLineManager.doAction Top", "wait 2");
        Assert.Contains("#Trade result", Game.Screen());
        Assert.Contains("The trade dungeon is over. Here is what the team earned.\\n\\n\\n\"", Game.Screen());
    }

    // a seizure takes the dealer's goods for nothing (their worth is profit) or loses the dealer;
    // Grand Seizure's two uses spent, it is refused and the deal goes on
    [Fact]
    public void ASeizureTakesTheGoodsOrLosesTheDealerAndASpentSkillIsRefused()
    {
        Enter("jackpot", 0, skill: 132);
        foreach (string seized in new[] { "Plunder failed.", "Plunder succeeded!" })
        {
            long profit = Shown("lab_profit");
            long worth = Shown("lab_product_total_price") + Shown("lab_product_a_profit");
            Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 1");
            Assert.Contains(Trade + "lbl_DespoilAlert: \"" + seized + "\"", Game.Screen());
            Game.Until(() => !screen.canRoll);
            Game.Until(() => screen.canRoll);
            Assert.Equal(2000, Shown("lab_balance"));
            Assert.Equal(seized == "Plunder failed." ? profit : profit + worth, Shown("lab_profit"));
        }
        Assert.Equal(400, Shown("lab_profit"));

        Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 1");
        Assert.Contains("This skill cannot be used now.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm");
        for (int i = 2; i < 10; i++)
        {
            Game.Until(() => screen.canRoll);
            Choose("reject");
        }
        Assert.Contains("Earned 400 gold", Finish());
    }
}
