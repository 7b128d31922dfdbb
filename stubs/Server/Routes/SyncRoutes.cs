// The server stand-in's lists that the client fetches after sign-in: heroes, recruits, trades,
// ships, builds, teams and store products.
using System.Collections.Generic;
using System.Linq;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterSyncRoutes()
        {
            Get("hero/list", c => new UserHeroList { heroes = Artifacts(c).heroes });
            Get("hero/{}", c => new UserHeroList { heroes = c.Ids(0).Select(Artifacts(c).Hero).Where(h => h != null).ToList() });
            Get("hero/recruit/list", c => new RecruitList { recruits = c.account.recruits });
            Get("hero/trade/list", c => new TradeList { trades = c.account.trades });
            Get("ship/list", c => new UserShipList { ships = Artifacts(c).ships });
            Get("ship/{}", c => new UserShipList { ships = c.Ids(0).Select(Artifacts(c).Ship).Where(s => s != null).ToList() });
            Get("ship/build/list", c => new BuildList { builds = c.account.builds });
            Get("team/list", c => new UserTeamList { teams = Artifacts(c).teams });
            Get("team/{}", c => new UserTeamList { teams = c.Ids(0).Select(Artifacts(c).Team).Where(t => t != null).ToList() });
            Get("purchase/list", PurchaseList);
        }

        // the account, its heroes, teams and ships with the bonuses of the artifacts it owns now
        Account Artifacts(Call c)
        {
            ApplyArtifacts(c.account);
            return c.account;
        }

        // every store product of shopitemlist, with how often this account bought it
        object PurchaseList(Call c)
        {
            PurchaseItemList list = new PurchaseItemList();
            foreach (var row in data.Rows("shopitemlist"))
            {
                string sku = GameData.Str(row, "sku");
                list.items.Add(new PurchaseItem { id = sku, activate = true, buyCount = c.account.purchases.TryGetValue(sku, out int n) ? n : 0 });
            }
            return list;
        }
    }
}
