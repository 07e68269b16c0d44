/*
 * Builds the start scene when Host runs the builder registered under Name. It makes a scene loader
 * with its own canvas and fade image, and an app object holding the store, one audio source, the
 * audio manager and the click sound. It also makes an ads object with three network services, and
 * a game object whose Apploader is given the menu scene's name. Build fills the static fields, so
 * they stay null until the scene is built and refer to the newest objects after each build.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first scene: the scene loader with its fade canvas, the app's services (store, ads, sound)
/// and the Apploader that opens the menu.
/// </summary>
public static class FirstScene
{
    public const string Name = "Start";

    public static SceneLoader Loader;
    public static GameObject LoaderCanvas;
    public static AdsInitializer Ads;

    public static void Register()
    {
        Host.RegisterScene(Name, Build);
    }

    static void Build()
    {
        Loader = SceneKit.Make("SceneLoader").AddComponent<SceneLoader>();
        LoaderCanvas = SceneKit.Ui("LoaderCanvas", Loader.transform);
        LoaderCanvas.AddComponent<Canvas>();
        // The private fields are named by strings, which the compiler does not check against
        // SceneLoader. The loader is given the loader scene's registered name.
        SceneKit.Set(Loader, "_levelLoaderName", LoaderScene.Name);
        SceneKit.Set(Loader, "_transitionTime", 0.1f);
        SceneKit.Set(Loader, "_loaderCanvas", LoaderCanvas);
        SceneKit.Set(Loader, "_loaderSprite", SceneKit.Ui("Fade", LoaderCanvas.transform).AddComponent<RawImage>());

        // StoreInitializer keeps this object across scenes, and the sound managers with it.
        GameObject app = SceneKit.Make("App");
        app.AddComponent<StoreInitializer>();
        AudioSource source = app.AddComponent<AudioSource>();
        AudioManager audioManager = app.AddComponent<AudioManager>();
        // The one source serves both as the global source and as the only entry in sources.
        audioManager.globalAudioSource = source;
        audioManager.sources = new[] { source };
        app.AddComponent<SoundsController>().ButtonsClickSound = new AudioClip { name = "Click" };

        Ads = SceneKit.Make("Ads").AddComponent<AdsInitializer>();
        UnityAdsService unityAds = SceneKit.Make("UnityAds", Ads.transform).AddComponent<UnityAdsService>();
        SceneKit.Set(unityAds, "_androidKey", "0000000");
        SceneKit.Set(unityAds, "_testMode", true);
        // The list holds the three network services in this order, each on its own child of the
        // ads object.
        SceneKit.Set(Ads, "_networks", new List<AdsNetworkService>
        {
            unityAds,
            SceneKit.Make("AppLovin", Ads.transform).AddComponent<ApplovinAdsService>(),
            SceneKit.Make("Chartboost", Ads.transform).AddComponent<ChartboostAdsService>()
        });

        GameObject game = SceneKit.Make("Game");
        game.AddComponent<GameStartController>();
        game.AddComponent<FPSController>();
        SceneKit.Set(game.AddComponent<Apploader>(), "_scenesToLoad", new[] { MainScene.Name });
    }
}
