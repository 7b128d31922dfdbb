// The start: the engine's part as a console program. It brings up the server stand-in unless one
// answers already, loads scene 0 as the engine does (or the scene whose build index the command
// line gives), runs the player loop, and reads typed lines (see Commands) from the console.
using System;
using System.Net.Sockets;
using GameServerStandin;
using UnityEngine.Standin;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameServer server = Answers(HostMap.server) ? null : GameServer.Start();
            Scenes.Register();
            PlayerLoop.Boot(args.Length > 0 ? int.Parse(args[0]) : 0);
            PlayerLoop.Frame();
            Console.WriteLine(Commands.Help);
            string line;
            while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
            {
                string answer = Commands.Execute(line);
                if (answer.Length > 0)
                    Console.WriteLine(answer);
            }
            server?.Stop();
            return 0;
        }

        // whether something listens at host:port already
        static bool Answers(string address)
        {
            string[] hostPort = address.Split(':');
            try
            {
                using (TcpClient client = new TcpClient())
                    return client.ConnectAsync(hostPort[0], int.Parse(hostPort[1])).Wait(500) && client.Connected;
            }
            catch (AggregateException)
            {
                return false;
            }
        }
    }
}
