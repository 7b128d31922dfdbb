using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The prototype tools, in the scenes the start loads by build index: the battle prototype (2), its
// edited values, rank, fights and restarts; the trade prototype (3), its dealers, deals and haggles.
public class PrototypeTests
{
    const string Battle = "PrototypeAdvBattle/";
    const string Trade = "PrototypeAdvTrade/";

    // the start given that build index
    static void Load(int scene)
    {
        Game.Boot(scene: scene);
        Game.Do("wait 1");
    }

    // the designer opens a value's edit panel, types the number and confirms it
    static void Edit(string value, int number)
    {
        Game.Do("tap " + Battle + "btn_" + value, "type PrototypeEdit.input " + number, "click PrototypeEdit.ConfirmEdit");
    }

    // rolls until the roll button locks, the fight over
    static string Fight()
    {
        for (int i = 0; i < 200 && Game.Do("tap " + Battle + "btn_roll") == ""; i++)
        {
        }
        return Game.Screen();
    }

    // the designer types these into the dealer edit and confirms: a new run
    static void Dealers(params string[] typed)
    {
        Game.Do("click PrototypeDealerEdit.Open");
        Game.Do(typed.Select(t => "type PrototypeDealerEdit." + t).ToArray());
        Game.Do("click PrototypeDealerEdit.Confirm");
    }

    // pays the tax and rolls the player's dice; the result shown
    static string Haggle()
    {
        Game.Do("tap " + Trade + "btn_haggle", "wait 1", "click PrototypeHaggle.TryHaggle", "wait 1");
        return Game.Screen();
    }

    [Fact]
    public void AnEditedValueRanksTheTeamAndARestartCountsTheTry()
    {
        Load(2);
        string screen = Game.Screen();
        Assert.Contains(Battle + "lab_team_bp: \"3,500\"", screen);
        Assert.Contains(Battle + "lab_rank: \"C\"", screen);
        Assert.Contains(Battle + "lab_monster_hp: \"20,000 / 20,000\"", screen);

        Game.Do("tap " + Battle + "btn_hero1_bp");
        Assert.Contains("PrototypeEdit/input <input \"\">", Game.Screen());
        Game.Do("type PrototypeEdit.input 2500", "click PrototypeEdit.ConfirmEdit");
        screen = Game.Screen();
        Assert.Contains(Battle + "lab_hero1_bp: \"2,500\"", screen);
        Assert.Contains(Battle + "lab_team_bp: \"5,000\"", screen);
        Assert.Contains(Battle + "lab_rank: \"A\"", screen);
        Assert.Contains(Battle + "lab_min_dice: \"▲ 4\"", screen);
        Assert.DoesNotContain("PrototypeEdit/input", screen);

        Assert.Matches("PrototypeRestart/lab_message: \"(승리|패배)\"", Fight());
        Game.Do("click PrototypeRestart.Restart");
        screen = Game.Screen();
        Assert.Contains(Battle + "lab_total_try: \"1\"", screen);
        Assert.Contains(Battle + "lab_player_hp: \"100 / 100\"", screen);
        Assert.Contains(Battle + "lab_monster_hp: \"20,000 / 20,000\"", screen);
        Assert.Contains(Battle + "lab_hero1_bp: \"2,500\"", screen);
        Assert.Contains(Battle + "btn_roll <button>", screen);
        Assert.DoesNotContain("PrototypeRestart/lab_message", screen);
    }

    // every 1,000 of battle power is a rank, F to SS and no higher; the lowest roll that hits falls
    // by one every two ranks; only the rank's own mark is lit
    [Fact]
    public void TheRankFollowsTheBattlePower()
    {
        Load(2);
        foreach (string value in new[] { "hero2_bp", "hero3_bp", "ship_bp" })
            Edit(value, 0);
        foreach (var (bp, rank, dice) in new[] { (999, "F", 6), (1000, "E", 6), (2000, "D", 5), (6999, "S", 3), (7000, "SS", 3), (50000, "SS", 3) })
        {
            Edit("hero1_bp", bp);
            Assert.Contains(Battle + "lab_rank: \"" + rank + "\"", Game.Screen());
            Assert.Contains(Battle + "lab_min_dice: \"▲ " + dice + "\"", Game.Screen());
        }
        PrototypeRankParam[] marks = UnityEngine.Object.FindObjectOfType<PrototypeAdvBattle>().rank_marks;
        Assert.Equal(new[] { 8 }, marks.Where(m => m.GetComponent<UIWidget>().alpha == 1f).Select(m => m.rank));
    }

    // a fight needs both sides' health; a monster with none left is a win, a team with none a loss;
    // each restart counts one more try
    [Fact]
    public void AFightNeedsHealthAndEndsInAWinOrALoss()
    {
        Load(2);
        Edit("p_hp", 0);
        Game.Do("tap " + Battle + "btn_roll");
        Assert.Contains(Battle + "lab_log: \"체력을 먼저 입력하세요\"", Game.Screen());
        Assert.Contains(Battle + "lab_dice: \"?\"", Game.Screen());

        // a monster of 1 health whose counters do no harm falls at the first hit
        Edit("p_hp", 100);
        Edit("m_hp", 1);
        Edit("m_dmg", 0);
        string screen = Fight();
        Assert.Contains("PrototypeRestart/lab_message: \"승리\"", screen);
        Assert.Contains(Battle + "lab_monster_hp: \"0 / 1\"", screen);
        Assert.Contains(Battle + "lab_player_hp: \"100 / 100\"", screen);
        Game.Do("click PrototypeRestart.Restart");

        // a counter of 100 ends the team before it wears down a million
        Edit("m_hp", 1000000);
        Edit("m_dmg", 100);
        screen = Fight();
        Assert.Contains("PrototypeRestart/lab_message: \"패배\"", screen);
        Assert.Contains(Battle + "lab_player_hp: \"0 / 100\"", screen);
        Assert.Contains(Battle + "lab_log: \"반격 : -100\"", screen);
        Game.Do("click PrototypeRestart.Restart");
        Assert.Contains(Battle + "lab_total_try: \"2\"", Game.Screen());
    }

    [Fact]
    public void TheDealersAreConfirmedAndHagglingMovesTheBalance()
    {
        Load(3);
        Assert.Contains(Trade + "lab_deal: \"거래 종료\"", Game.Screen());
        Assert.DoesNotContain(Trade + "btn_accept <button>", Game.Screen());

        Dealers("input_dungeon_tp 200");
        string screen = Game.Screen();
        Assert.Contains(Trade + "lab_deal: \"1 / 10\"", screen);
        Assert.Contains(Trade + "lab_total_price: \"10,000\"", screen);
        Assert.Contains(Trade + "lab_a_profit: \"2,000\"", screen);
        Assert.Contains(Trade + "lab_balance: \"100,000\"", screen);
        Assert.Contains(Trade + "lab_team_tp: \"400 / 200\"", screen);
        Assert.Contains(Trade + "lab_rank: \"SS\"", screen);
        Assert.Contains(Trade + "lab_haggle_rate: \"40 %\"", screen);

        // the haggle takes 5% of the pot, then the dice tell the dealer's answer
        screen = Haggle();
        Assert.Contains(Trade + "lab_balance: \"95,000\"", screen);
        Assert.Contains(Trade + "lab_profit: \"-5,000\"", screen);
        Assert.Matches("PrototypeHaggle/lab_dice_minimum: \"[2-5]\"", screen);
        Assert.Matches("PrototypeHaggle/lab_result_message: \"(흥정 성공|흥정 실패|상인이 삐져서 뛰쳐나감)", screen);
        Game.Do("click PrototypeHaggle.Confirm");
        Assert.Contains(Trade + "lab_balance: \"90,000\"", Haggle());
        Game.Do("click PrototypeHaggle.Confirm");

        // the deal on screen is bought whole
        long total = long.Parse(Regex.Match(Game.Screen(), "lab_total_price: \"([0-9,]+)\"").Groups[1].Value.Replace(",", ""));
        Game.Do("tap " + Trade + "btn_accept");
        Assert.Contains(Trade + "lab_balance: \"" + (90000 - total).ToString("n0") + "\"", Game.Screen());
    }

    // every quarter of the dungeon's trade power is a rank, F to SS, and each rank takes 5% more
    // off a won haggle; a dungeon of none asks for nothing
    [Fact]
    public void TheTradeRankFollowsTheTeamsPowerAgainstTheDungeons()
    {
        Load(3);
        foreach (var (dungeon, rank, rate) in new[] { ("400", "C", "20"), ("1601", "F", "5"), ("100", "SS", "40"), ("0", "SS", "40") })
        {
            Dealers("input_dungeon_tp " + dungeon);
            Assert.Contains(Trade + "lab_rank: \"" + rank + "\"", Game.Screen());
            Assert.Contains(Trade + "lab_haggle_rate: \"" + rate + " %\"", Game.Screen());
        }
    }

    // a won haggle cuts the offer by the rate; a waiting result is not charged twice; a dealer who
    // storms off is the next one's turn
    [Fact]
    public void AWonHaggleCutsTheOffer()
    {
        Load(3);
        Dealers();
        for (int i = 0; i < 18; i++)
        {
            string offer = Regex.Match(Game.Screen(), Trade + "lab_suggest_price: \"([0-9,]+)\"").Groups[1].Value;
            string deal = Regex.Match(Game.Screen(), Trade + "lab_deal: \"([0-9]+) ").Groups[1].Value;
            string screen = Haggle();
            string balance = Regex.Match(screen, Trade + "lab_balance: \"([0-9,]+)\"").Groups[1].Value;
            Game.Do("tap " + Trade + "btn_haggle", "wait 1");
            Assert.Contains(Trade + "lab_balance: \"" + balance + "\"", Game.Screen());
            string result = Regex.Match(screen, "lab_result_message: \"([^\"\\\\]+)").Groups[1].Value;
            Game.Do("click PrototypeHaggle.Confirm");
            if (result == "상인이 삐져서 뛰쳐나감")
                Assert.Contains(Trade + "lab_deal: \"" + (int.Parse(deal) + 1) + " / 10\"", Game.Screen());
            if (result != "흥정 성공 ")
                continue;
            long cut = long.Parse(offer.Replace(",", "")) * 8 / 10;
            Assert.Contains("할인 전 제안가  :  " + offer + "\\n할인 후 제인가  :  [00FF6BFF]" + cut.ToString("n0"), screen);
            Assert.Contains(Trade + "lab_suggest_price: \"" + cut.ToString("n0") + "\"", Game.Screen());
            Assert.Contains(Trade + "lab_total_price: \"" + (cut * 10).ToString("n0") + "\"", Game.Screen());
            return;
        }
        Assert.Fail("no haggle was won");
    }

    // an offer is bought whole or not at all; a haggle needs more balance than its tax
    [Fact]
    public void AnOfferIsBoughtWholeAndAHaggleNeedsMoreThanItsTax()
    {
        Load(3);
        Dealers("input_gold_pot 10500");
        Game.Do("tap " + Trade + "btn_accept");
        string screen = Game.Screen();
        Assert.Contains(Trade + "lab_balance: \"500\"", screen);
        Assert.Contains(Trade + "lab_profit: \"2,000\"", screen);
        Assert.Contains(Trade + "lab_deal: \"2 / 10\"", screen);

        Game.Do("tap " + Trade + "btn_accept", "tap " + Trade + "btn_haggle", "wait 1");
        screen = Game.Screen();
        Assert.Contains(Trade + "lab_balance: \"500\"", screen);
        Assert.Contains(Trade + "lab_deal: \"2 / 10\"", screen);
        Assert.DoesNotContain("PrototypeHaggle/lab_dice_minimum", screen);
    }
}
