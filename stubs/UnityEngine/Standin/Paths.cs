// Where the stand-ins find the project's shipped files: the nearest folder, up from the working
// folder or from the program's own, that holds the path asked for.
using System;
using System.IO;

namespace UnityEngine.Standin
{
    public static class Paths
    {
        public static string Find(string relative)
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string candidate = Path.Combine(d.FullName, relative);
                    if (Directory.Exists(candidate) || File.Exists(candidate))
                        return candidate;
                }
            }
            return null;
        }
    }
}
