// The server stand-in's accounts: sign-up and sign-in by id and password or by a linked service,
// linking more services, and the user's own records.
using System;
using System.Linq;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // the sign-in stand-ins' tokens: "google-token:<player id>", "facebook-token:<id>"
        const string GoogleTokenPrefix = "google-token:";
        const string FacebookTokenPrefix = "facebook-token:";

        void RegisterUserRoutes()
        {
            Post("user/sign_up", SignUp, true);
            Post("user/sign_in", SignIn, true);
            Get("user/client_version", c => new StringValue { value = data.ClientVersion }, true);
            Get("user/ext_account", c => new UserLogin { googleId = c.account.googleId, facebookId = c.account.facebookId, appleId = c.account.appleId });
            Post("user/add_sign_in", AddSignIn);
            Get("user/refreshToken", RefreshToken);
            Get("user", c => c.account.user);
            Put("user/last_version", LastVersion);
            Post("user/checkSystemBonus", CheckSystemBonus);
            Get("user/player", c => Player(c.account));
            Get("user/inventory", c => c.account.inventory);
            Post("user/tutorial/complete", c => { c.account.user.isTutorialCompleted = true; return new Result(); });
            Post("user/tutorial/reset", c => { c.account.user.isTutorialCompleted = false; return new Result(); });
        }

        static T Fail<T>(T reply, int result) where T : class
        {
            Response response = (Response)reply.GetType().GetField("response").GetValue(reply);
            response.result = result;
            return reply;
        }

        // -1 the id is taken, -2 the id is no e-mail address
        object SignUp(Call c)
        {
            UserLogin login = c.Body<UserLogin>();
            if (string.IsNullOrEmpty(login.account) || !login.account.Contains("@"))
                return Fail(new Result(), -2);
            if (accounts.Any(a => a.login == login.account))
                return Fail(new Result(), -1);
            Account account = NewAccount();
            account.login = login.account;
            account.password = login.password;
            return new Result();
        }

        // answers the account's token; -1 no account has that id and password, -2 a Google or
        // Facebook token that is not the service's. A service's first sign-in makes its account.
        object SignIn(Call c)
        {
            UserLogin login = c.Body<UserLogin>();
            Account account;
            if (login.googleToken != null)
            {
                if (!login.googleToken.StartsWith(GoogleTokenPrefix))
                    return Fail(new StringValue(), -2);
                string id = login.googleToken.Substring(GoogleTokenPrefix.Length);
                account = accounts.FirstOrDefault(a => a.googleId == id) ?? NewAccount();
                account.googleId = id;
            }
            else if (login.facebookId != null)
            {
                if (login.facebookToken != FacebookTokenPrefix + login.facebookId)
                    return Fail(new StringValue(), -2);
                account = accounts.FirstOrDefault(a => a.facebookId == login.facebookId) ?? NewAccount();
                account.facebookId = login.facebookId;
            }
            else if (login.appleId != null)
            {
                account = accounts.FirstOrDefault(a => a.appleId == login.appleId) ?? NewAccount();
                account.appleId = login.appleId;
            }
            else if (login.googleAdvertiseId != null || login.advertiseId != null)
            {
                string id = login.googleAdvertiseId ?? login.advertiseId;
                account = accounts.FirstOrDefault(a => a.guestId == id) ?? NewAccount();
                account.guestId = id;
            }
            else
            {
                account = accounts.FirstOrDefault(a => a.login != null && a.login == login.account && a.password == login.password);
                if (account == null)
                    return Fail(new StringValue(), -1);
            }
            return new StringValue { value = account.token };
        }

        // links a service to the signed-in account; -2 it is another account's already, -1 the
        // request names no service
        object AddSignIn(Call c)
        {
            UserLogin login = c.Body<UserLogin>();
            Account a = c.account;
            if (login.googleToken == null && login.facebookId == null && login.appleId == null)
                return Fail(new StringValue(), -1);
            if (login.googleToken != null)
            {
                if (!login.googleToken.StartsWith(GoogleTokenPrefix))
                    return Fail(new StringValue(), -2);
                string id = login.googleToken.Substring(GoogleTokenPrefix.Length);
                if (accounts.Any(o => o != a && o.googleId == id))
                    return Fail(new StringValue(), -2);
                a.googleId = id;
            }
            if (login.facebookId != null)
            {
                if (login.facebookToken != FacebookTokenPrefix + login.facebookId || accounts.Any(o => o != a && o.facebookId == login.facebookId))
                    return Fail(new StringValue(), -2);
                a.facebookId = login.facebookId;
            }
            if (login.appleId != null)
            {
                if (accounts.Any(o => o != a && o.appleId == login.appleId))
                    return Fail(new StringValue(), -2);
                a.appleId = login.appleId;
            }
            return new StringValue { value = a.token };
        }

        // a new token; the old one no longer signs in
        object RefreshToken(Call c)
        {
            accountsByToken.Remove(c.account.token);
            c.account.token = Guid.NewGuid().ToString("N");
            accountsByToken[c.account.token] = c.account;
            return new StringValue { value = c.account.token };
        }

        object LastVersion(Call c)
        {
            c.account.user.lastVersion = c.Body<StringValue>().value;
            return new StringValue { value = c.account.user.lastVersion };
        }

        // the first check after the account is made puts a welcome gift into the mailbox (with a
        // medal of each tier and an option change scroll) and says so; later checks find nothing
        // new
        object CheckSystemBonus(Call c)
        {
            Account a = c.account;
            if (a.systemBonusGiven)
                return new BoolValue { value = false };
            a.systemBonusGiven = true;
            Goods gift = new Goods { gold = 10000, diamond = 100 };
            gift.items[41] = 3;
            for (int medal = TrainingManual + 1; medal <= TrainingManual + 4; medal++)
                gift.items[medal] = 1;
            gift.items[OptionScroll] = 1;
            a.mails.Add(new UserMail { id = a.NextId(), title = "Welcome, captain", description = "A gift for your first voyage.", goods = gift, limit = Now() + 7L * 24 * 3600 * 1000 });
            return new BoolValue { value = true };
        }
    }
}
