// The scripts import UnityEngine.UI but use nothing from it; this makes the namespace exist.
namespace UnityEngine.UI
{
    internal static class Namespace
    {
    }
}
