using System;
using System.Collections.Generic;
using System.Reflection;
using GameServerStandin;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;

// The arena tab's lobby: the record with its tickets and the season, the season's reward taken
// once, and the ranking paged ten at a time.
public class ArenaLobbyTests
{
    /// <summary>
    /// Record panel of the arena tab.
    /// </summary>
    const string Info = "Tab_Arena/arena_personal/arenapersonalinfo/";
    /// <summary>
    /// Ranking panel of the arena tab.
    /// </summary>
    const string Rank = "Tab_Arena/arena_personal/arenarank/";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static List<Account> Accounts
    {
        get { return Game.Accounts; }
    }

    // a captain of the server with a record of so many points, wins and battles
    static Account Fought(Account a, int score, int wins, int battles)
    {
        // These are written straight into the server's record, so the client sees them only on its
        // next arena request, here the tap on the arena tab.
        a.pvp.score = score;
        a.pvp.cntWin = wins;
        a.pvp.cntBattle = battles;
        return a;
    }

    // another captain put straight into the server
    static Account Captain()
    {
        // GameServer.NewAccount is non-public, so it is called through reflection on Game.server.
        // Each call adds an account; with the player as Captain1, the n-th added one is named
        // Captain(n+1).
        return (Account)typeof(GameServer).GetMethod("NewAccount", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game.server, null);
    }

    [Fact]
    public void TheArenaTabShowsTheRecordTheTicketsAndTheSeason()
    {
        Game.SignedIn();
        Fought(Accounts[0], 250, 3, 4);
        // A second captain with 400 points puts the player's 250 in second place. The win rate is
        // 3 of 4 battles, 75.00.
        Fought(Captain(), 400, 4, 4);
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2");
        string screen = Game.Screen();
        Assert.Contains(Info + "lbl_tier: \"Bronze I\"", screen);
        Assert.Contains(Info + "spr_tier [icon_arena_tier_03]", screen);
        Assert.Contains(Info + "lbl_rank: \"Rank 2\"", screen);
        Assert.Contains(Info + "lbl_score: \"250pts\"", screen);
        Assert.Contains(Info + "lbl_winrate: \"75.00", screen);
        Assert.Contains(Info + "lbl_ticketqty: \"5/5\"", screen);
        Assert.Contains(Info + "lbl_ticketsupplytimer: \"Max\"", screen);
        // The season began with the server, moments ago, so nearly seven days are left, and no
        // reward button shows while it runs.
        Assert.Contains(Info + "lbl_seasontimer: \"Season ends in 6d 23h 59m\"", screen);
        Assert.DoesNotContain(Info + "btn_getreward", screen);
    }

    [Fact]
    public void TheRankingShowsTenCaptainsAPageByScore()
    {
        Game.SignedIn();
        // The added captains have 100 to 2400 points, so with the player there are 25 captains and
        // three pages of ten. Captain25, with 2400, is first.
        for (int i = 1; i <= 24; i++)
            Fought(Captain(), 100 * i, i, i);
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2", "tap Tab_Arena/arena_personal/btn_rank", "wait 2");
        Assert.Contains(Rank + "lbl_pagenum: \"1 / 3\"", Game.Screen());
        Assert.Contains(Rank + "rankItems0/lbl_name: \"Captain25\"", Game.Screen());
        Assert.Contains(Rank + "rankItems0/lbl_point: \"2,400\"", Game.Screen());
        Assert.Contains(Rank + "rankItems0/spr_tier [icon_arena_tier_21]", Game.Screen());
        Assert.Contains(Rank + "rankItems9/lbl_rank: \"10\"", Game.Screen());

        Game.Do("click Arena_Rank.RankPage_Next", "click Arena_Rank.RankPage_Next");
        Assert.Contains(Rank + "lbl_pagenum: \"3 / 3\"", Game.Screen());
        Assert.Contains(Rank + "rankItems0/lbl_rank: \"21\"", Game.Screen());
        // Rank 21 is the captain with 400 points (2400 - 20 × 100), Captain5.
        Assert.Contains(Rank + "rankItems0/spr_tier [icon_arena_tier_05]", Game.Screen());
        // the player, who has not fought, comes last
        Assert.Contains(Rank + "rankItems4/lbl_name: \"Captain1\"", Game.Screen());
        Assert.Contains(Rank + "rankItems4/spr_tier [icon_arena_tier_00]", Game.Screen());
        // The last page holds only five captains; the sixth slot shows "-" in place of a rank.
        Assert.Contains(Rank + "rankItems5/lbl_rank: \"-\"", Game.Screen());

        // Next on the last page stays at 3, so Prev lands on page 2. Its first captain, rank 11,
        // is Captain15 with 1400 points.
        Game.Do("click Arena_Rank.RankPage_Next", "click Arena_Rank.RankPage_Prev");
        Assert.Contains(Rank + "lbl_pagenum: \"2 / 3\"", Game.Screen());
        Assert.Contains(Rank + "rankItems0/lbl_name: \"Captain15\"", Game.Screen());
    }

    [Fact]
    public void TheFinishedSeasonsRewardIsTakenOnce()
    {
        Game.SignedIn();
        Fought(Accounts[0], 250, 3, 4);
        // a week later the season is over
        FieldInfo begin = typeof(GameServer).GetField("seasonsBegin", BindingFlags.NonPublic | BindingFlags.Instance);
        // Moving seasonsBegin back seven days in milliseconds (604,800,000) ends the season
        // without waiting. The L keeps the product a long, the type of the field.
        begin.SetValue(Game.server, (long)begin.GetValue(Game.server) - 7 * 24 * 3600 * 1000L);
        long gold = Me.gold.Value;

        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2");
        // The new season shows an empty record, while the reward below is worked out from the
        // finished season's 250 points.
        Assert.Contains(Info + "lbl_score: \"0pts\"", Game.Screen());
        Assert.Contains(Info + "lbl_tier: \"Unranked\"", Game.Screen());
        Game.Do("tap " + Info + "btn_getreward", "wait 2");
        string screen = Game.Screen();
        Assert.Contains(Info + "panel_reward/lbl_tier: \"Bronze I\"", screen);
        Assert.Contains(Info + "panel_reward/lbl_rank: \"1위\"", screen);
        Assert.Contains(Info + "panel_reward/rewards0/spr_icon [icon_item042]", screen);
        Assert.Contains(Info + "panel_reward/rewards1/lbl_value: \"30,000\"", screen);
        Assert.DoesNotContain(Info + "btn_getreward", screen);
        // The reward reaches the client's own data as 30,000 gold and one item 42.
        Assert.Equal(gold + 30000, Me.gold.Value);
        Assert.Equal(1, Me.GetItemCount(42));

        PvpReward again = null;
        LogNetworkController.instance.GetArenaSeasonReward(r => again = r);
        Game.Until(() => again != null);
        // A second claim sent straight to the server is refused with -1, and the server's gold
        // stays where the first claim left it.
        Assert.Equal(-1, again.response.result);
        Assert.Equal(gold + 30000, Accounts[0].player.gold);
        Game.Do("tap " + Info + "panel_reward");
        Assert.DoesNotContain(Info + "panel_reward", Game.Screen());
    }

    [Fact]
    public void ATicketComesBackAnHourAfterTheLast()
    {
        Game.SignedIn();
        Accounts[0].pvp.ticket = 3;
        // Seventy minutes after the last ticket, one hour has brought back one ticket, 3 to 4. The
        // next is due ten minutes into the following hour, so 50 minutes remain and the timer
        // reads 49:5x. Ten seconds later it reads 49:4x.
        Accounts[0].pvp.lastTicketTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 70 * 60 * 1000;
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2");
        Assert.Contains(Info + "lbl_ticketqty: \"4/5\"", Game.Screen());
        Assert.Contains(Info + "lbl_ticketsupplytimer: \"49:5", Game.Screen());
        Game.Do("wait 10");
        Assert.Contains(Info + "lbl_ticketsupplytimer: \"49:4", Game.Screen());
    }
}
