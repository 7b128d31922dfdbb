// The start: the engine's part as a console program. It loads scene 0 as the engine does, runs
// the player loop, and reads typed lines (see Commands) from the console.
using System;
using UnityEngine.Standin;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Scenes.Register();
            PlayerLoop.Boot(0);
            PlayerLoop.Frame();
            Console.WriteLine(Commands.Help);
            string line;
            while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                    break;
                string answer = Commands.Execute(line);
                if (answer.Length > 0)
                    Console.WriteLine(answer);
            }
            return 0;
        }
    }
}
