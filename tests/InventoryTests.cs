/*
 * Checks the side menu's inventory by driving the game with text commands through Game.Do and
 * reading a dump of the screen from Game.Screen, where each line is a node path with its value. A
 * test signs in, puts items on the one server account, has the data manager fetch the inventory
 * again, then opens the menu. After each action, InStep checks that the device holds what the
 * server holds. Holdings takes a snapshot before a box opens, and Reward turns the difference
 * since that snapshot into the text the box should show. Use and Sell call the network controller
 * directly and run the game until its callback has answered, for replies the screens don't show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStandin;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;

// The inventory on the side menu: the items listed and sorted, a box opened one at a time or by
// the dozen, items used, sold and the nickname ticket.
public class InventoryTests
{
    /// <summary>
    /// Box and Dozen add to this path for the panel that opens boxes one by one and the one that
    /// opens them by the dozen.
    /// </summary>
    const string Viewer = "SideMenuManager/sideMenu/itemViewer/";
    const string Box = Viewer + "tb/";
    const string Dozen = Viewer + "DozenItemOpen/";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    // the player's account on the server stand-in, for items found elsewhere
    static Account Server
    {
        get { return Game.Accounts.Single(); }
    }

    // signed in, with these items found elsewhere, and the side menu open
    static void SignedIn(params (int id, int count)[] items)
    {
        Game.SignedIn();
        foreach (var item in items)
            Server.AddItem(item.id, item.count);
        // The fetch brings the items added on the server after sign-in to the device before the
        // menu opens.
        Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
        Game.Do("wait 1", "tap SideMenuManager/btn_menu", "wait 1");
    }

    // the slot showing the item
    static string Slot(int id)
    {
        string icon = "/sprItem [" + Singleton<CSVDataManager>.instance.GetItemInfo(id).icon + "]";
        // First throws when no slot shows the item; the line picked is the first whose sprite
        // entry ends with the item's icon.
        string line = Game.Screen().Split('\n').First(l => l.EndsWith(icon));
        // Cutting the suffix leaves the slot's path: a line ending in "/sprItem [icon_item001]"
        // gives the part before it, to which "/btn" or "/lblCount" is added.
        return line.Substring(0, line.Length - icon.Length);
    }

    static string Name(int id)
    {
        return Singleton<CSVDataManager>.instance.GetItemInfo(id).name;
    }

    // the player's items, gold and artifacts on the server and on the device alike
    static void InStep()
    {
        Assert.Equal(Server.player.gold, Me.gold.Value);
        // Device entries at zero are dropped, so an item used up on the device still equals a
        // server list that no longer has it.
        Assert.Equal(Server.inventory.items.Values.ToDictionary(i => i.id, i => i.count), Me.items.Where(i => i.Value > 0).ToDictionary(i => i.Key, i => i.Value));
        Assert.Equal(Server.inventory.artifacts.Values.ToDictionary(a => a.id, a => a.grade), Me.artifacts);
    }

    // the account's gold, items and artifacts
    static (long gold, Dictionary<int, int> items, Dictionary<int, int> artifacts) Holdings()
    {
        // ToDictionary builds new dictionaries, so later changes on the server leave the snapshot
        // as it was.
        return (Server.player.gold, Server.inventory.items.Values.ToDictionary(i => i.id, i => i.count), Server.inventory.artifacts.Values.ToDictionary(a => a.id, a => a.grade));
    }

    // what a box shows for what came into the account since, but the box: its gold, else the
    // item or the artifact by name
    static string Reward((long gold, Dictionary<int, int> items, Dictionary<int, int> artifacts) before, int box)
    {
        // Gold is checked first: 1,500 more shows as "1,500Gold", with the group separator of the
        // current culture.
        if (Server.player.gold > before.gold)
            return (Server.player.gold - before.gold).ToString("n0") + "Gold";
        // The box's own count is lowered by one, so a box that went from 2 to 1 is not taken for
        // the reward; FirstOrDefault gives 0 when no item rose, and artifacts are checked next.
        int item = Server.inventory.items.Keys.FirstOrDefault(id => Server.ItemCount(id) > before.items.GetValueOrDefault(id) - (id == box ? 1 : 0));
        if (item != 0)
            return Name(item);
        // First throws if no artifact's grade rose either, so a box that gave nothing fails the
        // test.
        Artifact artifact = Server.inventory.artifacts.Values.First(a => a.grade > before.artifacts.GetValueOrDefault(a.id));
        return Singleton<CSVDataManager>.instance.GetArtifactInfo(artifact.id).name;
    }

    [Fact]
    public void TheSideMenuListsTheItemsSortedAndABoxShowsWhatItGave()
    {
        // One box is added here; the rest, such as five of item 41 and a second box, are on the
        // account from sign-in.
        SignedIn((1, 1));
        // the newest kinds first, every item the player has
        string screen = Game.Screen();
        Assert.Contains(Viewer + "table/prefab(Clone)/sprItem [icon_item205]", screen);
        Assert.Contains(Slot(41) + "/lblCount: \"x5\"", screen);
        Assert.Contains(Viewer + "sortToggles0 <toggle on>", screen);

        // the boxes only
        Game.Do("tap " + Viewer + "sortToggles1", "wait 1");
        Assert.Contains(Viewer + "table/prefab(Clone)/sprItem [icon_item001]", Game.Screen());
        Assert.DoesNotContain("icon_item205", Game.Screen());
        Game.Do("tap " + Slot(1) + "/btn");
        Assert.Contains(Viewer + "detailName: \"Treasure Box\"", Game.Screen());
        Assert.Contains(Viewer + "btn_UseDozen <button>", Game.Screen());
        Assert.DoesNotContain(Viewer + "btn_Sell", Game.Screen());

        // The snapshot is taken before the use so that Reward sees only what this box gave.
        var before = Holdings();
        Game.Do("tap " + Viewer + "btn_Use", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Treasure Box will be used. Continue?\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 3");
        // Reward runs after the wait, when the server already holds the reward; one box remains,
        // hence "x1".
        Assert.Contains(Box + "lbl_itemName: \"" + Reward(before, 1) + "\"", Game.Screen());
        Assert.Contains(Box + "btnOpenStraight/lbl_restCount: \"x1\"", Game.Screen());
        InStep();

        // the other box at once
        before = Holdings();
        Game.Do("tap " + Box + "btnOpenStraight", "wait 3");
        Assert.Contains(Box + "lbl_itemName: \"" + Reward(before, 1) + "\"", Game.Screen());
        // With no box left, the open button and the box's slot both leave the screen.
        Assert.DoesNotContain(Box + "btnOpenStraight", Game.Screen());
        Assert.DoesNotContain("sprItem [icon_item001]", Game.Screen());
        InStep();
        Game.Do("tap " + Box + "btnQuit", "wait 1");
        Assert.DoesNotContain(Box, Game.Screen());
    }

    [Fact]
    public void ADozenOpensAtOnceEachWithItsOwnRewardAndCostBoxesTakeTheirGold()
    {
        SignedIn((3, 12));
        Game.Do("tap " + Slot(3) + "/btn", "tap " + Viewer + "btn_UseDozen", "wait 1");
        Assert.Contains(Dozen + "obj_Btns0/lbl_OpenBtnLabel: \"Open 10\"", Game.Screen());
        // Ten of the twelve open, so two remain: the button reads "Open 2" and the slot "x2".
        Game.Do("click PopUpDozenItemOpen.OnClick_OpenBtn", "wait 3");

        // ten rewards, each drawn for itself
        string screen = Game.Screen();
        for (int i = 0; i < 10; i++)
            Assert.Matches(Dozen + "obj_EarnItems" + i + "/Label_Name: \".+\"", screen);
        Assert.Equal(2, Server.ItemCount(3));
        Assert.Contains(Dozen + "obj_Btns0/lbl_OpenBtnLabel: \"Open 2\"", screen);
        Assert.Contains(Slot(3) + "/lblCount: \"x2\"", screen);
        InStep();

        // the last two, then none left
        Game.Do("click PopUpDozenItemOpen.OnClick_OpenBtn", "wait 3");
        // The last two show earn rows 0 and 1 and no third; with none left the open button goes.
        Assert.DoesNotContain(Dozen + "obj_Btns0", Game.Screen());
        Assert.Contains(Dozen + "obj_EarnItems1/Label_Name", Game.Screen());
        Assert.DoesNotContain(Dozen + "obj_EarnItems2/Label_Name", Game.Screen());
        InStep();

        // two more cost 6,000 gold, not a gold less
        Server.AddItem(3, 2);
        // Two boxes cost 6,000 gold, so 5,999 is refused with -2 and uses nothing.
        Server.player.gold = 5999;
        Assert.Equal(-2, Use(3, 2).response.result);
        Server.player.gold = 6000;
        ItemUseResult two = Use(3, 2);
        Assert.Equal(6000, two.cost);
        Assert.Equal(2, two.results.Count);
        // 6,000 minus the 6,000 cost leaves 0, so the server's gold is only what the two results
        // gave.
        Assert.Equal(two.results.Sum(r => r.goods.gold), Server.player.gold);
        Assert.Equal(0, Server.ItemCount(3));
        Game.Do("click PopUpDozenItemOpen.OnClick_ExitBtn", "wait 1");
        Assert.DoesNotContain(Dozen, Game.Screen());
    }

    // what the server answers to the use of count of an item
    static ItemUseResult Use(int id, int count)
    {
        // The reply stays null until the callback sets it; Game.Until runs the game until then, so
        // the caller gets the server's answer at once.
        ItemUseResult reply = null;
        LogNetworkController.instance.UseItem(id, count, r => reply = r);
        Game.Until(() => reply != null);
        return reply;
    }

    [Fact]
    public void ItemsGiveTheirEffectAndOnesThatCannotBeUsedNowStay()
    {
        SignedIn((407, 1), (25, 2), (30, 1));
        // a pouch of rubies is its price in gold, with the exchange notice first
        long gold = Me.gold.Value;
        Game.Do("tap " + Slot(407) + "/btn", "tap " + Viewer + "btn_Use", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Pouch of Rubies will be used. Continue?\\n\\nThe item turns into its reward when used.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Pouch of Rubies  Item used.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        // The pouch adds 50,000 gold on the device.
        Assert.Equal(gold + 50000, Me.gold.Value);

        // a sealed contract brings a tier 3 hero, up to the hero cap
        Dictionary<int, Hero> heroes = Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic;
        List<int> had = heroes.Keys.ToList();
        // The cap is set one above the heroes held, so the first contract fits and the second is
        // refused, leaving one of the two.
        Server.player.heroMax = had.Count + 1;
        Game.Do("tap " + Slot(25) + "/btn", "tap " + Viewer + "btn_Use", "click PopUpDialogue.OnClickYes", "wait 2", "click PopUpDialogue.OnClickConfirm", "wait 1");
        // Single finds the only hero not held before; it must be tier 3.
        Assert.Equal(3, heroes.Values.Single(h => !had.Contains(h.UID.Value)).tier.Value);
        Game.Do("tap " + Viewer + "btn_Use", "click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Could not use the item.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.Equal(1, Server.ItemCount(25));

        // an indulgence lowers evil; the full gauge takes no potion; a manual is for a hero
        Server.player.evil = 25;
        // Evil falls from 25 by 10 to 15.
        Assert.Equal(10, Use(30, 1).results.Single().value);
        Assert.Equal(15, Server.player.evil);
        Assert.Equal(-2, Use(61, 1).response.result);
        Assert.Equal(-2, Use(41, 1).response.result);
        Assert.Equal(-1, Use(1, 2).response.result);
        // The refused uses take nothing: item 61 stays at 1, the box at 1 and item 41 at 5.
        Assert.Equal(new[] { 1, 1, 5 }, new[] { 61, 1, 41 }.Select(Server.ItemCount));
    }

    [Fact]
    public void ItemsSellForATenthOfTheirPriceButNotMoreThanTheOwnedOrNotForSale()
    {
        // Nothing is added; the five of item 41 come from sign-in.
        SignedIn();
        long gold = Me.gold.Value;
        // Holding plus for a tenth of a second raises the amount to 2, and at 100 gold apiece the
        // sale comes to 200.
        Game.Do("tap " + Slot(41) + "/btn", "tap " + Viewer + "btn_Sell", "wait 1", "click PopUpItemSellBuy.OnPressPlus", "wait 0.1", "click PopUpItemSellBuy.OnReleasePlus");
        Assert.Contains("PopUpItemSellBuy/lblMessage: \"Sell for 200 gold?\"", Game.Screen());
        Assert.Contains("PopUpItemSellBuy/lblAmount: \"2\"", Game.Screen());
        Game.Do("click PopUpItemSellBuy.OnClickYes", "wait 2");
        Assert.DoesNotContain("PopUpItemSellBuy/", Game.Screen());
        Assert.Contains(Slot(41) + "/lblCount: \"x3\"", Game.Screen());
        Assert.Equal(gold + 200, Me.gold.Value);
        InStep();

        // all three, but two were used on another device meanwhile
        Game.Do("tap " + Viewer + "btn_Sell", "wait 1", "click PopUpItemSellBuy.OnClickMax");
        Assert.Contains("PopUpItemSellBuy/lblMessage: \"Sell for 300 gold?\"", Game.Screen());
        // The server drops to one item after the popup has priced three, so the sale is refused.
        Server.AddItem(41, -2);
        Game.Do("click PopUpItemSellBuy.OnClickYes", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Not enough items.\"", Game.Screen());
        Assert.Equal(1, Server.ItemCount(41));
        // Gold holds only the first sale's 200.
        Assert.Equal(gold + 200, Server.player.gold);

        // the box is not for sale
        Assert.Equal(-4, Sell(1, 1).response.result);
        Assert.Equal(1, Server.ItemCount(1));
    }

    static ItemParm Sell(int id, int count)
    {
        ItemParm reply = null;
        LogNetworkController.instance.SellItem(id, count, r => reply = r);
        Game.Until(() => reply != null);
        return reply;
    }

    [Fact]
    public void TheNicknameTicketRenamesOnceAndNeedsAName()
    {
        SignedIn();
        // Using the ticket (item 70) opens the nickname editor, empty.
        Game.Do("tap " + Slot(70) + "/btn", "tap " + Viewer + "btn_Use", "wait 1");
        Assert.Contains("PopUpNickEditor/input_nick <input \"\">", Game.Screen());
        // A name of blank only is refused with the network error, and the ticket stays for the
        // next try.
        Game.Do("type PopUpNickEditor.input_nick  ", "click PopUpNickEditor.OnClick_Confirm", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Network error. Please try again.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "tap " + Viewer + "btn_Use", "type PopUpNickEditor.input_nick Sea Queen", "click PopUpNickEditor.OnClick_Confirm", "wait 2");
        Assert.Equal("Sea Queen", Me.name.Value);
        Assert.Equal("Sea Queen", Server.user.nickName);
        // The one ticket is used up, so its icon and the use button leave the screen.
        Assert.DoesNotContain("icon_item070", Game.Screen());
        Assert.DoesNotContain(Viewer + "btn_Use", Game.Screen());

        // the message writer signs with it; another name takes another ticket
        Game.Do("click PopUpCustomMessanger.Request_Open", "wait 1");
        Assert.Contains("label_nickname: \"Sea Queen\"", Game.Screen());
        StringValue reply = null;
        LogNetworkController.instance.SetNickname("Sea King", r => reply = r);
        Game.Until(() => reply != null);
        // A rename without a ticket is refused with -3 and the name stays.
        Assert.Equal(-3, reply.response.result);
        Assert.Equal("Sea Queen", Server.user.nickName);
    }
}
