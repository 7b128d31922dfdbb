// The server stand-in's tester site: the tester check, the registration and the mission report
// that the tester missions send to the site's pages through the host map.
namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterTesterRoutes()
        {
        }
    }
}
