using System;
using System.Linq;
using System.Text.Json.Nodes;
using GameServerStandin;
using Xunit;

// The exploration dungeon: rolling across the board, what its fields do, the chest at the goal,
// running out of stamina, refused rolls and skills.
public class AdventureExplorationTests
{
    const string Explore = "AdventureManager/explore";

    static bool InDungeon
    {
        get { return UnityEngine.Object.FindObjectOfType<AdventureManager>().isAdv; }
    }

    // an exploration team of a new account goes into the room (Misty Isle: 12 fields to the goal,
    // Volcano Rim: 20), whose board has only fields of that adv_exploration_field id; heroes have
    // that skill when one is given
    static AdventureExplore Enter(int field, int room = 1021, int skill = 0)
    {
        Game.Boot(prepare: s =>
        {
            Game.Events(room)(s);
            s.data.Set("adv_exploration_field", new JsonArray(s.data.Rows("adv_exploration_field").Where(r => GameData.Int(r, "id") == field).Select(r => r.DeepClone()).ToArray()));
            if (skill != 0)
                s.data.Set("hero_named", new JsonArray(s.data.Rows("hero_named").Select(r => { JsonNode h = r.DeepClone(); h["skill"] = (double)skill; return h; }).ToArray()));
        });
        Game.SignIn();
        Game.FinishTutorial();
        Game.EnterDungeon(2);
        Assert.True(InDungeon);
        return UnityEngine.Object.FindObjectOfType<AdventureExplore>();
    }

    // a touch on the board rolls the dice; the team walks, the field acts, and the screen waits
    // for the next touch, or shows the chest, or closes
    static int Roll(AdventureExplore explore)
    {
        Game.Do("click AdventureExplore.OnClick_Roll");
        Game.Until(() => explore.canRoll || explore.widget_reward.alpha > 0 || !InDungeon);
        return int.Parse(explore.lab_log_dice.text.Split(' ').Last());
    }

    static int Stamina(AdventureExplore explore)
    {
        return int.Parse(explore.lab_stamina.text.Split(' ')[0]);
    }

    static string Refresh()
    {
        Game.Do("click TimeLineManager.doAction Top", "wait 2");
        return Game.Screen();
    }

    [Fact]
    public void ATeamRollsToTheGoalOpensTheChestAndItsFindsComeOnTheTimeline()
    {
        // every field is a supply crate
        AdventureExplore explore = Enter(3);
        string screen = Game.Screen();
        int ep = int.Parse(explore.lab_team_ep.text.Split(' ').Last());
        Assert.Contains(Explore + "/lab_room_name: \"Misty Isle\"", screen);
        Assert.Contains(Explore + "/lab_stamina: \"" + ep + " / " + ep + "\"", screen);
        Assert.Contains(Explore + "/fieldController/fieldList2/spr_icon [img_icon_start]", screen);
        Assert.Contains(Explore + "/fieldController/fieldList3/spr_icon [img_icon_crate]", screen);
        Assert.Contains(Explore + "/lab_log_roll: \"Touch to roll the dice\"", screen);

        int finds = 0, walked = 0;
        while (explore.widget_reward.alpha == 0)
        {
            walked += Roll(explore);
            if (explore.widget_reward.alpha > 0)
                break;
            finds++;
            screen = Game.Screen();
            Assert.Contains(Explore + "/lab_log_result: \"Supply Crate\"", screen);
            Assert.Contains(Explore + "/lab_log_effect: \"Found Oak Plank!\"", screen);
            // a step costs a stamina; the label counts the fields left to the goal
            Assert.Contains(Explore + "/lab_stamina: \"" + (ep - walked) + " / " + ep + "\"", screen);
            Assert.Contains(Explore + "/lab_restField: \"x " + (13 - walked) + "\"", screen);
        }
        Assert.Contains(Explore + "/lab_log_result: \"Reached the goal!\"", Game.Screen());
        Assert.Contains(Explore + "/lab_result_message: \"Touch to open the chest\"", Game.Screen());

        Game.Do("tap", "wait 1");
        string chest = explore.lab_result_message.text;
        Assert.Matches("^You got (Treasure Box|Captain's Log|Lucky Dice)!$", chest);
        // the bard comes to a team that reached the goal; the player declines
        Game.Do("tap", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"The bard offers", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo", "wait 2");
        Assert.False(InDungeon);
        Assert.DoesNotContain(Explore, Game.Screen());

        screen = Refresh();
        Assert.Contains("lbl_desc: \"The exploration dungeon is over. Here is what the team found.\\n\\nEarned Oak Plank x" + finds + "\\nEarned " + chest.Substring(8, chest.Length - 9) + " x1\\n", screen);
    }

    [Fact]
    public void ATrapMovesTheTeamAsTheServerDoes()
    {
        // every field is quicksand: three fields back
        AdventureExplore explore = Enter(5);
        int dice = Roll(explore);
        Assert.Contains(Explore + "/lab_log_effect: \"Trap! Move back 3 spaces.\"", Game.Screen());
        Assert.Equal(Math.Max(0, dice - 3), explore.cur_position);
        Assert.Equal(explore.cur_position, explore.fieldController.curFieldIndex + 2);
    }

    [Fact]
    public void AShieldBlocksTheNextTrapAndASpentSkillIsRefused()
    {
        // every field is an ambush (half the stamina), every hero brings Shield Wall
        AdventureExplore explore = Enter(7, skill: 174);
        int stamina = Stamina(explore);
        Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 1");
        Assert.Contains("skillActive/lab_message: \"[89F85E]Shield Wall[-] used!\"", Game.Screen());

        stamina -= Roll(explore);
        Assert.Contains(Explore + "/lab_log_effect: \"Trap blocked! Shields left: 0/1\"", Game.Screen());

        Game.Do("click AdventureSkillController.RequestUseSkill 0", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"This skill cannot be used now.\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");

        stamina = (stamina - Roll(explore)) / 2;
        Assert.Contains(Explore + "/lab_log_effect: \"Trap! Stamina cut in half.\"", Game.Screen());
        Assert.Equal(stamina, Stamina(explore));
    }

    [Fact]
    public void ATeamOutOfStaminaGoesHomeWithoutTheBard()
    {
        // every field is a poison swamp (five stamina), on a board too long to cross
        AdventureExplore explore = Enter(2, 1023);
        int stamina = Stamina(explore);
        while (InDungeon)
        {
            stamina = Math.Max(0, stamina - Roll(explore) - 5);
            Assert.Equal(stamina, Stamina(explore));
        }
        Assert.Equal(0, stamina);
        Assert.DoesNotContain("PopUpDialogue", Game.Screen());
        Assert.Contains("lbl_desc: \"The exploration dungeon is over. Here is what the team found.\\n\\n\\n\"", Refresh());
    }

    [Fact]
    public void ARollTheServerRefusesEndsTheAdventure()
    {
        AdventureExplore explore = Enter(3);
        Roll(explore);
        // a chest pick before the goal
        Game.Do("click AdventureExplore.Request_Roll 2", "wait 2");
        Assert.Contains("PopUpDialogue/lblMessage: \"Network error. Please try again.\"", Game.Screen());
        Assert.False(InDungeon);
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.Contains("Earned Oak Plank x1", Refresh());
    }
}
