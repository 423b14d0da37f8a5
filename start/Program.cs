// The start program: does the Unity player's part for the game's scripts (see GameHost), then
// reads typed commands, one a line, from standard input until `quit` or the end of input.
using System;
using System.IO;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            string remote = Environment.GetEnvironmentVariable("GAME_REMOTE_SETTINGS");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data") { data = args[i + 1]; }
                else if (args[i] == "--remote-settings") { remote = args[i + 1]; }
                else if (args[i] == "--continue-screen") { Environment.SetEnvironmentVariable("GAME_CONTINUE_SCREEN", args[i + 1]); }
                else if (args[i] == "--no-fill") { Environment.SetEnvironmentVariable("GAME_NO_FILL", args[i + 1]); }
            }
            if (string.IsNullOrEmpty(data))
            {
                data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StairShooter");
            }
            GameHost host = GameHost.Start(data, remote, Console.Out);
            string line;
            while (!host.HasQuit && (line = Console.ReadLine()) != null)
            {
                host.Execute(line);
            }
            return 0;
        }
    }
}
