/*
 * Builds the menu scene: four screens on one canvas, switched by name through Menu, plus the
 * reward button, sound settings, level briefing, map, hangar upgrade tree and shop. Every menu
 * button adds the click sound, so that component is made before any MenuButton call, and Menu
 * comes after all screens. Button lambdas read static fields such as Menu, Description and Reward
 * when clicked, not when built, so those fields may be set later. Level nodes carry LevelScene's
 * names, and upgrade names repeat those the level's drones use.
 */
using System.Collections.Generic;
using Magenta;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The "Main" menu: main, map, hangar and settings screens; the map's two pages with the Level_01
/// and Level_02 nodes and the briefing panel; the hangar's three upgrade nodes, turret tabs and
/// tutorial;
/// the shop, the rewarded-ad button, the sound settings and the menu's small helpers.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// The name under which Host builds this scene; the start scene's Apploader is given it.
    /// </summary>
    public const string Name = "Main";

    public static UIMenuController Menu;
    public static GameObject MainScreen, MapScreen, HangarScreen, SettingsScreen;
    /// <summary>
    /// Some buttons are kept here, but others, such as Back, Close and Ok, are not stored.
    /// </summary>
    public static Button PlayButton, HangarButton, SettingsButton, ShopButton, LaunchButton, ExitButton, UrlButton, StarterButton;
    public static UILevelButtonController LevelButton, SecondLevelButton;
    public static UILevelDescriptionController Description;
    public static UILevelScrollController Pages;
    public static UIUpgradeButtonController FirstUpgrade, SecondUpgrade, ThirdUpgrade;
    public static UIUpgradeInfoController UpgradeInfo;
    public static UITurretInfoController TurretInfo;
    public static Toggle[] TurretTabs;
    public static GameObject[] TreeTabs;
    public static UIHangarTutorialController HangarTutorial;
    public static Text Funds, RewardLabel;
    public static UIRewardButtonController Reward;
    public static UIShopPanelController Shop;
    public static UIFundsButtonController SmallPack, NoAds;
    public static Button RestoreButton;
    public static Slider MusicSlider, EffectsSlider;
    public static AudioSource Music;
    public static UITestInitializer TestInitializer;

    /// <summary>
    /// Set at the start of Build and read by every MenuButton call, so no menu button can be built
    /// before it.
    /// </summary>
    static ButtonSoundController _clickSound;

    public static void Register()
    {
        Host.RegisterScene(Name, Build);
    }

    static void Build()
    {
        Transform canvas = SceneKit.Ui("MenuCanvas", null).transform;
        canvas.gameObject.AddComponent<Canvas>();
        _clickSound = canvas.gameObject.AddComponent<ButtonSoundController>();
        Music = SceneKit.Make("Music").AddComponent<AudioSource>();
        Music.gameObject.AddComponent<MusicController>();
        TestInitializer = SceneKit.Make("TestInitializer").AddComponent<UITestInitializer>();
        MainScreen = SceneKit.Ui("MainScreen", canvas);
        MapScreen = SceneKit.Ui("MapScreen", canvas);
        HangarScreen = SceneKit.Ui("HangarScreen", canvas);
        SettingsScreen = SceneKit.Ui("SettingsScreen", canvas);
        // The strings passed to SwitchToScreen are the names the four screens were created with,
        // so renaming a screen means changing both.
        PlayButton = MenuButton("Play", MainScreen.transform, () => Menu.SwitchToScreen("MapScreen"));
        HangarButton = MenuButton("Hangar", MainScreen.transform, () => Menu.SwitchToScreen("HangarScreen"));
        SettingsButton = MenuButton("Settings", MainScreen.transform, () => Menu.SwitchToScreen("SettingsScreen"));
        // The exit controller lives on MainScreen, and the button calls its ExitGame.
        ExitButton = MenuButton("Exit", MainScreen.transform, MainScreen.AddComponent<UIExitButtonController>().ExitGame);
        UrlButton link = MainScreen.AddComponent<UrlButton>();
        // The two link strings go into private fields named by string.
        SceneKit.Set(link, "_urlOld", "https://example.com/old");
        SceneKit.Set(link, "_urlNew", "https://example.com/new");
        UrlButton = MenuButton("MoreGames", MainScreen.transform, link.GotoUrl);
        MenuButton("Back", MapScreen.transform, () => Menu.SwitchToScreen("MainScreen"));
        MenuButton("Back", HangarScreen.transform, () => Menu.SwitchToScreen("MainScreen"));
        MenuButton("Back", SettingsScreen.transform, () => Menu.SwitchToScreen("MainScreen"));
        // The gear is also handed to Menu as the only entry of _gears.
        Image gear = SceneKit.Image("Gear", canvas);
        gear.gameObject.AddComponent<UIRotationTween>().Speed = 20;
        Funds = SceneKit.Text("Funds", canvas);
        Funds.gameObject.AddComponent<UIFundsController>();
        BuildReward(MainScreen.transform);
        BuildSettings(SettingsScreen.transform);

        // The back mask starts inactive. Its click hides the description through a lambda, because
        // Description is only assigned by BuildDescription a few lines on.
        GameObject mask = SceneKit.Ui("BackMask", canvas, false);
        SceneKit.Animate(mask, "Hide", "Deactivate");
        mask.AddComponent<Image>();
        UIBackMaskController backMask = mask.AddComponent<UIBackMaskController>();
        mask.AddComponent<Button>().onClick.AddListener(() => Description.Hide());
        BuildDescription(canvas, backMask);
        BuildMap(MapScreen.transform);
        BuildHangar(HangarScreen.transform);
        // BuildShop puts its Shop button on MainScreen, which already exists here.
        BuildShop(canvas);

        // The black mask is created active, and its Hide clip ends in Disable; the black panel is
        // made and then turned off.
        GameObject blackMask = SceneKit.Image("BlackMask", canvas).gameObject;
        SceneKit.Animate(blackMask, "Hide", "Disable");
        blackMask.AddComponent<UIBlackMaskController>();
        Image blackPanel = SceneKit.Image("BlackPanel", canvas);
        blackPanel.gameObject.SetActive(false);
        // Made last, so the screens' own scripts start before it hides the other screens.
        Menu = canvas.gameObject.AddComponent<UIMenuController>();
        // The screen list runs MainScreen, MapScreen, HangarScreen, SettingsScreen. The field
        // names are strings, which the compiler does not check against UIMenuController.
        SceneKit.Set(Menu, "_screens", new List<GameObject> { MainScreen, MapScreen, HangarScreen, SettingsScreen });
        SceneKit.Set(Menu, "_mainScreen", MainScreen);
        SceneKit.Set(Menu, "_mapScreen", MapScreen);
        SceneKit.Set(Menu, "_hangarScreen", HangarScreen);
        SceneKit.Set(Menu, "_blackPanel", blackPanel);
        SceneKit.Set(Menu, "_gears", new[] { gear.gameObject });
    }

    /// <summary>
    /// A menu button: its action, then the click sound.
    /// </summary>
    static Button MenuButton(string name, Transform parent, UnityAction onClick)
    {
        Button button = SceneKit.Button(name, parent, onClick);
        button.onClick.AddListener(_clickSound.PlayEffect);
        return button;
    }

    static void BuildReward(Transform screen)
    {
        // The lambda reads Reward when clicked, so the button can be made before Reward is
        // assigned on the next line; binding ShowReward directly would need Reward to exist
        // already.
        GameObject button = MenuButton("Reward", screen, () => Reward.ShowReward()).gameObject;
        Reward = button.AddComponent<UIRewardButtonController>();
        RewardLabel = SceneKit.Text("Info", button.transform);
        SceneKit.Set(Reward, "_infoLabel", RewardLabel);
        UIRewardFlashController flash = button.AddComponent<UIRewardFlashController>();
        // The flash works on the Image component of the reward button itself.
        SceneKit.Set(flash, "_flashImage", button.GetComponent<Image>());
        SceneKit.Set(flash, "_startProgressColor", Color.white);
        SceneKit.Set(flash, "_endProgressColor", new Color(1f, 0.85f, 0f));
    }

    /// <summary>
    /// The sound settings: each slider saves its volume, sets the listener volume and turns its
    /// gear; the credits scroll by themselves.
    /// </summary>
    static void BuildSettings(Transform screen)
    {
        AudioSettings listener = screen.gameObject.AddComponent<AudioSettings>();
        // Each slider ends up with three listeners in this order: its gear, then the slider
        // controller's setter, then the AudioSettings method.
        MusicSlider = VolumeSlider("MusicVolume", screen);
        MusicSlider.onValueChanged.AddListener(MusicSlider.GetComponent<UISoundSlidersController>().SetMusicVolume);
        MusicSlider.onValueChanged.AddListener(listener.ChangeMusic);
        EffectsSlider = VolumeSlider("EffectsVolume", screen);
        EffectsSlider.onValueChanged.AddListener(EffectsSlider.GetComponent<UISoundSlidersController>().SetEffectsVolume);
        EffectsSlider.onValueChanged.AddListener(listener.ChangeSFX);

        ScrollRect credits = SceneKit.Ui("Credits", screen).AddComponent<ScrollRect>();
        UIAutoScroll autoScroll = credits.gameObject.AddComponent<UIAutoScroll>();
        autoScroll.Scroll = credits;
        // The auto scroll drives the scroll rect on its own object at a speed of 0.05.
        autoScroll.Speed = 0.05f;
        SceneKit.Text("Text", credits.transform, "Drone tower defence");
    }

    /// <summary>
    /// pref is both the slider's object name and its SliderPrefName, so MusicVolume and
    /// EffectsVolume serve as both.
    /// </summary>
    static Slider VolumeSlider(string pref, Transform parent)
    {
        Slider slider = SceneKit.Ui(pref, parent).AddComponent<Slider>();
        slider.gameObject.AddComponent<UISoundSlidersController>().SliderPrefName = pref;
        UIGearController gear = SceneKit.Image("VolumeGear", slider.transform).gameObject.AddComponent<UIGearController>();
        slider.onValueChanged.AddListener(gear.OnSliderChanged);
        return slider;
    }

    static void BuildDescription(Transform canvas, UIBackMaskController backMask)
    {
        // Active at load so the map node's Awake finds it; hidden on start.
        GameObject panel = SceneKit.Ui("LevelDecriptionPanel", canvas);
        // The panel's Hide clip ends in Deactivate.
        SceneKit.Animate(panel, "Hide", "Deactivate");
        Description = panel.AddComponent<UILevelDescriptionController>();
        panel.AddComponent<UIScreenOnStartDisabler>();
        Description.LevelTitle = SceneKit.Text("Title", panel.transform);
        Description.Description = SceneKit.Text("Description", panel.transform);
        Description.LevelImage = SceneKit.Image("Image", panel.transform);
        // The shared back mask from Build, whose click calls Description.Hide.
        Description.BackMask = backMask;
        // One line of three toggles per drone, in the order machine gun, cannon, sniper, freeze.
        Description.MgLevelsLine = LevelsLine("MgLevels", panel.transform);
        Description.CannonLevelsLine = LevelsLine("CannonLevels", panel.transform);
        Description.SniperLevelsLine = LevelsLine("SniperLevels", panel.transform);
        Description.FreezeLevelsLine = LevelsLine("FreezeLevels", panel.transform);
        // The containers are named MgLevel1 to MgLevel3, and likewise for the others, the same
        // names the level scene gives the drone levels.
        Description.MgTowerUpgradeContainer = Containers("MgLevel");
        Description.CannonTowerUpgradeContainer = Containers("CannonLevel");
        Description.SniperTowerUpgradeContainer = Containers("SniperLevel");
        Description.FreezeTowerUpgradeContainer = Containers("FreezeLevel");
        LaunchButton = SceneKit.Button("Launch", panel.transform, Description.LaunchLevel);
        SceneKit.Button("Close", panel.transform, Description.Hide);
    }

    /// <summary>
    /// Three toggles named Toggle1 to Toggle3, one per drone level, stored by index 0 to 2.
    /// </summary>
    static UIMapTowerLevelsController LevelsLine(string name, Transform parent)
    {
        UIMapTowerLevelsController line = SceneKit.Ui(name, parent).AddComponent<UIMapTowerLevelsController>();
        line.Toggles = new Toggle[3];
        for (int i = 0; i < 3; i++)
        {
            line.Toggles[i] = SceneKit.Ui("Toggle" + (i + 1), line.transform).AddComponent<Toggle>();
        }
        return line;
    }

    static TowerUpgradeContainer[] Containers(string upgradePrefix)
    {
        TowerUpgradeContainer[] containers = new TowerUpgradeContainer[3];
        for (int i = 0; i < 3; i++)
        {
            // UpgradeNumber counts from 1 while the index counts from 0: containers[0] is MgLevel1
            // with number 1.
            containers[i] = new TowerUpgradeContainer { UpgradeNumber = i + 1, UpgradeName = upgradePrefix + (i + 1) };
        }
        return containers;
    }

    /// <summary>
    /// The map: two pages of level nodes in a scroll view, with their page dots, the arrows that
    /// page them and a button that starts Level_01 straight away.
    /// </summary>
    static void BuildMap(Transform map)
    {
        Pages = SceneKit.Ui("Pages", map).AddComponent<UILevelScrollController>();
        Pages.gameObject.AddComponent<ScrollRect>();
        // Panels and Toggles are indexed by page, 0 and 1, and filled in the loop.
        Pages.Panels = new UILevelsPanelController[2];
        Pages.Toggles = new Toggle[2];
        ToggleGroup dots = SceneKit.Ui("PageDots", map).AddComponent<ToggleGroup>();
        for (int i = 0; i < 2; i++)
        {
            // Each page is sized 1200 by 600 with 300 by 300 grid cells, which fits 4 columns and
            // 2 rows.
            GameObject page = SceneKit.Ui("Page" + (i + 1), Pages.transform);
            ((RectTransform)page.transform).sizeDelta = new Vector2(1200, 600);
            page.AddComponent<LayoutElement>();
            page.AddComponent<GridLayoutGroup>().cellSize = new Vector2(300, 300);
            page.AddComponent<UIGridLayoutSpacingController>();
            Pages.Panels[i] = page.AddComponent<UILevelsPanelController>();

            Toggle dot = SceneKit.Ui("Dot" + (i + 1), dots.transform).AddComponent<Toggle>();
            dot.group = dots;
            // Only the first dot starts on, and the ToggleGroup keeps one dot on at a time.
            dot.isOn = i == 0;
            UIMapToogleController colours = dot.gameObject.AddComponent<UIMapToogleController>();
            colours.Toggle = dot;
            colours.BgImage = SceneKit.Image("Bg", dot.transform);
            colours.NormalColor = new Color(0.5f, 0.5f, 0.5f);
            colours.ActiveColor = Color.white;
            // Each dot's colours follow its own value through ChangeState.
            dot.onValueChanged.AddListener(colours.ChangeState);
            Pages.Toggles[i] = dot;
        }
        MenuButton("Left", map, Pages.ScrollLeft);
        MenuButton("Right", map, Pages.ScrollRight);

        // Level_01 goes on page 1 with no parent, and Level_02 on page 2 with Level_01 as parent.
        // LevelNode sets every drone level to 1, and these lines raise some afterwards: MG 2 on
        // Level_01, MG 3 and cannon 2 on Level_02.
        LevelButton = LevelNode(Pages.Panels[0].transform, LevelScene.Name, "LEVEL_01", null);
        LevelButton.MgLevel = 2;
        SecondLevelButton = LevelNode(Pages.Panels[1].transform, LevelScene.SecondName, "LEVEL_02", LevelButton);
        SecondLevelButton.MgLevel = 3;
        SecondLevelButton.CannonLevel = 2;

        // The quick start always launches LevelScene.Name, that is Level_01.
        LevelStarterController starter = map.gameObject.AddComponent<LevelStarterController>();
        starter.LevelName = LevelScene.Name;
        StarterButton = MenuButton("QuickStart", map, starter.LaunchLevel);
    }

    /// <summary>
    /// A level's map node; with no parent it is open on start, otherwise closed until its parent is
    /// completed. Every drone may be built to its first level.
    /// </summary>
    static UILevelButtonController LevelNode(Transform page, string levelName, string title, UILevelButtonController parent)
    {
        // The node is named after its scene, and its Opening clip ends in SetOpened.
        GameObject node = SceneKit.Ui(levelName, page);
        SceneKit.Animate(node, "Opening", "SetOpened");
        Image image = node.AddComponent<Image>();
        Button button = node.AddComponent<Button>();
        UILevelButtonController level = node.AddComponent<UILevelButtonController>();
        button.onClick.AddListener(level.SelectLevel);
        level.ImageObject = image;
        // The title is the scene name's last character: Level_01 gives 1 and Level_02 gives 2; an
        // empty name would make Substring throw.
        level.TitleObject = SceneKit.Text("Title", node.transform, levelName.Substring(levelName.Length - 1));
        level.LevelName = levelName;
        level.LevelTitle = title;
        // The description key is the title plus _INFO, e.g. LEVEL_01_INFO.
        level.Description = title + "_INFO";
        level.ParentLevel = parent;
        level.OpenedOnStart = parent == null;
        level.MgLevel = 1;
        level.CannonLevel = 1;
        level.SniperLevel = 1;
        level.FreezeLevel = 1;
        // Colours for one, two and three stars; the three star images sit in a horizontal layout.
        level.OneStarColor = new Color(0.8f, 0.5f, 0.2f);
        level.TwoStarsColor = new Color(0.75f, 0.75f, 0.75f);
        level.ThreeStarsColor = new Color(1f, 0.85f, 0f);
        level.StarsLayout = SceneKit.Ui("Stars", node.transform).AddComponent<HorizontalLayoutGroup>();
        level.Stars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            level.Stars[i] = SceneKit.Image("Star" + (i + 1), level.StarsLayout.transform);
        }
        return level;
    }

    static void BuildHangar(Transform hangar)
    {
        // The hangar screen itself is the scroll rect, handed to ScrollViewResetScript.
        ScrollRect tree = hangar.gameObject.AddComponent<ScrollRect>();
        hangar.gameObject.AddComponent<ScrollViewResetScript>().scrollView = tree;
        // This container's name is the same string as the LineContainerName each node gets in
        // UpgradeNode.
        SceneKit.Ui("Lines", hangar);
        GameObject line = SceneKit.Prefab("Line");
        line.AddComponent<Image>();
        // MgLevel1 is the root, priced 0 and sold on start. CannonLevel1 leads to CannonLevel2,
        // MgLevel2 to MgLevel3 and FreezeLevel1 to FreezeRange1, and the rest hang straight off
        // MgLevel1. Columns sit at x 0, 300 and 600.
        FirstUpgrade = UpgradeNode(hangar, "MgLevel1", 0, null, line, new Vector2(0, 0));
        SecondUpgrade = UpgradeNode(hangar, "CannonLevel1", 150, FirstUpgrade, line, new Vector2(300, 400));
        ThirdUpgrade = UpgradeNode(hangar, "CannonLevel2", 100, SecondUpgrade, line, new Vector2(600, 400));
        UIUpgradeButtonController mgLevel2 = UpgradeNode(hangar, "MgLevel2", 100, FirstUpgrade, line, new Vector2(300, 0));
        UpgradeNode(hangar, "MgLevel3", 200, mgLevel2, line, new Vector2(600, 0));
        UpgradeNode(hangar, "MgRange1", 80, FirstUpgrade, line, new Vector2(300, -200));
        UpgradeNode(hangar, "SniperLevel1", 200, FirstUpgrade, line, new Vector2(300, 200));
        UIUpgradeButtonController freeze = UpgradeNode(hangar, "FreezeLevel1", 150, FirstUpgrade, line, new Vector2(300, -400));
        UpgradeNode(hangar, "FreezeRange1", 100, freeze, line, new Vector2(600, -400));
        UpgradeNode(hangar, "MineDamage1", 100, FirstUpgrade, line, new Vector2(300, -600));
        UpgradeNode(hangar, "PortalTime1", 100, FirstUpgrade, line, new Vector2(300, -800));

        GameObject turretInfo = SceneKit.Ui("TurretInfo", hangar);
        TurretInfo = turretInfo.AddComponent<UITurretInfoController>();
        TurretInfo.Title = SceneKit.Text("Title", turretInfo.transform);
        TurretInfo.Description = SceneKit.Text("Description", turretInfo.transform);

        // The Purchased and Locked labels get fixed text, and the Buy button calls
        // BuyCurrentUpgrade.
        GameObject upgradeInfo = SceneKit.Ui("UpgradeInfo", hangar);
        UpgradeInfo = upgradeInfo.AddComponent<UIUpgradeInfoController>();
        UpgradeInfo.Title = SceneKit.Text("Title", upgradeInfo.transform);
        UpgradeInfo.Description = SceneKit.Text("Description", upgradeInfo.transform);
        UpgradeInfo.Price = SceneKit.Text("Price", upgradeInfo.transform);
        UpgradeInfo.Purchased = SceneKit.Text("Purchased", upgradeInfo.transform, "Purchased");
        UpgradeInfo.Locked = SceneKit.Text("Locked", upgradeInfo.transform, "Locked");
        UpgradeInfo.BuyButton = MenuButton("Buy", upgradeInfo.transform, UpgradeInfo.BuyCurrentUpgrade);

        // The turret tabs come before the hangar tutorial, whose Done button calls
        // CompleteTutorial.
        BuildTurretTabs(hangar);
        HangarTutorial = SceneKit.Ui("HangarTutorial", hangar).AddComponent<UIHangarTutorialController>();
        SceneKit.Text("Text", HangarTutorial.transform, "Spend your funds on upgrades to build stronger drones.");
        MenuButton("Done", HangarTutorial.transform, HangarTutorial.CompleteTutorial);
    }

    /// <summary>
    /// One toggle a turret: the arrow follows the one that is on, which shows its tree's tab and the
    /// turret's text. The tabs are hidden on start; opening the hangar turns the first toggle on.
    /// </summary>
    static void BuildTurretTabs(Transform hangar)
    {
        // Each index builds a toggle and a tab, stored at the same index in TurretTabs and
        // TreeTabs.
        string[] turrets = { "MG", "CANNON" };
        ToggleGroup group = SceneKit.Ui("TurretToggles", hangar).AddComponent<ToggleGroup>();
        UIArrowController arrow = SceneKit.Image("Arrow", hangar).gameObject.AddComponent<UIArrowController>();
        arrow.ToggleList = new List<Toggle>();
        TurretTabs = new Toggle[turrets.Length];
        TreeTabs = new GameObject[turrets.Length];
        for (int i = 0; i < turrets.Length; i++)
        {
            Toggle toggle = SceneKit.Ui(turrets[i] + "Turret", group.transform).AddComponent<Toggle>();
            // World positions: the MG toggle at (0, 700), the cannon toggle at (200, 700).
            toggle.transform.position = new Vector3(200 * i, 700, 0);
            toggle.group = group;
            // turret is declared inside the loop, so each lambda below captures that iteration's
            // controller.
            UIToggleController turret = toggle.gameObject.AddComponent<UIToggleController>();
            // The keys are TURRET_MG and TURRET_CANNON, with _INFO added for their descriptions.
            turret.Name = "TURRET_" + turrets[i];
            turret.Description = "TURRET_" + turrets[i] + "_INFO";
            GameObject tab = SceneKit.Image(turrets[i] + "Tab", hangar).gameObject;
            tab.AddComponent<UITreePanelOnStartDisabler>();
            // On a change the tab updates first, then the arrow, then the turret's selection, the
            // order the listeners are added.
            toggle.onValueChanged.AddListener(tab.AddComponent<UITreeTabPanelController>().ChangeState);
            toggle.onValueChanged.AddListener(value => arrow.UpdateToggles());
            toggle.onValueChanged.AddListener(value => turret.SetSelected());
            arrow.ToggleList.Add(toggle);
            TurretTabs[i] = toggle;
            TreeTabs[i] = tab;
        }
    }

    /// <summary>
    /// The shop, hidden until its button opens it: its back mask, the processing, success and fail
    /// messages, two dollar packs, no-ads and the restore button.
    /// </summary>
    static void BuildShop(Transform canvas)
    {
        // The mask and the shop both start inactive, and clicking the mask calls Shop.Hide.
        GameObject mask = Panel("ShopMask", canvas);
        mask.AddComponent<Image>();
        // Shop is set before Message and Pack run, since they put their objects under
        // Shop.transform.
        Shop = Panel("Shop", canvas).AddComponent<UIShopPanelController>();
        Shop.BackMask = mask.AddComponent<UIBackMaskController>();
        mask.AddComponent<Button>().onClick.AddListener(Shop.Hide);
        Shop.ProcessPanel = Message("Processing");
        // The spinner turns at 180, against the menu gear's 20.
        SceneKit.Image("Spinner", Shop.ProcessPanel.transform).gameObject.AddComponent<UIRotationTween>().Speed = 180;
        Shop.SuccessPanel = Message("Success");
        Shop.FailPanel = Message("Fail");
        // Each pack takes a product ID, price, caption and non-consumable flag; only no_ads is
        // non-consumable, and the one price goes to both platforms.
        SmallPack = Pack("dollars_1500", 0.99f, "1500 dollars", false);
        // The 3500 pack is not kept in a field.
        Pack("dollars_3500", 1.99f, "3500 dollars", false);
        NoAds = Pack("no_ads", 1.99f, "No ads", true);
        RestoreButton = MenuButton("Restore", Shop.transform, Shop.gameObject.AddComponent<UIRestoreStoreController>().Restore);
        MenuButton("Close", Shop.transform, Shop.Hide);
        ShopButton = MenuButton("Shop", MainScreen.transform, Shop.Show);
    }

    /// <summary>
    /// Panels made here start inactive, and their Hide clip ends in Deactivate.
    /// </summary>
    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = SceneKit.Ui(name, parent, false);
        SceneKit.Animate(panel, "Hide", "Deactivate");
        return panel;
    }

    static UIMessagePanelController Message(string name)
    {
        // Each message is a hidden panel inside the shop with a label and an Ok button that hides
        // it.
        UIMessagePanelController message = Panel(name, Shop.transform).AddComponent<UIMessagePanelController>();
        message.LabelText = SceneKit.Text("Label", message.transform);
        MenuButton("Ok", message.transform, message.Hide);
        return message;
    }

    static UIFundsButtonController Pack(string productId, float price, string caption, bool nonConsumable)
    {
        // Each pack's object is named by its product ID.
        UIFundsButtonController pack = SceneKit.Ui(productId, Shop.transform).AddComponent<UIFundsButtonController>();
        // Buy goes through MenuButton, so it also plays the click sound.
        pack.Button = MenuButton("Buy", pack.transform, pack.BuyFunds);
        pack.PurchaseText = SceneKit.Text("Caption", pack.transform);
        pack.PriceText = SceneKit.Text("Price", pack.transform);
        pack.ProductID = productId;
        pack.PriceAndroid = price;
        pack.PriceIOS = price;
        pack.Caption = caption;
        pack.IsNonConsumable = nonConsumable;
        return pack;
    }

    static UIUpgradeButtonController UpgradeNode(Transform hangar, string upgrade, int price, UIUpgradeButtonController parent, GameObject line, Vector2 position)
    {
        // The node's image is named by the upgrade, e.g. MgLevel1, and placed at the given
        // anchored position in the hangar.
        Image background = SceneKit.Image(upgrade, hangar);
        ((RectTransform)background.transform).anchoredPosition = position;
        UIUpgradeButtonController node = background.gameObject.AddComponent<UIUpgradeButtonController>();
        background.gameObject.AddComponent<Button>().onClick.AddListener(node.SetSelected);
        node.BgImage = background;
        node.IconImage = SceneKit.Image("Icon", background.transform);
        node.PriceLabel = SceneKit.Text("Price", background.transform);
        node.UpgradeType = upgrade;
        // The keys upper-case the upgrade: MgLevel1 gives UPGRADE_MGLEVEL1 and
        // UPGRADE_MGLEVEL1_INFO.
        node.Name = "UPGRADE_" + upgrade.ToUpper();
        node.Description = "UPGRADE_" + upgrade.ToUpper() + "_INFO";
        node.UpgradePrice = price;
        // Only a node without a parent is sold on start, which in this tree is MgLevel1.
        node.SoldOnStart = parent == null;
        node.ParentController = parent;
        // All nodes share one line prefab and the container name Lines.
        node.LinePrefab = line;
        node.LineContainerName = "Lines";
        node.NormalColor = Color.white;
        node.DisabledColor = new Color(0.5f, 0.5f, 0.5f);
        node.SelectedColor = new Color(1f, 0.85f, 0f);
        node.NormalTextColor = Color.white;
        node.DisabledTextColor = new Color(0.5f, 0.5f, 0.5f);
        node.SoldTextColor = new Color(0f, 1f, 0f);
        return node;
    }
}
