// The host's part: what the Unity player and the project's scenes, prefabs and settings assets do
// for the game's scripts. It registers the scenes, loads the boot scene, runs frames and carries
// out the typed commands.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Made only through Start. It keeps the writer that all command output and error messages go
    /// to.
    /// </summary>
    public class GameHost
    {
        public const string BootSceneName = "Boot";

        readonly TextWriter m_Out;

        GameHost(TextWriter output) { m_Out = output; }

        public bool HasQuit { get { return EngineLoop.QuitRequested; } }

        /// <summary>Starts the game as a device does: data in the given folder, the remote settings service's answer in the given file (none: offline).
        /// The project's Assets folder (Application.dataPath: the Android manifest) is the one shipped beside the program unless another is given.</summary>
        public static GameHost Start(string dataDirectory, string remoteSettingsFile, TextWriter output, TextWriter errors = null, string assetsDirectory = null)
        {
            // Errors go to the output writer when no separate writer is given.
            EngineLoop.Out = output;
            EngineLoop.Err = errors ?? output;
            // By default the assets folder is Data/Assets under the program's base directory.
            string assets = assetsDirectory ?? Path.Combine(AppContext.BaseDirectory, "Data", "Assets");
            // Start works in a fixed order: it resets the loop with the data and assets folders,
            // sets the remote settings file, applies Settings and registers both scenes. Then it
            // asks for the boot scene and runs one frame before any command is taken.
            EngineLoop.Reset(dataDirectory, assets);
            EngineLoop.RemoteSettingsFile = remoteSettingsFile;
            Settings.Apply();
            EngineLoop.RegisterScene(BootSceneName, BootScene.Build);
            EngineLoop.RegisterScene(Settings.MainSceneName, MainScene.Build);
            UnityEngine.SceneManagement.SceneManager.LoadScene(BootSceneName);
            EngineLoop.Frame();
            return new GameHost(output);
        }

        public void Execute(string line)
        {
            // The line splits into a command word and the rest. Blank lines and lines starting
            // with "#" are ignored.
            string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#")) { return; }
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                // The command word is lower-cased, so "TAP" works. The argument keeps its case
                // because control names are matched with it.
                Run(parts[0].ToLowerInvariant(), arg);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidCastException)
            {
                // Only format, argument, index and cast errors become a message, for example
                // "Can't do 'wait x': …" from a FormatException. Any other exception leaves
                // Execute.
                m_Out.WriteLine("Can't do '" + line.Trim() + "': " + e.Message);
            }
        }

        void Run(string command, string arg)
        {
            switch (command)
            {
                case "help": Help(); break;
                // The seconds are parsed with the invariant culture, so "0.5" is read with a
                // point.
                case "wait": EngineLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                // Key names match KeyCode without regard to case, so "escape" works. One frame
                // then runs so that the press is seen.
                case "key": EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); EngineLoop.Frame(); break;
                case "pointer": Pointer(arg); break;
                // Taps and presses are queued with Post and carried out by the frame that follows.
                case "tap": EngineLoop.Post(() => Pointers.Tap(arg, m_Out)); EngineLoop.Frame(); break;
                case "down": EngineLoop.Post(() => Pointers.Down(arg, m_Out)); EngineLoop.Frame(); break;
                case "up": EngineLoop.Post(() => Pointers.Up(arg, m_Out)); EngineLoop.Frame(); break;
                case "screen": ScreenPrinter.Print(m_Out); break;
                case "state": ScreenPrinter.PrintState(m_Out); break;
                case "editor": EditorCommand.Run(arg, m_Out); break;
                case "quit": Application.Quit(); break;
                default: m_Out.WriteLine("Unknown command: " + command + " (type help)"); break;
            }
        }

        void Pointer(string arg)
        {
            string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Two numbers are needed. With fewer, xy[1] throws IndexOutOfRangeException, which
            // Execute reports.
            EngineLoop.SetPointer(new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f));
        }

        void Help()
        {
            m_Out.WriteLine("Commands, one a line:");
            m_Out.WriteLine("  tap NAME       press and release the UI control (or world object) of that name");
            m_Out.WriteLine("  down NAME      press it and hold (up NAME releases it)");
            m_Out.WriteLine("  up NAME        release it");
            m_Out.WriteLine("  key NAME       press a key (Escape)");
            m_Out.WriteLine("  pointer X Y    move the pointer to that screen position (pixels)");
            m_Out.WriteLine("  wait SECONDS   let the game run for that much time (60 frames a second)");
            m_Out.WriteLine("  screen         print what the player sees: screens, texts, buttons, world objects");
            m_Out.WriteLine("  state          print the scenes, the framework's state and its event listeners");
            m_Out.WriteLine("  editor PATH [VALUE]  the editor's inspector on GameSettings: print or set a member, or call a");
            m_Out.WriteLine("                 method (About.OpenAppStoreURL, AdsMediation.SDKVersions.0.Open, General.FacebookAppId 123)");
            m_Out.WriteLine("  help           this list");
            m_Out.WriteLine("  quit           end the program (so does the end of input)");
        }
    }
}
