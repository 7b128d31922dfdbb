// The server stand-in's arena lobby: the player's record with its tickets and tier, the season
// and its reward, and the ranking of the accounts it holds.
using System;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        const int MaxTickets = 5;
        const long TicketMs = 60 * 60 * 1000;

        void RegisterArenaRoutes()
        {
        }

        // the arena record as it stands now: a ticket comes back each hour after the last one, up
        // to five; the tier follows the score once the player has fought
        PvpInfo Record(Account a)
        {
            PvpInfo p = a.pvp;
            while (p.ticket < MaxTickets && Now() >= p.lastTicketTime + TicketMs)
            {
                p.ticket++;
                p.lastTicketTime += TicketMs;
            }
            p.tier = p.cntBattle == 0 ? 0 : Math.Min(21, 1 + p.score / 100);
            return p;
        }
    }
}
