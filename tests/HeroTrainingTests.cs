using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using GameServerStandin;
using Log_ProtoBuf_Data;
using Xunit;

// Hero training: training manuals for levels up to the max level, a named hero's tier up with a
// medal, a new skill for a ticket and gold, and a tier 5 hero's option slots rolled with the
// scrolls.
public class HeroTrainingTests
{
    const string Training = "PopUpTraining/";
    const string Options = "PopUp_HeroOptionChange/";

    // a run whose new account has the one hero of that hero_named row (its max level as given),
    // signed in
    static void SignedIn(int hero, int maxLevel = 0)
    {
        Game.Boot(prepare: s =>
        {
            JsonObject row = (JsonObject)s.data.Rows("hero_named").First(r => GameData.Int(r, "id") == hero).DeepClone();
            if (maxLevel > 0)
                row["max_lv"] = (double)maxLevel;
            s.data.Set("hero_named", new JsonArray(row));
        });
        Game.SignIn();
        if (Singleton<TutorialManager>.instance.isActive)
            Game.FinishTutorial();
    }

    // the player's account on the server stand-in, for what a new run has no way to get (medals,
    // scrolls, a hero's grade)
    static Account Server
    {
        get { return Game.Accounts.Single(); }
    }

    static UserHero Hero
    {
        get { return Server.heroes.Single(); }
    }

    // the welcome gift, received in the mailbox that opens after the tutorial
    static void ReceiveGift()
    {
        Game.Do("tap Popup_Mail/mailList/ItemListTable/ItemPrefab(Clone)", "wait 1", "click MailContent.OnClick_Recv", "wait 2", "click PopUpDialogue.OnClickConfirm", "click Popup_Mail.Request_Close", "wait 1");
    }

    // the server's items reach the client as its next sync of the inventory
    static void Sync()
    {
        Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
        Game.Do("wait 1");
    }

    // the hero's training popup, from its detail in the hero tab
    static void OpenTraining()
    {
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1", "tap HeroManager/svList0/ui_herolist_hero/parentTable/itemPrefab(Clone)", "wait 1", "click HeroSelectView.OnClickTraining", "wait 1");
    }

    // the dialogue's message, answered
    static string Dialogue(string answer = "OnClickConfirm")
    {
        string screen = Game.Screen();
        Game.Do("click PopUpDialogue." + answer, "wait 2");
        return screen.Split('\n').Single(l => l.StartsWith("PopUpDialogue/lblMessage"));
    }

    // the server's result for a request that the screens' own checks would not send
    static int Answer(Action<Action<Int32Value>> send)
    {
        Response response = null;
        send(reply => response = reply.response);
        Game.Until(() => response != null);
        return response.result;
    }

    static int Answer(Action<Action<HeroChangeGradeOptionResult>> send)
    {
        return Answer(done => send(reply => done(new Int32Value { response = reply.response })));
    }

    [Fact]
    public void ANewAccountsHeroAtItsMaxLevelTiersUpWithTheWelcomeMedalAndManualsTrainItAgain()
    {
        // the new account's hero below tier 5 stands at its max level, and the welcome gift
        // brings the medal of its tier
        SignedIn(42, maxLevel: 2);
        ReceiveGift();
        OpenTraining();
        Assert.Contains(Training + "lblLv: \"2 (Max)\"", Game.Screen());
        Assert.Contains(Training + "obj_tierup/lblTierUpItemCount: \"1\"", Game.Screen());
        Game.Do("tap PopUpTraining/obj_tierup/btn_tierup");
        Assert.Equal("PopUpDialogue/lblMessage: \"Tier up this hero?\"", Dialogue("OnClickYes"));
        string screen = Game.Screen();
        Assert.Contains(Training + "lblLv: \"1 (Exp 0.0%)\"", screen);
        Assert.Contains(Training + "lblBp: \"25\"", screen);
        Assert.Contains(Training + "obj_tierup/lblTierUpgradeDesc: \"Raises a tier 3 hero to tier 4.\"", screen);
        Assert.Equal((3, 3, 0), (Hero.tier, Hero.cost, Server.ItemCount(43)));

        // three manuals: 300 of the 150 that level 1 takes (type_150), the rest lost at the max
        Assert.Contains(Training + "lblTrainingBookCount: \"8\"", Game.Screen());
        Game.Do("tap PopUpTraining/btn_training", "tap PopUpLevelUp/btnPlus", "tap PopUpLevelUp/btnPlus");
        Assert.Contains("PopUpLevelUp/lblMessage: \"Use 3 training book(s)?\"", Game.Screen());
        Game.Do("click PopUpLevelUp.OnClickYes", "wait 2");
        screen = Game.Screen();
        Assert.Contains(Training + "lblLv: \"2 (Max)\"", screen);
        Assert.Contains(Training + "lblBp: \"29\"", screen);
        Assert.Contains(Training + "lblTrainingBookCount: \"5\"", screen);
        Assert.Contains(Training + "lblTrainingDesc: \"This hero is at max level.\"", screen);
        Assert.DoesNotContain("PopUpLevelUp", screen);
    }

    [Fact]
    public void ManualsAreNeededNoMoreThanHeldAreSpentAndAHeroAtItsMaxLevelIsNotTrained()
    {
        SignedIn(45, maxLevel: 2);
        Server.AddItem(41, -5);
        Sync();
        OpenTraining();
        Game.Do("click PopUpTraining.Request_ExpUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"You need a training book.\"", Dialogue());

        Server.AddItem(41, 5);
        Sync();
        Game.Do("click PopUpTraining.Request_ExpUp");
        for (int i = 0; i < 6; i++)
            Game.Do("click PopUpLevelUp.OnClickPlus");
        Assert.Contains("PopUpLevelUp/lblAmount: \"5\"", Game.Screen());
        // the server holds fewer than the screen knows
        Server.AddItem(41, -1);
        Game.Do("click PopUpLevelUp.OnClickYes", "wait 1");
        Assert.Equal("PopUpDialogue/lblMessage: \"Not enough items.\"", Dialogue());
        Assert.Equal((1, 4), (Hero.level, Server.ItemCount(41)));

        Game.Do("click PopUpLevelUp.OnClickMinus", "click PopUpLevelUp.OnClickYes", "wait 2");
        Assert.Equal((2, 0), (Hero.level, Server.ItemCount(41)));
        Game.Do("click PopUpTraining.Request_ExpUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"This hero is already at max level.\"", Dialogue());
        Server.AddItem(41, 1);
        Assert.Equal(-3, Answer(r => LogNetworkController.instance.TrainHero(Hero.id, 41, 1, r)));
    }

    [Fact]
    public void ATierUpTakesANamedHeroAtItsMaxLevelBelowTier5AndItsMedal()
    {
        // the new account's hero below tier 5 back at level 1
        SignedIn(42);
        Hero.level = 1;
        Singleton<TheLog_DataManager>.instance.Request_GetHero(Hero.id);
        Server.AddItem(43, 1);
        Sync();
        OpenTraining();
        Game.Do("click PopUpTraining.Request_TierUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"The hero must reach max level to tier up.\"", Dialogue());
        Assert.Equal(-4, Answer(r => LogNetworkController.instance.TierUpHero(Hero.id, r)));

        SignedIn(42, maxLevel: 1);
        OpenTraining();
        Assert.Contains(Training + "obj_tierup/lblTierUpItemCount: \"0\"", Game.Screen());
        Game.Do("click PopUpTraining.Request_TierUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"Not enough tier-up items.\"", Dialogue());
        Assert.Equal(-5, Answer(r => LogNetworkController.instance.TierUpHero(Hero.id, r)));
        Hero.isUnnamed = true;
        Server.AddItem(43, 1);
        Assert.Equal(-3, Answer(r => LogNetworkController.instance.TierUpHero(Hero.id, r)));

        // a tier 5 hero shows its option change instead
        SignedIn(45, maxLevel: 1);
        OpenTraining();
        Assert.DoesNotContain(Training + "obj_tierup", Game.Screen());
        Game.Do("click PopUpTraining.Request_TierUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"This hero is already at the top tier.\"", Dialogue());
        Assert.Equal(-2, Answer(r => LogNetworkController.instance.TierUpHero(Hero.id, r)));
    }

    [Fact]
    public void ASkillChangeTakesATicketAndTheGoldButNotABardsSkill()
    {
        SignedIn(42);
        OpenTraining();
        Game.Do("click PopUpTraining.Request_SkillUp");
        Assert.Contains("PopUpSkillChange/lblSkillName: \"[89F85E]Iron Hull[-] (cost 100000 gold)\"", Game.Screen());
        Game.Do("click PopUpSkillChange.OnClickYes", "wait 2");
        string screen = Game.Screen();
        Assert.DoesNotContain("PopUpSkillChange", screen);
        Assert.DoesNotContain(Training + "lblSkillName: \"[89F85E]Iron Hull[-]\"", screen);
        // the analytics hear of it with the skill's name between its colour tags
        Assert.Matches("^스킬변경 히어로=.+ 변경전스킬=Iron Hull$", UnityEngine.Standin.Record.Of("Analytics").Last());
        Assert.Contains(Training + "lbl_SkillbookQty: \"0\"", screen);
        Assert.Equal(0, Singleton<TheLog_DataManager>.instance.Data_UserInfo.gold.Value);
        Game.Do("click PopUpTraining.Request_SkillUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"You need a skill change ticket.\"", Dialogue());

        // a ticket without the gold: the gold shop is offered
        Server.AddItem(40, 1);
        Sync();
        Game.Do("click PopUpTraining.Request_SkillUp", "click PopUpSkillChange.OnClickYes", "wait 1");
        Assert.Equal("PopUpDialogue/lblMessage: \"Not enough gold. Go to the gold shop?\"", Dialogue("OnClickNo"));
        Assert.Equal(1, Server.ItemCount(40));

        SignedIn(901);
        OpenTraining();
        Game.Do("click PopUpTraining.Request_SkillUp");
        Assert.Equal("PopUpDialogue/lblMessage: \"A bard's skill cannot be changed.\"", Dialogue());
        Assert.Equal(-1, Answer(r => LogNetworkController.instance.ChangeHeroSkill(Hero.id, r)));
    }

    // a new account's tier 5 hero, at grade 30: the first of its empty option slots is open
    static void Graded()
    {
        SignedIn(45);
    }

    [Fact]
    public void AnOpenSlotRollsAnOptionOfItsGradeAndItsValueWithTheScrolls()
    {
        Graded();
        OpenTraining();
        Game.Do("click PopUpTraining.OnClick_OptionChange", "wait 1", "click PopUp_HeroOptionChange.OnClick_Option 2", "click PopUp_HeroOptionChange.OnClick_OptionChange");
        Assert.Contains(Options + "select_optiondesc: \"Enhance the hero to open this slot.\"", Game.Screen());
        Assert.DoesNotContain("PopUpDialogue", Game.Screen());
        Game.Do("click PopUp_HeroOptionChange.OnClick_Option 1", "click PopUp_HeroOptionChange.OnClick_OptionChange");
        Assert.Equal("PopUpDialogue/lblMessage: \"Not enough option change items.\"", Dialogue());

        // the welcome gift's scroll
        ReceiveGift();
        Server.AddItem(72, 1);
        Sync();
        // a closed slot, and an empty one's value
        Assert.Equal(-1, Answer(r => LogNetworkController.instance.HeroChangeGradeOption(Hero.id, 1, r)));
        Assert.Equal(-1, Answer(r => LogNetworkController.instance.HeroChangeGradeOptionValue(Hero.id, 0, r)));
        // an empty slot has no value to change
        Game.Do("click PopUp_HeroOptionChange.OnClick_ValueChange");
        Assert.DoesNotContain("PopUpDialogue", Game.Screen());
        Game.Do("click PopUp_HeroOptionChange.OnClick_OptionChange");
        Assert.Equal("PopUpDialogue/lblMessage: \"Change this option?\"", Dialogue("OnClickYes"));
        HeroGradeOption option = Hero.gradOptions.options[0];
        Assert.InRange(option.id, 101, 103);
        Assert.InRange(option.value, 1, 5);
        Assert.Contains(Options + "select_optionminmax: \"Range: 1 ~ 5\"", Game.Screen());
        Assert.Contains(Options + "lbl_optionchanger_qty: \"0\"", Game.Screen());

        Game.Do("click PopUp_HeroOptionChange.OnClick_ValueChange");
        Assert.Equal("PopUpDialogue/lblMessage: \"Change this option's value?\"", Dialogue("OnClickYes"));
        Assert.Equal(0, Server.ItemCount(72));
        Assert.Contains(Options + "select_optiondesc: \"" + string.Format(Game.server.data.Rows("hero_option").First(r => GameData.Int(r, "id") == option.id)["desc"].ToString(), option.value) + "\"", Game.Screen());
        Game.Do("click PopUp_HeroOptionChange.OnClick_ValueChange");
        Assert.Equal("PopUpDialogue/lblMessage: \"Not enough option value change items.\"", Dialogue());
    }

    [Fact]
    public void AHeroAtSeaCannotChangeItsOptions()
    {
        Graded();
        Server.AddItem(71, 1);
        Sync();
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/list_battle/parentOpenTable/slot0", "wait 1");
        Game.Do("click PopUpTeamDetail.OnSelectHero " + Hero.id, "wait 1", "click PopUpTeamDetail.OnClickBtnFunction", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Assert.True(Server.Team(Hero.teamId).isSailing);
        OpenTraining();
        Game.Do("click PopUpTraining.OnClick_OptionChange", "wait 1", "click PopUp_HeroOptionChange.OnClick_Option 1", "click PopUp_HeroOptionChange.OnClick_OptionChange", "click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Equal("PopUpDialogue/lblMessage: \"Heroes at sea cannot change options.\"", Dialogue());
        Assert.Equal((0, 1), (Hero.gradOptions.options[0].id, Server.ItemCount(71)));
    }
}
