using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loader scene that SceneLoader passes through on the way to a level: one random tip.
/// </summary>
public static class LoaderScene
{
    public const string Name = "LevelLoader";

    public static Text TipText;

    public static void Register()
    {
        Host.RegisterScene(Name, Build);
    }

    static void Build()
    {
        GameObject canvas = SceneKit.Ui("LoadingCanvas", null);
        canvas.AddComponent<Canvas>();
        TipText = SceneKit.Text("Tip", canvas.transform);
        LoadingSceneController loading = canvas.AddComponent<LoadingSceneController>();
        loading.Tips = new[] { "TIP_1", "TIP_2", "TIP_3" };
        loading.TipText = TipText;
    }
}
