// Stand-in of the Unity engine (not the real engine): finds and calls the scripts' messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Finds a script's message by name whatever its access (base classes included, cached by type)
    /// and calls it; an exception is logged as an error and the caller goes on.
    /// </summary>
    internal static class Messages
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string, int), MethodInfo> _cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// A method with argCount parameters, else one with fewer; null if none.
        /// </summary>
        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            (Type, string, int) key = (type, name, argCount);
            if (_cache.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            MethodInfo fallback = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(Declared))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int count = method.GetParameters().Length;
                    if (count == argCount)
                    {
                        _cache[key] = method;
                        return method;
                    }
                    if (count < argCount && fallback == null)
                    {
                        fallback = method;
                    }
                }
            }
            _cache[key] = fallback;
            return fallback;
        }

        internal static object Call(MonoBehaviour target, string name)
        {
            MethodInfo method = Find(target.GetType(), name, 0);
            return method == null ? null : Invoke(target, method, null);
        }

        internal static object Invoke(MonoBehaviour target, MethodInfo method, object arg)
        {
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                LogException(e);
            }
            return null;
        }

        /// <summary>
        /// Calls the method on every script of an active object, as SendMessage does.
        /// </summary>
        internal static void Send(GameObject target, string name, object arg, bool hasArg, bool requireReceiver)
        {
            if (!target.activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component component in target._components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour._destroyed)
                {
                    MethodInfo method = Find(behaviour.GetType(), name, hasArg ? 1 : 0);
                    if (method != null)
                    {
                        received = true;
                        Invoke(behaviour, method, arg);
                    }
                }
            }
            if (!received && requireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver! (" + target.name + ")");
            }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}
