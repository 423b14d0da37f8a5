// Stand-in for Unity's UnityEngine.Application, as a player build on an Android device: OpenURL
// prints the address it would open and Quit ends the host's loop.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string persistentDataPath { get; internal set; } = "";
        public static string dataPath { get; internal set; } = "";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            EngineLoop.Out.WriteLine("[Application.OpenURL] " + url);
        }

        public static void Quit()
        {
            EngineLoop.Out.WriteLine("[Application.Quit]");
            EngineLoop.QuitRequested = true;
        }
    }

    public enum RuntimePlatform
    {
        Android = 11,
        IPhonePlayer = 8,
    }
}
