// The start: plays the host's part (Unity's asset database, scene files and player loop) through the
// engine stand-in in stubs/, and feeds it one input action a line from standard input.
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            EngineHost.LoadScene(0);
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Commands.Run(line);
            }
        }
    }
}
