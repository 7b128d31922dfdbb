// The server stand-in's gate adventure: at a gate of adv01_gate the player rolls the gate's dice,
// each roll paid with the gate's roll pay and bringing gold (a six an adventure item too); with the
// dice gone a chance is offered: the dealer's die against the player's, a win multiplying the
// earned gold, a loss taking it, as often as the gate's rate tier allows. The Lucky Dice adds a
// die, the Guard Charm saves one lost try. What was earned is paid when the adventure ends.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    // the gate adventure's own: the dealer's die, the chances left, a Guard Charm up
    public sealed partial class Dungeon
    {
        public int dealer;
        public int chances;
        public bool guard;
    }

    public sealed partial class GameServer
    {
        // the gate adventure's states: rolling the dice; the dice gone and the chance offered; in
        // the chance between tries; the dealer has rolled and awaits the player's try
        const int GateRolling = 0, GateOffered = 1, GateChance = 2, GateDealt = 3;

        void RegisterGateRoutes()
        {
            Post("adventure/begin", BeginGate);
            Post("adventure/chance/agree", AgreeChance);
            Post("adventure/chance/try", TryChance);
            itemEffects["dice"] = UseLuckyDice;
            itemEffects["guard"] = UseGuardCharm;
        }

        // an adventure at a gate drawn from adv01_gate (the dungeon of kind 0), with the gate's
        // dice: curStack left of maxStack; a gate adventure under way is answered as it stands;
        // -1 another dungeon under way
        object BeginGate(Call c)
        {
            Account a = c.account;
            if (a.dungeon != null)
                return a.dungeon.kind == 0 ? a.dungeon.shown : Fail(new UserAdventure(), -1);
            JsonObject[] gates = data.Rows("adv01_gate").ToArray();
            JsonObject gate = gates[random.Next(gates.Length)];
            Dungeon d = new Dungeon { kind = 0, room = gate, chances = GameData.Int(gate, "ratetier") };
            d.shown = new UserAdventure { gate = GameData.Int(gate, "gate"), curStack = GameData.Int(gate, "dice"), data = new AdventureData() };
            d.shown.maxStack = d.shown.curStack;
            a.dungeon = d;
            return d.shown;
        }

        // a roll (adventure/roll in a gate adventure): the roll pay from the player's gold, a die
        // thrown for roll pay × face / 2 gold and, on a six, an adventure item; the die is told as
        // a wheel of its six faces with what each brings (bardSkillResult), stopped at the face
        // thrown; with no die left the chance is offered (-2); -1 the chance taken, -3 no die left
        // after the offer and -4 too little gold for the roll pay, both ending the adventure
        AdventureResult RollGate(Account a, Dungeon d)
        {
            AdventureResult result = new AdventureResult();
            int state = d.shown.data.state;
            long pay = GameData.Int(d.room, "roll_pay");
            if (state == GateChance || state == GateDealt)
                return Fail(result, -1);
            if (d.shown.curStack == 0 && state == GateRolling)
            {
                d.shown.data.state = GateOffered;
                return Fail(result, -2);
            }
            if (d.shown.curStack == 0 || a.player.gold < pay)
            {
                EndGate(a, d);
                return Fail(result, d.shown.curStack == 0 ? -3 : -4);
            }
            a.player.gold -= pay;
            d.shown.curStack--;
            int face = random.Next(1, 7);
            Wheel die = result.bardSkillResult.wheel;
            for (int f = 1; f <= 6; f++)
                die.slots.Add(new WheelSlot { type = 2, value = new Goods { gold = pay * f / 2 }, multi = 1, rate = 1 });
            result.bardSkillResult.selected = face - 1;
            Goods earned = die.slots[face - 1].value;
            if (face == 6)
            {
                JsonObject[] items = data.Rows("item").Where(r => GameData.Str(r, "type") == "adventure").ToArray();
                earned.items[GameData.Int(items[random.Next(items.Length)], "id")] = 1;
            }
            AddGoods(d.shown.result, earned);
            return result;
        }

        // the answer to the chance (Int32Value: 0 leave, else take it): taken, the dealer throws
        // his die (value); with no chance left the answer is to leave (type 0), which ends the
        // adventure; -1 no chance offered, -2 the dealer's die awaits the player's try
        object AgreeChance(Call c)
        {
            Account a = c.account;
            Dungeon d = a.dungeon;
            AdventureAgreeChanceResult result = new AdventureAgreeChanceResult();
            if (d == null || d.kind != 0 || d.shown.data.state == GateRolling)
                return Fail(result, -1);
            if (d.shown.data.state == GateDealt)
                return Fail(result, -2);
            result.type = c.Body<Int32Value>().value != 0 && d.chances > 0 ? 1 : 0;
            if (result.type == 0)
            {
                EndGate(a, d);
                return result;
            }
            d.dealer = random.Next(1, 7);
            result.value = d.dealer;
            d.shown.data.state = GateDealt;
            return result;
        }

        // the player's die (dice) against the dealer's: higher wins, the earned gold times the
        // win's value in adv01_result_value (gold: the new total), and spends a chance; equal is a
        // draw (-1); lower loses it, times the loss's value (-5), and ends the adventure, unless a
        // Guard Charm is up, which is spent instead (-2); -1 no chance taken, -2 no dealer's die
        // to answer, -3 no chance left
        object TryChance(Call c)
        {
            Account a = c.account;
            Dungeon d = a.dungeon;
            AdventureTryChanceResult result = new AdventureTryChanceResult();
            if (d == null || d.kind != 0 || d.shown.data.state == GateRolling || d.shown.data.state == GateOffered)
                return Fail(result, -1);
            if (d.chances == 0)
                return Fail(result, -3);
            if (d.shown.data.state != GateDealt)
                return Fail(result, -2);
            d.shown.data.state = GateChance;
            result.dice = random.Next(1, 7);
            if (result.dice > d.dealer)
            {
                d.chances--;
                d.shown.result.gold = (long)(d.shown.result.gold * ChanceValue("win"));
                result.gold = d.shown.result.gold;
            }
            else if (result.dice == d.dealer)
                result.gold = -1;
            else if (d.guard)
            {
                d.guard = false;
                result.gold = -2;
            }
            else
            {
                d.shown.result.gold = (long)(d.shown.result.gold * ChanceValue("lose"));
                d.chances = 0;
                result.gold = -5;
                EndGate(a, d);
            }
            result.remainChance = d.chances;
            return result;
        }

        // what a chance's outcome (win, lose) multiplies the earned gold by
        double ChanceValue(string outcome)
        {
            return GameData.Float(data.Rows("adv01_result_value").First(r => GameData.Str(r, "result") == outcome), "value");
        }

        // the Lucky Dice: count more dice in a gate adventure whose chance is not taken
        ItemUseEffect UseLuckyDice(Account a, int count)
        {
            Dungeon d = a.dungeon;
            if (d == null || d.kind != 0 || d.shown.data.state > GateOffered)
                return null;
            d.shown.curStack += count;
            d.shown.maxStack += count;
            d.shown.data.state = GateRolling;
            return new ItemUseEffect { type = ItemUseEffect.ResultType.ADV_ADD_DICE_CNT, value = count };
        }

        // the Guard Charm, one at a time in a gate adventure's chance: the next lost try spends it
        // instead of the earnings
        ItemUseEffect UseGuardCharm(Account a, int count)
        {
            Dungeon d = a.dungeon;
            if (d == null || d.kind != 0 || d.shown.data.state < GateChance || d.guard || count != 1)
                return null;
            d.guard = true;
            return new ItemUseEffect { type = ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW, value = 1 };
        }

        // the gate adventure ends: what it earned goes into the player's gold and inventory
        void EndGate(Account a, Dungeon d)
        {
            a.dungeon = null;
            a.player.gold += d.shown.result.gold;
            foreach (var item in d.shown.result.items)
                a.AddItem(item.Key, item.Value);
        }
    }
}
