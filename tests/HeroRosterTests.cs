using System;
using System.Linq;
using System.Text.Json.Nodes;
using GameServerStandin;
using TheLogData;
using Xunit;

// The hero tab's roster: the list of the player's heroes, a hero's detail, locking, dismissing
// one or several (the fire list a long press starts), and buying more hero slots. Reviving is with
// the battle that kills (AdventureBattleTests).
public class HeroRosterTests
{
    /// <summary>
    /// The path of the table's first row; the dump names every later duplicate row with a "#k"
    /// suffix on this path.
    /// </summary>
    const string Rows = "HeroManager/svList0/ui_herolist_hero/parentTable/itemPrefab(Clone)";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static HeroList Heroes
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_HeroList; }
    }

    // the row showing the n-th hero of the list
    static string Row(int n)
    {
        // n counts from 0, and the suffix from 2: Row(0) is the bare path and Row(1) ends in
        // "itemPrefab(Clone)#2".
        return n == 0 ? Rows : Rows + "#" + (n + 1);
    }

    /// <summary>
    /// Keeping the server also keeps the device (local save), so a second call signs the same
    /// account back in. Without it, Game.Boot gives a new data folder, a new server and a new
    /// account.
    /// </summary>
    static void SignedIn(Action<GameServer> prepare = null, bool sameServer = false)
    {
        Game.SignedIn(sameDevice: sameServer, sameServer: sameServer, prepare: prepare);
    }

    [Fact]
    public void TheTabListsTheHeroesOneOpensItsDetailIsLockedAndOnceUnlockedIsDismissed()
    {
        SignedIn();
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1");
        // Taken before any change. The loop below checks that the n-th value of HeroDic is shown
        // in the n-th row.
        Hero[] listed = Heroes.HeroDic.Values.ToArray();
        string screen = Game.Screen();
        for (int n = 0; n < listed.Length; n++)
        {
            Hero h = listed[n];
            Assert.Contains(Row(n) + "/lblName: \"" + h.name.Value + "\"", screen);
            Assert.Contains(Row(n) + "/lblLv: \"" + h.level.Value + "\"", screen);
            Assert.Contains(Row(n) + "/lblBp: \"" + h.bp.Value + "\"", screen);
            // A tier t hero shows sprite tiersprs(t-1) and not tiersprs t; for tier 3, tiersprs2
            // is present and tiersprs3 is absent. The trailing space keeps the absent check from
            // matching a longer index such as tiersprs30.
            Assert.Contains(Row(n) + "/tierMark/tiersprs" + (h.tier.Value - 1) + " [icon_tier]", screen);
            Assert.DoesNotContain(Row(n) + "/tierMark/tiersprs" + h.tier.Value + " ", screen);
            Assert.Contains(Row(n) + "/icon_skills0 [" + Singleton<CSVDataManager>.instance.GetSkillInfo(h.skill.id.Value).icon + "]", screen);
        }

        // with the welcome mail closed, a swipe to the left turns to the recruiting page, one to
        // the right back
        Game.Do("key Escape", "wait 1", "swipe left", "wait 1");
        Assert.Contains("HeroManager/topMenuButtons1 <toggle on>", Game.Screen());
        Assert.Contains("HeroManager/svList1/recruitItem0", Game.Screen());
        Game.Do("swipe right", "wait 1");
        Assert.Contains("HeroManager/topMenuButtons0 <toggle on>", Game.Screen());

        // the second hero's detail: name, level of its cap, stats, skill, unlocked
        Hero hero = listed[1];
        Game.Do("tap " + Row(1), "wait 1");
        screen = Game.Screen();
        Assert.Contains("HeroSelectView/lblName: \"" + hero.name.Value + "\"", screen);
        Assert.Contains("HeroSelectView/lblLv: \"1 / " + hero.maxLv + " (Exp 0.0%)\"", screen);
        Assert.Contains("HeroSelectView/lblEp: \"" + hero.ep.Value + "\"", screen);
        Assert.Contains("HeroSelectView/skillIcons0 [", screen);
        Assert.Contains("HeroSelectView/spr_lockicon [icon_unlock]", screen);

        // locked, it stays when dismissed
        Game.Do("click HeroSelectView.OnClick_BtnLock", "wait 1");
        Assert.Contains("HeroSelectView/spr_lockicon [icon_lock]", Game.Screen());
        Assert.Contains(Row(1) + "/sprLock [icon_lock]", Game.Screen());
        Game.Do("click HeroSelectView.OnClickFire", "wait 1", "click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"This hero cannot be dismissed.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.Contains(Row(1) + "/lblName: \"" + hero.name.Value + "\"", Game.Screen());

        // unlocked, it goes, on the server too
        Game.Do("click HeroSelectView.OnClick_BtnLock", "wait 1", "click HeroSelectView.OnClickFire", "wait 1", "click PopUpDialogue.OnClickYes", "wait 1");
        Assert.DoesNotContain("HeroSelectView/lblName", Game.Screen());
        Assert.DoesNotContain("\"" + hero.name.Value + "\"", Game.Screen());
        // A new run on the same server and save: the roster now comes only from the server, so a
        // dismissal made only on the client would fail here.
        SignedIn(sameServer: true);
        Assert.Equal(listed.Length - 1, Heroes.HeroDic.Count);
        Assert.False(Heroes.HeroDic.ContainsKey(hero.UID.Value));
    }

    [Fact]
    public void ALongPressStartsTheFireListThatDismissesSeveralButTakesNoLockedHero()
    {
        SignedIn();
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1");
        int[] uids = Heroes.HeroDic.Keys.ToArray();
        // The fourth hero is locked before the fire list opens, so this test needs a roster of at
        // least four.
        Game.Do("tap " + Row(3), "wait 1", "click HeroSelectView.OnClick_BtnLock", "wait 1", "tap " + Row(3), "wait 1");

        // held, the first row opens the list with it; a tap adds the next, another takes it out
        // and a third adds it again
        Game.Do("hold " + Row(0) + " 1.2", "wait 1");
        Assert.Contains("HeroFireList/lblCount: \"Selected: [54FF63FF]1[-] heroes\"", Game.Screen());
        // The count traced: the hold selects row 0 (1), row 1 makes 2, row 2 makes 3, row 2 again
        // makes 2, and the third tap makes 3.
        Game.Do("tap " + Row(1), "wait 1", "tap " + Row(2), "wait 1", "tap " + Row(2), "wait 1", "tap " + Row(2), "wait 1");
        Assert.Contains("HeroFireList/lblCount: \"Selected: [54FF63FF]3[-] heroes\"", Game.Screen());
        // itemList2 is the third selected entry, the one re-added last.
        Assert.Contains("HeroFireList/itemList2/character/spr_Head [", Game.Screen());

        // the locked one is refused
        Game.Do("tap " + Row(3), "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"This hero cannot be dismissed.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");

        Game.Do("click HeroFireList.Request_RemoveHero", "wait 1", "click PopUpDialogue.OnClickYes", "wait 1");
        // Rows 0 to 2 went and row 3 was locked. Only uids[3] left means the roster held exactly
        // those four heroes.
        Assert.Equal(new[] { uids[3] }, Heroes.HeroDic.Keys.ToArray());
        Assert.DoesNotContain("HeroFireList/lblCount", Game.Screen());
        Assert.DoesNotContain(Row(1), Game.Screen());
        SignedIn(sameServer: true);
        Assert.Equal(new[] { uids[3] }, Heroes.HeroDic.Keys.ToArray());
        Assert.True(Heroes.HeroDic[uids[3]].locked);
    }

    [Fact]
    public void AHeroSlotExtensionCostsTheNextRowsDiamondsAndRaisesTheCap()
    {
        SignedIn();
        long diamonds = Me.diamond.Value;
        int cap = Me.heromax.Value;
        Game.Do("click Popup_HeroMaxExtend.Request_Open", "wait 1");
        Assert.Contains("Popup_HeroMaxExtend/spr_main/lbl_desc: \"Add hero slots for 100 diamonds?\"", Game.Screen());
        Game.Do("click Popup_HeroMaxExtend.OnClick_Yes", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Hero slots added.\"", Game.Screen());
        // The first extension uses the default table's first row: 100 diamonds, five more slots,
        // and the count goes from 0 to 1.
        Assert.Equal(diamonds - 100, Me.diamond.Value);
        Assert.Equal(cap + 5, Me.heromax.Value);
        Assert.Equal(1, Me.heroslotextendcount.Value);

        // the next one costs the second row's
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1", "click Popup_HeroMaxExtend.Request_Open", "wait 1");
        // With the count at 1, the offer is read from the next row.
        Assert.Contains("Add hero slots for 200 diamonds?", Game.Screen());
    }

    [Fact]
    public void AnExtensionNeedsTheDiamondsAndTheTablesNextRow()
    {
        // the second row costs more than the player has left: the shop is offered, nothing bought
        SignedIn(s => s.data.Set("heroslotextend", new JsonArray(Slots(1, 100), Slots(2, 600))));
        // The first extension is made here, so the snapshot below is taken after it and the
        // refused second one is measured against it.
        Game.Do("click Popup_HeroMaxExtend.Request_Open", "wait 1", "click Popup_HeroMaxExtend.OnClick_Yes", "wait 1", "click PopUpDialogue.OnClickConfirm", "wait 1");
        long diamonds = Me.diamond.Value;
        int cap = Me.heromax.Value;
        Game.Do("click Popup_HeroMaxExtend.Request_Open", "wait 1", "click Popup_HeroMaxExtend.OnClick_Yes", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Not enough diamonds. Go to the shop?\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "wait 1");
        Assert.Equal(diamonds, Me.diamond.Value);
        Assert.Equal(cap, Me.heromax.Value);
        Assert.Equal(1, Me.heroslotextendcount.Value);

        // past the last row the slots are at their maximum
        SignedIn(s => s.data.Set("heroslotextend", new JsonArray(Slots(1, 100))));
        Game.Do("click Popup_HeroMaxExtend.Request_Open", "wait 1", "click Popup_HeroMaxExtend.OnClick_Yes", "wait 1", "click PopUpDialogue.OnClickConfirm", "wait 1");
        // After that single row is used, opening the popup is refused at once, and no offer is
        // shown.
        Game.Do("click Popup_HeroMaxExtend.Request_Open", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Hero slots are already at the maximum.\"", Game.Screen());
        Assert.DoesNotContain("Popup_HeroMaxExtend/spr_main/lbl_desc", Game.Screen());
    }

    /// <summary>
    /// One heroslotextend row. The tests number rows by count from 1 and store both values as JSON
    /// doubles, as other tests set server numbers.
    /// </summary>
    static JsonObject Slots(int count, int cost)
    {
        return new JsonObject { ["count"] = (double)count, ["cost"] = (double)cost };
    }
}
