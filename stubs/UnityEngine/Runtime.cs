// Stand-in of the Unity engine (not the real engine): the object registry and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every object in creation order, brings scripts' states in line with their objects'
    /// (Awake, OnEnable, OnDisable), destroys objects and runs the frame loop.
    /// </summary>
    internal static class Runtime
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<GameObject> _held = new List<GameObject>();
        private static readonly List<(Object target, double due)> _pendingDestroy = new List<(Object, double)>();
        private static readonly List<(MonoBehaviour owner, string method, double due)> _invokes = new List<(MonoBehaviour, string, double)>();
        private static long _nextId;
        private static int _hold;
        private static double _fixedTime;

        internal static void Register(GameObject gameObject)
        {
            gameObject._id = ++_nextId;
            _objects.Add(gameObject);
            if (_hold > 0)
            {
                Hold(gameObject);
            }
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            _behaviours.Add(behaviour);
        }

        /// <summary>
        /// Holds Awake / OnEnable back until the matching Release (scene builds, Instantiate).
        /// </summary>
        internal static void Hold()
        {
            _hold++;
        }

        internal static void Release()
        {
            if (--_hold > 0)
            {
                return;
            }
            GameObject[] held = _held.ToArray();
            _held.Clear();
            Array.Sort(held, (a, b) => a._id.CompareTo(b._id));
            foreach (GameObject gameObject in held)
            {
                gameObject._held = false;
                Sync(gameObject);
            }
        }

        internal static void Build(Action build)
        {
            Hold();
            try
            {
                build();
            }
            finally
            {
                Release();
            }
        }

        internal static void Refresh(MonoBehaviour behaviour)
        {
            if (_hold > 0)
            {
                Hold(behaviour.gameObject);
            }
            else
            {
                SyncBehaviour(behaviour);
            }
        }

        /// <summary>
        /// Brings the scripts of an object and its children in line with their active state.
        /// </summary>
        internal static void SyncTree(GameObject gameObject)
        {
            if (_hold == 0)
            {
                Sync(gameObject);
            }
            else
            {
                Hold(gameObject);
            }
            Transform transform = gameObject.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                SyncTree(transform.GetChild(i).gameObject);
            }
        }

        private static void Hold(GameObject gameObject)
        {
            if (!gameObject._held)
            {
                gameObject._held = true;
                _held.Add(gameObject);
            }
        }

        private static void Sync(GameObject gameObject)
        {
            if (gameObject._destroyed || gameObject._dying)
            {
                return;
            }
            foreach (Component component in gameObject._components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    SyncBehaviour(behaviour);
                }
            }
        }

        private static void SyncBehaviour(MonoBehaviour behaviour)
        {
            GameObject gameObject = behaviour.gameObject;
            if (behaviour._destroyed || gameObject._dying)
            {
                return;
            }
            if (!gameObject.activeInHierarchy)
            {
                Coroutine.StopAll(behaviour);
                Disable(behaviour);
                return;
            }
            if (!behaviour._awoken)
            {
                behaviour._awoken = true;
                Messages.Call(behaviour, "Awake");
            }
            if (!behaviour.enabled || !gameObject.activeInHierarchy)
            {
                Disable(behaviour);
            }
            else if (!behaviour._enabledState)
            {
                behaviour._enabledState = true;
                Messages.Call(behaviour, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour._enabledState)
            {
                behaviour._enabledState = false;
                Messages.Call(behaviour, "OnDisable");
            }
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject gameObject in _objects)
            {
                // Each name is compared whole, so the first active match in creation order is
                // returned. Unity's GameObject.Find also reads a name containing '/' as a path
                // down the hierarchy. Here such a name only matches an object whose own name
                // contains the slash.
                if (gameObject.name == name && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target != null)
            {
                _pendingDestroy.Add((target, Time._time + delay));
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? (target as Component)?.gameObject;
            if (gameObject == null)
            {
                return;
            }
            if (gameObject.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            gameObject._dontDestroyOnLoad = true;
        }

        /// <summary>
        /// Destroys at once, with OnDisable and OnDestroy (a Single scene load, Reset).
        /// </summary>
        internal static void DestroyNow(Object target)
        {
            if (target is GameObject gameObject)
            {
                DestroyTree(gameObject);
            }
            else if (target is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (target is Component component)
            {
                DestroyComponent(component);
            }
            else if ((object)target != null)
            {
                target._destroyed = true;
            }
        }

        private static void DestroyTree(GameObject root)
        {
            if (root._destroyed || root._dying)
            {
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            Collect(root, tree, behaviours);
            Teardown(behaviours);
            foreach (GameObject gameObject in tree)
            {
                gameObject._destroyed = true;
                gameObject._components.ForEach(component => component._destroyed = true);
            }
            root.transform.Detach();
        }

        private static void DestroyComponent(Component component)
        {
            if (!component._destroyed)
            {
                if (component is MonoBehaviour behaviour)
                {
                    Teardown(new List<MonoBehaviour> { behaviour });
                }
                component._destroyed = true;
                component.gameObject._components.Remove(component);
            }
        }

        private static void Collect(GameObject gameObject, List<GameObject> tree, List<MonoBehaviour> behaviours)
        {
            gameObject._dying = true;
            tree.Add(gameObject);
            foreach (Component component in gameObject._components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviours.Add(behaviour);
                }
            }
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Collect(gameObject.transform.GetChild(i).gameObject, tree, behaviours);
            }
        }

        /// <summary>
        /// OnDisable for all that are enabled, then OnDestroy for all that had Awake.
        /// </summary>
        private static void Teardown(List<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Coroutine.StopAll(behaviour);
                Disable(behaviour);
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour._awoken)
                {
                    Messages.Call(behaviour, "OnDestroy");
                }
            }
        }

        /// <summary>
        /// Destroys every root object not kept by DontDestroyOnLoad (a Single scene load).
        /// </summary>
        internal static void UnloadScene()
        {
            foreach (GameObject gameObject in _objects.ToArray())
            {
                if (!gameObject._destroyed && gameObject.transform.parent == null && !gameObject._dontDestroyOnLoad)
                {
                    DestroyTree(gameObject);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            _invokes.Add((owner, method, Time._time + delay));
        }

        /// <summary>
        /// One frame of dt seconds of unscaled time.
        /// </summary>
        internal static void Frame(float deltaTime)
        {
            FlushDestroyed();
            Time.BeginFrame(deltaTime);
            for (int i = 0; i < _behaviours.Count; i++)
            {
                MonoBehaviour behaviour = _behaviours[i];
                if (!behaviour._started && behaviour._enabledState && !behaviour._destroyed)
                {
                    behaviour._started = true;
                    if (Messages.Call(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            _fixedTime += Time.deltaTime;
            while (Time.fixedDeltaTime > 0f && _fixedTime >= Time.fixedDeltaTime - 1e-5)
            {
                _fixedTime -= Time.fixedDeltaTime;
                Time.BeginFixedStep();
                CallAll("FixedUpdate");
                Collider2D.Step();
                Time.EndFixedStep();
            }
            CallAll("Update");
            FireInvokes();
            Coroutine.StepAll();
            Animator.DeliverEvents();
            SceneManager.Step();
            CallAll("LateUpdate");
            FlushDestroyed();
        }

        private static void CallAll(string message)
        {
            for (int i = 0; i < _behaviours.Count; i++)
            {
                MonoBehaviour behaviour = _behaviours[i];
                if (behaviour._started && behaviour._enabledState && !behaviour._destroyed)
                {
                    var method = Messages.Find(behaviour.GetType(), message, 0);
                    if (method != null)
                    {
                        Messages.Invoke(behaviour, method, null);
                    }
                }
            }
        }

        private static void FireInvokes()
        {
            for (int i = 0; i < _invokes.Count;)
            {
                var entry = _invokes[i];
                if (entry.owner._destroyed || Time._time >= entry.due)
                {
                    _invokes.RemoveAt(i);
                    if (!entry.owner._destroyed)
                    {
                        var method = Messages.Find(entry.owner.GetType(), entry.method, 0);
                        if (method == null)
                        {
                            Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.method + " couldn't be called.");
                        }
                        else
                        {
                            Messages.Invoke(entry.owner, method, null);
                        }
                    }
                }
                else
                {
                    i++;
                }
            }
        }

        private static void FlushDestroyed()
        {
            for (int i = 0; i < _pendingDestroy.Count;)
            {
                var entry = _pendingDestroy[i];
                if (Time._time >= entry.due)
                {
                    _pendingDestroy.RemoveAt(i);
                    DestroyNow(entry.target);
                }
                else
                {
                    i++;
                }
            }
            _objects.RemoveAll(gameObject => gameObject._destroyed);
            _behaviours.RemoveAll(behaviour => behaviour._destroyed);
        }

        /// <summary>
        /// Destroys every object (with OnDisable / OnDestroy, as quitting does) and clears the loop's state.
        /// </summary>
        internal static void Reset()
        {
            _hold = 0;
            _held.Clear();
            for (int pass = 0; pass < 3 && _objects.Count > 0; pass++)
            {
                foreach (GameObject gameObject in _objects.ToArray())
                {
                    if (gameObject.transform.parent == null)
                    {
                        DestroyTree(gameObject);
                    }
                }
                _objects.RemoveAll(gameObject => gameObject._destroyed);
            }
            foreach (GameObject gameObject in _objects)
            {
                gameObject._destroyed = true;
                gameObject._components.ForEach(component => component._destroyed = true);
            }
            _objects.Clear();
            _behaviours.Clear();
            _pendingDestroy.Clear();
            _invokes.Clear();
            _fixedTime = 0;
        }
    }
}
