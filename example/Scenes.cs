/*
 * Builds every level's object tree in code. The three public methods are the level builders that
 * Host registers; each creates GameObjects through Make, attaches the game's components and fills
 * their inspector values, and then Engine.Load wakes the roots. Drones, coins, weapon pickups and
 * the bullet are built the same way and then pulled out of the scene with Engine.Template, so that
 * spawners and guns can clone them. The per-weapon tables are indexed by weapon id 0 to 5 and are
 * read by both the hero's guns and the terminal shop, so the shop's original values match what
 * each Shoot starts with.
 */
using UnityEngine;

/// <summary>
/// The build's three scenes, made from the game's own classes with the values a scene would hold.
/// Art and sounds are blank placeholders that carry only a name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The index is the weapon id. Each name also forms the gun object's name, its shot clip
    /// ("PistolShot"), its fire animation ("firePistol") and its pickup ("PistolPickup").
    /// </summary>
    public static readonly string[] WeaponNames = { "Pistol", "Shotgun", "SMG", "Spread", "LaserGun", "FlakeGun" };
    // Seconds between shots, seconds a bullet lives, and bullets a shot, by weapon id.
    static readonly float[] RateOfFire = { 0.5f, 0.9f, 0.15f, 0.7f, 0.3f, 0.6f };
    static readonly float[] Range = { 0.6f, 0.35f, 0.5f, 0.45f, 0.9f, 0.5f };
    /// <summary>
    /// The loops below run a fixed six times, so each table must hold at least six entries.
    /// </summary>
    static readonly int[] BulletCount = { 1, 3, 1, 3, 1, 2 };

    /// <summary>Level 0.</summary>
    public static void Title()
    {
        GameObject menu = Make("TitleScreen");
        var input = menu.AddComponent<TitleScreenInputHandler>();
        input.CloseButton = Button("CloseButton");
        input.SignInButton = Button("SignInButton");
        input.AutoSignInModifierButton = Button("AutoSignInButton");
        input.GooglePlayButton = Button("GooglePlayButton");
        input.LeaderBoardButton = Button("LeaderBoardButton");
        input.AchievmentsButton = Button("AchievmentsButton");
        input.HelpButton = Button("HelpButton");
        input.CreditsButton = Button("CreditsButton");
        input.TerminalCloseButton = Button("TerminalCloseButton");
        input.TerminalOpenButton = Button("TerminalOpenButton");
        input.ModeChangerButton = Button("ModeChangerButton");
        GameObject start = Make("StartButton");
        // The start button is a GUITexture with a pixel rectangle from (327, 40) to (527, 100), so
        // a tap at (400, 70) lands on it, while one at (300, 70) does not.
        input.StartGameButton = start.AddComponent<GUITexture>();
        input.StartGameButton.pixelInset = new Rect(327, 40, 200, 60);
        start.AddComponent<GUIScaler>();

        var animation = menu.AddComponent<TitleScreenAnimationHandler>();
        animation.Intro = Anim("Intro");
        animation.Day = Anim("Day");
        animation.After = Anim("After");
        animation.MainTitleText = Anim("MainTitleText");
        animation.SubTitleText = Anim("SubTitleText");
        animation.GUIButtonAnimator = Anim("GUIButtons");
        animation.GPGSLogin = Anim("SignInPanel");
        animation.ShowControls = Anim("HelpPanel");
        animation.CreditsText = Text("CreditsText", 0.5f, 0.5f, 18);
        animation.CreditsText.gameObject.AddComponent<Animator>();
        GameObject snow = Make("Snow");
        animation.snowAnimator = snow.AddComponent<ParticleAnimator>();
        // The snow script gets the same ParticleAnimator as the animation handler, so both act on
        // one drift value.
        snow.AddComponent<SnowParticle>().snowAnimator = animation.snowAnimator;
        menu.AddComponent<TitleScreenAudioHandler>().menuSelect = Clip("menuSelect");

        GameObject terminal = Make("Terminal");
        terminal.AddComponent<Animator>();
        terminal.AddComponent<TerminalUI>();
        // The shop rows are built as children of the terminal, so they are destroyed along with
        // it.
        Shop(terminal);
        menu.AddComponent<PlayerInputHandler>();
        menu.AddComponent<TimeScaleReset>();
        GUIText title = Text("Title", 0.5f, 0.8f, 40);
        title.text = "TITLE";
        // The title is made first so that the shadow can point at its object; both sit at the same
        // viewport spot and size.
        Text("TitleShadow", 0.5f, 0.8f, 40).gameObject.AddComponent<CopyGUIText>().copyTextFrom = title.gameObject;
    }

    /// <summary>Level 1.</summary>
    public static void GameOver()
    {
        GameObject screen = Make("GameOverScreen");
        var input = screen.AddComponent<GameOverScreenInputHandler>();
        input.HomeButton = Button("HomeButton");
        input.ReplayButton = Button("ReplayButton");
        input.LeaderBoardButton = Button("LeaderBoardButton");
        input.AchievmentsButton = Button("AchievmentsButton");
        input.TerminalOpenButton = Button("TerminalOpenButton");
        input.TerminalCloseButton = Button("TerminalCloseButton");
        var animation = screen.AddComponent<GameOverScreenAnimationHandler>();
        GameObject terminal = Make("Terminal");
        // The terminal's own Animator is the one the screen animates; the shop rows built next
        // hang under that same object.
        animation.TerminalAnimator = terminal.AddComponent<Animator>();
        Shop(terminal);
        animation.playerAnimator = Anim("DeadHero");
        animation.Texts = Make("Texts");
        animation.ButtonText = Make("ButtonText");
        screen.AddComponent<GameOverScreenAudioHandler>().MenuSelectAudio = Clip("menuSelect");
        screen.AddComponent<TimeScaleReset>();
    }

    /// <summary>Level 2, the game in CurrentMode 0.</summary>
    public static void Game()
    {
        // The hero's default 1×1 collider puts its bottom at y -3.5, which is exactly the top of
        // Ground (centre -4, height 1), so it starts standing.
        GameObject hero = Make("Hero", 0, -3);
        hero.tag = "Player";
        hero.AddComponent<Animator>();
        hero.AddComponent<AudioSource>().clip = Clip("shock");
        hero.AddComponent<Rigidbody2D>().gravityScale = 3;
        hero.AddComponent<Collider2D>();
        var player = hero.AddComponent<PlayerCharacterController>();
        player.jumpSound = Clip("jump");
        // At local y -0.5 under the hero, the ground check sits on the hero's bottom edge, at
        // world y -3.5.
        player.groundCheck = Make("GroundCheck", 0, -0.5f, hero).transform;
        // 1 << 8 is 256, the mask for layer 8, which Solid gives to Ground and PlatformTop, so
        // only those count as ground.
        player.whatIsGround = 1 << 8;
        player.ShockwaveParticle = Particles("Shockwave", hero);
        player.Effects = Anim("HeroEffects", hero);
        var changer = hero.AddComponent<WeaponChanger>();
        hero.AddComponent<WeaponUpgradeRead>();
        // One bullet template is shared by all six guns; each Shoot differs only in its numbers.
        Rigidbody2D bullet = Bullet();
        changer.Weapons = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Guns are children at local (0.5, 0), so they move with the hero, and Weapons[i]
            // holds the gun for weapon id i.
            GameObject weapon = changer.Weapons[i] = Make(WeaponNames[i], 0.5f, 0, hero);
            weapon.AddComponent<AudioSource>().clip = Clip(WeaponNames[i] + "Shot");
            var shoot = weapon.AddComponent<Shoot>();
            shoot.bullet = bullet;
            shoot.effectAnimator = player.Effects;
            shoot.speed = 20;
            shoot.defaultRateOfFire = RateOfFire[i];
            shoot.Range = Range[i];
            shoot.FireAnimation = "fire" + WeaponNames[i];
            shoot.maxBulletCount = BulletCount[i];
            // Only multi-bullet weapons (Shotgun, Spread, FlakeGun) get a vertical spread of 0.5;
            // single-bullet ones get 0.
            shoot.Spread = new Vector2(0.2f, BulletCount[i] > 1 ? 0.5f : 0);
        }

        // The camera starts at x 5, which equals the hero's x of 0 plus offsetX.
        GameObject camera = Make("Camera", 5, 0);
        var follow = camera.AddComponent<CameraScript>();
        follow.player = hero.transform;
        follow.offsetX = 5;
        // At 100000 wide and centred on x 0, the ground spans x from -50000 to 50000.
        Solid("Ground", 0, -4, 100000, 1);
        GameObject platform = Make("Platform", 30, -2.2f);
        // Parented at local (0, 0), the top sits at world (30, -2.2); with a height of 0.5, its
        // landing surface is at y -1.95.
        Solid("PlatformTop", 0, 0, 6, 0.5f).transform.parent = platform.transform;
        GameObject platformZone = Make("PlatformZone", 30, -2.2f);
        // The zone covers the platform's 6-wide span and y from -3.7 to -0.7, and its
        // CollisionDetection is handed the platform object.
        platformZone.AddComponent<Collider2D>().isTrigger = true;
        platformZone.GetComponent<Collider2D>().size = new Vector2(6, 3);
        platformZone.AddComponent<CollisionDetection>().platform = platform;

        var drones = Make("DroneSpawner").AddComponent<DroneSpawnerScript>();
        drones.drone = new[] { Drone("Drone", false), Drone("AlbinoDrone", true) };
        // The spawn points are camera children 15 units ahead, so they keep pace with the view.
        drones.spawnPoints = new[] { Make("DroneSpawn0", 15, -2, camera), Make("DroneSpawn1", 15, 0, camera), Make("DroneSpawn2", 15, 2, camera) };
        drones.spawnStart = 3;
        drones.spawnMin = 3;
        drones.spawnMax = 6;
        drones.spawnAlbinoPercent = 20;
        drones.secToIncreaseMaxCount = 30;
        var coins = Make("CoinSpawner").AddComponent<CoinSpawnerScript>();
        // Coin worth 1 and gold coin worth 5, matching the spawner's gold percent below.
        coins.coins = new[] { Coin("Coin", 1), Coin("GoldCoin", 5) };
        coins.spawnPoints = new[] { Make("CoinSpawn0", 15, -3, camera), Make("CoinSpawn1", 15, 0, camera) };
        coins.spawnMin = 2;
        coins.spawnMax = 4;
        coins.spawnGoldPercent = 20;
        var pickups = Make("PowerUpSpawner", 12, 0, camera).AddComponent<PowerUpSpawner>();
        pickups.Weapons = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject pickup = Make(WeaponNames[i] + "Pickup");
            // WeaponID i lines each pickup up with changer.Weapons[i] and the shop row of the same
            // id.
            pickup.AddComponent<PowerUpPickup>().WeaponID = i;
            pickup.AddComponent<PowerUpMovement>();
            pickup.AddComponent<Rigidbody2D>();
            pickup.AddComponent<Collider2D>().isTrigger = true;
            // The pickups are templates, so none appears until the spawner clones one.
            pickups.Weapons[i] = Engine.Template(pickup);
        }
        pickups.spawDelay = 5;
        pickups.spawnMin = 8;
        pickups.spawnMax = 12;
        // These two stay in the scene at fixed x 40 and 80 and are never templated; true marks the
        // slow-down kind.
        BulletTimePickup("SlowDown", 40, true);
        BulletTimePickup("SpeedUp", 80, false);
        // As a camera child at (-15, -8), the destructor trigger trails behind and below the view.
        GameObject destructor = Make("Destructor", -15, -8, camera);
        destructor.AddComponent<Collider2D>().isTrigger = true;
        destructor.AddComponent<DestructorScript>();

        var hud = Make("FloatingHUD", 0, 2, camera).AddComponent<FloatingHUD>();
        hud.floatingHUDText = Make("HUDText", 0, 2, camera).AddComponent<tk2dTextMesh>();
        hud.line1 = Make("Line1", 0, 2.5f, camera).AddComponent<SpriteRenderer>();
        hud.line2 = Make("Line2", 0, 1.5f, camera).AddComponent<SpriteRenderer>();
        GameObject manager = Make("GameManager");
        var audio = manager.AddComponent<AudioHandler>();
        audio.coinPickup = Clip("coinPickup");
        audio.menuSelect = Clip("menuSelect");
        audio.enemyExplosion = Clip("enemyExplosion");
        manager.AddComponent<PlayerInputHandler>();
        manager.AddComponent<PauseScript>();
        manager.AddComponent<TimeScaleReset>();
        // The gate sits at x 20, between the hero's start and the platform at x 30.
        GameObject gate = Make("NoWeaponGate", 20, 0);
        gate.AddComponent<Collider2D>().isTrigger = true;
        gate.AddComponent<NoWeaponAchievment>();
    }

    /// <summary>The terminal's weapon shop: a buy button with its texts and bars for each weapon, and the gear total.</summary>
    static void Shop(GameObject terminal)
    {
        for (int i = 0; i < 6; i++)
        {
            // Rows stack at local y 0 to 5 under the terminal, and the gear total goes at y 6.
            GameObject row = Make("Weapon" + i, 0, i, terminal);
            var shop = row.AddComponent<WeaponUpgradeHandler>();
            shop.WeaponId = i;
            // The button sits on the row object itself, so a click aimed at "Weapon3" reaches that
            // row's handler.
            shop.Button = row.AddComponent<tk2dUIItem>();
            shop.ButtonText = Make("Weapon" + i + "Button", 0, 0, row).AddComponent<tk2dTextMesh>();
            shop.PriceText = Make("Weapon" + i + "Price", 0, 0, row).AddComponent<tk2dTextMesh>();
            shop.LevelText = Make("Weapon" + i + "Level", 0, 0, row).AddComponent<tk2dTextMesh>();
            shop.RateOfFireProgressBar = Make("Weapon" + i + "RateOfFire", 0, 0, row).AddComponent<tk2dUIProgressBar>();
            shop.RangeProgressBar = Make("Weapon" + i + "Range", 0, 0, row).AddComponent<tk2dUIProgressBar>();
            // The shop gets the same base values each Shoot starts with, read from the shared
            // tables.
            shop.OriginalRof = RateOfFire[i];
            shop.OriginalRange = Range[i];
        }
        GameObject gears = Make("TotalGears", 0, 6, terminal);
        gears.AddComponent<tk2dTextMesh>();
        gears.AddComponent<TotalGearsCollected>();
    }

    static GameObject Drone(string name, bool albino)
    {
        GameObject drone = Make(name);
        drone.tag = "Drone";
        drone.AddComponent<Animator>();
        drone.AddComponent<Rigidbody2D>().gravityScale = 0;
        drone.AddComponent<Collider2D>().isTrigger = true;
        var ai = drone.AddComponent<DroneAI>();
        ai.speed = 1;
        ai.acceleration = 0.25f;
        ai.amplitude = 0.75f;
        ai.frequency = 1.25f;
        ai.offsetY = 2;
        ai.secToIncreaseHp = 30;
        // The albino drone has 4 hit points against the plain drone's 2; everything else matches
        // except the extra trail script.
        ai.healthPoints = albino ? 4 : 2;
        ai.ExplosionParticle = Particles("Explosion", drone);
        ai.effects = Anim("DroneEffects", drone);
        ai.HealthBar = Make("HealthBar", 0, 1, drone);
        if (albino) drone.AddComponent<Drone2_AI>().TrailParticle = Particles("Trail", drone);
        // The drone is templated after its children are made, so its whole tree leaves the scene
        // together.
        return Engine.Template(drone);
    }

    static GameObject Coin(string name, int worth)
    {
        GameObject coin = Make(name);
        coin.AddComponent<Collider2D>().isTrigger = true;
        coin.AddComponent<CoinPickupScript>().pointsWorth = worth;
        return Engine.Template(coin);
    }

    /// <summary>
    /// The body is returned rather than the object because Shoot.bullet is a Rigidbody2D.
    /// Template's return value is dropped because it is the same object.
    /// </summary>
    static Rigidbody2D Bullet()
    {
        GameObject bullet = Make("Bullet");
        bullet.tag = "Bullet";
        var body = bullet.AddComponent<Rigidbody2D>();
        body.gravityScale = 0;
        bullet.AddComponent<Collider2D>().isTrigger = true;
        bullet.AddComponent<BulletHitDetection>();
        Engine.Template(bullet);
        return body;
    }

    static void BulletTimePickup(string name, float x, bool slowDown)
    {
        GameObject pickup = Make(name, x, 0);
        pickup.AddComponent<SpriteRenderer>();
        pickup.AddComponent<Rigidbody2D>().gravityScale = 0;
        pickup.AddComponent<Collider2D>().isTrigger = true;
        pickup.AddComponent<PowerUpMovement>().isBulletTimePUP = true;
        var bulletTime = pickup.AddComponent<BulletTime>();
        bulletTime.Duration = 5;
        bulletTime.isBulleTime = slowDown;
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        // The parent is set before localPosition, so x and y are offsets from the parent; without
        // a parent they are world coordinates.
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Solid(string name, float x, float y, float width, float height)
    {
        GameObject g = Make(name, x, y);
        // Layer 8 is the layer the hero's whatIsGround mask selects.
        g.layer = 8;
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
        return g;
    }

    static tk2dUIItem Button(string name) { return Make(name).AddComponent<tk2dUIItem>(); }

    static Animator Anim(string name, GameObject parent = null) { return Make(name, 0, 0, parent).AddComponent<Animator>(); }

    static ParticleSystem Particles(string name, GameObject parent)
    {
        GameObject g = Make(name, 0, 0, parent);
        g.AddComponent<Renderer>();
        return g.AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// The clip belongs to no object and carries only the name that sound log lines print.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static GUIText Text(string name, float x, float y, int fontSize)
    {
        GUIText text = Make(name, x, y).AddComponent<GUIText>();
        text.fontSize = fontSize;
        text.gameObject.AddComponent<GUIScaler>();
        return text;
    }
}
