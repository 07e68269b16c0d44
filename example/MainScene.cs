using System.Collections.Generic;
using Magenta;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Main" menu: main, map and hangar screens, the Level_01 map node with its briefing panel,
/// the funds label and the hangar's first two upgrade nodes.
/// </summary>
public static class MainScene
{
    public const string Name = "Main";

    public static UIMenuController Menu;
    public static GameObject MainScreen, MapScreen, HangarScreen;
    public static Button PlayButton, HangarButton, LaunchButton;
    public static UILevelButtonController LevelButton;
    public static UILevelDescriptionController Description;
    public static UIUpgradeButtonController FirstUpgrade, SecondUpgrade;
    public static UIUpgradeInfoController UpgradeInfo;
    public static Text Funds;

    public static void Register()
    {
        Host.RegisterScene(Name, Build);
    }

    static void Build()
    {
        Transform canvas = SceneKit.Ui("MenuCanvas", null).transform;
        canvas.gameObject.AddComponent<Canvas>();
        MainScreen = SceneKit.Ui("MainScreen", canvas);
        MapScreen = SceneKit.Ui("MapScreen", canvas);
        HangarScreen = SceneKit.Ui("HangarScreen", canvas);
        PlayButton = SceneKit.Button("Play", MainScreen.transform, () => Menu.SwitchToScreen("MapScreen"));
        HangarButton = SceneKit.Button("Hangar", MainScreen.transform, () => Menu.SwitchToScreen("HangarScreen"));
        SceneKit.Button("Back", MapScreen.transform, () => Menu.SwitchToScreen("MainScreen"));
        SceneKit.Button("Back", HangarScreen.transform, () => Menu.SwitchToScreen("MainScreen"));
        Image gear = SceneKit.Image("Gear", canvas);
        Funds = SceneKit.Text("Funds", canvas);
        Funds.gameObject.AddComponent<UIFundsController>();

        GameObject mask = SceneKit.Ui("BackMask", canvas, false);
        SceneKit.Animate(mask, "Hide", "Deactivate");
        mask.AddComponent<Image>();
        UIBackMaskController backMask = mask.AddComponent<UIBackMaskController>();
        mask.AddComponent<Button>().onClick.AddListener(() => Description.Hide());
        BuildDescription(canvas, backMask);
        BuildLevelButton(MapScreen.transform);
        BuildHangar(HangarScreen.transform);

        Image blackPanel = SceneKit.Image("BlackPanel", canvas);
        blackPanel.gameObject.SetActive(false);
        // Made last, so the screens' own scripts start before it hides the other screens.
        Menu = canvas.gameObject.AddComponent<UIMenuController>();
        SceneKit.Set(Menu, "_screens", new List<GameObject> { MainScreen, MapScreen, HangarScreen });
        SceneKit.Set(Menu, "_mainScreen", MainScreen);
        SceneKit.Set(Menu, "_mapScreen", MapScreen);
        SceneKit.Set(Menu, "_hangarScreen", HangarScreen);
        SceneKit.Set(Menu, "_blackPanel", blackPanel);
        SceneKit.Set(Menu, "_gears", new[] { gear.gameObject });
    }

    static void BuildDescription(Transform canvas, UIBackMaskController backMask)
    {
        // Active at load so the map node's Awake finds it; hidden on start.
        GameObject panel = SceneKit.Ui("LevelDecriptionPanel", canvas);
        SceneKit.Animate(panel, "Hide", "Deactivate");
        Description = panel.AddComponent<UILevelDescriptionController>();
        panel.AddComponent<UIScreenOnStartDisabler>();
        Description.LevelTitle = SceneKit.Text("Title", panel.transform);
        Description.Description = SceneKit.Text("Description", panel.transform);
        Description.LevelImage = SceneKit.Image("Image", panel.transform);
        Description.BackMask = backMask;
        Description.MgLevelsLine = LevelsLine("MgLevels", panel.transform);
        Description.CannonLevelsLine = LevelsLine("CannonLevels", panel.transform);
        Description.SniperLevelsLine = LevelsLine("SniperLevels", panel.transform);
        Description.FreezeLevelsLine = LevelsLine("FreezeLevels", panel.transform);
        Description.MgTowerUpgradeContainer = Containers("MgLevel");
        Description.CannonTowerUpgradeContainer = Containers("CannonLevel");
        Description.SniperTowerUpgradeContainer = Containers("SniperLevel");
        Description.FreezeTowerUpgradeContainer = Containers("FreezeLevel");
        LaunchButton = SceneKit.Button("Launch", panel.transform, Description.LaunchLevel);
        SceneKit.Button("Close", panel.transform, Description.Hide);
    }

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
            containers[i] = new TowerUpgradeContainer { UpgradeNumber = i + 1, UpgradeName = upgradePrefix + (i + 1) };
        }
        return containers;
    }

    static void BuildLevelButton(Transform map)
    {
        GameObject node = SceneKit.Ui(LevelScene.Name, map);
        SceneKit.Animate(node, "Opening", "SetOpened");
        Image image = node.AddComponent<Image>();
        Button button = node.AddComponent<Button>();
        LevelButton = node.AddComponent<UILevelButtonController>();
        button.onClick.AddListener(LevelButton.SelectLevel);
        LevelButton.ImageObject = image;
        LevelButton.TitleObject = SceneKit.Text("Title", node.transform, "1");
        LevelButton.LevelName = LevelScene.Name;
        LevelButton.LevelTitle = "LEVEL_01";
        LevelButton.OpenedOnStart = true;
        LevelButton.MgLevel = 2;
        LevelButton.CannonLevel = 1;
        LevelButton.SniperLevel = 1;
        LevelButton.FreezeLevel = 1;
        LevelButton.OneStarColor = new Color(0.8f, 0.5f, 0.2f);
        LevelButton.TwoStarsColor = new Color(0.75f, 0.75f, 0.75f);
        LevelButton.ThreeStarsColor = new Color(1f, 0.85f, 0f);
        LevelButton.StarsLayout = SceneKit.Ui("Stars", node.transform).AddComponent<HorizontalLayoutGroup>();
        LevelButton.Stars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            LevelButton.Stars[i] = SceneKit.Image("Star" + (i + 1), LevelButton.StarsLayout.transform);
        }
    }

    static void BuildHangar(Transform hangar)
    {
        SceneKit.Ui("Lines", hangar);
        GameObject line = SceneKit.Prefab("Line");
        line.AddComponent<Image>();
        FirstUpgrade = UpgradeNode(hangar, "MgLevel1", 0, null, line, new Vector2(0, 0));
        SecondUpgrade = UpgradeNode(hangar, "CannonLevel1", 150, FirstUpgrade, line, new Vector2(300, 400));

        GameObject turretInfo = SceneKit.Ui("TurretInfo", hangar);
        UITurretInfoController turret = turretInfo.AddComponent<UITurretInfoController>();
        turret.Title = SceneKit.Text("Title", turretInfo.transform);
        turret.Description = SceneKit.Text("Description", turretInfo.transform);

        GameObject upgradeInfo = SceneKit.Ui("UpgradeInfo", hangar);
        UpgradeInfo = upgradeInfo.AddComponent<UIUpgradeInfoController>();
        UpgradeInfo.Title = SceneKit.Text("Title", upgradeInfo.transform);
        UpgradeInfo.Description = SceneKit.Text("Description", upgradeInfo.transform);
        UpgradeInfo.Price = SceneKit.Text("Price", upgradeInfo.transform);
        UpgradeInfo.Purchased = SceneKit.Text("Purchased", upgradeInfo.transform, "Purchased");
        UpgradeInfo.Locked = SceneKit.Text("Locked", upgradeInfo.transform, "Locked");
        UpgradeInfo.BuyButton = SceneKit.Button("Buy", upgradeInfo.transform, UpgradeInfo.BuyCurrentUpgrade);
    }

    static UIUpgradeButtonController UpgradeNode(Transform hangar, string upgrade, int price, UIUpgradeButtonController parent, GameObject line, Vector2 position)
    {
        Image background = SceneKit.Image(upgrade, hangar);
        ((RectTransform)background.transform).anchoredPosition = position;
        UIUpgradeButtonController node = background.gameObject.AddComponent<UIUpgradeButtonController>();
        background.gameObject.AddComponent<Button>().onClick.AddListener(node.SetSelected);
        node.BgImage = background;
        node.IconImage = SceneKit.Image("Icon", background.transform);
        node.PriceLabel = SceneKit.Text("Price", background.transform);
        node.UpgradeType = upgrade;
        node.Name = upgrade;
        node.Description = upgrade;
        node.UpgradePrice = price;
        node.SoldOnStart = parent == null;
        node.ParentController = parent;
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
