// Starts the program's own scenes through the start program, in a temporary data folder, with
// everything it prints captured; commands are typed as a player types them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class TestGame : IDisposable
    {
        readonly StringWriter m_Output = new StringWriter();
        readonly bool m_OwnsData;
        public readonly string DataDirectory;
        public GameHost Host { get; private set; }

        /// <param name="assetsDirectory">the project's Assets folder (Application.dataPath); by default the one shipped beside the program, which a test must not write to.</param>
        public TestGame(string remoteSettingsJson = null, string dataDirectory = null, string assetsDirectory = null)
        {
            m_OwnsData = dataDirectory == null;
            DataDirectory = dataDirectory ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDirectory);
            ForgetEarlierStarts();
            string remote = null;
            if (remoteSettingsJson != null)
            {
                remote = Path.Combine(DataDirectory, "remote-settings.json");
                File.WriteAllText(remote, remoteSettingsJson);
            }
            Host = GameHost.Start(DataDirectory, remote, m_Output, null, assetsDirectory);
        }

        /// <summary>Each start is a fresh process on a device: the game's plain-C# singletons and
        /// static flags hold nothing from an earlier start in this test process.</summary>
        static void ForgetEarlierStarts()
        {
            foreach (Type t in typeof(MrPlayer).Assembly.GetTypes().Where(t => (t.Namespace == null || t.Namespace == "LorvaTor") && !t.ContainsGenericParameters))
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (f.IsLiteral || f.IsInitOnly) { continue; }
                    if (f.Name == "sInstance" || f.Name == "s_Instance" || f.Name == "instance") { f.SetValue(null, null); }
                }
            }
            LorvaTor.RemoteSettingsManager.s_WasLastUpdatedFromServer = false;
        }

        /// <summary>Starts the program again on the same data folder, as a player reopening the game.</summary>
        public TestGame Restart() { return new TestGame(null, DataDirectory); }

        public string Output { get { return m_Output.ToString(); } }

        /// <summary>Runs the commands and returns what they printed.</summary>
        public string Run(params string[] commands)
        {
            int start = m_Output.GetStringBuilder().Length;
            foreach (string c in commands) { Host.Execute(c); }
            return m_Output.ToString().Substring(start);
        }

        public void Dispose()
        {
            if (m_OwnsData) { try { Directory.Delete(DataDirectory, true); } catch (IOException) { } }
        }
    }
}
