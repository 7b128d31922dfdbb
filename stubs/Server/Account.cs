// An account of the game server stand-in: how the player signs in, and the player's state as the
// game's contracts carry it (user, player, inventory, heroes, ships, teams and what is under way).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed class Account
    {
        // sign-in: an id and password, or the id of a linked service
        public string login;
        public string password;
        public string googleId;
        public string facebookId;
        public string appleId;
        public string guestId;
        public string token;

        public User user = new User();
        public UserPlayer player = new UserPlayer();
        public UserInventory inventory = new UserInventory();
        public List<UserHero> heroes = new List<UserHero>();
        public List<UserShip> ships = new List<UserShip>();
        public List<UserTeam> teams = new List<UserTeam>();
        public List<Recruit> recruits = new List<Recruit>();
        public List<Trade> trades = new List<Trade>();
        public List<Build> builds = new List<Build>();
        public List<UserMail> mails = new List<UserMail>();
        // store products bought, by sku
        public Dictionary<string, int> purchases = new Dictionary<string, int>();
        public bool systemBonusGiven;
        // the coupon codes used
        public List<string> coupons = new List<string>();
        // the timeline: rewards given and not yet claimed, open votes by id with when they close,
        // teams back in port whose hold is not yet handed over, events waiting for a refresh
        public Goods unclaimed = new Goods();
        public Dictionary<int, long> votes = new Dictionary<int, long>();
        public List<int> returnedTeams = new List<int>();
        public List<Event> pending = new List<Event>();
        // dungeons: the open invitations by team (the room and when it closes), the one under way
        public Dictionary<int, (int gate, long closes)> invites = new Dictionary<int, (int, long)>();
        public Dungeon dungeon;
        // the arena record: score, battles, tickets and the season's reward
        public PvpInfo pvp = new PvpInfo { ticket = 5 };
        int lastId;

        // ids of heroes, ships, teams and the rest, unique within the account
        public int NextId()
        {
            return ++lastId;
        }

        public void AddItem(int id, int count)
        {
            if (!inventory.items.TryGetValue(id, out Item item))
                inventory.items[id] = item = new Item { id = id };
            item.count += count;
            if (item.count <= 0)
                inventory.items.Remove(id);
        }

        public int ItemCount(int id)
        {
            return inventory.items.TryGetValue(id, out Item item) ? item.count : 0;
        }

        public UserHero Hero(int id)
        {
            return heroes.FirstOrDefault(h => h.id == id);
        }

        public UserShip Ship(int id)
        {
            return ships.FirstOrDefault(s => s.id == id);
        }

        public UserTeam Team(int id)
        {
            return teams.FirstOrDefault(t => t.id == id);
        }
    }

    public sealed partial class GameServer
    {
        // server team types: battle, trade, exploration
        const int TeamBattle = 1, TeamTrade = 2, TeamExplore = 3;

        // a new account starts with resources, a few heroes drawn from hero_named (the first below
        // tier 5 at its max level, its stats as drawn; the first of tier 5 at the grade that opens
        // its first option slot, its slots empty), a ship of the lowest tier in its battle team,
        // one team of each kind and some items
        Account NewAccount()
        {
            Account a = new Account();
            a.token = Guid.NewGuid().ToString("N");
            a.user.id = accounts.Count + 1;
            a.user.nickName = "Captain" + a.user.id;
            a.user.symbolBgId = 1;
            a.user.symbolFgId = 19;
            a.user.lastVersion = data.ClientVersion;
            a.user.isTutorialCompleted = false;

            UserPlayer p = a.player;
            p.gold = 100000;
            p.diamond = 500;
            p.title = 1;
            p.maxRp = GameData.Int(data.Row("title", "id", p.title), "max_rp_value");
            p.rp = p.maxRp;
            p.rpConsumption = 10;
            p.rpRechargedAt = Now();
            p.heroMax = 20;
            p.shopRefreshedAt = Now();

            foreach (int item in new[] { 41, 61, 70, 40, 100, 101, 1, 201, 205, 50 })
                a.AddItem(item, item == 41 ? 5 : 1);

            List<JsonObject> named = data.Rows("hero_named").ToList();
            for (int i = 0; i < 4 && named.Count > 0; i++)
            {
                JsonObject row = named[random.Next(named.Count)];
                named.Remove(row);
                a.heroes.Add(NewHero(a, row));
            }
            UserHero trained = a.heroes.FirstOrDefault(h => h.tier < 5);
            if (trained != null)
                trained.level = MaxLevel(trained);
            UserHero graded = a.heroes.FirstOrDefault(h => h.tier == 5);
            if (graded != null)
            {
                graded.grade = SlotGrades[0];
                graded.gradOptions.options.AddRange(SlotGrades.Select(_ => new HeroGradeOption()));
            }

            foreach (int type in new[] { TeamBattle, TeamTrade, TeamExplore })
                a.teams.Add(new UserTeam { id = a.NextId(), type = type });

            JsonObject shipRow = data.Rows("ship").OrderBy(r => GameData.Int(r, "tier")).First();
            UserShip ship = NewShip(a, shipRow, 1);
            a.ships.Add(ship);
            ship.teamId = a.teams[0].id;
            a.teams[0].shipId = ship.id;
            foreach (UserTeam team in a.teams)
                UpdateTeam(a, team);

            accounts.Add(a);
            accountsByToken[a.token] = a;
            return a;
        }

        // a named hero of hero_named at level 1, with the row's base stats
        UserHero NewHero(Account a, JsonObject row)
        {
            UserHero h = new UserHero();
            h.id = a.NextId();
            h.dataId = GameData.Int(row, "id");
            h.tier = Math.Max(1, GameData.Int(row, "tier"));
            h.level = 1;
            h.skill = GameData.Int(row, "skill");
            h.bp = GameData.Int(row, "str_base");
            h.tp = GameData.Int(row, "int_base");
            h.ep = GameData.Int(row, "luck_base");
            h.attr = Attribute(row);
            h.cost = h.tier;
            h.teamId = -1;
            return h;
        }

        // the hero's attribute (1 bp, 2 tp, 3 ep): the table's, else its highest base stat
        static int Attribute(JsonObject row)
        {
            string attribute = GameData.Str(row, "attribute").ToLowerInvariant();
            if (int.TryParse(attribute, out int n))
                return n;
            if (attribute.Contains("bp") || attribute.Contains("str"))
                return 1;
            if (attribute.Contains("tp") || attribute.Contains("int"))
                return 2;
            if (attribute.Contains("ep") || attribute.Contains("luck"))
                return 3;
            int[] stats = { GameData.Int(row, "str_base"), GameData.Int(row, "int_base"), GameData.Int(row, "luck_base") };
            return Array.IndexOf(stats, stats.Max()) + 1;
        }

        // a ship of a ship row, at full durability; rank 1..5 is e..a
        UserShip NewShip(Account a, JsonObject row, int rank)
        {
            UserShip s = new UserShip();
            s.id = a.NextId();
            s.dataId = GameData.Int(row, "id");
            s.rank = rank;
            s.maxHp = GameData.Int(row, "hp");
            s.hp = s.maxHp;
            s.speed = GameData.Int(row, "speed");
            s.maxGold = GameData.Int(row, "max_gold");
            s.maxObj = GameData.Int(row, "max_object");
            s.maxTrade = GameData.Int(row, "max_trade");
            s.addScore = GameData.Int(row, "score_add");
            s.addBp = GameData.Int(row, "bp_add");
            s.addTp = GameData.Int(row, "tp_add");
            s.addEp = GameData.Int(row, "ep_add");
            s.maxCost = GameData.Int(row, "cost");
            s.teamId = -1;
            return s;
        }

        // a team's sums: its heroes' stats (their artifact bonuses apart too) and costs, and its
        // ship's bonus, cost limit and tier
        void UpdateTeam(Account a, UserTeam team)
        {
            List<UserHero> members = team.heroIds.Select(a.Hero).Where(h => h != null).ToList();
            UserShip ship = a.Ship(team.shipId);
            team.bp = members.Sum(h => h.bp) + (ship?.addBp ?? 0);
            team.tp = members.Sum(h => h.tp) + (ship?.addTp ?? 0);
            team.ep = members.Sum(h => h.ep) + (ship?.addEp ?? 0);
            team.artifactBp = members.Sum(h => h.artifactBp);
            team.artifactTp = members.Sum(h => h.artifactTp);
            team.artifactEp = members.Sum(h => h.artifactEp);
            team.cost = members.Sum(h => h.cost);
            team.maxCost = ship?.maxCost ?? 0;
            team.rankId = ship?.rank ?? 0;
            JsonObject shipRow = ship == null ? null : data.Row("ship", "id", ship.dataId);
            team.tier = shipRow == null ? 0 : GameData.Int(shipRow, "tier");
        }
    }
}
