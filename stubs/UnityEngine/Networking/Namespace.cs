// The scripts import UnityEngine.Networking but use nothing from it; this makes the namespace
// exist. Their web requests go through WWW and the plugins' stand-ins.
namespace UnityEngine.Networking
{
    internal static class Namespace
    {
    }
}
