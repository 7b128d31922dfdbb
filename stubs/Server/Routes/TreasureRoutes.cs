// The server stand-in's treasure auction: the artifact seasons and bids. The seasons are the rows
// of artifact_season (its artifacts "id|id|...", whether it is the active one, how long a bid
// holds); every account bids in the same auction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // a bid takes a Season Artifact Medal
        const int ArtifactMedal = 50;

        // the auction of each season's artifacts, by artifact id, shared by every account
        readonly Dictionary<int, ArtifactBid> auction = new Dictionary<int, ArtifactBid>();

        void RegisterTreasureRoutes()
        {
            Get("artifact/season/list", SeasonList);
            Get("artifact/{}/list", SeasonArtifacts);
            Post("artifact/{}/bid", Bid);
        }

        // the seasons, and which is active
        object SeasonList(Call c)
        {
            ArtifactSeasonList list = new ArtifactSeasonList();
            foreach (JsonObject row in data.Rows("artifact_season"))
                list.seasons.Add(new ArtifactSeason { id = GameData.Int(row, "id"), name = GameData.Str(row, "name"), description = GameData.Str(row, "description"), active = SeasonActive(row) });
            return list;
        }

        // a season's artifacts with their bids, settled first; -1 no such season
        object SeasonArtifacts(Call c)
        {
            ArtifactBidList list = new ArtifactBidList { id = int.Parse(c.args[0]) };
            JsonObject row = data.Row("artifact_season", "id", list.id);
            if (row == null)
                return Fail(list, -1);
            list.isActive = SeasonActive(row);
            foreach (int id in SeasonArtifactIds(row))
                list.artifacts.Add(Auction(row, id));
            return list;
        }

        // the player bids a medal on an artifact and leads its auction, which now closes bid_time
        // seconds later; -1 no such artifact, -2 its auction is closed (its season is not active or
        // its time has passed), -3 the player leads already, -4 no medal
        object Bid(Call c)
        {
            Account a = c.account;
            int id = int.Parse(c.args[0]);
            JsonObject row = data.Rows("artifact_season").FirstOrDefault(r => SeasonArtifactIds(r).Contains(id));
            if (row == null)
                return Fail(new Result(), -1);
            ArtifactBid bid = Auction(row, id);
            if (bid.biddingComplete)
                return Fail(new Result(), -2);
            if (bid.biddingId == a.user.id)
                return Fail(new Result(), -3);
            if (a.ItemCount(ArtifactMedal) < 1)
                return Fail(new Result(), -4);
            a.AddItem(ArtifactMedal, -1);
            bid.biddingId = a.user.id;
            bid.biddingNick = a.user.nickName;
            bid.biddingLimitTime = Now() + GameData.Int(row, "bid_time") * 1000L;
            return new Result();
        }

        // whether the season's auction is open
        static bool SeasonActive(JsonObject row)
        {
            return row["active"] != null && (bool)row["active"];
        }

        // the ids of the season's artifacts
        static IEnumerable<int> SeasonArtifactIds(JsonObject row)
        {
            return GameData.Str(row, "artifacts").Split('|', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse);
        }

        // an artifact's auction, closed once its season is not active or its time has passed with
        // someone leading; the leader then has the artifact
        ArtifactBid Auction(JsonObject season, int id)
        {
            if (!auction.TryGetValue(id, out ArtifactBid bid))
                auction[id] = bid = new ArtifactBid { id = id, season = GameData.Int(season, "id") };
            if (bid.biddingComplete || (SeasonActive(season) && (bid.biddingId == 0 || bid.biddingLimitTime > Now())))
                return bid;
            bid.biddingComplete = true;
            Account winner = accounts.FirstOrDefault(x => x.user.id == bid.biddingId);
            if (winner != null)
                winner.inventory.artifacts[id] = new Artifact { id = id, grade = 1 };
            return bid;
        }
    }
}
