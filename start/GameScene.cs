// The game's part of the main scene, as the scene file holds it: the camera rig, the game's
// GameManager with its canvas prefabs, the setting managers, the hero and its protector, the floor
// and enemy spawners, the gradient, the ground and the UI point the headshot effect flies to.
using Assets.HeroEditor.Common.CharacterScripts;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Builds the game's scene objects in code. Each step makes root objects, adds components and
    /// fills their fields from one GameAssets instance.
    /// </summary>
    public static class GameScene
    {
        /// <summary>
        /// Fetches the assets once and passes them to each step. HeadshotTarget has to run before
        /// Manager, because the GameManager's headshot data keeps the RectTransform it returns.
        /// CameraRig gets the same cached instance by calling GameAssets.Get again.
        /// </summary>
        public static void Build()
        {
            GameAssets a = GameAssets.Get();
            Settings(a);
            CameraRig();
            RectTransform headshotEnd = HeadshotTarget();
            Manager(a, headshotEnd);
            Hero(a);
            Protector();
            Spawners(a);
            Gradient(a);
            Ground(a);
        }

        /// <summary>
        /// Short form of GamePrefabs.Child. The offsets default to 0, so Child(go, name) passes x =
        /// 0 and y = 0.
        /// </summary>
        static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f) { return GamePrefabs.Child(parent, name, x, y); }

        /// <summary>
        /// Groups three manager components as children of one Settings object. The STA manager gets
        /// the managers' settings and the two weapon collections. The MK manager gets the language
        /// setting, whose text BuildManagers reads from a file, and the audio setting.
        /// </summary>
        static void Settings(GameAssets a)
        {
            GameObject go = new GameObject("Settings");
            MrSTASettingManager sta = Child(go, "MrSTASettingManager").AddComponent<MrSTASettingManager>();
            sta.levelManagerSetting = a.Levels;
            sta.enemyPrefabSettings = a.EnemyPrefabs;
            sta.bulletsSetting = a.Bullets;
            sta.screenSetting = a.Screen;
            sta.graphicSetting = a.Graphic;
            sta.rageSetting = a.Rage;
            sta.landmineSetting = a.Landmines;
            sta.adsManagerSetting = a.Ads;
            sta.vipSetting = a.Vip;
            sta.weaponUpgradeSettings = a.WeaponUpgrades;
            sta.spriteCollection = a.SpriteCollection;
            sta.firearmColletion = a.FirearmCollection;

            MKSettingManager mk = Child(go, "MKSettingManager").AddComponent<MKSettingManager>();
            mk.languageManagerSetting = a.Language;
            mk.audioManagerSetting = a.Audio;

            TestLevelLoader test = Child(go, "TestLevelLoader").AddComponent<TestLevelLoader>();
            // Test-level loading is switched off here, with level id 0 set beside it.
            test.loadTestLevel = false;
            test.levelId = 0;
        }

        /// <summary>
        /// Builds a three-level camera hierarchy. The root carries the follow and start-position
        /// components, the shake object sits under it, and the Main Camera sits under the shake
        /// object. The camera's world position is therefore the root's plus the shake object's
        /// local offset.
        /// </summary>
        static void CameraRig()
        {
            GameObject root = new GameObject("Camera Rig");
            FallowToPlayerCamara follow = root.AddComponent<FallowToPlayerCamara>();
            follow.maxDelta = 2f;
            follow.maxDeltaBanner = 2.5f;
            follow.fallowDamping = 3f;
            follow.maxYPos = 9999f;
            root.AddComponent<CameraStartPosBottom>().BottomPos = -1.5f;

            GameObject shake = Child(root, "Camera Shake");
            // Pulls the camera 10 units back along z. A Unity camera with no rotation looks along
            // +z, so sprites at z = 0 sit 10 units in front of it.
            shake.transform.localPosition = new Vector3(0f, 0f, -10f);
            CameraShake s = shake.AddComponent<CameraShake>();
            // Barrel and landmine explosions use shakeTime 0.3 and shakeAmount 0.2, and melee
            // impacts use 0.1 and 0.1. Bullet-created shaking has isWork false, though its 0.05
            // values are still filled.
            s.barrelExplosionData = new CameraShake.ExplosionData { isWork = true, shakeTime = 0.3f, shakeAmount = 0.2f };
            s.lanmineExplosionData = new CameraShake.ExplosionData { isWork = true, shakeTime = 0.3f, shakeAmount = 0.2f };
            s.meleeImpactShakeData = new CameraShake.ExplosionData { isWork = true, shakeTime = 0.1f, shakeAmount = 0.1f };
            s.bulletCreatedShakeData = new CameraShake.ExplosionData { isWork = false, shakeTime = 0.05f, shakeAmount = 0.05f };

            GameObject cam = Child(shake, "Main Camera");
            // The MainCamera tag is the tag Unity's Camera.main looks up.
            cam.tag = "MainCamera";
            Camera camera = cam.AddComponent<Camera>();
            // For an orthographic camera this is half the view height, so 6 shows 12 world units
            // from top to bottom.
            camera.orthographicSize = 6f;
            cam.AddComponent<CameraRageEffect>().rageSetting = GameAssets.Get().Rage;
            cam.AddComponent<ColorCamera>().levelColorSetting = GameAssets.Get().LevelColors;
            MKCameraMinWidth width = cam.AddComponent<MKCameraMinWidth>();
            width.minWidth = 4.5f;
            width.maxWidth = 6f;
            CameraGradient gradient = cam.AddComponent<CameraGradient>();
            gradient.deltaFloorId = 3;
            // The gradient renderer is a child at the camera's own position, so it moves with the
            // camera.
            gradient.spriteRenderer = Art.Renderer(Child(cam, "Camera Gradient", 0f, 0f));
        }

        /// <summary>
        /// Makes the HUD point the headshot effect flies to and returns its RectTransform for
        /// Manager.
        /// </summary>
        static RectTransform HeadshotTarget()
        {
            GameObject canvas = new GameObject("Game HUD");
            // Adding a RectTransform replaces the object's plain Transform, so the HUD root
            // becomes a UI rect.
            canvas.AddComponent<RectTransform>();
            GameObject end = GamePrefabs.UI(canvas, "Headshot Counter");
            // The cast throws InvalidCastException if the UI child's transform is not a
            // RectTransform.
            RectTransform rt = (RectTransform)end.transform;
            // anchoredPosition is measured from the child's anchors, not from a screen corner: 200
            // units left of them and 900 up.
            rt.anchoredPosition = new Vector2(-200f, 900f);
            return rt;
        }

        static void Manager(GameAssets a, RectTransform headshotEnd)
        {
            GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
            gm.rageSetting = a.Rage;
            // The effect's end point is the HUD rect from HeadshotTarget, so moving that rect
            // moves where every headshot effect lands.
            gm.headshotEffectData = new GameManager.HeadshotEffectData { headShotEffectPrefab = a.HeadshotEffect, endPosition = headshotEnd, upHeadPosition = 0.5f };
            gm.canvasPrefabs = new GameManager.CanvasPrefabs
            {
                gameMenuCanvasPrefab = a.GameMenuCanvas,
                gameOverCanvasPrefab = a.GameOverCanvas,
                gameWinCanvasPrefab = a.WinCanvas,
                pauseCanvasPrefab = a.PauseCanvas,
                continueCanvasPrefab = a.ContinueCanvas,
            };
            // gameOver01 matches one of the sound names BuildManagers puts in the audio setting,
            // as do the sword's slash01 and impact01 below.
            gm.gameOverSounds = new System.Collections.Generic.List<string> { "gameOver01" };
        }

        /// <summary>
        /// Builds the hero at x = 3, one unit right of the protector at x = 2. It gets a trigger
        /// box, the player component, a bullet bar point, a character sprite, a sword and weapon
        /// controls, and each part is wired into the player.
        /// </summary>
        static void Hero(GameAssets a)
        {
            GameObject go = new GameObject("Hero");
            // Tags compare by exact string, so this is lowercase player, not Unity's built-in
            // Player.
            go.tag = "player";
            go.transform.position = new Vector3(3f, 0f, 0f);
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.6f, 1.2f);
            // An offset of 0.6 on a 1.2-high box puts its bottom edge at the object's origin. The
            // box spans y 0 to 1.2, so the hero stands on its pivot.
            box.offset = new Vector2(0f, 0.6f);
            box.isTrigger = true;
            MrPlayer player = go.AddComponent<MrPlayer>();
            player.velocity = 3f;
            // Both ends of each range are equal, so each range holds a single value: 0.3 and 0.5.
            player.delayToReady = new MKRangeValue(0.3f, 0.3f);
            player.delayToNextFloor = new MKRangeValue(0.5f, 0.5f);
            player.attackPositionX = 3f;
            // The bullet bar point sits 1.6 above the hero's origin, 0.4 above the top of its
            // 1.2-high box.
            player.bulletBarData = new MrPlayer.BulletBarData { bulletBarPrefab = a.BulletBar, bulletBarPosition = Child(go, "Bullet Bar Position", 0f, 1.6f).transform };

            Character character = GamePrefabs.Character(go, "Sprite", true);
            player.mhSprite = character.GetComponent<MHSprite>();
            AnimationEvents events = character.GetComponent<AnimationEvents>();
            // The slash clip's animation events.
            character.Animator.AddClipEvent("Slash", 0.05f, "CustomEvent", "slashStart");
            // Hit falls between slashStart at 0.05 and hitFinish at 0.3 on the Slash clip, so
            // within each slash the three events come in that order.
            character.Animator.AddClipEvent("Slash", 0.1f, "CustomEvent", "Hit");
            character.Animator.AddClipEvent("Slash", 0.3f, "CustomEvent", "hitFinish");

            // The slash reaches past the protector, who stands in front of the hero.
            GameObject swordGo = Child(go, "Sword", -1.1f, 0.6f);
            // The child sits at x -1.1 and the box is 2.2 wide, so it spans x -2.2 to 0 from the
            // hero. With the hero at x 3, that is world x 0.8 to 3, which takes in the protector
            // at x 2.
            BoxCollider2D swordBox = swordGo.AddComponent<BoxCollider2D>();
            // The child is raised 0.6 and the box has no offset, so this 1.2-high box spans y 0 to
            // 1.2, like the body box.
            swordBox.size = new Vector2(2.2f, 1.2f);
            swordBox.isTrigger = true;
            swordGo.AddComponent<AudioSource>();
            Sword sword = swordGo.AddComponent<Sword>();
            sword.slashSounds = new System.Collections.Generic.List<string> { "slash01" };
            sword.impactSounds = new System.Collections.Generic.List<string> { "impact01" };
            // One slash effect prefab serves as the hit particle and as both side effects.
            sword.slahsHitParticlePrefab = a.SlashEffect;
            sword.slashEffectLeftPrefab = a.SlashEffect;
            sword.slashEffectRightPrefab = a.SlashEffect;
            sword.slashEffectTransform = swordGo.transform;
            // The sword and the weapon controls share the character's AnimationEvents component.
            sword.animationEvent = events;
            sword.swordSetting = a.Sword;
            player.sword = sword;

            MHWeaponControls weapons = go.AddComponent<MHWeaponControls>();
            weapons.parentTransform = go.transform;
            weapons.Character = character;
            // Transform.Find looks under the character's transform by name or path and returns
            // null when no such child exists.
            weapons.ArmL = character.transform.Find("ArmL");
            weapons.ArmR = character.transform.Find("ArmR");
            weapons.mhAnimationEvents = events;
            weapons.sword = sword;
            // Aim angles are limited to 60 degrees either side, 120 degrees in all.
            weapons.angleClampingMin = -60f;
            weapons.angleClampingMax = 60f;
            player.mhWeaponControls = weapons;
        }

        /// <summary>
        /// Builds the protector at x 2, tagged vip, with the same 0.6 by 1.2 trigger box as the
        /// hero and attackPositionX equal to its start x. Its character sprite is built with false,
        /// where the hero's uses true.
        /// </summary>
        static void Protector()
        {
            GameObject go = new GameObject("Hero Protector");
            go.tag = "vip";
            go.transform.position = new Vector3(2f, 0f, 0f);
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.6f, 1.2f);
            box.offset = new Vector2(0f, 0.6f);
            box.isTrigger = true;
            ProtectHero protector = go.AddComponent<ProtectHero>();
            protector.velocity = 3f;
            protector.attackPositionX = 2f;
            protector.mhSprite = GamePrefabs.Character(go, "Sprite", false).GetComponent<MHSprite>();
        }

        /// <summary>
        /// Makes the floor and enemy spawners. Both get the same BossSettings object, whose boss
        /// list BuildManagers fills.
        /// </summary>
        static void Spawners(GameAssets a)
        {
            FloorSpawner floors = new GameObject("Floors").AddComponent<FloorSpawner>();
            floors.levelTemplateSettings = a.LevelTemplates;
            floors.bossSettings = a.Bosses;
            floors.backgroundPrefab = a.Background;
            floors.floorPrefab = a.Floor;
            floors.keepStairsOrder = false;
            floors.isStairsOrderCycle = false;

            EnemySpawner enemies = new GameObject("Enemies").AddComponent<EnemySpawner>();
            enemies.bossSettings = a.Bosses;
            enemies.spawnScreenDeltaPositionX = 0.5f;
            enemies.deltaRespown = 0.8f;
            enemies.deltaWaveRespown = new MKRangeValue(1f, 2f);
            // The minimum and maximum floor id are both 1.
            enemies.maxFloorId = 1;
            enemies.minFloorId = 1;
            enemies.gradientData = new EnemySpawner.GradientData();
        }

        static void Gradient(GameAssets a)
        {
            GameObject go = new GameObject("Gradient");
            // global:: names the Gradient component in the global namespace, not
            // UnityEngine.Gradient.
            global::Gradient g = go.AddComponent<global::Gradient>();
            GameObject main = Child(go, "Main Gradient");
            GradientFloor floor = main.AddComponent<GradientFloor>();
            floor.spriteRenderer = GamePrefabs.GradientRenderer(main);
            // The main gradient data and the GradientFloor hold the same SpriteRenderer.
            g.mainGradient = new global::Gradient.MainGradient { main = main.transform, sprite = floor.spriteRenderer, gradientFloor = floor };
            g.floorGradientPrefab = a.FloorGradient;
        }

        /// <summary>
        /// Places the ground root at y -0.5 with its own renderer. The children's local offsets put
        /// Ground Down at world y -1.5, Ground Up at -0.3 and Sky at 7.5.
        /// </summary>
        static void Ground(GameAssets a)
        {
            GameObject go = new GameObject("Ground");
            go.transform.position = new Vector3(0f, -0.5f, 0f);
            Art.Renderer(go);
            Ground g = go.AddComponent<Ground>();
            g.groundDown = Art.Renderer(Child(go, "Ground Down", 0f, -1f));
            g.groundUp = Art.Renderer(Child(go, "Ground Up", 0f, 0.2f));
            GameObject sky = Child(go, "Sky", 0f, 8f);
            // Sky brightness falls from 1.2 at the top, through 1, to 0.8 at the bottom.
            g.skyGradientData = new Ground.SkyGradientData { sky = GamePrefabs.GradientRenderer(sky), brightnessColorTop = 1.2f, brightnessColorMid = 1f, brightnessColorBot = 0.8f };
            // The ground reads the same LevelColorSetting as the camera's ColorCamera.
            g.levelColorSetting = a.LevelColors;
        }
    }
}
