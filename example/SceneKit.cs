using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Makes the objects and UI widgets that the scene builders wire, as the editor would.
/// </summary>
public static class SceneKit
{
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent, false);
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    public static GameObject Make(string name, Transform parent, Vector3 position)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.transform.position = position;
        return gameObject;
    }

    /// <summary>
    /// A prefab kept in the scene inactive until a pool or a script instantiates it.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        return Make(name, null, false);
    }

    public static GameObject Ui(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = Make(name, parent, active);
        gameObject.AddComponent<RectTransform>();
        return gameObject;
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Image Image(string name, Transform parent)
    {
        return Ui(name, parent).AddComponent<Image>();
    }

    public static Button Button(string name, Transform parent, UnityAction onClick)
    {
        Button button = Image(name, parent).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// An animator whose clips call methods when they end, given as trigger, method pairs.
    /// </summary>
    public static Animator Animate(GameObject target, params string[] triggersAndMethods)
    {
        Animator animator = target.AddComponent<Animator>();
        for (int i = 0; i + 1 < triggersAndMethods.Length; i += 2)
        {
            animator.AddClipEvent(triggersAndMethods[i], triggersAndMethods[i + 1]);
        }
        return animator;
    }

    /// <summary>
    /// Sets a private serialised field, as the inspector does.
    /// </summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
