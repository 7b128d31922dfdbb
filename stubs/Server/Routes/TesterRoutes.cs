// The server stand-in's tester site: the tester check, the registration and the mission report
// that the tester missions send to the site's pages through the host map.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // the site's error codes: no tester of that mission, a tester already, reported already
        const int NotTester = 1, TesterAlready = 2, ReportedAlready = 3;
        static readonly string[] SiteErrors = { "", "not a tester", "a tester already", "reported already" };

        // the testers by mission key and advertising id, and whether each reported its mission
        readonly Dictionary<(string, string), bool> testers = new Dictionary<(string, string), bool>();

        void RegisterTesterRoutes()
        {
            Get("Tester.php", TesterState, true);
            Get("AddTester.php", AddTester, true);
            Post("MissionComplete.php", MissionComplete, true);
        }

        // the tester of the call's key and adid (from the query or the form)
        static (string, string) Tester(Call c)
        {
            return (c.Text("key"), c.Text("adid"));
        }

        // the site's JSON answer: result 1 with the state, or 0 with the error's code and text
        static string SiteAnswer(int error, string state = "")
        {
            return new JsonObject { ["result"] = error == 0 ? 1 : 0, ["state"] = state, ["error_code"] = error, ["error_msg"] = SiteErrors[error] }.ToJsonString();
        }

        // the tester's state in its mission: "0" still to do, "1" reported; an error for no tester
        object TesterState(Call c)
        {
            if (!testers.TryGetValue(Tester(c), out bool reported))
                return SiteAnswer(NotTester);
            return SiteAnswer(0, reported ? "1" : "0");
        }

        // the advertising id becomes a tester of the key's mission; an error if it is one already
        object AddTester(Call c)
        {
            if (testers.ContainsKey(Tester(c)))
                return SiteAnswer(TesterAlready);
            testers[Tester(c)] = false;
            return SiteAnswer(0);
        }

        // the tester reports its mission done, once; an error for no tester or a second report
        object MissionComplete(Call c)
        {
            if (!testers.TryGetValue(Tester(c), out bool reported))
                return SiteAnswer(NotTester);
            if (reported)
                return SiteAnswer(ReportedAlready);
            testers[Tester(c)] = true;
            return SiteAnswer(0);
        }
    }
}
