// The server stand-in's rewarded videos: a timeline event whose first answer is the video
// (event_answer_list 7) offers one, worth the entry's gold again; choosing that answer, which the
// client sends as the video plays, earns it.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        const string VideoAnswer = "7";

        // the open offers by account and vote, with the gold each is worth
        readonly Dictionary<(Account, int), long> videoOffers = new Dictionary<(Account, int), long>();

        // the gold a video of this event is worth (the result's ad), kept with its vote; 0 when
        // the event offers none
        int OfferVideo(Account a, JsonObject row, int voteId, long gold)
        {
            if (GameData.Str(row, "answerlist").Split('|')[0] != VideoAnswer)
                return 0;
            videoOffers[(a, voteId)] = gold;
            return (int)gold;
        }

        // an answer closes the vote's offer; the first (the video) pays it into the player's gold
        void AnswerVideo(Account a, VoteParam vote)
        {
            if (videoOffers.Remove((a, vote.voteId), out long gold) && vote.vote == 1)
                a.player.gold += gold;
        }
    }
}
