/*
 * Runs a scripted playthrough of the game and prints what it sees along the way. Main registers
 * four scene builders and loads the first scene through Host. It then moves on by tapping UI
 * objects with Host.Tap and advancing frames with Host.Frames or Wait, reading state from the
 * scene classes and the static managers. Wait throws when its condition is not met within its
 * frame budget, so a stage that stalls ends the run with an exception. The exit code is 0 only
 * when Host.ErrorCount is zero.
 */
using System;
using Magenta;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the game from its first scene through the map into Level_01, follows its
/// tutorial, builds two drones and plays until the level ends, then back to the map, printing what
/// happens.
/// </summary>
public static class Program
{
    public static void Main()
    {
        FirstScene.Register();
        LoaderScene.Register();
        MainScene.Register();
        LevelScene.Register();

        Print("Start: loading the first scene");
        Host.LoadScene(FirstScene.Name);
        // MenuReady holds only once MainScene.Menu exists, the loader canvas is inactive and no
        // object named BlackPanel is found, so this waits until loading and any overlay have
        // cleared.
        Wait(MenuReady, 600, "the main menu");
        Print("Main: main screen shown " + MainScene.MainScreen.activeInHierarchy + ", funds " + MainScene.Funds.text
            + ", hangar upgrade MgLevel1 " + ProgressManager.GetUpgrade("MgLevel1"));

        Host.Tap(MainScene.PlayButton.gameObject);
        // MenuReady is checked again so the map is read only after any overlay is gone, not just
        // once the map screen is active.
        Wait(() => MainScene.MapScreen.activeInHierarchy && MenuReady(), 120, "the map screen");
        PrintMap();

        Host.Tap(MainScene.LevelButton.gameObject);
        // Ten frames give the tapped level button time to open the briefing before its texts and
        // toggles are read.
        Host.Frames(10);
        UILevelDescriptionController briefing = MainScene.Description;
        Print("Briefing shown " + briefing.gameObject.activeInHierarchy + ": " + briefing.LevelTitle.text + " - " + briefing.Description.text + "; caps MG " + Caps(briefing.MgLevelsLine)
            + " Cannon " + Caps(briefing.CannonLevelsLine) + " Sniper " + Caps(briefing.SniperLevelsLine) + " Freeze " + Caps(briefing.FreezeLevelsLine));

        Host.Tap(MainScene.LaunchButton.gameObject);
        Print("Launched; allowed upgrades: " + string.Join(", ", GameProcessManager.AllowedUpgrades));
        // A non-empty tip is what shows that the loader scene has been built and filled in.
        Wait(() => LoaderScene.TipText != null && LoaderScene.TipText.text != "", 300, "the loader scene");
        Print("Loader scene tip: " + LoaderScene.TipText.text);
        // The level counts as ready only when LevelScene.GameState has been set and the first
        // scene's loader canvas has been switched off.
        Wait(() => LevelScene.GameState != null && !FirstScene.LoaderCanvas.activeSelf, 600, "Level_01");
        Print("Level_01: money " + GameProcessManager.Money + ", lives " + GameProcessManager.Lifes + ", " + LevelScene.WavesText.text);

        // On a first start the level's tutorial shows its steps, and lets only their actions through.
        TutorialStepController[] steps = LevelScene.TutorialSteps;
        // The tutorial advances only when the build is actually made, so each step is awaited
        // before acting on it.
        Wait(() => steps[0].gameObject.activeSelf, 600, "the tutorial's first step");
        Print("Tutorial step " + steps[0].name + " shown, time scale " + Time.timeScale);
        BuildMachineGun(LevelScene.SimpleTile);
        Wait(() => steps[1].gameObject.activeSelf, 600, "the tutorial's second step");
        Print("Tutorial step " + steps[1].name + " shown, time scale " + Time.timeScale);
        // The tile now holds a drone, so tapping it is expected to open the upgrade cloud that is
        // read next.
        Host.Tap(LevelScene.SimpleTile.gameObject);
        Host.Frames(2);
        UIUpgradeCloudController upgrade = LevelScene.UpgradeCloud;
        Print("Upgrade cloud shown " + upgrade.gameObject.activeInHierarchy + ": upgrade " + upgrade.UpgradeButtonText.text
            + (upgrade.UpgradeButton.interactable ? " (enabled)" : " (disabled)") + ", sell $" + upgrade.SellButtonText.text);
        Host.Tap(upgrade.SellButton.gameObject);
        Host.Frames(2);
        // Reads TutorialCompleted with a default of 0, so 0 means the tutorial did not save its
        // completion.
        Print("Sold: money " + GameProcessManager.Money + ", tile free " + (LevelScene.SimpleTile.Tower == null) + ", tutorial over "
            + !TutorialController.IsActive + ", saved " + PlayerPrefs.GetInt("TutorialCompleted", 0) + ", time scale " + Time.timeScale);
        // Selling emptied the tile, so the same tile is built on again.
        BuildMachineGun(LevelScene.SimpleTile);

        // Stops as soon as money reaches 60, or earlier if the win or lose panel appears.
        PlayLevel(() => GameProcessManager.Money >= 60);
        BuildMachineGun(GameObject.Find("Tile_4_2").GetComponent<TileController>());
        // With a condition that never holds, this returns only when a win or lose panel is shown.
        // If 10000 frames pass first, Wait throws.
        PlayLevel(() => false);
        Print("Level over: " + (LevelScene.WinPanel.gameObject.activeSelf ? "won" : "lost") + ", money " + GameProcessManager.Money
            + ", lives " + GameProcessManager.Lifes + ", waves " + ScenarioController.FinishedWaves + "/" + LevelScene.Scenario.Waves.Count
            + ", stars " + ProgressManager.GetLevelScore(LevelScene.Name) + ", reward " + LevelScene.WinPanel.TotalText.text
            + ", funds " + ProgressManager.GetFunds() + ", saved state " + ProgressManager.GetLevelState(LevelScene.Name));

        Host.Tap(LevelScene.WinPanel.OkButton.gameObject);
        // The budget here is larger than for the earlier waits because returning to the map
        // involves leaving the level scene and loading the menu again.
        Wait(() => MainScene.MapScreen != null && MainScene.MapScreen.activeInHierarchy && MenuReady(), 900, "the map after the level");
        PrintMap();
        Print("Done, errors logged: " + Host.ErrorCount);
        // Any error logged during the run gives exit code 1.
        Environment.ExitCode = Host.ErrorCount == 0 ? 0 : 1;
    }

    /// <summary>
    /// Taps the tile and the build cloud's machine gun, printing the cloud's offers and the drone.
    /// </summary>
    static void BuildMachineGun(TileController tile)
    {
        Host.Tap(tile.gameObject);
        Host.Frames(2);
        UISimpleTowerCloudController cloud = LevelScene.SimpleCloud;
        Print("Build cloud shown " + cloud.gameObject.activeInHierarchy + ": MG " + Offer(cloud.MachineGunButton, cloud.MachinegunPriceText)
            + ", Cannon " + Offer(cloud.CannonButton, cloud.CannonPriceText) + ", Sniper " + Offer(cloud.SniperButton, cloud.SniperPriceText)
            + ", Freeze " + Offer(cloud.FreezeButton, cloud.FreezePriceText));
        Host.Tap(cloud.MachineGunButton.gameObject);
        Host.Frames(2);
        TowerBaseController drone = tile.Tower;
        Print("Placed " + (drone != null ? drone.DronName + " (" + drone.LevelName + ")" : "nothing") + " on " + tile.name
            + ", money " + GameProcessManager.Money + ", build cloud shown " + cloud.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Runs the level until it is over or the condition holds, printing each change of the waves,
    /// money and lives.
    /// </summary>
    static void PlayLevel(Func<bool> until)
    {
        // Starts as null while every now string is non-null, so the first sample is always
        // printed.
        string last = null;
        // Times are printed relative to this call, in seconds of Time.time.
        float start = Time.time;
        Wait(() =>
        {
            string now = LevelScene.WavesText.text + ", money " + GameProcessManager.Money + ", lives " + GameProcessManager.Lifes;
            // Only changes are printed, so a quiet stretch of many frames produces no output.
            if (now != last)
            {
                last = now;
                Print(string.Format("  t={0:0.0}s {1}", Time.time - start, now));
            }
            // Checked once per frame, and the caller's condition is evaluated first.
            return until() || LevelScene.WinPanel.gameObject.activeSelf || LevelScene.LosePanel.gameObject.activeSelf;
        }, 10000, "the end of the level");
    }

    static void Wait(Func<bool> condition, int maxFrames, string what)
    {
        // RunUntil returns false when the condition is still false after maxFrames frames.
        if (!Host.RunUntil(condition, maxFrames))
        {
            throw new InvalidOperationException("The run did not reach " + what + " within " + maxFrames + " frames.");
        }
    }

    static bool MenuReady()
    {
        return MainScene.Menu != null && !FirstScene.LoaderCanvas.activeSelf && GameObject.Find("BlackPanel") == null;
    }

    static void PrintMap()
    {
        UILevelButtonController level = MainScene.LevelButton;
        int stars = 0;
        foreach (Image star in level.Stars)
        {
            // Only active star images count. For example, two of three active prints "stars shown
            // 2/3".
            stars += star.gameObject.activeSelf ? 1 : 0;
        }
        Print("Map shown " + MainScene.MapScreen.activeInHierarchy + ": " + level.LevelName + " " + level.State + ", stars shown "
            + stars + "/" + level.Stars.Length + ", button enabled " + level.GetComponent<Button>().interactable + "; "
            + MainScene.SecondLevelButton.LevelName + " " + MainScene.SecondLevelButton.State + "; funds " + MainScene.Funds.text);
    }

    static string Caps(UIMapTowerLevelsController line)
    {
        string caps = "";
        foreach (Toggle toggle in line.Toggles)
        {
            // One character per toggle, in order. For example, three toggles with the first two on
            // give "##-".
            caps += toggle.isOn ? "#" : "-";
        }
        return caps;
    }

    static string Offer(Button button, Text price)
    {
        // An empty price text is read as a locked offer. For example, price "20" on an
        // interactable button gives "$20 (enabled)".
        return (price.text == "" ? "locked" : "$" + price.text) + (button.interactable ? " (enabled)" : " (disabled)");
    }

    static void Print(string line)
    {
        Console.WriteLine(line);
    }
}
