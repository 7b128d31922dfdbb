// The server stand-in's player's info: the artifacts' bonuses and the title in the player's
// record, the artifacts' bonuses to heroes, teams and ships, and the symbol.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterPlayerRoutes()
        {
            Post("user/change_symbol", ChangeSymbol);
        }

        // the player's record as user/player answers it: the artifacts' bonuses (shares, whole
        // points, the shop's wait in ms), the title the honor reaches, and the refresh point gauge
        // of the title and the artifacts
        UserPlayer Player(Account a)
        {
            UserPlayer p = a.player;
            p.artifactGoldEffect = ArtifactEffect(a, "gold") / 100;
            p.artifactHonorEffect = ArtifactEffect(a, "honor") / 100;
            p.artifactMaxRp = (int)Math.Round(ArtifactEffect(a, "max_rp"));
            p.artifactRpRechargeAmount = (int)Math.Round(ArtifactEffect(a, "rp_recharge"));
            p.artifactShopRefreshTime = (int)Math.Round(ArtifactEffect(a, "shop_refresh") * 60 * 1000);
            // the client reads the skill change price's share from this field
            p.artifactHeroTrainingBookExp = ArtifactEffect(a, "skill_change_price") / 100;
            p.artifactHeroRecruitDelay = ArtifactEffect(a, "recruit_delay") / 100;
            p.artifactHeroTradeDelay = ArtifactEffect(a, "trade_delay") / 100;
            p.artifactShipBuildDelay = ArtifactEffect(a, "ship_build_delay") / 100;
            p.artifactShipRepair = ArtifactEffect(a, "ship_repair") / 100;
            RaiseTitle(p);
            p.maxRp = GameData.Int(data.Row("title", "id", p.title), "max_rp_value") + p.artifactMaxRp;
            return p;
        }

        // an effect of the owned artifacts: each one's gradefactor times its grade, summed, in the
        // unit its description shows (percent, points, minutes)
        float ArtifactEffect(Account a, string effect)
        {
            return a.inventory.artifacts.Values.Select(owned => (row: data.Row("artifact", "id", owned.id), owned.grade))
                .Where(o => o.row != null && GameData.Str(o.row, "effect") == effect)
                .Sum(o => GameData.Float(o.row, "gradefactor") * o.grade);
        }

        // the owned artifacts' bonuses to the heroes (a share of a hero's own stat, within its bp,
        // tp and ep as the client reads them), so to their teams, and to the ships (a share of
        // speed, item places, gold of its hold's)
        void ApplyArtifacts(Account a)
        {
            int Bonus(int stat, int old, string effect) => (int)Math.Round((stat - old) * ArtifactEffect(a, effect) / 100);
            foreach (UserHero h in a.heroes)
            {
                int bp = Bonus(h.bp, h.artifactBp, "hero_bp"), tp = Bonus(h.tp, h.artifactTp, "hero_tp"), ep = Bonus(h.ep, h.artifactEp, "hero_ep");
                h.bp += bp - h.artifactBp;
                h.tp += tp - h.artifactTp;
                h.ep += ep - h.artifactEp;
                (h.artifactBp, h.artifactTp, h.artifactEp) = (bp, tp, ep);
            }
            foreach (UserTeam team in a.teams)
                UpdateTeam(a, team);
            foreach (UserShip s in a.ships)
            {
                s.artifactSpeed = (int)Math.Round(ArtifactEffect(a, "ship_speed"));
                s.artifactItemStorage = (int)Math.Round(ArtifactEffect(a, "item_storage"));
                s.artifactGoldStorage = (int)Math.Round(s.maxGold * ArtifactEffect(a, "gold_storage") / 100);
            }
        }

        // the symbol row's part (its type, bg or fg) becomes the player's; -1 no such symbol
        object ChangeSymbol(Call c)
        {
            User user = c.account.user;
            JsonObject row = data.Row("symbol", "id", c.Body<Int32Value>().value);
            if (row == null)
                return Fail(new SymbolData(), -1);
            if (GameData.Str(row, "type") == "bg")
                user.symbolBgId = GameData.Int(row, "id");
            else
                user.symbolFgId = GameData.Int(row, "id");
            return new SymbolData { fg = user.symbolFgId, bg = user.symbolBgId };
        }
    }
}
