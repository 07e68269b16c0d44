// The host's side of the engine stand-in (not engine API, not the real engine): what the example
// program and the tests use to build scenes, drive frames and touch the screen.
using System;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Drives the engine stand-in: scene builders, frames, screen, touches and taps.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Set by Application.Quit; Frames and RunUntil stop once it is set.
        /// </summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// How many errors were logged (Debug.LogError, exceptions thrown by scripts).
        /// </summary>
        public static int ErrorCount { get; internal set; }

        /// <summary>
        /// The last address given to Application.OpenURL.
        /// </summary>
        public static string LastUrl { get; internal set; }

        /// <summary>
        /// Destroys every object (OnDisable / OnDestroy are sent, as when quitting) and clears scene
        /// registrations, time, touches, screen, quit flag, error count and pending events.
        /// PlayerPrefs are kept.
        /// </summary>
        public static void Reset()
        {
            Runtime.Reset();
            Coroutine.Reset();
            Animator.Reset();
            Collider2D.Reset();
            SceneManager.Reset();
            Time.Reset();
            Screen.Reset();
            Input._touches = new Touch[0];
            Application.targetFrameRate = -1;
            QuitRequested = false;
            ErrorCount = 0;
            LastUrl = null;
        }

        public static void RegisterScene(string name, Action build)
        {
            SceneManager._scenes[name] = build;
        }

        /// <summary>
        /// Loads a registered scene at once as Single: every object not kept by DontDestroyOnLoad
        /// is destroyed, then the scene is built (Awake / OnEnable after the builder returns).
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!SceneManager._scenes.ContainsKey(name))
            {
                throw new ArgumentException("No scene registered as " + name);
            }
            SceneManager.Load(name, LoadSceneMode.Single);
        }

        public static void Frames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
            {
                Runtime.Frame(deltaTime);
            }
        }

        /// <summary>
        /// Advances frames until the condition holds (checked after each frame) or maxFrames ran.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < maxFrames && !QuitRequested; i++)
            {
                Runtime.Frame(deltaTime);
                if (condition())
                {
                    return true;
                }
            }
            return condition();
        }

        public static void SetScreen(int width, int height, float dpi)
        {
            Screen.width = width;
            Screen.height = height;
            Screen.dpi = dpi;
        }

        /// <summary>
        /// The touches Input reports from now on, until changed.
        /// </summary>
        public static void SetTouches(params Touch[] touches)
        {
            Input._touches = (Touch[])touches.Clone();
        }

        /// <summary>
        /// A finger on the object: first a pointer-down for the enabled event triggers (the press on
        /// the screen), then an interactable Button clicks, a Toggle flips, otherwise the object's
        /// enabled scripts get OnMouseDown, OnMouseUp and OnMouseUpAsButton.
        /// </summary>
        public static void Tap(GameObject target)
        {
            if (target == null || !target.activeInHierarchy)
            {
                Debug.LogWarning("Tap on a missing or inactive object is ignored: " + (target == null ? "null" : target.name));
                return;
            }
            try
            {
                EventTrigger.PointerDown();
                Button button = target.GetComponent<Button>();
                Toggle toggle = target.GetComponent<Toggle>();
                if (button != null)
                {
                    if (button.isActiveAndEnabled && button.interactable)
                    {
                        button.onClick.Invoke();
                    }
                }
                else if (toggle != null)
                {
                    if (toggle.isActiveAndEnabled && toggle.interactable)
                    {
                        toggle.isOn = !toggle.isOn;
                    }
                }
                else
                {
                    foreach (string message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
                    {
                        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
                        {
                            if (behaviour.isActiveAndEnabled)
                            {
                                Messages.Call(behaviour, message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Messages.LogException(e);
            }
        }
    }
}
