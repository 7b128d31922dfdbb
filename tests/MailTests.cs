/*
 * These tests drive the game through Game.Do script commands and read its state back from the text
 * dump that Game.Screen returns. Game.SignedIn leaves the popup for the system bonus's welcome
 * mail open. A test that needs another popup closes Popup_Mail first. Balances are read from Me
 * before a mail is received and compared with the values afterwards.
 */
using TheLogData;
using Xunit;

// The mailbox, the system bonus's welcome mail and coupons (the coupon table's codes).
public class MailTests
{
    /// <summary>
    /// Rewards is the first reward cell of the open mail. Later cells carry a "#2" or "#3" suffix
    /// on the same path.
    /// </summary>
    const string Row = "Popup_Mail/mailList/ItemListTable/ItemPrefab(Clone)";
    const string Rewards = "Popup_Mail/mailContent/grid_Parent/Item_Prefab(Clone)";

    /// <summary>
    /// The user info is fetched from the data manager on each read, so a value taken before an
    /// action can be compared with one read after it.
    /// </summary>
    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    // the player types a code into the coupon popup, opened from the settings, and confirms it
    static void Coupon(string code)
    {
        // The coupon popup is reached only through the settings popup, so the two opens come in
        // this order. The final wait gives the server's reply time to arrive.
        Game.Do("click PopUpSettings.Request_Open", "click PopUpCoupon.Request_Open", "type PopUpCoupon.input_coupon " + code, "click PopUpCoupon.OnClick_Confirm", "wait 2");
    }

    [Fact]
    public void TheWelcomeMailIsReceivedAndACouponsGiftComesAsMail()
    {
        // after the tutorial the system bonus's mail opens the mailbox by itself
        Game.SignedIn();
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
        Assert.Contains(Row + "/lbl_Title: \"Welcome, captain\"", Game.Screen());
        // These are snapshots taken before receiving the mail. Each one is checked afterwards
        // against its value plus the matching reward.
        long gold = Me.gold.Value, diamond = Me.diamond.Value;
        int manuals = Me.GetItemCount(41);

        Game.Do("tap " + Row, "wait 1");
        Assert.Contains("Popup_Mail/mailContent/lbl_Desc: \"\\nA gift for your first voyage.\"", Game.Screen());
        Assert.Contains(Rewards + "/lbl_value: \"100\"", Game.Screen());
        Assert.Contains(Rewards + "#2/lbl_value: \"10,000\"", Game.Screen());
        Assert.Contains(Rewards + "#3/spr_icon [icon_item041]", Game.Screen());
        // Once the mail is received, its row leaves the list, so the Row path disappears from the
        // screen.
        Game.Do("click MailContent.OnClick_Recv", "wait 2");
        Assert.Contains("Gift received.", Game.Screen());
        Assert.DoesNotContain(Row, Game.Screen());
        Assert.Equal(gold + 10000, Me.gold.Value);
        Assert.Equal(diamond + 100, Me.diamond.Value);
        Assert.Equal(manuals + 3, Me.GetItemCount(41));

        // The dialogue and the mailbox are closed so that the coupon flow starts from the
        // settings.
        Game.Do("click PopUpDialogue.OnClickConfirm", "click Popup_Mail.Request_Close", "wait 1");
        Coupon("LAUNCHGIFTAABJBK");
        // An accepted coupon delivers its gift as a new mail, and the mailbox opens again on its
        // own.
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
        Assert.Contains(Row + "/lbl_Title: \"Launch gift\"", Game.Screen());
        Game.Do("tap " + Row, "wait 1");
        Assert.Contains(Rewards + "#2/lbl_value: \"20,000\"", Game.Screen());
    }

    [Fact]
    public void AMailIsReceivedOnceThoughTheButtonIsPressedTwice()
    {
        Game.SignedIn();
        long gold = Me.gold.Value;
        // Both clicks come before any wait, so two receive requests go out for the same mail.
        Game.Do("tap " + Row, "click MailContent.OnClick_Recv", "click MailContent.OnClick_Recv", "wait 2");
        Assert.Contains("Gift received.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        // Gold rises by 10,000 once, and the second request gets this failure dialogue.
        Assert.Contains("Could not receive the gift.", Game.Screen());
        Assert.Equal(gold + 10000, Me.gold.Value);
    }

    [Fact]
    public void ACodeWithABadCheckValueIsRefusedWithoutAskingTheServer()
    {
        Game.SignedIn();
        Game.Do("click Popup_Mail.Request_Close");
        // This code differs from the accepted code only in its last character.
        Coupon("LAUNCHGIFTAABJBL");
        Assert.Contains("Please enter a valid coupon code.", Game.Screen());
        // a code sent to the server closes the popup
        Assert.True(UnityEngine.Object.FindObjectOfType<PopUpCoupon>().isOpen);
    }

    [Fact]
    public void TheServerRefusesEachCouponItCannotGiveWithItsOwnMessage()
    {
        Game.SignedIn();
        Game.Do("click Popup_Mail.Request_Close");
        // The valid code is redeemed first so that it later counts as already used. The mail it
        // opens is then closed.
        Coupon("LAUNCHGIFTAABJBK");
        Game.Do("click Popup_Mail.Request_Close");
        // Each row holds a code and the dialogue text the server's refusal should show.
        string[,] refused =
        {
            { "LAUNCHGIFTAABJBKA", "Please enter a valid coupon code." },
            { "NEXTSEASONGFAB3H", "This coupon cannot be used now." },
            { "OLDSEASONGFTBIYD", "This coupon has expired." },
            { "NOSUCHCOUPONBRL5", "This coupon does not exist." },
            { "LAUNCHGIFTAABJBK", "This coupon has already been used." },
            { "LAUNCHGIFTBBBUDZ", "You already used a coupon of this type." },
        };
        for (int i = 0; i < refused.GetLength(0); i++)
        {
            Coupon(refused[i, 0]);
            Assert.Contains("PopUpDialogue/lblMessage: \"" + refused[i, 1] + "\"", Game.Screen());
            // A refused code opens no mailbox.
            Assert.DoesNotContain("Popup_Mail", Game.Screen());
            // The dialogue and the settings are closed so that the next Coupon call reopens from
            // the settings.
            Game.Do("click PopUpDialogue.OnClickConfirm", "click PopUpSettings.Request_Close", "wait 1");
        }
    }
}
