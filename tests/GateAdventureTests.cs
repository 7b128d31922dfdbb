using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using TheLogData;
using Xunit;

// The gate adventure: the player begins it from its panel, rolls the gate's dice, takes the
// chance offered when they are gone (the dealer's die against the player's), uses the Lucky Dice
// and the Guard Charm, and reads it all on the timeline; the server pays what was earned.
public class GateAdventureTests
{
    const string Panel = "AdventureMode/panel";
    const string Newest = "TimeLineManager/TimeLine_Local/TLLM_Local/table/itemPrefab(Clone)";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static AdventureMode Mode
    {
        get { return UnityEngine.Object.FindObjectOfType<AdventureMode>(); }
    }

    // a new player, on a server whose timeline brings no news and whose only gate is the Sunken
    // Gate with this roll pay and this many chances
    static void SignedIn(long rollPay = 1000, int chances = 3)
    {
        Game.Boot(prepare: s =>
        {
            Game.Events()(s);
            JsonNode gate = s.data.Node("adv01_gate/0").DeepClone();
            gate["roll_pay"] = (double)rollPay;
            gate["ratetier"] = (double)chances;
            s.data.Set("adv01_gate", new JsonArray(gate));
        });
        Game.SignIn();
        if (Singleton<TutorialManager>.instance.isActive)
            Game.FinishTutorial();
    }

    // what the timeline was told while the lines ran, oldest first
    static List<TimelineData> Told(params string[] lines)
    {
        List<TimelineData> entries = Singleton<TheLog_DataManager>.instance.Data_Timeline.dataList;
        int seen = entries.Count;
        Game.Do(lines);
        return entries.Skip(seen).ToList();
    }

    // what the panel shows earned
    static long Earned()
    {
        return long.Parse(Mode.lbl_gold.text, System.Globalization.NumberStyles.AllowThousands);
    }

    // the dice left are rolled, and once more, which offers the chance; what the rolls cost
    static long RollToTheChance()
    {
        int dice = int.Parse(Mode.lbl_dicecount.text);
        for (int i = 0; i < dice; i++)
            Game.Do("click AdventureMode.DoAction", "wait 1");
        Assert.Equal("Will you take the chance?", Told("click AdventureMode.DoAction", "wait 1").Last().desc);
        return dice * Mode.rollpay;
    }

    // the chance is tried until it is won or lost (after a draw or a saved try the dealer rolls
    // again): what the deciding try told
    static List<TimelineData> Decided()
    {
        for (int i = 0; i < 20; i++)
        {
            List<TimelineData> told = Told("click AdventureMode.DoAction", "wait 1");
            if (told.Any(e => e.effectId != 0))
                return told;
        }
        return null;
    }

    // the timeline pulled down: it refreshes (no adventure under way) and brings the player's gold
    static void Refresh()
    {
        int rp = Me.rp.Value;
        Game.Do("click TimeLineManager.doAction Top", "wait 1");
        Assert.Equal(rp - Me.rpConsumption.Value, Me.rp.Value);
    }

    [Fact]
    public void TheGateIsRolledItsChanceTakenAndItAllToldOnTheTimeline()
    {
        SignedIn();
        long gold = Me.gold.Value;
        Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1");
        string screen = Game.Screen();
        Assert.Contains(Newest + "#4/tlobj_basicinfo/lbl_desc: \"The adventure at Sunken Gate begins!", screen);
        Assert.Contains(Newest + "#3/tlobj_basicinfo/lbl_desc: \"Each roll of the dice costs 1,000 gold.", screen);
        Assert.Contains(Panel + "/lbl_dicecount: \"5\"", screen);
        // a roll's face and the gold it brought (half the roll pay a pip) come as an entry
        TimelineData rolled = Told("click AdventureMode.DoAction", "wait 1").Single();
        Assert.Matches("^You rolled [1-6]\\.$", rolled.desc);
        Assert.Equal(500 * (rolled.desc[11] - '0'), rolled.result_gold);
        Assert.Contains(Panel + "/lbl_dicecount: \"4\"", Game.Screen());
        long paid = 1000 + RollToTheChance();
        Assert.Contains("A chance appears! You may bet your earnings.", Game.Screen());

        // the chance taken, the dealer rolls, then the player, till a win (lost, the player
        // begins anew)
        TimelineData won = null;
        for (int round = 0; round < 5 && won == null; round++)
        {
            if (round > 0)
            {
                Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1");
                paid += RollToTheChance();
            }
            List<TimelineData> told = Told("click AdventureMode.Request_AdventureChanceAgree 1", "wait 1");
            Assert.Equal(new[] { "You take the chance!", "The dealer rolls first." }, told.Take(2).Select(e => e.desc));
            Assert.Matches("^The dealer rolled [1-6]\\.$", told[2].desc);
            Assert.Contains(Newest + "/tlobj_basicinfo/lbl_desc: \"Now it is your turn. Roll higher to win.", Game.Screen());
            won = Decided().FirstOrDefault(e => e.effectId == 1);
        }
        Assert.Equal("You won " + won.result_gold.ToString("N0") + " gold!", won.desc);
        Assert.Contains(Newest + "/tlobj_basicinfo/lbl_desc: \"2 chances left. Keep going?", Game.Screen());
        long earned = Earned();

        // the player leaves with the earnings, paid by the server
        Game.Do("click AdventureMode.Request_AdventureChanceAgree 0", "wait 2");
        screen = Game.Screen();
        Assert.Contains(Newest + "/tlobj_basicinfo/lbl_desc: \"You keep your earnings and leave.", screen);
        Assert.DoesNotContain(Panel, screen);
        Refresh();
        Assert.Equal(gold - paid + earned, Me.gold.Value);

        // the next adventure starts from its own earnings
        Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1");
        Assert.Contains(Panel + "/lbl_gold: \"0\"", Game.Screen());
    }

    [Fact]
    public void AWonChanceDoublesTheEarningsAndALostOneTakesThemAll()
    {
        SignedIn(chances: 10);
        for (int round = 0; round < 6; round++)
        {
            long gold = Me.gold.Value;
            Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1");
            long paid = RollToTheChance();
            Game.Do("click AdventureMode.Request_AdventureChanceAgree 1", "wait 1");
            // each win is told as what it added, the second as much as there was: doubled
            long earned = Earned();
            int wins = 0;
            List<TimelineData> told;
            while ((told = Decided()).Any(e => e.effectId == 1))
            {
                long won = told.First(e => e.effectId == 1).result_gold;
                if (++wins > 1)
                    Assert.Equal(earned, won);
                earned += won;
                Assert.Equal((10 - wins) + " chances left. Keep going?", told.Last().desc);
                Assert.Contains(Panel + "/lbl_gold: \"" + earned.ToString("N0") + "\"", Game.Screen());
                Game.Do("click AdventureMode.Request_AdventureChanceAgree 1", "wait 1");
            }
            // lost, all of it goes, and the adventure with it
            Assert.Equal("You lost " + earned.ToString("N0") + " gold.", told.First(e => e.effectId == 2).desc);
            Assert.Equal("The adventure ends here.", told.Last().desc);
            Game.Do("click AdventureMode.DoAction", "wait 2");
            Assert.DoesNotContain(Panel, Game.Screen());
            Refresh();
            Assert.Equal(gold - paid, Me.gold.Value);
            if (wins >= 2)
                return;
        }
        Assert.Fail("no adventure won twice");
    }

    [Fact]
    public void TheLuckyDiceAddsADieAndTheGuardCharmSavesALostTry()
    {
        SignedIn(chances: 10);
        long gold = Me.gold.Value;
        Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1");
        // the charm is for the chance: its button is off till then
        Assert.Contains("is disabled", Game.Do("tap " + Panel + "/advItems1/uibutton"));
        Game.Do("tap " + Panel + "/advItems0/uibutton", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Item used.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.Contains(Panel + "/lbl_dicecount: \"6\"", Game.Screen());
        Assert.Contains(Panel + "/advItems0/lab_count: \"0\"", Game.Screen());
        Assert.Equal(6000, RollToTheChance());

        // a roll instead of the chance: no die is left, the adventure ends and pays what the
        // rolls brought (half the roll pay a pip at least)
        Game.Do("click AdventureMode.DoAction", "wait 2");
        Assert.DoesNotContain(Panel, Game.Screen());
        Refresh();
        Assert.InRange(Me.gold.Value, gold - 6000 + 6 * 500, gold - 6000 + 6 * 3000);

        // in the next one's chance the charm is up: the first lost try spends it, the dealer
        // rolls again
        Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1");
        RollToTheChance();
        Game.Do("click AdventureMode.Request_AdventureChanceAgree 1", "wait 1", "tap " + Panel + "/advItems1/uibutton", "wait 1", "click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.Contains("is disabled", Game.Do("tap " + Panel + "/advItems1/uibutton"));
        List<TimelineData> told = new List<TimelineData>();
        for (int i = 0; i < 20 && !told.Any(e => e.desc == "Your guard charm saved you. Try again!"); i++)
        {
            told = Told("click AdventureMode.DoAction", "wait 1");
            Assert.DoesNotContain(told, e => e.effectId == 2);
            if (told.Last().desc.EndsWith("Keep going?"))
                Game.Do("click AdventureMode.Request_AdventureChanceAgree 1", "wait 1");
        }
        Assert.Equal("The dealer rolls first.", told[told.Count - 3].desc);
        Assert.Equal("Now it is your turn. Roll higher to win.", told.Last().desc);
    }

    [Fact]
    public void ARollTheGoldCannotPayEndsTheAdventure()
    {
        SignedIn(rollPay: 100001);
        long gold = Me.gold.Value;
        Game.Do("click AdventureMode.Request_AdventureBegin", "wait 1", "click AdventureMode.DoAction", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Not enough to pay for the roll.\"", Game.Screen());
        Assert.DoesNotContain(Panel, Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Refresh();
        Assert.Equal(gold, Me.gold.Value);
    }
}
