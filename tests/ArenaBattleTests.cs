using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStandin;
using Log_ProtoBuf_Data;
using Xunit;

// The arena's battles: a match with another registered captain played to its result, the replay
// from the history, a battle without a ticket, and a replay as the battle was fought.
public class ArenaBattleTests
{
    const string Arena = "Tab_Arena/arena_personal/";
    const string Match = Arena + "arenapersonalmatch/";
    const string Field = Arena + "arenapersonalfield/";
    const string Row = "arenapersonalhistory/parentTable/itemPrefab(Clone)/";

    // the captain of that user id, on the server stand-in
    static Account Captain(int id)
    {
        return Game.Accounts.Single(a => a.user.id == id);
    }

    // Captain1 (Facebook) asks for a match first, meets nobody and stays registered; then Captain2
    // (Google) opens the arena, each with the three strongest of its heroes
    static void TwoCaptains()
    {
        Game.Boot();
        Game.SignInWithFacebook();
        Game.FinishTutorial();
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2", "tap " + Arena + "btn_match", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Could not load arena data.\"", Game.Screen());

        Game.Boot(sameServer: true);
        Game.SignIn();
        Game.FinishTutorial();
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2");
    }

    // the battle with that captain as the field asks for it, straight to the server
    static PvpData Fight(int opponent)
    {
        PvpData reply = null;
        LogNetworkController.instance.GetArenaBattleData(opponent, d => reply = d);
        Game.Until(() => reply != null);
        return reply;
    }

    [Fact]
    public void ACaptainMeetsARegisteredCaptainAndTheBattleIsPlayedToItsResult()
    {
        TwoCaptains();
        Game.Do("tap " + Arena + "btn_match", "wait 1");
        Assert.Contains(Match + "lbl_challenger_name: \"Captain2\"", Game.Screen());
        Assert.Contains(Match + "lbl_opponent_name: \"Captain1\"", Game.Screen());
        Assert.Contains(Match + "lbl_opponent_power: \"" + Captain(1).heroes.OrderByDescending(h => h.bp + h.tp + h.ep).Take(3).Sum(h => 6 * (h.bp + h.tp + h.ep)).ToString("N0") + "\"", Game.Screen());

        // the field takes over from the intro and the battle starts
        Game.Do("wait 12");
        Assert.DoesNotContain(Match + "lbl_opponent_name", Game.Screen());
        Assert.Contains(Field + "lbl_opponent_name: \"Captain1\"", Game.Screen());
        Assert.Contains("Battle start!", Game.Screen());
        Game.Do("click Arena_Personal_Field.OnClick_Skip", "wait 12");
        Assert.Contains("Battle over!", Game.Screen());

        // the winner gains 20, the loser keeps 0; both count the battle; the first ticket of five
        // starts the hour to the next
        PvpInfo mine = Captain(2).pvp, theirs = Captain(1).pvp;
        bool won = mine.cntWin == 1;
        Assert.Equal((won ? 20 : 0, won ? 0 : 20, 1, 1, 1), (mine.score, theirs.score, mine.cntBattle, theirs.cntBattle, mine.cntWin + theirs.cntWin));
        Assert.Equal((4, 5), (mine.ticket, theirs.ticket));
        Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - mine.lastTicketTime, 0, 60000);
        string result = Game.Screen();
        Assert.Contains(Field + "arenapersonalresult/lbl_Result" + (won ? "0: \"WIN\"" : "1: \"LOSE\""), result);
        Assert.Contains(Field + "arenapersonalresult/lbl_Score: \"" + mine.score + "\"", result);
        Assert.Contains(Field + "arenapersonalresult/lbl_SubScore: \"" + (won ? "▲20" : "▼0") + "\"", result);
        Assert.Contains(Field + "arenapersonalresult/lbl_Gold: \"" + (won ? 1000 : 300) + "\"", result);
        Assert.Contains(Field + "arenapersonalresult/lbl_Honor: \"" + (won ? 10 : 3) + "\"", result);

        // the lobby again, with the record and the battle in the history
        Game.Do("tap " + Field + "arenapersonalresult", "tap " + Field + "btn_exit", "wait 2");
        Assert.DoesNotContain(Field, Game.Screen());
        Assert.Contains("lbl_ticketqty: \"4/5\"", Game.Screen());
        Assert.Contains(Row + "lbl_opponent: \"Captain1\"", Game.Screen());
        Assert.Contains(Row + "lbl_battleresult: \"" + (won ? "[00ff00]WIN[-]" : "[ff0000]LOSE[-]") + "\"", Game.Screen());
    }

    [Fact]
    public void TheChallengedCaptainReplaysTheBattleFromTheHistory()
    {
        TwoCaptains();
        Game.Do("tap " + Arena + "btn_match", "wait 13", "click Arena_Personal_Field.OnClick_Skip", "wait 12");
        string fought = Game.Screen();
        bool won = Captain(1).pvp.cntWin == 1;

        // Captain1 comes back to the arena and finds Captain2's challenge
        Game.Boot(sameServer: true);
        Game.SignInWithFacebook();
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2");
        Assert.Contains(Row + "lbl_opponent: \"Captain2\"", Game.Screen());
        Assert.Contains(Row + "lbl_battleresult: \"" + (won ? "[00ff00]WIN[-]" : "[ff0000]LOSE[-]") + "\"", Game.Screen());

        // the replay plays at double speed on the field and ends as the battle did, with no result
        Game.Do("click Arena_Personal_HistoryItem.OnClick_Replay", "wait 10");
        Assert.Contains(Field + "lbl_challenger_name: \"Captain2\"", Game.Screen());
        Game.Do("click Arena_Personal_Field.OnClick_SpeedFast", "wait 70");
        string replayed = Game.Screen();
        Assert.Contains("Battle over!", replayed);
        foreach (string hp in new[] { "lbl_challenger_hp", "lbl_opponent_hp" })
            Assert.Contains(fought.Split('\n').Single(l => l.Contains(Field + hp + ":")), replayed);
        Assert.DoesNotContain("arenapersonalresult", replayed);
    }

    [Fact]
    public void WithoutATicketTheMatchAndTheBattleAreRefusedUntilTheNextTicketComesBack()
    {
        TwoCaptains();
        PvpInfo mine = Captain(2).pvp;
        mine.ticket = 0;
        mine.lastTicketTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        Game.Do("tap " + Arena + "btn_match", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Could not load arena data.\"", Game.Screen());
        Assert.DoesNotContain(Match, Game.Screen());

        PvpData refused = Fight(1);
        Assert.Equal(-3, refused.response.result);
        Assert.Empty(refused.progress.progress);
        Assert.Equal((0, 0, 0), (mine.ticket, mine.cntBattle, Captain(1).pvp.cntBattle));

        // an hour after the last ticket the next one is back, and the battle takes it
        mine.lastTicketTime -= 60 * 60 * 1000;
        Assert.Equal(0, Fight(1).response.result);
        Assert.Equal((0, 1), (mine.ticket, mine.cntBattle));
    }

    [Fact]
    public void AReplayIsTheBattleAsItWasFought()
    {
        TwoCaptains();
        LogNetworkController.instance.RegisterArena(registered => { });
        PvpData fought = Fight(1);
        Assert.NotEmpty(fought.progress.progress);
        PvpHistoryList list = null;
        LogNetworkController.instance.GetArenaHistoryList(0, l => list = l);
        Game.Until(() => list != null);
        PvpData replayed = null;
        LogNetworkController.instance.GetArenaHistoryData(list.histories.Single().id, d => replayed = d);
        Game.Until(() => replayed != null);
        Assert.Equal(fought.winner, list.histories[0].winner);
        Assert.Equal(LogProtocol.serializeProtoObject(fought), LogProtocol.serializeProtoObject(replayed));
    }
}
