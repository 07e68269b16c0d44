/*
 * Builds the tower-defence levels through one Build method, registered twice with different enemy
 * counts: 3 troopers and 2 jeeps for Level_01, 5 and 3 for Level_02. Build lays out the camera,
 * tiles, road path, base, pools, effects and enemy prefabs. It then calls helpers that read static
 * fields set before them: drones need Placing, the game UI needs RootCloud and the texts, waves
 * need Path, the tutorial needs SimpleTile and UpgradeCloud, and the slides need GameState. The
 * static fields also expose the built objects after each build.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// "Level_01": a 6 by 4 tile ground with a road that turns once, the base, the pools, the enemy,
/// bullet and drone prefabs, the build and upgrade clouds, two short waves, the game-state UI, the
/// in-level tutorial and the slide tutorial. "Level_02" is the same ground with longer waves.
/// </summary>
public static class LevelScene
{
    public const string Name = "Level_01";
    public const string SecondName = "Level_02";

    // Tile rows from the top; S simple, R road, D destructible, L locked.
    static readonly string[] Rows = { "SSDSSL", "RRRRSS", "SSSRSS", "SSSRSS" };

    /// <summary>
    /// Sample tiles kept by BuildTiles. Each of the road, destructible and locked fields keeps the
    /// last tile of its kind in row-major scan order, so RoadTile ends as column 3 of the bottom
    /// row. SimpleTile is only ever the tile at column 2, row 2.
    /// </summary>
    public static TileController SimpleTile, RoadTile, DistructiveTile, LockedTile;
    public static PathController Path;
    public static GameUIController GameUI;
    public static UIRootCloudController RootCloud;
    public static UISimpleTowerCloudController SimpleCloud;
    public static UIRoadTowerCloudController RoadCloud;
    public static UIUpgradeCloudController UpgradeCloud;
    public static TowerPlacingController Placing;
    public static ScenarioController Scenario;
    public static GameStateController GameState;
    public static UIEndGameScreenController WinPanel;
    public static UIBackMaskController LosePanel, GameMenu;
    public static Text MoneyText, LifeText, WavesText;
    public static TutorialController Tutorial;
    public static TutorialStepController[] TutorialSteps;
    public static UITutorialController Slides;
    public static Button HelpButton;
    public static SpriteRenderer BaseSprite;
    public static Renderer FxRenderer;

    public static void Register()
    {
        // Both names build the same ground, path and prefabs; only the counts handed to
        // BuildScenario differ.
        Host.RegisterScene(Name, () => Build(3, 2));
        Host.RegisterScene(SecondName, () => Build(5, 3));
    }

    static void Build(int troopers, int jeeps)
    {
        // The camera's CameraController pinch-zooms and pans over the whole level, the ground and the
        // scenery around it, and keeps the view inside the anchors.
        GameObject cameraObject = SceneKit.Make("Main Camera", null, new Vector3(0, 0, -10));
        // An orthographic size of 4 shows 8 world units vertically, more than the 4 tile rows of
        // 1.28 units, which make 5.12.
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 4;
        CameraController cameraController = cameraObject.AddComponent<CameraController>();

        GameObject level = SceneKit.Make("Level");
        LevelSettingsInitializer settings = level.AddComponent<LevelSettingsInitializer>();
        // The anchors sit at ±6 vertically and ±10 horizontally, wider than the tile grid, which
        // spans ±3.84 by ±2.56 around the origin.
        settings.TopAnchor = new Vector2(0, 6);
        settings.BottomAnchor = new Vector2(0, -6);
        settings.LeftAnchor = new Vector2(-10, 0);
        settings.RightAnchor = new Vector2(10, 0);
        // These are the column and row counts of Rows, but BuildTiles lays the tiles out from Rows
        // alone and does not read them.
        GroundController ground = level.AddComponent<GroundController>();
        ground.Width = 6;
        ground.Height = 4;
        ground.TileSize = 128;
        AudioSource source = level.AddComponent<AudioSource>();
        level.AddComponent<AudioManager>().globalAudioSource = source;
        BuildTiles(level.transform);

        Path = SceneKit.Make("Path").AddComponent<PathController>();
        // The path enters left of the grid at x -4.5 along the road row's centre y 0.64 and turns
        // right near x 0 toward the road column's centre x 0.64. It then runs down past the bottom
        // edge to y -3.4, where the base is placed. These numbers follow the tile centres computed
        // in BuildTiles.
        Path.Positions = new[]
        {
            new PathPoint { Point = new Vector3(-4.5f, 0.64f) },
            new PathPoint { Point = new Vector3(0, 0.64f), IsTurn = true, Type = TurnType.Right },
            new PathPoint { Point = new Vector3(0.64f, 0.64f) },
            new PathPoint { Point = new Vector3(0.64f, 0) },
            new PathPoint { Point = new Vector3(0.64f, -3.4f) }
        };
        GameObject baseObject = SceneKit.Make("Base", null, new Vector3(0.64f, -3.4f, 0));
        baseObject.AddComponent<CircleCollider2D>().radius = 0.3f;
        baseObject.AddComponent<BaseController>();
        BaseSprite = baseObject.AddComponent<SpriteRenderer>();
        baseObject.AddComponent<LayerOrderController>();

        // Each pool object is named with a Pool suffix while poolName keeps the bare name, e.g.
        // EnemiesPool with poolName Enemies.
        foreach (string pool in new[] { "Enemies", "Bullets", "Explosions", "Towers", "MoneyTags" })
        {
            SceneKit.Make(pool + "Pool").AddComponent<SpawnPool>().poolName = pool;
        }
        ParticleSystem explosionFx = SceneKit.Make("BulletExplosionFx").AddComponent<ParticleSystem>();
        FxRenderer = explosionFx.gameObject.AddComponent<Renderer>();
        explosionFx.gameObject.AddComponent<ParticleController>();
        // The particle system is registered under the key bullet_explosion, the only effect this
        // level registers.
        level.AddComponent<FxInitializer>().ParticleSystems.Add(new FxContainer { FxName = "bullet_explosion", System = explosionFx });
        PrefabInitializer prefabs = level.AddComponent<PrefabInitializer>();
        // Troopers get their own controller type while jeeps use the base controller. Health,
        // speed and reward are 30, 1.2, 10 for the trooper and 60, 1.5, 20 for the jeep.
        prefabs.Prefabs.Add(new EnemyPrefabContainer { Type = EnemyType.Trooper, Prefab = Enemy<TrooperController>("Trooper", 30, 1.2f, 10) });
        prefabs.Prefabs.Add(new EnemyPrefabContainer { Type = EnemyType.Jeep, Prefab = Enemy<EnemyBaseController>("Jeep", 60, 1.5f, 20) });

        Transform canvas = SceneKit.Ui("GameCanvas", null).transform;
        canvas.gameObject.AddComponent<Canvas>();
        cameraController.Canvas = canvas.GetComponent<Canvas>();
        // A press anywhere on the screen reaches the camera.
        EventTrigger.Entry press = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        // The lambda ignores the event data and calls OnPressed for every pointer-down the canvas
        // receives.
        press.callback.AddListener(data => cameraController.OnPressed());
        canvas.gameObject.AddComponent<EventTrigger>().triggers.Add(press);
        MoneyText = SceneKit.Text("Money", canvas);
        LifeText = SceneKit.Text("Lives", canvas);
        WavesText = SceneKit.Text("Waves", canvas);

        // Placing has to exist before BuildDrones stores the drone prefabs in it and BuildClouds
        // hands it to each cloud.
        Placing = SceneKit.Make("TowerPlacing").AddComponent<TowerPlacingController>();
        BuildDrones();
        BuildClouds(canvas);
        BuildGameUI();
        BuildScenario(canvas, troopers, jeeps);
        BuildGameState(canvas);
        BuildTutorial(canvas);
        BuildSlides(canvas);
    }

    static void BuildTiles(Transform parent)
    {
        for (int row = 0; row < Rows.Length; row++)
        {
            for (int column = 0; column < Rows[row].Length; column++)
            {
                // Tile centres are 1.28 apart, with the grid centred on the origin. Column 0 gives
                // x = -3*1.28 + 0.64 = -3.2 and column 5 gives 3.2. Row 0 gives y = 1.28 + 0.64 =
                // 1.92 and row 3 gives -1.92. So road row 1 lies at y 0.64 and road column 3 at x
                // 0.64, matching the path.
                Vector3 position = new Vector3((column - 3) * 1.28f + 0.64f, (1 - row) * 1.28f + 0.64f, 0);
                // Names give column then row, e.g. Tile_3_1 for the road tile at (0.64, 0.64).
                TileController tile = SceneKit.Make("Tile_" + column + "_" + row, parent, position).AddComponent<TileController>();
                switch (Rows[row][column])
                {
                    case 'R':
                        tile.Type = TileType.Road;
                        RoadTile = tile;
                        break;
                    case 'D':
                        tile.Type = TileType.Distructive;
                        // Only destructible tiles get health, a reward and a collider; its 0.64
                        // radius is half the 1.28 tile spacing.
                        tile.MaxHealth = 50;
                        tile.Reward = 15;
                        tile.gameObject.AddComponent<CircleCollider2D>().radius = 0.64f;
                        DistructiveTile = tile;
                        break;
                    case 'L':
                        tile.Type = TileType.Locked;
                        LockedTile = tile;
                        break;
                    default:
                        tile.Type = TileType.Simple;
                        // Every other simple tile reassigns the current value, so SimpleTile ends
                        // as the tile at column 2, row 2, (-0.64, -0.64), next to the road tile in
                        // column 3.
                        SimpleTile = column == 2 && row == 2 ? tile : SimpleTile;
                        break;
                }
                if (row == 0)
                {
                    // Every tile of the top row gets a bottom border, whatever its type.
                    tile.Borders.Add(BorderType.Bottom);
                }
            }
        }
    }

    /// <summary>
    /// Builds an enemy prefab with a 0.2 radius collider and a controller of type T. It adds an
    /// EnemyContainer that points at that controller, and a HealthBar child whose Inner object is a
    /// further child.
    /// </summary>
    static GameObject Enemy<T>(string name, float health, float speed, int reward) where T : EnemyBaseController
    {
        GameObject prefab = SceneKit.Prefab(name);
        prefab.AddComponent<CircleCollider2D>().radius = 0.2f;
        T enemy = prefab.AddComponent<T>();
        enemy.MaxHealth = health;
        enemy.Speed = speed;
        enemy.Reward = reward;
        prefab.AddComponent<EnemyContainer>().EnemyBaseController = enemy;
        GameObject bar = SceneKit.Make("HealthBar", prefab.transform);
        enemy.HealthBar = bar.AddComponent<HealthBarController>();
        enemy.HealthBar.HealthbarInner = SceneKit.Make("Inner", bar.transform);
        return prefab;
    }

    static void BuildDrones()
    {
        // One explosion prefab serves as the splash of both bullet kinds and as the mine's
        // explosion.
        GameObject explosion = SceneKit.Prefab("Explosion");
        explosion.AddComponent<CircleCollider2D>();
        explosion.AddComponent<BombExplosionController>().Lifetime = 0.3f;
        GameObject bullet = SceneKit.Prefab("Bullet");
        bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        BulletController bulletController = bullet.AddComponent<BulletController>();
        bulletController.Speed = 10;
        bulletController.BulletSplash = explosion;
        GameObject sniperBullet = SceneKit.Prefab("SniperBullet");
        sniperBullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        PenetrativeBulletController penetrative = sniperBullet.AddComponent<PenetrativeBulletController>();
        // The sniper bullet flies at 16 against the plain bullet's 10, and only it gets a trail
        // and a sprite renderer.
        penetrative.Speed = 16;
        penetrative.BulletSplash = explosion;
        penetrative.Trail = sniperBullet.AddComponent<TrailRenderer>();
        penetrative.SpriteRenderer = sniperBullet.AddComponent<SpriteRenderer>();

        // The name MgRange1 is also used for a hangar node in the menu scene.
        GunsTurretUpgrade[] mgUpgrades = { new GunsTurretUpgrade { UpgradeName = "MgRange1", Range = 0.2f } };
        // Arguments are name, level upgrade prefix, base price, fire rate, damage, range, splash,
        // penetration, bullet and upgrades. Machine gun and cannon share the plain bullet, and the
        // cannon adds 0.3 splash. The sniper gets range 4, penetration 2 and the sniper bullet.
        Placing.MachineGunTower = GunDrone("MachineGun", "MgLevel", 60, 120, 10, 2.5f, 0, 1, bullet, mgUpgrades);
        Placing.CannonTower = GunDrone("Cannon", "CannonLevel", 80, 40, 30, 2.5f, 0.3f, 1, bullet, new GunsTurretUpgrade[0]);
        Placing.SniperTower = GunDrone("Sniper", "SniperLevel", 100, 30, 50, 4, 0, 2, sniperBullet, new GunsTurretUpgrade[0]);

        GameObject root;
        FreezeTowerController freeze = Drone<FreezeTowerController>("Freeze", out root);
        // Freeze levels for i = 0, 1, 2 cost 70, 90, 110, sell for 35, 45, 55 and have frost
        // factors 0.6, 0.5, 0.4. Range stays 2 at every level.
        freeze.Levels = new FreezeDronLevelInfo[3];
        for (int i = 0; i < 3; i++)
        {
            // Each level gets a fresh upgrades array and its own body child, and only the first
            // body starts active.
            freeze.Levels[i] = new FreezeDronLevelInfo
            {
                UpgradeName = "FreezeLevel" + (i + 1), Name = "Freeze " + (i + 1), BuyPrice = 70 + 20 * i, SellPrice = 35 + 10 * i,
                FrostFactor = 0.6f - 0.1f * i, Range = 2, Upgrades = new[] { new FreezeTowerUpgrade { UpgradeName = "FreezeRange1", Range = 0.2f } },
                Body = SceneKit.Make("Level" + (i + 1), freeze.transform, i == 0).AddComponent<TowerLevelController>()
            };
        }
        // The placing controller stores the root prefab, not the tower component.
        Placing.FreezeTower = root;

        MineTowerController mine = Drone<MineTowerController>("Mine", out root);
        mine.Explosion = explosion;
        mine.range = 1.5f;
        mine.damage = 60;
        mine.Timer = 2;
        // The mine's UpgradeName and its one upgrade entry share the name MineDamage1, also a
        // hangar node's name.
        mine.UpgradeName = "MineDamage1";
        mine.Upgrades = new[] { new MineTowerUpgrade { UpgradeName = "MineDamage1", Damage = 0.5f } };
        Placing.MineTower = root;

        TeleportTowerController teleport = Drone<TeleportTowerController>("Teleport", out root);
        // Drone already added the collider; only the teleport changes its radius, to 1, while the
        // others keep the default.
        teleport.GetComponent<CircleCollider2D>().radius = 1;
        teleport.Levels = new[]
        {
            new TeleportDronLevelInfo
            {
                Name = "Teleport 1", WorkTime = 3, UpgradeName = "PortalLevel1", Upgrades = new[] { new TeleportTowerUpgrade { UpgradeName = "PortalTime1", Time = 1 } },
                Body = SceneKit.Make("Level1", teleport.transform).AddComponent<TowerLevelController>()
            }
        };
        Placing.TeleportTower = root;
    }

    /// <summary>
    /// A drone prefab: a root kept in the "Towers" pool and its drone child with a range collider.
    /// </summary>
    static T Drone<T>(string name, out GameObject root) where T : TowerBaseController
    {
        // The root is named with a Drone suffix, e.g. FreezeDrone, and its child is named Drone.
        root = SceneKit.Prefab(name + "Drone");
        GameObject drone = SceneKit.Make("Drone", root.transform);
        drone.AddComponent<CircleCollider2D>();
        SceneKit.Animate(drone);
        T tower = drone.AddComponent<T>();
        tower.Name = name;
        tower.RootGameObject = root;
        // ChildController links the root down to the child, while RootGameObject links the tower
        // back up.
        root.AddComponent<ObjectContainer>().ChildController = drone;
        return tower;
    }

    static GameObject GunDrone(string name, string upgrade, int price, float firerate, float damage, float range, float splash, int penetration, GameObject bullet, GunsTurretUpgrade[] upgrades)
    {
        // One clip per gun drone, shared by the bodies of all three levels.
        AudioClip shot = new AudioClip();
        shot.name = name + "Shot";
        GameObject root;
        GunsTowerController tower = Drone<GunsTowerController>(name, out root);
        tower.Levels = new GunsTurretLevelInfo[3];
        for (int i = 0; i < 3; i++)
        {
            // Only the Level1 body starts active; each body has its own animator, Tower child and
            // a single gun.
            GunTowerLevelContoller body = SceneKit.Make("Level" + (i + 1), tower.transform, i == 0).AddComponent<GunTowerLevelContoller>();
            SceneKit.Animate(body.gameObject);
            body.Tower = SceneKit.Make("Tower", body.transform);
            GunController gun = SceneKit.Make("Gun", body.Tower.transform).AddComponent<GunController>();
            gun.gameObject.AddComponent<ParticleSystem>();
            gun.Bullet = bullet;
            gun.AnimationTriggerName = "Shot";
            gun.ParticlesCount = 3;
            body.Guns = new[] { gun };
            body.ShotClip = shot;
            // For the machine gun (price 60, damage 10, range 2.5), levels cost 60, 80, 100 and
            // sell for 30, 40, 50 by integer halving. They deal 10, 15, 20 and reach 2.5, 2.75, 3.
            // Fire rate, splash, penetration and the upgrades array are the same at every level.
            tower.Levels[i] = new GunsTurretLevelInfo
            {
                UpgradeName = upgrade + (i + 1), Name = name + " " + (i + 1), BuyPrice = price + 20 * i, SellPrice = (price + 20 * i) / 2,
                Firerate = firerate, Damage = damage * (1 + 0.5f * i), Range = range + 0.25f * i, SplashDamage = splash,
                PenetrationCount = penetration, Upgrades = upgrades, Body = body
            };
        }
        return root;
    }

    static void BuildClouds(Transform canvas)
    {
        // The simple and road clouds share one cell selector, and all three clouds share one
        // disable panel; both are created inactive.
        GameObject cellSelector = SceneKit.Make("CellSelector", null, false);
        GameObject disablePanel = SceneKit.Ui("DisablePanel", canvas, false);
        disablePanel.AddComponent<Image>();
        RootCloud = SceneKit.Ui("RootCloud", canvas).AddComponent<UIRootCloudController>();
        // A click on the disable panel goes to the root cloud's HideWithClick.
        disablePanel.AddComponent<Button>().onClick.AddListener(RootCloud.HideWithClick);
        Transform clouds = RootCloud.transform;

        SimpleCloud = Cloud<UISimpleTowerCloudController>("SimpleTowerCloud", clouds);
        SimpleCloud.DisablePanel = disablePanel;
        SimpleCloud.RootCloud = RootCloud;
        SimpleCloud.TowerPlacingController = Placing;
        SimpleCloud.CellSelector = cellSelector;
        // Each button places its drone through the cloud's own method, and each price label is a
        // child of its button.
        SimpleCloud.MachineGunButton = SceneKit.Button("MachineGun", SimpleCloud.transform, SimpleCloud.PlaceMachineGunTower);
        SimpleCloud.CannonButton = SceneKit.Button("Cannon", SimpleCloud.transform, SimpleCloud.PlaceCannonTower);
        SimpleCloud.SniperButton = SceneKit.Button("Sniper", SimpleCloud.transform, SimpleCloud.PlaceSniperTower);
        SimpleCloud.FreezeButton = SceneKit.Button("Freeze", SimpleCloud.transform, SimpleCloud.PlaceFreezeTower);
        SimpleCloud.MachinegunPriceText = SceneKit.Text("Price", SimpleCloud.MachineGunButton.transform);
        SimpleCloud.CannonPriceText = SceneKit.Text("Price", SimpleCloud.CannonButton.transform);
        SimpleCloud.SniperPriceText = SceneKit.Text("Price", SimpleCloud.SniperButton.transform);
        SimpleCloud.FreezePriceText = SceneKit.Text("Price", SimpleCloud.FreezeButton.transform);
        SimpleCloud.LockedButton = new Sprite();

        RoadCloud = Cloud<UIRoadTowerCloudController>("RoadTowerCloud", clouds);
        RoadCloud.DisablePanel = disablePanel;
        RoadCloud.RootCloud = RootCloud;
        RoadCloud.TowerPlacingController = Placing;
        RoadCloud.CellSelector = cellSelector;
        RoadCloud.MineButton = SceneKit.Button("Mine", RoadCloud.transform, RoadCloud.PlaceMineTower);
        RoadCloud.TeleportButton = SceneKit.Button("Teleport", RoadCloud.transform, RoadCloud.PlaceTeleportTower);

        UpgradeCloud = Cloud<UIUpgradeCloudController>("UpgradeCloud", clouds);
        UpgradeCloud.DisablePanel = disablePanel;
        UpgradeCloud.RootCloud = RootCloud;
        UpgradeCloud.TowerPlacingController = Placing;
        // The upgrade cloud has no cell selector. It gets an inactive turret selector with a
        // Radius child instead.
        UpgradeCloud.TurretSelector = SceneKit.Make("TurretSelector", null, false).AddComponent<UITurretSelector>();
        UpgradeCloud.TurretSelector.RadiusGameObject = SceneKit.Make("Radius", UpgradeCloud.TurretSelector.transform);
        UpgradeCloud.UpgradeButton = SceneKit.Button("Upgrade", UpgradeCloud.transform, UpgradeCloud.Upgrade);
        UpgradeCloud.SellButton = SceneKit.Button("Sell", UpgradeCloud.transform, UpgradeCloud.Sell);
        UpgradeCloud.UpgradeButtonText = SceneKit.Text("Price", UpgradeCloud.UpgradeButton.transform);
        UpgradeCloud.SellButtonText = SceneKit.Text("Price", UpgradeCloud.SellButton.transform);

        // The links run both ways, each cloud holding RootCloud and the root holding each cloud,
        // so this runs after all three exist.
        RootCloud.SimpleTowerCloudController = SimpleCloud;
        RootCloud.RoadTowerCloudController = RoadCloud;
        RootCloud.UpgradeCloudController = UpgradeCloud;
    }

    /// <summary>
    /// A cloud: its Show clip ends in Activate, its Hide clip in Deactivate. It is active at load,
    /// so its scripts set up, and hidden on start.
    /// </summary>
    static T Cloud<T>(string name, Transform parent) where T : MonoBehaviour
    {
        GameObject cloud = SceneKit.Ui(name, parent);
        SceneKit.Animate(cloud, "Show", "Activate", "Hide", "Deactivate");
        T controller = cloud.AddComponent<T>();
        cloud.AddComponent<UIScreenOnStartDisabler>();
        return controller;
    }

    static void BuildGameUI()
    {
        // The game UI reads RootCloud, MoneyText and LifeText, so it is built after BuildClouds
        // and the HUD texts.
        GameUI = SceneKit.Make("GameUI").AddComponent<GameUIController>();
        GameUI.rootCloud = RootCloud;
        GameUI.moneyText = MoneyText;
        GameUI.lifeText = LifeText;
        // Both selectors start inactive; the locked one's Click clip ends in Deactivate.
        GameUI.killTileSelector = SceneKit.Make("KillTileSelector", null, false);
        GameObject locked = SceneKit.Make("LockedTileSelector", null, false);
        SceneKit.Animate(locked, "Click", "Deactivate");
        GameUI.lockedTileSelector = locked.AddComponent<LockedTileSelectorController>();
        // The money tag is a prefab whose Show clip ends in Despawn, and its controller writes to
        // a TextMesh on the same object.
        GameObject tag = SceneKit.Prefab("MoneyTag");
        SceneKit.Animate(tag, "Show", "Despawn");
        tag.AddComponent<MoneyTagController>().Text = tag.AddComponent<TextMesh>();
        GameUI.moneyTag = tag.transform;
    }

    static void BuildScenario(Transform canvas, int troopers, int jeeps)
    {
        GameObject waveText = SceneKit.Ui("NewWaveText", canvas, false);
        NewWaveTextController newWave = waveText.AddComponent<NewWaveTextController>();
        newWave.animator = SceneKit.Animate(waveText, "Show", "Deactivate");
        newWave.text = waveText.AddComponent<Text>();

        Scenario = SceneKit.Make("Scenario").AddComponent<ScenarioController>();
        Scenario.WaveTextController = newWave;
        Scenario.WavesInfo = WavesText;
        // Wave 1 has delay 1 and a trooper interval of 1.5; wave 2 has delay 2 and a jeep interval
        // of 2.5.
        Scenario.Waves.Add(Wave(1, EnemyType.Trooper, troopers, 1.5f));
        Scenario.Waves.Add(Wave(2, EnemyType.Jeep, jeeps, 2.5f));
    }

    /// <summary>
    /// Each wave holds one group on the static Path, so Path must be set before this runs.
    /// </summary>
    static EnemyWave Wave(float delay, EnemyType type, int count, float interval)
    {
        EnemyWave wave = new EnemyWave { DeltaTimeSinceLastWave = delay };
        wave.Groups.Add(new EnemyGroup { Type = type, Count = count, Interval = interval, Path = Path });
        return wave;
    }

    static void BuildGameState(Transform canvas)
    {
        GameState = SceneKit.Make("GameState").AddComponent<GameStateController>();
        // Pause and Forward are stored on the controller; the Menu button is only wired to
        // ShowGameMenu.
        GameState.PauseButton = SceneKit.Button("Pause", canvas, GameState.PauseGame);
        GameState.ForwardButton = SceneKit.Button("Forward", canvas, GameState.ChangeSpeed);
        SceneKit.Button("Menu", canvas, GameState.ShowGameMenu);
        GameState.ActiveButtonsColor = new Color(1f, 0.85f, 0f);

        GameMenu = BackMaskPanel("GameMenu", canvas);
        GameState.GameMenuPanel = GameMenu.gameObject;
        SceneKit.Button("Resume", GameMenu.transform, GameState.HideGameMenu);
        // Restart and Exit on the game menu and the lose panel call the same ResetGame and
        // ExitGame.
        SceneKit.Button("Restart", GameMenu.transform, GameState.ResetGame);
        SceneKit.Button("Exit", GameMenu.transform, GameState.ExitGame);

        LosePanel = BackMaskPanel("LosePanel", canvas);
        GameState.LoseGamePanel = LosePanel;
        SceneKit.Button("Restart", LosePanel.transform, GameState.ResetGame);
        SceneKit.Button("Exit", LosePanel.transform, GameState.ExitGame);

        // The win panel starts inactive with a default animator, and its Ok button also calls
        // ExitGame.
        GameObject win = SceneKit.Ui("WinPanel", canvas, false);
        SceneKit.Animate(win);
        WinPanel = win.AddComponent<UIEndGameScreenController>();
        GameState.WinGamePanel = WinPanel;
        WinPanel.CompleteLevelText = SceneKit.Text("CompleteLevel", win.transform);
        WinPanel.HalfHealthText = SceneKit.Text("HalfHealth", win.transform);
        WinPanel.FullHealthText = SceneKit.Text("FullHealth", win.transform);
        WinPanel.TotalText = SceneKit.Text("Total", win.transform);
        WinPanel.OkButton = SceneKit.Button("Ok", win.transform, GameState.ExitGame);
    }

    /// <summary>
    /// The panel is created inactive, and its Hide clip ends in Deactivate.
    /// </summary>
    static UIBackMaskController BackMaskPanel(string name, Transform canvas)
    {
        GameObject panel = SceneKit.Ui(name, canvas, false);
        SceneKit.Animate(panel, "Hide", "Deactivate");
        return panel.AddComponent<UIBackMaskController>();
    }

    /// <summary>
    /// The in-level tutorial: place a machine gun, then, half a second later, sell it. Its steps are
    /// active at load, so they read their events in Awake, and hidden on start.
    /// </summary>
    static void BuildTutorial(Transform canvas)
    {
        GameObject tutorial = SceneKit.Ui("Tutorial", canvas);
        // Tutorial is assigned before the steps are made, because TutorialStep adds each step to
        // its eventsChain.
        Tutorial = tutorial.AddComponent<TutorialController>();
        SceneKit.Set(Tutorial, "_tutorialProgressText", SceneKit.Text("Progress", tutorial.transform, "Tutorial"));
        SceneKit.Set(Tutorial, "_startProgressColor", Color.white);
        SceneKit.Set(Tutorial, "_endProgressColor", new Color(1f, 0.85f, 0f));
        // The steps join eventsChain in creation order: place a machine gun, then sell the drone.
        TutorialSteps = new[]
        {
            TutorialStep(tutorial.transform, "PlaceMachineGun", "PlaceMG", "Tap a tile beside the road and build a machine gun."),
            TutorialStep(tutorial.transform, "SellDrone", "SellTower", "Tap your drone and sell it: you get half its price back.")
        };
        // Step one triggers step two with a NextStepDelta of 0.5. The hands point at SimpleTile
        // from BuildTiles and at the sell button from BuildClouds, so both must have run.
        TutorialSteps[0].IsTiggeringNextStep = true;
        TutorialSteps[0].NextStep = TutorialSteps[1];
        TutorialSteps[0].NextStepDelta = 0.5f;
        TutorialSteps[0].HandPosition = SimpleTile.gameObject;
        TutorialSteps[1].HandPosition = UpgradeCloud.SellButton.gameObject;
        // Only the second hand is anchored to UI, since it points at a canvas button while the
        // first points at a world tile.
        TutorialSteps[1].HandIsAnchoredToUI = true;
    }

    /// <summary>
    /// hideEvent becomes the step's HideEventID, here PlaceMG and SellTower.
    /// </summary>
    static TutorialStepController TutorialStep(Transform tutorial, string name, string hideEvent, string text)
    {
        GameObject step = SceneKit.Ui(name, tutorial);
        step.AddComponent<UIScreenOnStartDisabler>();
        SceneKit.Text("Text", step.transform, text);
        TutorialStepController controller = step.AddComponent<TutorialStepController>();
        controller.HideEventID = hideEvent;
        controller.Hand = SceneKit.Image("Hand", step.transform).gameObject;
        Tutorial.eventsChain.Add(controller);
        return controller;
    }

    /// <summary>
    /// The slide tutorial that the help button opens: three pages, each with its group animator,
    /// paged by its buttons. It hides itself on start.
    /// </summary>
    static void BuildSlides(Transform canvas)
    {
        GameObject panel = SceneKit.Ui("SlideTutorial", canvas);
        Slides = panel.AddComponent<UITutorialController>();
        // StateController reads GameState, so this runs after BuildGameState.
        Slides.StateController = GameState;
        // The panel's Show clip ends in StartAnimations and its Hide clip in Disable.
        Slides.TutorialAnimator = SceneKit.Animate(panel, "Show", "StartAnimations", "Hide", "Disable");
        Slides.TutorialScrollRect = SceneKit.Ui("Pages", panel.transform).AddComponent<ScrollRect>();
        Slides.PrevButton = SceneKit.Button("Prev", panel.transform, Slides.PrevStep);
        Slides.NextButton = SceneKit.Button("Next", panel.transform, Slides.NextStep);
        Slides.FinishButton = SceneKit.Button("Finish", panel.transform, Slides.Hide);
        // Three pages, each an image under the scroll rect with its own group animator, stored in
        // page order.
        Slides.TutorialGroupControllers = new UITutorialGroupController[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject page = SceneKit.Image("Page" + (i + 1), Slides.TutorialScrollRect.transform).gameObject;
            Slides.TutorialGroupControllers[i] = page.AddComponent<UITutorialGroupController>();
            Slides.TutorialGroupControllers[i].GroupAnimator = SceneKit.Animate(page);
        }
        HelpButton = SceneKit.Button("Help", canvas, Slides.Show);
    }
}
