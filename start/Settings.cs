// The project's settings assets (Odin GlobalConfig and ScriptableObjects), with their values set in
// code, as the assets in the Unity project would hold them, and the Resources folder's StoreData
// prefab (the cross-promotion list), which AboutEditor loads by name.
using System.Collections.Generic;
using LorvaTor;
using Sirenix.Utilities;
using UnityEngine;

namespace Start
{
    public static class Settings
    {
        public const string MainSceneName = "Game";

        public static void Apply()
        {
            GameSettings game = GlobalConfig<GameSettings>.Instance;
            game.SceneSelection.AdditiveScene = MainSceneName;
            game.General.GameName = "Game";
            game.General.BundleIdentifier = "com.example.game";
            game.AdsMediation.UnityIDAndroid = "1234567";
            game.AdsMediation.UnityIDIOS = "1234568";
            game.AdsMediation.SDKVersions = new List<SDKVersion>
            {
                new SDKVersion { Name = "Mediation", Version = "9.4.0", URL = "https://example.com/sdk/mediation" },
                new SDKVersion { Name = "Video", Version = "2.1.0", URL = "https://example.com/sdk/video" },
            };
            game.About.WebsiteSprite = Placeholder();
            game.About.WebsiteLink = "https://example.com/";
            game.About.GooglePlayId = "com.example.game";
            game.About.AppStoreId = "1000000001";
            EngineLoop.AddResource("StoreData", StoreData());
        }

        static StoreData StoreData()
        {
            using (EngineLoop.CreateAssets())
            {
                StoreData data = new GameObject("StoreData").AddComponent<StoreData>();
                for (int i = 1; i <= 3; i++)
                {
                    data.PelteNixList.Add(new PelteNixInfo { Name = "Other Game " + i, Sprite = Placeholder(), AndroidStoreId = "com.example.other" + i, iOSStoreId = "100000000" + (i + 1) });
                }
                return data;
            }
        }

        /// <summary>A blank sprite: the art is not here.</summary>
        static Sprite Placeholder()
        {
            return Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100);
        }
    }
}
