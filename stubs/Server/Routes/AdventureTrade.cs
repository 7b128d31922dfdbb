// The server stand-in's trade dungeon: the room's ten dealers come in one by one, each offering an
// amount of one of the room's products (now and then the room's special item) at a price; the team
// accepts, rejects, or pays a tenth of the goods' worth to haggle and throws a die against the
// dealer's for a lower price. The team trades with its TP times the room's dungeon_tp in gold; the
// worth of the goods bought less what was paid is the profit it brings home.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // the trade's states: the next dealer comes in (0 at first, 1 after each), a deal is
        // offered, a haggle waits for the team's die, the trade closed at a loss or with a profit
        const int TradeWaiting = 1, TradeDeal = 2, TradeHaggle = 3, TradeClosed = 28, TradeClear = 29;
        // the trade skills by skill type: seize the goods, see through a blind deal, haggle free
        const int SkillSeize = 4, SkillKeenEye = 5, SkillSweetTalk = 6;
        const int DealerCount = 10;

        // the team's gold and the room's dealers: by the room's jackpot rate one selling the special
        // item at its price, else one of the room's products (spawn) worth its cost price, asking a
        // price between the product's lowest and highest, for up to a fifth of the team's gold,
        // one in four blind (only the range of the price shown); a trade skill may be used as
        // many times as its value
        void StartTrade(Account a, Dungeon d)
        {
            AdventureTradeData trade = d.shown.data.trade = new AdventureTradeData { tp = d.team.tp };
            d.shown.maxStack = d.shown.curStack = (long)d.team.tp * GameData.Int(d.room, "dungeon_tp");
            string[] spawn = GameData.Str(d.room, "spawn").Split('|', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < DealerCount; i++)
            {
                AdventureTradeDealer dealer = new AdventureTradeDealer { amount = 1 };
                if (random.NextDouble() < GameData.Float(d.room, "jackpot"))
                {
                    dealer.item = GameData.Int(d.room, "jackpot_item");
                    dealer.suggest = GameData.Int(d.room, "jackpot_price");
                }
                else
                {
                    JsonObject product = data.Row("adv_trade_product", "id", int.Parse(spawn[random.Next(spawn.Length)]));
                    float low = GameData.Float(product, "min_suggest_price"), high = GameData.Float(product, "max_suggest_price");
                    dealer.product = GameData.Int(product, "id");
                    dealer.cost = GameData.Int(product, "cost_price");
                    dealer.suggest = Math.Max(1, (long)Math.Round(dealer.cost * (low + (high - low) * random.NextDouble())));
                    dealer.amount = 1 + random.Next((int)Math.Max(1, d.shown.maxStack / 5 / dealer.suggest));
                    dealer.isBlind = random.Next(4) == 0;
                }
                trade.dealers.Add(dealer);
            }
            foreach (SkillStatus skill in d.shown.data.skillsStatus)
                skill.remain = GameData.Int(data.Row("skill", "id", skill.id), "value");
        }

        // a roll of the trade: 0 brings the next dealer in (after the last one it closes the
        // trade), throws the team's die in a haggle, and leaves the closed trade; at a deal 1
        // accepts, 2 haggles and 3 rejects; 1000/1001 use a trade skill. -1 a command the state
        // does not take, or a price the team's gold does not cover: the trade ends there
        AdventureResult RollTrade(Account a, Dungeon d, AdventureRoll roll)
        {
            AdventureTradeData trade = d.shown.data.trade;
            AdventureTradeDealer dealer = trade.curDealer < trade.dealers.Count ? trade.dealers[trade.curDealer] : null;
            int state = d.shown.data.state;
            AdventureResult result = new AdventureResult { state = state, nextState = state };
            result.trade = new AdventureTradeResult { dealer = dealer };
            if (roll.command == 1000 || roll.command == 1001)
                return UseTradeSkill(d, roll, result);
            long price = dealer == null ? 0 : dealer.suggest * dealer.amount;
            long fee = dealer == null ? 0 : (long)Math.Round(dealer.cost * dealer.amount * 0.1f);
            if ((state == 0 || state == TradeWaiting) && roll.command == 0)
            {
                if (dealer != null)
                    result.nextState = TradeDeal;
                else
                {
                    d.won = Profit(d) > 0;
                    result.nextState = d.won ? TradeClear : TradeClosed;
                }
            }
            else if (state == TradeDeal && roll.command == 1 && d.shown.curStack >= price)
                Settle(d, result, dealer.suggest, 1);
            else if (state == TradeDeal && roll.command == 2 && d.shown.curStack >= price + fee)
            {
                // a sweet talk made active waives the fee, one use a haggle
                int index = d.shown.data.skillsStatus.FindIndex(s => s.isActive && s.type == SkillSweetTalk);
                if (index >= 0)
                {
                    SkillStatus skill = d.shown.data.skillsStatus[index];
                    skill.remain--;
                    skill.isActive = skill.remain > 0;
                    result.generalSkillResult = new GeneralSkillResult { skill = skill.id, index = index, remain = skill.remain, value = 1 };
                    fee = 0;
                }
                d.shown.curStack -= fee;
                dealer.haggle = Math.Max(1, dealer.suggest * (50 + random.Next(41)) / 100);
                trade.dealerDice = 1 + random.Next(6);
                result.trade.dealerDice = trade.dealerDice;
                result.nextState = TradeHaggle;
            }
            else if (state == TradeDeal && roll.command == 3)
                Settle(d, result, 0, 3);
            else if (state == TradeHaggle && roll.command == 0)
            {
                // a 1 fails, and so does a die no higher than the dealer's
                result.trade.dealerDice = trade.dealerDice;
                result.trade.playerDice = 1 + random.Next(6);
                result.trade.success = result.trade.playerDice != 1 && result.trade.playerDice > trade.dealerDice;
                Settle(d, result, dealer.haggle, result.trade.success ? 2 : 3);
            }
            else if ((state == TradeClosed || state == TradeClear) && roll.command == 0)
            {
                CloseTrade(d);
                result.nextState = DungeonOver;
            }
            else
            {
                CloseTrade(d);
                return Fail(result, -1);
            }
            result.trade.curDealer = trade.curDealer;
            return result;
        }

        // the dealer is done (1 accepted, 2 haggled, 3 rejected): bought goods are paid at that
        // price and their worth (or the item) goes into the haul; the next dealer waits
        void Settle(Dungeon d, AdventureResult result, long price, int command)
        {
            AdventureTradeDealer dealer = result.trade.dealer;
            dealer.command = command;
            result.trade.command = command;
            if (command != 3)
            {
                d.shown.curStack -= price * dealer.amount;
                d.shown.result.gold += dealer.cost * dealer.amount;
                if (dealer.item != 0)
                    d.shown.result.items[dealer.item] = d.shown.result.items.GetValueOrDefault(dealer.item) + dealer.amount;
            }
            d.shown.data.trade.curDealer++;
            result.nextState = TradeWaiting;
        }

        // what the trade made so far: the goods' worth and the gold left, less the gold it began with
        static long Profit(Dungeon d)
        {
            return d.shown.result.gold + d.shown.curStack - d.shown.maxStack;
        }

        // the trade is over: the haul's gold is its profit, none for a loss
        static void CloseTrade(Dungeon d)
        {
            d.shown.result.gold = Math.Max(0, Profit(d));
        }

        // a trade skill (args: its index among the team's skills), at a deal only: seize takes the
        // goods for nothing on a die of 4 or more, or loses the dealer; keen eye shows a blind
        // deal's price; sweet talk turns active for the team's next haggles. -22 the skill cannot
        // be used now: none at that index, no use left, no deal, no blind deal to see, active already
        AdventureResult UseTradeSkill(Dungeon d, AdventureRoll roll, AdventureResult result)
        {
            int index = roll.args.Count > 0 ? roll.args[0] : -1;
            SkillStatus skill = index >= 0 && index < d.shown.data.skillsStatus.Count ? d.shown.data.skillsStatus[index] : null;
            AdventureTradeDealer dealer = result.trade.dealer;
            if (skill == null || skill.remain <= 0 || d.shown.data.state != TradeDeal
                || (skill.type == SkillKeenEye && !dealer.isBlind) || (skill.type == SkillSweetTalk && skill.isActive))
                return Fail(result, -22);
            result.activatedSkillIndex = -1;
            if (skill.type == SkillSweetTalk)
            {
                skill.isActive = true;
                result.activatedSkillIndex = index;
            }
            else
            {
                skill.remain--;
                result.generalSkillResult = new GeneralSkillResult { skill = skill.id, index = index, remain = skill.remain, value = 1 };
                if (skill.type == SkillSeize)
                {
                    result.generalSkillResult.value = 1 + random.Next(6) >= 4 ? 1 : 0;
                    Settle(d, result, 0, result.generalSkillResult.value == 1 ? 1 : 3);
                }
                else
                    dealer.isBlind = false;
            }
            result.trade.curDealer = d.shown.data.trade.curDealer;
            return result;
        }
    }
}
