// The game's settings assets (ScriptableObjects), with the values their asset files would hold, set
// in code. The art ones (colours, brightness, sword, blink, ammo placement) come first, as prefabs
// refer to them; the managers' ones last, as they refer to prefabs.
using System.Collections.Generic;
using System.IO;
using Assets.HeroEditor.Common.Data;
using Assets.HeroEditor.Common.EditorScripts;
using HeroEditor.Common;
using HeroEditor.Common.Enums;
using UnityEngine;

namespace Start
{
    /// <summary>Everything the project's asset folders hold for the main scene: settings and prefabs.</summary>
    public class GameAssets
    {
        // Art-level settings.
        public LevelColorSetting LevelColors;
        public FloorBrightnessSetting FloorBrightness;
        public SwordSetting Sword;
        public BlinkSetting Blink;
        public AmmoSpawnSetting AmmoSpawn;
        public RageSetting Rage;
        public LevelTemplateSettings LevelTemplates;
        /// <summary>
        /// LevelTemplates and Bosses are made with the art. The boss entry is added later in
        /// BuildManagers, once the Boss prefab exists.
        /// </summary>
        public BossSettings Bosses;
        // Prefabs.
        public GameObject Bullet, Ammo, Barrel, Explosion, Floor, Stairs, Decor, Grass, Background;
        /// <summary>
        /// GamePrefabs.Build fills the prefab fields; it runs between the two settings steps in
        /// Get.
        /// </summary>
        public GameObject Enemy, EnemyHealth, EnemyShield, EnemyDynamite, Boss, BulletBar, HealthBar, DeadHead, DeadBody, HeadshotEffect, SlashEffect;
        /// <summary>
        /// Starts as an empty list rather than null. The same list object is handed to every enemy
        /// prefab entry and to the boss, so anything added to it is seen by all of them.
        /// </summary>
        public List<GameObject> EnemySkins = new List<GameObject>();
        public GameObject Landmine, LandmineChoose, FloorGradient;
        public GameObject GameMenuCanvas, ContinueCanvas, GameOverCanvas, WinCanvas, PauseCanvas, UpgradeCanvas;
        // Managers' settings.
        public LevelManagerSetting04 Levels;
        public EnemyPrefabSettings EnemyPrefabs;
        public BulletsSetting Bullets;
        public ScreenSetting Screen;
        public MrSTAGraphicSetting Graphic;
        public LandmineSetting Landmines;
        public AdsManagerSetting Ads;
        public VIPSetting Vip;
        public WeaponUpgradeSettings WeaponUpgrades;
        public SpriteCollection SpriteCollection;
        public FirearmCollection FirearmCollection;
        public MKAudioManagerSetting Audio;
        /// <summary>
        /// Language is the one setting BuildManagers reads from disk, from the Data folder.
        /// </summary>
        public MKLanguageManagerSetting Language;

        /// <summary>
        /// Cache shared by every Get call. It holds one complete set of assets.
        /// </summary>
        static GameAssets s_Assets;

        /// <summary>The assets, made once per start of the engine (its reset destroys them).</summary>
        public static GameAssets Get()
        {
            // Levels is a Unity object, and Unity's == reports destroyed objects as null. After
            // the engine reset destroys the assets, this check sees null and builds a new set.
            if (s_Assets == null || s_Assets.Levels == null)
            {
                GameAssets a = new GameAssets();
                // The three build steps run inside the scope EngineLoop.CreateAssets returns. The
                // using block disposes it on leaving, including when a step throws.
                using (EngineLoop.CreateAssets())
                {
                    // The order matters: prefabs refer to the art settings, and BuildManagers
                    // reads prefab fields such as Boss, Enemy, Bullet and Landmine.
                    GameSettingsAssets.BuildArt(a);
                    GamePrefabs.Build(a);
                    GameSettingsAssets.BuildManagers(a);
                }
                // The cache is set only after all three steps finish, so if one throws, the next
                // Get starts over.
                s_Assets = a;
            }
            return s_Assets;
        }
    }

    public static class GameSettingsAssets
    {
        /// <summary>
        /// File name looked up in the Data folder under the application's base directory.
        /// </summary>
        public const string LanguagesFile = "Languages.json";

        static T New<T>() where T : ScriptableObject { return ScriptableObject.CreateInstance<T>(); }

        /// <summary>
        /// Wraps a float in an MKChanceValue's chance field.
        /// </summary>
        static MKChanceValue Chance(float c) { return new MKChanceValue { chance = c }; }

        /// <summary>
        /// Makes the settings that prefabs refer to, plus level templates and bosses, whose lists
        /// start empty.
        /// </summary>
        public static void BuildArt(GameAssets a)
        {
            a.LevelColors = New<LevelColorSetting>();
            // Two colour sets. Each gives the background, lower ground, upper ground and floor
            // colours.
            a.LevelColors.levelColorDatas = new List<LevelColorSetting.LevelColorData>
            {
                new LevelColorSetting.LevelColorData { bacground = new Color(0.55f, 0.75f, 0.95f, 1f), groundDown = new Color(0.35f, 0.25f, 0.2f, 1f), groundUp = new Color(0.3f, 0.6f, 0.3f, 1f), floor = new Color(0.6f, 0.6f, 0.6f, 1f) },
                new LevelColorSetting.LevelColorData { bacground = new Color(0.95f, 0.7f, 0.5f, 1f), groundDown = new Color(0.4f, 0.3f, 0.25f, 1f), groundUp = new Color(0.7f, 0.6f, 0.3f, 1f), floor = new Color(0.7f, 0.6f, 0.5f, 1f) },
            };

            a.FloorBrightness = New<FloorBrightnessSetting>();
            // Brightness rises as deltaActiveFloor falls: 0.4 at 2, 0.7 at 1 and 1 at 0.
            a.FloorBrightness.brightnessDatas = new List<FloorBrightnessSetting.FloorBrightnessData>
            {
                new FloorBrightnessSetting.FloorBrightnessData { brithess = 0.4f, deltaActiveFloor = 2 },
                new FloorBrightnessSetting.FloorBrightnessData { brithess = 0.7f, deltaActiveFloor = 1 },
                new FloorBrightnessSetting.FloorBrightnessData { brithess = 1f, deltaActiveFloor = 0 },
            };

            a.Sword = New<SwordSetting>();
            // The sword setting holds a hit count of 3 and a cooldown time of 3.
            a.Sword.hitCount = 3;
            a.Sword.cooldownTime = 3f;

            a.Blink = New<BlinkSetting>();
            a.Blink.isWork = true;
            a.Blink.spriteDefault = new Material(Shader.Find("Sprites/Default"));
            a.Blink.blink = new Material(Shader.Find("Sprites/White"));
            a.Blink.timeBlink = 0.1f;

            a.AmmoSpawn = New<AmmoSpawnSetting>();
            // Ammo spawn chance is 0.7. minStepPos and maxStepPos are both 1, so a single step
            // position.
            a.AmmoSpawn.spawnChanceInSteps = Chance(0.7f);
            a.AmmoSpawn.maxPositionX = 3f;
            a.AmmoSpawn.minStepPos = 1;
            a.AmmoSpawn.maxStepPos = 1;

            a.Rage = New<RageSetting>();
            // countHeadshots is 3 and timeRage is 6. The on and off animation times are 0.5 each.
            a.Rage.countHeadshots = 3;
            a.Rage.timeRage = 6f;
            a.Rage.animationTimeOn = 0.5f;
            a.Rage.animationTimeOff = 0.5f;
            a.Rage.camera = new RageSetting.AnimationCameraData { isWork = true, scale = 0.85f, focus = 0.5f };
            a.Rage.music = new RageSetting.AnimationMusicData { isWork = true, pitch = 1.2f };
            // rage01 is one of the sound names BuildManagers gives the audio setting.
            a.Rage.sound = new RageSetting.AnimationSoundData { isWork = true, soundName = "rage01" };

            a.LevelTemplates = New<LevelTemplateSettings>();
            a.LevelTemplates.levelTemplateDatas = new List<LevelTemplateSettings.LevelTemplateData>();

            a.Bosses = New<BossSettings>();
            a.Bosses.bossDatas = new List<BossSettings.BossData>();
            // The defaults carry an empty skin list rather than null.
            a.Bosses.bossDataDefaults = new BossSettings.BossData { bossSkinPrefabs = new List<GameObject>() };
            // Scale data pairs scale 1 with health 5 and scale 1.6 with health 30. The boss added
            // later has health 12, between the two.
            a.Bosses.scaleData = new BossSettings.ScaleData { minScale = 1f, minHealth = 5, maxScale = 1.6f, maxHealth = 30 };
        }

        /// <summary>
        /// Reads the prefab fields, so it must run after GamePrefabs.Build.
        /// </summary>
        public static void BuildManagers(GameAssets a)
        {
            a.Levels = New<LevelManagerSetting04>();
            // Each Level call gives floors, enemy velocity, ammo chance, barrel chance, wave count
            // and squad size. The first level, for example, has 3 floors, velocity 1.2, one wave,
            // and squads of 1 to 2 enemies.
            a.Levels.levels = new List<LevelData04>
            {
                Level(3, 1.2f, 0.8f, 0.6f, new MKRangeIntValue(1, 1), new MKRangeIntValue(1, 2)),
                Level(4, 1.5f, 0.7f, 0.6f, new MKRangeIntValue(1, 2), new MKRangeIntValue(2, 3)),
                // Longer than the 20 floors built at start: each cleared floor adds one on top.
                Level(22, 1.2f, 0.8f, 0.6f, new MKRangeIntValue(1, 1), new MKRangeIntValue(1, 2)),
            };
            // The second level brings every kind of enemy, and a boss after its last floor.
            a.Levels.levels[1].enemies = new List<LevelData04.EnemyChance>
            {
                new LevelData04.EnemyChance { enemy = EnemyBase.EnemyType.WALK, chance = 2 },
                new LevelData04.EnemyChance { enemy = EnemyBase.EnemyType.WALK_HEALTH, chance = 1 },
                new LevelData04.EnemyChance { enemy = EnemyBase.EnemyType.WALK_SHIELD, chance = 1 },
                new LevelData04.EnemyChance { enemy = EnemyBase.EnemyType.WALK_DYNAMITE, chance = 1 },
            };
            // levelId 1 matches index 1 of the list above, the second level. The boss has fixed
            // health 12 and velocity 0.6, and shares the enemy skin list. Its wave data holds one
            // wave of one squad of 1 to 2 enemies, with a fixed 4-second delay.
            a.Bosses.bossDatas.Add(new BossSettings.BossData
            {
                bossPrefab = a.Boss,
                bossSkinPrefabs = a.EnemySkins,
                levelId = 1,
                health = new MKRangeIntValue(12, 12),
                velocity = new MKRangeValue(0.6f, 0.6f),
                enemyWaveData = new LevelData04.WaveData { waveCount = new MKRangeIntValue(1, 1), squadCountInWave = new MKRangeIntValue(1, 1), enemyCountInSquad = new MKRangeIntValue(1, 2), waveDelay = new MKRangeValue(4f, 4f) },
            });

            // One prefab entry per enemy type the levels use, all four sharing the EnemySkins
            // list.
            a.EnemyPrefabs = New<EnemyPrefabSettings>();
            a.EnemyPrefabs.enemyPrefabs = new List<EnemyPrefabSettings.EnemyPrefabData>
            {
                new EnemyPrefabSettings.EnemyPrefabData { type = EnemyBase.EnemyType.WALK, prefab = a.Enemy, skins = a.EnemySkins },
                new EnemyPrefabSettings.EnemyPrefabData { type = EnemyBase.EnemyType.WALK_HEALTH, prefab = a.EnemyHealth, skins = a.EnemySkins },
                new EnemyPrefabSettings.EnemyPrefabData { type = EnemyBase.EnemyType.WALK_SHIELD, prefab = a.EnemyShield, skins = a.EnemySkins },
                new EnemyPrefabSettings.EnemyPrefabData { type = EnemyBase.EnemyType.WALK_DYNAMITE, prefab = a.EnemyDynamite, skins = a.EnemySkins },
            };
            // headshot01 matches a name in the audio sounds.
            a.EnemyPrefabs.headshotSounds = new List<string> { "headshot01" };
            a.EnemyPrefabs.healthBarPrefabs = a.HealthBar;
            // Headshot damage scale is 2 for both normal enemies and bosses.
            a.EnemyPrefabs.headshotDamageScale = new EnemyPrefabSettings.HeadshotDamageScaleData { defaultScale = 2, bossScale = 2 };

            a.Bullets = New<BulletsSetting>();
            a.Bullets.bulletCountDefault = 50;

            a.Screen = New<ScreenSetting>();
            a.Screen.screenDeltaWidth = 0.5f;

            a.Graphic = New<MrSTAGraphicSetting>();
            a.Graphic.showEnemiesHealthBar = true;
            a.Graphic.showHeadshotEffect = true;
            a.Graphic.showPlayerBulletBar = true;

            a.Landmines = New<LandmineSetting>();
            // Landmines have timeReload 10, timeChoosePlace 3 and a floor place range of 0 to 1.
            // Both prefabs come from GamePrefabs.Build.
            a.Landmines.timeReload = 10f;
            a.Landmines.timeChoosePlace = 3f;
            a.Landmines.floorPlace = new MKRangeIntValue(0, 1);
            a.Landmines.lanminePrefab = a.Landmine;
            a.Landmines.lanmineChoosePrefab = a.LandmineChoose;

            a.Ads = New<AdsManagerSetting>();
            a.Ads.countGameOverToShowInterstical = 3;
            a.Ads.countAddBullets = 20;

            a.Vip = New<VIPSetting>();
            a.Vip.canDie = true;

            // The arguments are name, damage, killOneShot, magazine capacity min and max, open
            // cost and level to open. The pistol and shotgun have cost 0 at level 0; the rifle has
            // cost 15 and levelToOpen 2. Each capacity minimum equals the MagazineCapacity of the
            // same-named firearm below: 7, 5 and 20.
            FirearmSetting pistol = Firearm("Pistol", 1, false, 7, 12, 0, 0);
            FirearmSetting shotgun = Firearm("Shotgun", 2, false, 5, 8, 0, 0);
            FirearmSetting rifle = Firearm("Rifle", 1, false, 20, 30, 15, 2);
            a.WeaponUpgrades = New<WeaponUpgradeSettings>();
            a.WeaponUpgrades.weaponDatas = new List<WeaponUpgradeSettings.WeaponData>
            {
                new WeaponUpgradeSettings.WeaponData { firearmSetting = pistol },
                new WeaponUpgradeSettings.WeaponData { firearmSetting = shotgun },
                new WeaponUpgradeSettings.WeaponData { firearmSetting = rifle },
            };

            a.SpriteCollection = New<SpriteCollection>();
            // Sprite group names match the firearm names below. The pistol goes in the one-handed
            // group and the shotgun and rifle in the two-handed one, matching their weaponType.
            a.SpriteCollection.Firearms1H.Add(new SpriteGroupEntry { Name = "Pistol", Sprites = new List<Sprite> { Art.Sprite() } });
            a.SpriteCollection.Firearms2H.Add(new SpriteGroupEntry { Name = "Shotgun", Sprites = new List<Sprite> { Art.Sprite() } });
            a.SpriteCollection.Firearms2H.Add(new SpriteGroupEntry { Name = "Rifle", Sprites = new List<Sprite> { Art.Sprite() } });
            a.SpriteCollection.MeleeWeapon1H.Add(new SpriteGroupEntry { Name = "Sword", Sprites = new List<Sprite> { Art.Sprite() } });

            a.FirearmCollection = New<FirearmCollection>();
            // FireRateInMinute divided by 60 gives shots per second. The pistol's 240 is 4 a
            // second, 0.25 s apart; the shotgun's 90 is 1.5 and the rifle's 600 is 10. All three
            // use the same Bullet prefab.
            a.FirearmCollection.Firearms.Add(new FirearmParams { Name = "Pistol", weaponType = WeaponType.Firearms1H, MagazineCapacity = 7, FireRateInMinute = 240f, ProjectilePrefab = a.Bullet, ProjectileSpeed = 20f, ReloadTime = 1f });
            a.FirearmCollection.Firearms.Add(new FirearmParams { Name = "Shotgun", weaponType = WeaponType.Firearms2H, MagazineCapacity = 5, FireRateInMinute = 90f, ProjectilePrefab = a.Bullet, ProjectileSpeed = 18f, ReloadTime = 1.2f });
            a.FirearmCollection.Firearms.Add(new FirearmParams { Name = "Rifle", weaponType = WeaponType.Firearms2H, MagazineCapacity = 20, FireRateInMinute = 600f, ProjectilePrefab = a.Bullet, ProjectileSpeed = 25f, ReloadTime = 1.5f });

            a.Audio = New<MKAudioManagerSetting>();
            a.Audio.soundVolume = 1f;
            a.Audio.musicVolume = 0.7f;
            // The sound names used elsewhere in these files all appear in this list: gameOver01,
            // headshot01, slash01, impact01 and rage01.
            a.Audio.sounds = Sounds("explosion01", "ammoBuy01", "levelComplete", "button", "gameOver01", "headshot01", "slash01", "impact01", "rage01");
            a.Audio.musics = Sounds("music01");

            a.Language = New<MKLanguageManagerSetting>();
            // File.ReadAllText throws if the file or the Data folder is missing. That stops the
            // whole Get build before the cache is set.
            string json = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", LanguagesFile));
            // The JSON text becomes a TextAsset named Languages.
            a.Language.data = new TextAsset(json);
            a.Language.data.name = "Languages";
            a.Language.langDatas = new[]
            {
                new MKLanguageManagerSetting.LangData { langName = "English" },
                new MKLanguageManagerSetting.LangData { langName = "Russian" },
            };
        }

        /// <summary>
        /// Floors and enemy velocity are ranges with equal ends, so each level has one fixed value
        /// for both. Every level gets an ammo bullet count of 5 to 10, 1 to 2 squads per wave and 3
        /// to 4 s of wave delay. Each level's only enemy is WALK at chance 1, which the second
        /// level's list replaces.
        /// </summary>
        static LevelData04 Level(int floors, float enemyVelocity, float ammoChance, float barrelChance, MKRangeIntValue waves, MKRangeIntValue squadSize)
        {
            return new LevelData04
            {
                floorCount = new MKRangeIntValue(floors, floors),
                enemyVelocity = new MKRangeValue(enemyVelocity, enemyVelocity),
                ammoData = new LevelData04.AmmoData { spawnChance = Chance(ammoChance), bulletCount = new MKRangeIntValue(5, 10) },
                spawnBarrelChanceInFloor = Chance(barrelChance),
                enemies = new List<LevelData04.EnemyChance> { new LevelData04.EnemyChance { enemy = EnemyBase.EnemyType.WALK, chance = 1 } },
                waveData = new LevelData04.WaveData
                {
                    waveCount = waves,
                    squadCountInWave = new MKRangeIntValue(1, 2),
                    enemyCountInSquad = squadSize,
                    waveDelay = new MKRangeValue(3f, 4f),
                },
                keepMaxStepsForStairs = false,
            };
        }

        /// <summary>
        /// Makes a FirearmSetting asset. Magazine costs start at 5 with multiplier 5 for every gun.
        /// The open cost fills both costLevel1 and costMultiplier, so the rifle gets 15 and 15 and
        /// the other two 0 and 0.
        /// </summary>
        static FirearmSetting Firearm(string name, int damage, bool killOneShot, int capacityMin, int capacityMax, int openCost, int levelToOpen)
        {
            FirearmSetting f = New<FirearmSetting>();
            f.name = name;
            f.damage = damage;
            f.killOneShot = killOneShot;
            f.magazineData = new FirearmSetting.MagazineData { costLevel1 = 5, costMultiplier = 5, capacity = new MKRangeIntValue(capacityMin, capacityMax) };
            f.upgradeLevelData = new FirearmSetting.UpgradeLevelData { costLevel1 = openCost, costMultiplier = openCost, levelToOpen = levelToOpen };
            return f;
        }

        /// <summary>
        /// Makes one sound entry per name at volume 1, each with its own clip named after the
        /// sound.
        /// </summary>
        static MKAudioManagerSetting.SoundData[] Sounds(params string[] names)
        {
            MKAudioManagerSetting.SoundData[] list = new MKAudioManagerSetting.SoundData[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // 44100 * 2 samples on one channel at 44100 Hz give a clip 2 seconds long. false
                // means the clip is not streamed.
                list[i] = new MKAudioManagerSetting.SoundData { name = names[i], clip = AudioClip.Create(names[i], 44100 * 2, 1, 44100, false), volume = 1f };
            }
            return list;
        }
    }

    /// <summary>Placeholders for the art: blank sprites and sprite renderers.</summary>
    public static class Art
    {
        /// <summary>
        /// A 4 by 4 texture with its pivot in the centre. At 100 pixels per unit the sprite is 0.04
        /// units wide.
        /// </summary>
        public static Sprite Sprite()
        {
            return UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100);
        }

        /// <summary>
        /// Each call adds a SpriteRenderer with a new sprite and a new Sprites/Default material, so
        /// no two renderers share either.
        /// </summary>
        public static SpriteRenderer Renderer(GameObject go)
        {
            SpriteRenderer r = go.AddComponent<SpriteRenderer>();
            r.sprite = Sprite();
            r.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
            return r;
        }
    }
}
