// The game's prefabs, as the project's prefab files hold them: the components and field values the
// code reads, blank placeholder sprites for the art, and UI controls wired to the methods their
// prefab's onClick names (method groups on the prefab's own components, so that Instantiate points
// them at the clone). Built inside EngineLoop.CreateAssets (see GameAssets.Get): never live.
using System.Collections.Generic;
using Assets.HeroEditor.Common.CharacterScripts;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Fills GameAssets with prefab objects. Build calls each builder once, and later builders read
    /// prefabs that earlier ones stored on a.
    /// </summary>
    public static class GamePrefabs
    {
        /// <summary>
        /// The order matters because builders read fields of a set earlier in this method.
        /// Explosion comes before Barrel and Landmine, Decor and Grass before Stairs, Stairs before
        /// Floor, the dead parts before the enemies, and UpgradeCanvas before GameMenuCanvas.
        /// LevelColors, FloorBrightness, AmmoSpawn, Blink and Bosses are read from a but never set
        /// here.
        /// </summary>
        public static void Build(GameAssets a)
        {
            a.Bullet = Bullet();
            a.Explosion = Explosion();
            a.Ammo = Ammo();
            a.Barrel = Barrel(a.Explosion);
            a.Decor = Decor();
            a.Grass = Grass();
            a.Stairs = Stairs(a);
            a.Floor = Floor(a);
            a.Background = Sprite("Background", "Untagged");
            a.FloorGradient = FloorGradient();
            a.DeadHead = DeadPart("Dead Head");
            a.DeadBody = DeadPart("Dead Body");
            a.HealthBar = HealthBar();
            a.SlashEffect = Effect("Slash Effect", 0.3f);
            a.HeadshotEffect = HeadshotEffect();
            // There are two enemy skins, each a bare mirrored character without a firearm.
            a.EnemySkins.Add(Skin("Enemy Skin 1"));
            a.EnemySkins.Add(Skin("Enemy Skin 2"));
            a.Enemy = Enemy<EnemyWalk>(a, "Enemy");
            // The plain walking enemy with health gets 2 to 3 hit points.
            a.EnemyHealth = EnemyHealth<enemyWalkHealth>(a, "Enemy Health", 2, 3);
            a.EnemyShield = EnemyShield(a);
            a.EnemyDynamite = EnemyDynamite(a);
            a.Boss = Boss(a);
            a.BulletBar = BulletBar();
            a.Landmine = Landmine(a.Explosion);
            a.LandmineChoose = LandmineChoose();
            a.UpgradeCanvas = UpgradeCanvas();
            a.GameMenuCanvas = GameMenuCanvas(a.UpgradeCanvas);
            a.ContinueCanvas = ContinueCanvas();
            a.GameOverCanvas = GameOverCanvas();
            a.WinCanvas = WinCanvas();
            a.PauseCanvas = PauseCanvas();
        }

        /// <summary>
        /// Position is local to the parent with z at 0. SetParent with false keeps that local
        /// placement.
        /// </summary>
        internal static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }

        /// <summary>
        /// This is a tagged object with a placeholder SpriteRenderer from Art and no other
        /// component.
        /// </summary>
        static GameObject Sprite(string name, string tag)
        {
            GameObject go = new GameObject(name);
            go.tag = tag;
            Art.Renderer(go);
            return go;
        }

        /// <summary>
        /// Colliders are triggers unless told otherwise. offsetY moves the centre up; for Ammo, 0.3
        /// high with offset 0.15, the bottom edge sits at the pivot.
        /// </summary>
        static BoxCollider2D Box(GameObject go, float w, float h, float offsetY, bool trigger = true)
        {
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.offset = new Vector2(0f, offsetY);
            box.isTrigger = trigger;
            return box;
        }

        static GameObject Bullet()
        {
            GameObject go = Sprite("Bullet", "Untagged");
            go.AddComponent<MHBullet>();
            go.AddComponent<Rigidbody2D>();
            Box(go, 0.2f, 0.1f, 0f);
            return go;
        }

        static GameObject Explosion()
        {
            GameObject go = Sprite("Explosion", "Untagged");
            Explosion02 e = go.AddComponent<Explosion02>();
            e.timeStart = 0.05f;
            e.timeFinish = 0.3f;
            e.timeToDestroy = 1f;
            // The blast area is a 2.5 by 2.5 trigger centred on the explosion.
            e.colliderExplosion = Box(go, 2.5f, 2.5f, 0f);
            // Off until the blast starts (Explosion02 switches it on after timeStart).
            e.colliderExplosion.enabled = false;
            go.AddComponent<Rigidbody2D>();
            return go;
        }

        static GameObject Effect(string name, float life)
        {
            GameObject go = Sprite(name, "Untagged");
            FlyPart part = go.AddComponent<FlyPart>();
            // With every speed and gravity at zero the effect stays where it is spawned until
            // lifeTime runs out. Slash effects last 0.3 s.
            part.speed = 0f;
            part.upSpeed = 0f;
            part.gravity = 0f;
            part.angularSpeed = 0f;
            part.lifeTime = life;
            return go;
        }

        static GameObject Ammo()
        {
            GameObject go = Sprite("Ammo", "ammo");
            go.AddComponent<AmmoPickUp>();
            go.AddComponent<Rigidbody2D>();
            // The 0.4 by 0.3 box with a 0.15 offset spans from the pivot up to 0.3.
            Box(go, 0.4f, 0.3f, 0.15f);
            return go;
        }

        static GameObject Barrel(GameObject explosion)
        {
            GameObject go = Sprite("Barrel", "barrel");
            Barrel b = go.AddComponent<Barrel>();
            b.explosionPrefab = explosion;
            // A barrel breaks after 1 point of damage and its explosion deals 3. The 0.6 high box
            // with a 0.3 offset sits on the pivot.
            b.explosionDamage = 3;
            b.health = 1;
            Box(go, 0.5f, 0.6f, 0.3f);
            return go;
        }

        static GameObject Decor()
        {
            GameObject go = Sprite("Decor Lamp", "Untagged");
            DecorBackground02 d = go.AddComponent<DecorBackground02>();
            d.spriteRenderer = go.GetComponent<SpriteRenderer>();
            // Lamps are scaled between 0.8 and 1.2 and hang. Their rect, x 0, y -0.3, 0.6 by 0.6,
            // reaches from -0.3 to 0.3 vertically and is also the only border rect checked.
            d.scale = new MKRangeValue(0.8f, 1.2f);
            d.isHang = true;
            d.rect = new Rect(0f, -0.3f, 0.6f, 0.6f);
            d.borderRects = new List<Rect> { new Rect(0f, -0.3f, 0.6f, 0.6f) };
            d.checkRects = true;
            return go;
        }

        static GameObject Grass()
        {
            GameObject go = Sprite("Decor Grass", "Untagged");
            DecorGrassObjects g = go.AddComponent<DecorGrassObjects>();
            g.spriteRenderer = go.GetComponent<SpriteRenderer>();
            g.scale = new MKRangeValue(0.8f, 1.1f);
            g.isCanFlip = true;
            // Grass picks between two placeholder sprites, may flip, and scales from 0.8 to 1.1.
            g.sprites = new List<UnityEngine.Sprite> { Art.Sprite(), Art.Sprite() };
            return go;
        }

        static GameObject Stairs(GameAssets a)
        {
            GameObject go = new GameObject("Stairs");
            StairsRendererSpritePos s = go.AddComponent<StairsRendererSpritePos>();
            s.levelColorSetting = a.LevelColors;
            s.floorBrightnessSetting = a.FloorBrightness;
            // The stairs sprite is drawn by a child renderer, with at most 10 steps.
            s.stairs = Art.Renderer(Child(go, "Stairs Sprite"));
            s.stepCountMax = 10;
            // A DecorOption ScriptableObject is created at run time. It offers the lamp, may spawn
            // on the first floor, and is added with a chance of 0.6.
            DecorOption lamps = ScriptableObject.CreateInstance<DecorOption>();
            lamps.decorPrefabs = new List<GameObject> { a.Decor };
            lamps.canSpawnInFirstFloor = true;
            s.decorData = new StairsRendererSpritePos.DecorData { decorOptions = new List<DecorOption> { lamps }, chanceToAdd = new MKChanceValue { chance = 0.6f } };
            // Each stairs gets one or two grass objects.
            s.decorGrassData = new StairsRendererSpritePos.DecorDataGrass { decorPrefab = a.Grass, count = new MKRangeIntValue(1, 2) };
            return go;
        }

        static GameObject Floor(GameAssets a)
        {
            GameObject go = new GameObject("Floor");
            Floor f = go.AddComponent<Floor>();
            // The prefab's own stairs renderer, replaced by one of stairsPrefabs when the floor is made.
            f.stairsRenderer = Child(go, "Stairs Renderer").AddComponent<StairsRendererSpritePos>();
            // The only choice in stairsPrefabs is the Stairs prefab built above.
            f.stairsPrefabs = new List<GameObject> { a.Stairs };
            f.ammoSetting = new Floor.AmmoSetting { ammoPrefab = a.Ammo, ammoSpawnSetting = a.AmmoSpawn };
            f.barrelSetting = new Floor.BarrelSetting { barrelPrefab = a.Barrel };
            // Steps are 0.35 high, 0.5 wide and 0.3 long, 8 to 10 to a floor. The first step
            // starts between x -1 and 0, with no step beyond x 4 and at least 0.1 between step x
            // positions.
            f.stairsStepSetting = new Floor.StairsStepSetting
            {
                stepHeight = 0.35f,
                stepWidth = 0.5f,
                stepLength = 0.3f,
                stepCount = new MKRangeIntValue(8, 10),
                startStepPositionX = new MKRangeValue(-1f, 0f),
                maxStepXPosition = 4f,
                minStepXDelta = 0.1f,
            };
            // The step and busy-step lists start empty on the prefab.
            f.stairsSteps = new List<Floor.StairsStepData>();
            f.busySteps = new List<int>();
            return go;
        }

        static GameObject FloorGradient()
        {
            GameObject go = new GameObject("Floor Gradient");
            GradientFloor g = go.AddComponent<GradientFloor>();
            g.spriteRenderer = GradientRenderer(go);
            return go;
        }

        internal static SpriteRenderer GradientRenderer(GameObject go)
        {
            SpriteRenderer r = Art.Renderer(go);
            // The material uses the Custom/Gradient shader: black at 0.6 alpha at the top, 0.3 in
            // the middle and transparent at the bottom.
            Material m = new Material(Shader.Find("Custom/Gradient"));
            m.SetColor("_ColorTop", new Color(0f, 0f, 0f, 0.6f));
            m.SetColor("_ColorMid", new Color(0f, 0f, 0f, 0.3f));
            m.SetColor("_ColorBot", new Color(0f, 0f, 0f, 0f));
            r.sharedMaterial = m;
            return r;
        }

        static GameObject DeadPart(string name)
        {
            GameObject go = new GameObject(name);
            // Dead parts are empty objects whose FlyPart keeps its default values.
            go.AddComponent<FlyPart>();
            return go;
        }

        static GameObject HealthBar()
        {
            GameObject go = new GameObject("Health Bar");
            EnemyHealthBar bar = go.AddComponent<EnemyHealthBar>();
            bar.progression = Art.Renderer(Child(go, "Progression")).transform;
            bar.progressVelocity = 3f;
            bar.animator = go.AddComponent<Animator>();
            // As with the enemy death clips, the hide clip gets an event at 0.3 that names
            // destroyGameObject. An MKDestroyer sits on the same object.
            bar.animator.AddClipEvent("hide", 0.3f, "destroyGameObject");
            go.AddComponent<MKDestroyer>();
            return go;
        }

        static GameObject HeadshotEffect()
        {
            GameObject go = new GameObject("Headshot Effect");
            HeadshotEffect e = go.AddComponent<HeadshotEffect>();
            e.spriteRenderer = Art.Renderer(go);
            // The headshot effect moves at a speed between 8 and 10 and shows for 0.2 to 0.3 s.
            e.velocity = new MKRangeValue(8f, 10f);
            e.timeAnimationShow = new MKRangeValue(0.2f, 0.3f);
            return go;
        }

        /// <summary>A character as the character asset's prefab holds it: the sprite root with its
        /// MHSprite, Character, Animator and AnimationEvents, and the renderers of its parts.</summary>
        internal static Character Character(GameObject parent, string name, bool firearm)
        {
            // With no parent the character is a root object, as the skins are. Otherwise it is a
            // child of the given entity.
            GameObject go = parent == null ? new GameObject(name) : Child(parent, name);
            // The art faces right; the prefab mirrors it, so that an unflipped entity faces left and
            // a flipped one (x scale -1) faces right, as the game's scripts turn them.
            go.transform.localScale = new Vector3(-1f, 1f, 1f);
            MHSprite sprite = go.AddComponent<MHSprite>();
            Character c = go.AddComponent<Character>();
            sprite.character = c;
            c.Animator = go.AddComponent<Animator>();
            go.AddComponent<AnimationEvents>();
            // The body sits at y 0.5 and the head at 1.1. That height matches the enemies'
            // headshot collider offset and their Headshot Position.
            c.BodyRenderers.Add(Art.Renderer(Child(go, "Body", 0f, 0.5f)));
            c.HeadRenderer = Art.Renderer(Child(go, "Head", 0f, 1.1f));
            c.ShieldRenderer = Art.Renderer(Child(go, "Shield", -0.2f, 0.6f));
            // The shield renderer and the melee weapon renderer exist but show no sprite.
            c.ShieldRenderer.sprite = null;
            GameObject armL = Child(go, "ArmL", -0.15f, 0.75f);
            GameObject armR = Child(go, "ArmR", 0.15f, 0.75f);
            Art.Renderer(armL);
            Art.Renderer(armR);
            c.PrimaryMeleeWeaponRenderer = Art.Renderer(Child(armR, "Melee Weapon", 0.3f, 0f));
            c.PrimaryMeleeWeaponRenderer.sprite = null;
            // Only a firearm character gets the firearm renderer and a muzzle 0.6 along the right
            // arm, which becomes the Firearm's FireTransform.
            if (firearm)
            {
                c.FirearmsRenderers.Add(Art.Renderer(Child(armR, "Firearm", 0.3f, 0f)));
                c.Firearm.FireTransform = Child(armR, "Muzzle", 0.6f, 0f).transform;
            }
            return c;
        }

        static GameObject Skin(string name)
        {
            return Character(null, name, false).gameObject;
        }

        static GameObject Enemy<T>(GameAssets a, string name) where T : EnemyWalk
        {
            GameObject go = new GameObject(name);
            // Enemies carry the "enemy" tag.
            go.tag = "enemy";
            T e = go.AddComponent<T>();
            go.AddComponent<Rigidbody2D>();
            // The body trigger, 0.6 by 0.9 with a 0.45 offset, covers y 0 to 0.9. The headshot
            // trigger, 0.4 by 0.35, is centred at 1.1 on the head.
            Box(go, 0.6f, 0.9f, 0.45f);
            e.headshotCollider = Box(go, 0.4f, 0.35f, 1.1f);
            e.mhSprite = Character(go, "Sprite", false).GetComponent<MHSprite>();
            // The health bar anchor is at y 1.6, above the head.
            e.healthBarPosition = Child(go, "Health Bar Position", 0f, 1.6f).transform;
            GameObject zone = Child(go, "Slash Zone", 0f, 0.6f);
            EnemyParticleSlashZone z = zone.AddComponent<EnemyParticleSlashZone>();
            z.width = 0.5f;
            z.height = 0.8f;
            e.particleSlashZone = z;
            e.blinkSetting = a.Blink;
            e.headshotDieData = new EnemyBase.HeadshotDieData
            {
                deadHeadPrefab = a.DeadHead,
                deadBodyPrefab = a.DeadBody,
                headShotGFXPrefab = Effect("Headshot Blood", 0.4f),
                headShotGFXPosition = Child(go, "Headshot Position", 0f, 1.1f).transform,
            };
            // The death clips end with an event that removes the corpse.
            Animator animator = go.AddComponent<Animator>();
            animator.AddClipEvent("isDie", 1f, "destroyGameObject");
            animator.AddClipEvent("isDieMelee", 1f, "destroyGameObject");
            // MKDestroyer sits on the enemy root, where the death clips' events are raised.
            go.AddComponent<MKDestroyer>();
            return go;
        }

        /// <summary>
        /// EnemyHealth builds the plain enemy with component T, then sets the health range and hit
        /// reactions. For example, 2 and 3 give the basic enemy 2 to 3 hit points.
        /// </summary>
        static GameObject EnemyHealth<T>(GameAssets a, string name, int healthMin, int healthMax) where T : enemyWalkHealth
        {
            GameObject go = Enemy<T>(a, name);
            T e = go.GetComponent<T>();
            e.healthSetting = new MKRangeIntValue(healthMin, healthMax);
            // Min and max are equal, so each hit reaction is fixed. A gun hit lasts 0.1 s and
            // moves 0.1, and a melee hit lasts 0.2 s and moves 0.5.
            e.gunHitAnimationData = new enemyWalkHealth.HitAnimationData { time = new MKRangeValue(0.1f, 0.1f), distance = new MKRangeValue(0.1f, 0.1f) };
            e.meleeHitAnimationData = new enemyWalkHealth.HitAnimationData { time = new MKRangeValue(0.2f, 0.2f), distance = new MKRangeValue(0.5f, 0.5f) };
            return go;
        }

        static GameObject EnemyShield(GameAssets a)
        {
            GameObject go = EnemyHealth<EnemyWalkShield>(a, "Enemy Shield", 1, 1);
            // The shield is held in front (an unflipped enemy faces left).
            GameObject shieldGo = Child(go, "Shield", -0.45f, 0.6f);
            // The shield is a separate "shield"-tagged trigger, 0.2 wide and 1.0 high. It takes 3
            // hits while its carrier has 1.
            shieldGo.tag = "shield";
            Box(shieldGo, 0.2f, 1.0f, 0f);
            Shield shield = shieldGo.AddComponent<Shield>();
            shield.health = new MKRangeIntValue(3, 3);
            // Each shield enemy prefab gets its own Dead Shield part.
            shield.deadShieldPrefab = DeadPart("Dead Shield");
            go.GetComponent<EnemyWalkShield>().shield = shield;
            return go;
        }

        static GameObject EnemyDynamite(GameAssets a)
        {
            GameObject go = EnemyHealth<EnemyDynamite>(a, "Enemy Dynamite", 1, 1);
            EnemyDynamite e = go.GetComponent<EnemyDynamite>();
            // The dynamite goes off when its carrier dies; it has no collider of its own.
            GameObject dynamite = Sprite("Dynamite", "Untagged");
            // The dynamite reuses Barrel for its blast: the shared explosion prefab with 3 damage.
            Barrel b = dynamite.AddComponent<Barrel>();
            b.explosionPrefab = a.Explosion;
            b.explosionDamage = 3;
            e.dynamitePrefab = dynamite;
            // isDynamiteDie is set on the enemy together with its dynamite prefab.
            e.isDynamiteDie = true;
            return go;
        }

        static GameObject Boss(GameAssets a)
        {
            GameObject go = EnemyHealth<EnemyBossSimple>(a, "Boss", 1, 1);
            EnemyBossSimple e = go.GetComponent<EnemyBossSimple>();
            // The boss has 1 hit point here and takes its settings from a.Bosses. A marker
            // renderer sits 2 above its pivot.
            e.bossSettings = a.Bosses;
            e.killTheEnemy = Art.Renderer(Child(go, "Kill The Enemy", 0f, 2f)).transform;
            return go;
        }

        /// <summary>The bar over the hero's head: one icon a round in the magazine, and the
        /// unlimited sign that blinks in rage.</summary>
        static GameObject BulletBar()
        {
            GameObject go = new GameObject("Bullet Bar");
            PlayerMagazineBar02 bar = go.AddComponent<PlayerMagazineBar02>();
            go.AddComponent<Animator>();
            // The bar draws at most 10 round icons, 0.12 apart, with fades of 0.2 s.
            bar.maxAmmoDraw = 10;
            bar.deltaPosBulletAmmo = 0.12f;
            bar.animationData = new PlayerMagazineBar02.AnimationData { timeToAlpha = 0.2f, timeAlpha = 0.2f };
            bar.unlimitedSprite = Art.Renderer(Child(go, "Unlimited"));
            bar.bulletIconTransform = Child(go, "Icons").transform;
            GameObject ammo = Sprite("Bullet Icon", "Untagged");
            // The bullet icon prefab's FlyPart is disabled and has a 0.5 s lifetime.
            FlyPart fly = ammo.AddComponent<FlyPart>();
            fly.lifeTime = 0.5f;
            fly.enabled = false;
            bar.bulletAmmoPrefab = ammo;
            return go;
        }

        static GameObject Landmine(GameObject explosion)
        {
            GameObject go = Sprite("Landmine", "Untagged");
            Landmine l = go.AddComponent<Landmine>();
            l.explosionPoint = go.transform;
            // The landmine explodes at its own position after 0.2 s and deals 5 damage. Its 0.5 by
            // 0.3 trigger sits on the pivot.
            l.explosionDamage = 5;
            l.timeToExplosion = 0.2f;
            Box(go, 0.5f, 0.3f, 0.15f);
            l.explosionPrefab = explosion;
            return go;
        }

        static GameObject LandmineChoose()
        {
            GameObject go = new GameObject("Landmine Choose");
            LandmineChoose c = go.AddComponent<LandmineChoose>();
            c.spriteRenderer = Art.Renderer(go);
            // The renderer's starting material is kept as the default, next to a Sprites/White
            // material and a 0.2 s blink time.
            c.defaultMaterial = c.spriteRenderer.sharedMaterial;
            c.whiteMaterial = new Material(Shader.Find("Sprites/White"));
            c.timeBlink = 0.2f;
            // A TextMesh child named "Time" sits 0.5 above.
            c.textMesh = Child(go, "Time", 0f, 0.5f).AddComponent<TextMesh>();
            return go;
        }

        // *** canvases

        static GameObject Canvas(string name)
        {
            // This makes only a root with a RectTransform; no Canvas component is added.
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            return go;
        }

        internal static GameObject UI(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static Button Button(GameObject parent, string name, UnityAction onClick = null)
        {
            GameObject go = UI(parent, name);
            // Every button made by this helper has an Image with a placeholder sprite.
            go.AddComponent<Image>().sprite = Art.Sprite();
            Button b = go.AddComponent<Button>();
            if (onClick != null) { b.onClick.AddListener(onClick); }
            return b;
        }

        static Text Label(GameObject parent, string name, string languageKey = null)
        {
            Text t = UI(parent, name).AddComponent<Text>();
            // With a language key the label gets an MKLanguageText holding that key. Without one,
            // the text is left unset.
            if (languageKey != null) { t.gameObject.AddComponent<MKLanguageText>().keyText = languageKey; }
            return t;
        }

        static GrayRadialImage Gray(GameObject button)
        {
            GameObject go = UI(button, "Gray");
            Image image = go.AddComponent<Image>();
            image.sprite = Art.Sprite();
            // The gray overlay uses a UI/GrayRadial material. The slash and landmine buttons keep
            // its GrayRadialImage.
            image.material = new Material(Shader.Find("UI/GrayRadial"));
            GrayRadialImage g = go.AddComponent<GrayRadialImage>();
            g.image = image;
            return g;
        }

        static GameObject TextCanvas(string name, string languageKey)
        {
            GameObject go = Canvas(name);
            // Each text canvas starts with a "Title" label bound to its language key.
            Label(go, "Title", languageKey);
            return go;
        }

        static GameObject GameMenuCanvas(GameObject upgradeCanvas)
        {
            GameObject go = Canvas("CanvasGameMenu");
            CanvasGameMenu menu = go.AddComponent<CanvasGameMenu>();
            go.AddComponent<Animator>();
            Button(go, "Pause Button", menu.downPause);

            // The attack and slash buttons get no onClick listener; only their components are
            // added.
            Button(go, "Attack Button").gameObject.AddComponent<ButtonAttack>();

            GameObject slash = Button(go, "Slash Button").gameObject;
            ButtonAttackSlash s = slash.AddComponent<ButtonAttackSlash>();
            s.grayRadialImage = Gray(slash);
            s.iconAnimator = UI(slash, "Icon").AddComponent<Animator>();

            // These buttons are built by hand rather than through Button. The script component
            // comes first so that its method can be the Button's listener.
            GameObject mine = UI(go, "Landmine Button");
            mine.AddComponent<Image>().sprite = Art.Sprite();
            ButtonLandmine l = mine.AddComponent<ButtonLandmine>();
            l.grayRadialImage = Gray(mine);
            mine.AddComponent<Button>().onClick.AddListener(l.down);

            GameObject aim = UI(go, "Aim Button");
            aim.AddComponent<Image>().sprite = Art.Sprite();
            ButtonAim am = aim.AddComponent<ButtonAim>();
            aim.AddComponent<Button>().onClick.AddListener(am.downAim);

            GameObject sw = UI(go, "Switch Gun Button");
            sw.AddComponent<Image>().sprite = Art.Sprite();
            ButtonSwitchGun sg = sw.AddComponent<ButtonSwitchGun>();
            sw.AddComponent<Button>().onClick.AddListener(sg.downSwitch);

            // The bullet count label has no language key, so its text is left to BulletCount.
            Label(go, "Bullet Count").gameObject.AddComponent<BulletCount>();

            GameObject add = UI(go, "Add Bullets Button");
            add.AddComponent<Image>().sprite = Art.Sprite();
            ButtonAddBullets ab = add.AddComponent<ButtonAddBullets>();
            add.AddComponent<Button>().onClick.AddListener(ab.downAdd);

            GameObject up = UI(go, "Upgrade Button");
            up.AddComponent<Image>().sprite = Art.Sprite();
            ButtonUpgradeOpen u = up.AddComponent<ButtonUpgradeOpen>();
            // The upgrade button keeps the upgrade canvas prefab, which is why UpgradeCanvas is
            // built first.
            u.canvasUpgradePrefab = upgradeCanvas;
            Image blink = UI(up, "Blink Image").AddComponent<Image>();
            // The blink parts are empty UI children. The blink lasts 0.4 s at alpha 0.6 and the
            // first blink 0.3 s.
            u.blinkData = new ButtonUpgradeOpen.BlinkData { time = 0.4f, alpha = 0.6f, image = blink, arrow = UI(up, "Arrow") };
            u.firstBlinkData = new ButtonUpgradeOpen.FirstBlinkData { time = 0.3f, blink = UI(up, "First Blink"), back = UI(up, "First Back"), front = UI(up, "First Front") };
            up.AddComponent<Button>().onClick.AddListener(u.down);

            GameObject panel = UI(go, "Add Bullets Panel");
            AddBulletsPanel bullets = panel.AddComponent<AddBulletsPanel>();
            bullets.bulletData = new AddBulletsPanel.BulletData { text01 = Label(panel, "Bullets To Add") };
            // Both buy buttons call methods of the panel's own AddBulletsPanel. A headshot
            // purchase counts 10.
            bullets.headshotBuyData = new AddBulletsPanel.HeadshotBuyData { button = Button(panel, "Headshot Bullets Button", bullets.downHeadshotBuy), headshotCount = 10, text01 = Label(panel, "Headshot Cost") };
            bullets.rewardBuyData = new AddBulletsPanel.RewardBuyData { button = Button(panel, "Video Bullets Button", bullets.downRewardBuy) };
            return go;
        }

        static GameObject GameOverCanvas()
        {
            GameObject go = TextCanvas("CanvasGameOver", "gameOver");
            // The CanvasGameOver component is added inside the call, and its downRestart becomes
            // the button's listener.
            Button(go, "Play Again Button", go.AddComponent<CanvasGameOver>().downRestart);
            return go;
        }

        static GameObject WinCanvas()
        {
            GameObject go = TextCanvas("CanvasGameWin", "levelComplete");
            Button(go, "Next Level Button", go.AddComponent<CanvasGameWin>().downNext);
            return go;
        }

        /// <summary>The pause canvas, with the audio buttons and the language button.</summary>
        static GameObject PauseCanvas()
        {
            GameObject go = TextCanvas("CanvasPause", "pause");
            Button(go, "Resume Button", go.AddComponent<CanvasPause>().downResume);
            // Each of the three mute buttons calls down on its own component. The audio text and
            // language buttons are built without the Button helper, so they have no Image.
            ButtonMusic music = AudioButton<ButtonMusic>(go, "Music Mute Button");
            music.GetComponent<Button>().onClick.AddListener(music.down);
            ButtonSound sound = AudioButton<ButtonSound>(go, "Sound Mute Button");
            sound.GetComponent<Button>().onClick.AddListener(sound.down);
            ButtonMusicSound both = AudioButton<ButtonMusicSound>(go, "Music Sound Mute Button");
            both.GetComponent<Button>().onClick.AddListener(both.down);
            ButtonAudioText audio = UI(go, "Audio Button").AddComponent<ButtonAudioText>();
            audio.text = Label(audio.gameObject, "Audio Text");
            audio.gameObject.AddComponent<Button>().onClick.AddListener(audio.downAudio);
            ButtonLanguage language = UI(go, "Language Button").AddComponent<ButtonLanguage>();
            language.gameObject.AddComponent<Button>().onClick.AddListener(language.down);
            return go;
        }

        static T AudioButton<T>(GameObject canvas, string name) where T : ButtonAudioBase
        {
            Button button = Button(canvas, name);
            T b = button.gameObject.AddComponent<T>();
            // The component's image is the button's own Image, switched between two distinct
            // placeholder sprites.
            b.image = button.GetComponent<Image>();
            b.normalImage = Art.Sprite();
            b.muteImage = Art.Sprite();
            return b;
        }

        static GameObject UpgradeCanvas()
        {
            GameObject go = TextCanvas("CanvasUpgrade", "upgrade");
            CanvasUpgrade c = go.AddComponent<CanvasUpgrade>();
            c.magazineText = Label(go, "Magazine Text");
            c.weaponText = Label(go, "Weapon Text");
            Button(go, "Magazine Upgrade Button", c.downMagazineUpgrade);
            Button(go, "Weapon Upgrade Button", c.downWeaponUpgrade);
            Button(go, "Upgrade Close Button", c.downClose);
            return go;
        }

        static GameObject ContinueCanvas()
        {
            GameObject go = Canvas("CanvasContinue");
            CanvasContinue c = go.AddComponent<CanvasContinue>();
            // The player has 5 s to continue. With progressVelocity 1 the bar takes 1 s of
            // unscaled time to move from full to empty, since ProgressBarUIBase uses the distance
            // divided by the velocity.
            c.timeToContinue = 5f;
            Label(go, "Title", "continue");
            c.timeText = Label(go, "Time Text");
            GameObject bar = UI(go, "Progress Bar");
            ProgressBarUIBase p = bar.AddComponent<ProgressBarUIBase>();
            // The Progression child is the object that ProgressBarUIBase scales along x.
            p.progression = UI(bar, "Progression").transform;
            p.progressVelocity = 1f;
            c.progressBarUIBase = p;
            // Continue and close go to the CanvasContinue component on this same prefab.
            Button(go, "Continue Button", c.downContinue);
            Button(go, "Close Button", c.downClose);
            return go;
        }
    }
}
