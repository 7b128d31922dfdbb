// The server stand-in's arena lobby: the player's record with its tickets and tier, the season
// and its reward, and the ranking of the accounts it holds. Seasons last a week each, one after
// the other from the server's start; when one ends, every account that fought in it is owed the
// reward of its tier and rank, and starts the next one afresh.
using System;
using System.Collections.Generic;
using System.Linq;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        const int MaxTickets = 5;
        const long TicketMs = 60 * 60 * 1000;
        // a season lasts a week
        const long SeasonMs = 7 * 24 * 60 * 60 * 1000L;
        // the reward's gold for each tier, and the medals by tier: bronze to tier 3, silver to 6,
        // gold to 9, platinum above
        const long RewardGoldPerTier = 10000;
        const int BronzeMedal = 42, PlatinumMedal = 45;

        // when the first season began; the seasons closed so far, and the rewards owed for them
        long seasonsBegin = Now();
        int closedSeasons;
        readonly Dictionary<Account, PvpReward> seasonRewards = new Dictionary<Account, PvpReward>();

        void RegisterArenaRoutes()
        {
            Get("pvp/info", c => Record(c.account));
            Get("pvp/season/info", c => new PvpSeason { season = Season(), start = SeasonStart(Season()), end = SeasonStart(Season() + 1) });
            Post("pvp/season/reward", SeasonReward);
            Get("pvp/rank", Ranking);
        }

        // the arena record as it stands now: a ticket comes back each hour after the last one, up
        // to five; the tier follows the score once the player has fought; the rank among every
        // account by score (and its share in percent); the record stays in a finished season
        // until its reward is taken
        PvpInfo Record(Account a)
        {
            CloseSeasons();
            PvpInfo p = a.pvp;
            while (p.ticket < MaxTickets && Now() >= p.lastTicketTime + TicketMs)
            {
                p.ticket++;
                p.lastTicketTime += TicketMs;
            }
            p.tier = Tier(p);
            p.rank = Standings().IndexOf(a) + 1;
            p.rankRate = p.rank * 100 / accounts.Count;
            if (!seasonRewards.ContainsKey(a))
                p.season = Season();
            return p;
        }

        // the tier of a score: 0 before the first battle, else one for each 100 points, up to 21
        static int Tier(PvpInfo p)
        {
            return p.cntBattle == 0 ? 0 : Math.Min(21, 1 + p.score / 100);
        }

        // every account by score, the higher first, the older first among equals
        List<Account> Standings()
        {
            return accounts.OrderByDescending(a => a.pvp.score).ThenBy(a => a.user.id).ToList();
        }

        // the season now, counted from 1
        int Season()
        {
            return (int)((Now() - seasonsBegin) / SeasonMs) + 1;
        }

        // when a season begins (and the one before it ends)
        long SeasonStart(int season)
        {
            return seasonsBegin + (season - 1) * SeasonMs;
        }

        // once a season has ended, each account that fought in it is owed the reward of its tier
        // and rank (gold by tier and the medal of its tier, the share of accounts at or above it)
        // and its score and battles start again
        void CloseSeasons()
        {
            if (closedSeasons >= Season() - 1)
                return;
            closedSeasons = Season() - 1;
            List<Account> standings = Standings();
            foreach (Account a in standings.Where(x => x.pvp.cntBattle > 0))
            {
                int tier = Tier(a.pvp), rank = standings.IndexOf(a) + 1;
                PvpReward reward = new PvpReward { tier = tier, rank = rank, upper = (rank - 1) / (float)standings.Count, lower = rank / (float)standings.Count };
                reward.goods = new Goods { gold = RewardGoldPerTier * tier };
                reward.goods.items[Math.Min(PlatinumMedal, BronzeMedal + (tier - 1) / 3)] = 1;
                seasonRewards[a] = reward;
                a.pvp.isRewardGet = false;
                a.pvp.score = 0;
                a.pvp.cntWin = 0;
                a.pvp.cntBattle = 0;
            }
        }

        // the reward of the finished season, once: its goods go to the player and the record
        // comes into the season now; -1 no reward owed (none fought for, or taken already)
        object SeasonReward(Call c)
        {
            Account a = c.account;
            Record(a);
            if (!seasonRewards.TryGetValue(a, out PvpReward reward))
                return Fail(new PvpReward(), -1);
            seasonRewards.Remove(a);
            a.player.gold += reward.goods.gold;
            foreach (var item in reward.goods.items)
                a.AddItem(item.Key, item.Value);
            a.pvp.isRewardGet = true;
            a.pvp.season = Season();
            return reward;
        }

        // the accounts by score from rank start (1 the first), limit of them
        object Ranking(Call c)
        {
            CloseSeasons();
            List<Account> standings = Standings();
            int start = Math.Max(1, c.Query("start", 1));
            PvpRankList list = new PvpRankList { total = standings.Count };
            for (int rank = start; rank <= standings.Count && rank < start + c.Query("limit", 100); rank++)
            {
                Account a = standings[rank - 1];
                list.ranks.Add(new PvpRank { id = a.user.id, rank = rank, nick = a.user.nickName, title = a.player.title, tier = Tier(a.pvp), score = a.pvp.score });
            }
            return list;
        }
    }
}
