// Stand-in of the AppLovin SDK (not the real thing): sends events to the listener a frame later.
using System.Collections;
using UnityEngine;

/// <summary>
/// Hidden object kept across scenes that sends event strings to the listener object on the next frame.
/// </summary>
internal class AppLovinRunner : MonoBehaviour
{
    private static AppLovinRunner _instance;

    public static void NextFrame(string listenerName, params string[] events)
    {
        if (_instance == null)
        {
            GameObject runnerObject = new GameObject("AppLovin");
            DontDestroyOnLoad(runnerObject);
            _instance = runnerObject.AddComponent<AppLovinRunner>();
        }
        _instance.StartCoroutine(SendNextFrame(listenerName, events));
    }

    private static IEnumerator SendNextFrame(string listenerName, string[] events)
    {
        yield return null;
        GameObject listener = string.IsNullOrEmpty(listenerName) ? null : GameObject.Find(listenerName);
        if (listener == null)
        {
            yield break;
        }
        foreach (string text in events)
        {
            listener.SendMessage("onAppLovinEventReceived", text);
        }
    }
}
