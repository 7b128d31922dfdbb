using System.Collections.Generic;
using System.Linq;
using GameServerStandin;
using UnityEngine;
using Xunit;

// The tester missions: the tester site's check, the registration, and the missions (the fifth
// title, ten arena entries) reported once they hold; a mission not yet met, a report twice.
public class TesterTests
{
    const string Dialogue = "PopUpDialogue/lblMessage: \"";
    const string NotConfirmed = Dialogue + "FGT 대상 유저임을 확인하지 못 하였습니다.\\n에러코드 [1]번으로 문의해 주시기 바랍니다.\"";
    const string BothLeft = Dialogue + "FGT 대상 유저임을 확인 하였습니다.\\n정예 근위단 달성, 아레나 10회 참여 \\n미션이 남아 있습니다.\"";
    const string TitleLeft = Dialogue + "FGT 대상 유저임을 확인 하였습니다.\\n정예 근위단 달성\\n미션이 남아 있습니다.\"";
    const string ArenaLeft = Dialogue + "FGT 대상 유저임을 확인 하였습니다.\\n아레나 10회 참여\\n미션이 남아 있습니다.\"";
    const string AllDone = Dialogue + "FGT 목표를 모두 달성하셨습니다.\\n설문에 응해주시기 바랍니다.\"";

    // the captain of that user id on the server stand-in
    static Account Captain(int id)
    {
        return Game.Accounts.Single(a => a.user.id == id);
    }

    static void SignedIn(bool sameServer = false)
    {
        Game.Boot(sameServer: sameServer);
        Game.SignIn();
        Game.FinishTutorial();
    }

    // the player's advertising id registered as a tester of both missions, as the check shows
    static void Tester()
    {
        Game.Do("click MobiFGT.SetAdid", "wait 1", "click MobiFGT.AddTester", "wait 1", "click MobiFGT.CheckTest", "wait 2");
        Assert.Contains(BothLeft, Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
    }

    [Fact]
    public void ATesterIsCheckedRegisteredAndReportsEachMissionOnceItHolds()
    {
        // Captain1 waits in the arena for an opponent
        Game.Boot();
        Game.SignInWithFacebook();
        Game.FinishTutorial();
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2", "tap Tab_Arena/arena_personal/btn_match", "wait 2", "click PopUpDialogue.OnClickConfirm");

        // Captain2 is no tester until it registers
        SignedIn(sameServer: true);
        Game.Do("click MobiFGT.SetAdid", "wait 1", "click MobiFGT.CheckTest", "wait 2");
        Assert.Contains(NotConfirmed, Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Tester();

        // nine arena entries, then the tenth, a battle: the arena mission is reported
        Game.Do(Enumerable.Repeat("click MobiFGT.Mission_AddArenaEnter", 9).Append("wait 2").ToArray());
        Assert.DoesNotContain(Dialogue, Game.Screen());
        Game.Do("tap GameProc/bottomMenuButtons5", "wait 2", "tap Tab_Arena/arena_personal/btn_match", "wait 14");
        Assert.Equal(10, PlayerPrefs.GetInt("mobi_mission_arena"));
        Assert.Contains(TitleLeft, Game.Screen());

        // the fifth title's honor: the title mission is reported at the next check
        Game.Do("click PopUpDialogue.OnClickConfirm", "click Arena_Personal_Field.OnClick_Skip", "wait 12");
        Captain(2).player.honor = 1500;
        Game.Do("click TheLog_DataManager.Request_GetUserPlayerData", "wait 1", "click MobiFGT.Mission_Check", "wait 2");
        Assert.Contains(AllDone, Game.Screen());
    }

    [Fact]
    public void AMissionNotYetMetIsNotReported()
    {
        SignedIn();
        Tester();
        // nine entries and the fourth title
        Captain(1).player.honor = 700;
        Game.Do("click TheLog_DataManager.Request_GetUserPlayerData", "wait 1");
        Game.Do(Enumerable.Repeat("click MobiFGT.Mission_AddArenaEnter", 9).Append("click MobiFGT.Mission_Check").Append("wait 2").ToArray());
        Assert.DoesNotContain(Dialogue, Game.Screen());
        Game.Do("click MobiFGT.CheckTest", "wait 2");
        Assert.Contains(BothLeft, Game.Screen());
    }

    [Fact]
    public void TheSiteTakesAReportOnceAndOnlyFromATester()
    {
        SignedIn();
        // no tester yet: the report is refused
        Game.Do("click MobiFGT.SetAdid", "wait 1", "click MobiFGT.CompleteTest MOBI_MISSION_KEY_2", "wait 2");
        Assert.Contains(Dialogue + "FGT 목표달성 등록이 되지 않았습니다.\\n에러코드 [1]번으로 문의해 주시기 바랍니다.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1", "click PopUpDialogue.OnClickConfirm", "wait 1");
        Tester();

        Game.Do("click MobiFGT.CompleteTest MOBI_MISSION_KEY_2", "wait 2");
        Assert.Contains(TitleLeft, Game.Screen());
        // a second report is refused and the first stands, as does a second registration
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1", "click MobiFGT.CompleteTest MOBI_MISSION_KEY_2", "wait 2");
        Assert.Contains(Dialogue + "FGT 목표달성 등록이 되지 않았습니다.\\n에러코드 [3]번으로 문의해 주시기 바랍니다.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1", "click MobiFGT.AddTester", "wait 1", "click MobiFGT.CheckTest", "wait 2");
        Assert.Contains(TitleLeft, Game.Screen());
    }
}
