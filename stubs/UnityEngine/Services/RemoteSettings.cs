// Stand-in for Unity Analytics' Remote Settings service (UnityEngine.RemoteSettings), a server that
// can't be had here: a small working replacement. The service's answer is a local JSON file of
// key/values (EngineLoop.RemoteSettingsFile, set by the host); it arrives one second after the app
// starts or after ForceUpdate. With no file the device is offline: the fetch completes without the
// server, from the (empty) cache of earlier sessions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        const float AnswerDelaySeconds = 1f;
        static readonly Dictionary<string, JsonElement> s_Values = new Dictionary<string, JsonElement>();
        static float s_AnswerAt;

        public static event Action<bool, bool, int> Completed;

        static RemoteSettings()
        {
            EngineHooks.Reset += () => { s_Values.Clear(); s_AnswerAt = AnswerDelaySeconds; };
            EngineHooks.Tick += Poll;
            s_AnswerAt = AnswerDelaySeconds;
        }

        internal static void Ensure() { }

        public static void ForceUpdate() { s_AnswerAt = Time.unscaledTime + AnswerDelaySeconds; }

        public static bool GetBool(string key, bool defaultValue)
        {
            JsonElement v;
            if (s_Values.TryGetValue(key, out v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False)) { return v.GetBoolean(); }
            return defaultValue;
        }

        static void Poll()
        {
            if (s_AnswerAt < 0f || Time.unscaledTime < s_AnswerAt) { return; }
            s_AnswerAt = -1f;
            string file = EngineLoop.RemoteSettingsFile;
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) { Completed?.Invoke(false, false, 0); return; }
            Dictionary<string, JsonElement> values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file));
            bool changed = false;
            foreach (KeyValuePair<string, JsonElement> kv in values)
            {
                JsonElement old;
                changed |= !s_Values.TryGetValue(kv.Key, out old) || old.ToString() != kv.Value.ToString();
                s_Values[kv.Key] = kv.Value;
            }
            Completed?.Invoke(true, changed, 200);
        }
    }
}
