using System.Linq;
using System.Threading;
using TheLogData;
using Xunit;

// The hero tab's recruiting: recruits for gold or contracts, the wait, skipping it and the heroes
// it brings with their timeline entry; too little gold, too few contracts and the hero cap.
public class RecruitTests
{
    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static int Heroes
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Count; }
    }

    // signed in on the recruiting page, values of recruititem's rows changed first
    static void OnRecruitPage(params (int row, string column, double value)[] changes)
    {
        Game.SignedIn(prepare: s => { foreach (var c in changes) s.data.Set("recruititem/" + c.row + "/" + c.column, c.value); });
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1", "tap HeroManager/topMenuButtons1", "wait 1");
    }

    // the player picks the recruit of that row and pays with gold, a contract, or skips its wait
    static void Recruit(int id, string with = "Gold")
    {
        Game.Do("tap HeroManager/svList1/recruitItem" + id, "wait 1", "click RecruitSelectView.OnClickRecruit_" + with, "wait 1");
        if (Game.Screen().Contains("Recruit heroes?") || Game.Screen().Contains("finish recruiting now?"))
            Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
    }

    [Fact]
    public void ARecruitForGoldWaitsUntilSkippedThenItsHeroJoinsWithATimelineEntry()
    {
        OnRecruitPage();
        Recruit(0);
        Assert.Equal(100000 - 5000, Me.gold.Value);
        string screen = Game.Screen();
        Assert.Contains("RecruitSelectView/skipObj0/lbl_time: \"0m 5", screen);
        Assert.Contains("HeroManager/svList1/recruitItem0/timeInfoObjs0/countTimer/lbl_time: \"0m 5", screen);
        Assert.DoesNotContain("RecruitSelectView/waitObj0/lbl_price", screen);
        Assert.Equal(4, Heroes);

        Recruit(0, "Skip");
        // the seconds left, squared, three times
        long skip = 95000 - Me.gold.Value;
        Assert.Contains(skip, Enumerable.Range(50, 11).Select(s => 3L * s * s));
        Assert.Equal(5, Heroes);
        Assert.Contains("RecruitSelectView/waitObj0/lbl_price: \"5,000\"", Game.Screen());
        Hero hero = Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Values.OrderBy(h => h.UID.Value).Last();
        Game.Do("tap GameProc/bottomMenuButtons0", "wait 2");
        Assert.Contains("lbl_desc: \"" + hero.subname.Value + " " + hero.name.Value + " " + new string('★', hero.tier.Value) + " joined the crew!", Game.Screen());
        Assert.Contains("lbl_subsender: \"@Harbor Tavern\"", Game.Screen());

        // quitting saves the timeline: the next start on this device shows the entry again
        Game.Do("quit");
        Game.Boot(sameDevice: true, sameServer: true);
        Game.SignIn();
        Assert.Contains(" joined the crew!", Game.Screen());
    }

    [Fact]
    public void ARecruitOfSevenGivesTheContractThatPaysForTheNextKind()
    {
        OnRecruitPage();
        Recruit(1);
        Assert.Equal(1, Me.GetItemCount(21));
        Assert.Contains("recruitItem2/buyInfoObjs1/lbl_ticketCount: \"1/1\"", Game.Screen());
        Recruit(2, "Ticket");
        Assert.Equal(0, Me.GetItemCount(21));
        Assert.Equal(100000 - 30000, Me.gold.Value);
        Assert.Contains("RecruitSelectView/skipObj0/lbl_time", Game.Screen());
    }

    [Fact]
    public void TooLittleGoldOrTooFewContractsAreRefusedByTheViewAndByTheServer()
    {
        OnRecruitPage((0, "price", 200000));
        Recruit(0);
        Assert.Contains("Not enough gold. Go to the gold shop?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "click RecruitSelectView.ResponseRecruit_Gold true", "wait 2");
        Assert.Contains("Not enough gold. Go to the gold shop?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "wait 1");

        // seven contracts of a kind the player has none of
        Recruit(3, "Ticket");
        Assert.Contains("Not enough recruit contracts.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click RecruitSelectView.ResponseRecruit_Ticket true", "wait 2");
        Assert.Contains("Not enough recruit contracts.", Game.Screen());
        Assert.Equal(100000, Me.gold.Value);
        Assert.Empty(Singleton<TheLog_DataManager>.instance.Data_Recruit.GetDictionay());
    }

    [Fact]
    public void TheHeroCapCountsTheHeroesStillWaiting()
    {
        // sixteen heroes fill the list of 20 beside the four of a new account
        OnRecruitPage((0, "count", 16));
        Recruit(0);
        Recruit(2);
        Assert.Contains("Your hero list is full.", Game.Screen());
        Assert.Equal(100000 - 5000, Me.gold.Value);
        Assert.Null(Singleton<TheLog_DataManager>.instance.Data_Recruit.GetRecruit(2));
    }

    [Fact]
    public void ASkipCostsTheTimeLeftAndAWaitThatIsOverEndsByItself()
    {
        OnRecruitPage((0, "delaysec", 1000), (2, "delaysec", 3));
        Recruit(0);
        Recruit(2);
        // too little gold for the time left: the view and the server refuse
        Recruit(0, "Skip");
        Assert.Contains("Not enough gold. Go to the gold shop?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "click RecruitSelectView.ResponseRecruit_Skip true", "wait 2");
        Assert.Contains("Not enough gold. Go to the gold shop?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "wait 1");
        Assert.Equal(4, Heroes);

        // the server's clock: once the wait is over, the game asks for the heroes by itself
        Thread.Sleep(3000);
        Game.Do("wait 2");
        Assert.Equal(5, Heroes);
        Assert.Equal(100000 - 5000 - 20000, Me.gold.Value);
    }
}
