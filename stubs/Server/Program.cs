// The game server stand-in as a program of its own: serves until stopped.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServerStandin
{
    /// <summary>
    /// Ctrl+C and SIGTERM, with their default exit cancelled, set the event that Main waits on
    /// before it stops the server.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameServer server = GameServer.Start();
            Console.WriteLine("game server stand-in on http://" + server.address + " (seed " + server.seed + "), Ctrl+C or SIGTERM stops it");
            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
                stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
