// Stand-in of the Unity engine (not the real engine): Instantiate's copy, by the serialisation rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies an object with its children and components as the engine's serialisation does:
    /// serialised fields only, references into the copied hierarchy pointing at the copies,
    /// [Serializable] instances, arrays and lists copied rather than shared.
    /// </summary>
    internal static class Cloner
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private const int MaxDepth = 10;
        private static readonly Dictionary<Type, List<FieldInfo>> _fields = new Dictionary<Type, List<FieldInfo>>();
        private static readonly Dictionary<Type, bool> _serializable = new Dictionary<Type, bool>();

        internal static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // Unity's Instantiate also copies other Objects such as ScriptableObjects and
                // materials, which this stub rejects.
                throw new ArgumentException("This stand-in instantiates GameObjects and components only.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> components = new List<Component>();
            Runtime.Hold();
            try
            {
                GameObject copy = CopyTree(source, map, components);
                copy.name = source.name + "(Clone)";
                foreach (Component component in components)
                {
                    if (component is Behaviour behaviour)
                    {
                        ((Behaviour)map[component])._enabled = behaviour._enabled;
                    }
                    CopyFields(component, map[component], map, 0);
                }
                copy.transform.position = source.transform.position;
                copy.transform.rotation = source.transform.rotation;
                return (T)map[original];
            }
            finally
            {
                Runtime.Release();
            }
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<Component> components)
        {
            GameObject copy = new GameObject(source.name);
            copy.layer = source.layer;
            copy._activeSelf = source._activeSelf;
            if (source.transform is RectTransform)
            {
                copy.AddComponent<RectTransform>();
            }
            source.transform.CopyLocalsTo(copy.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source._components)
            {
                if (!(component is Transform))
                {
                    map[component] = copy.AddComponent(component.GetType());
                    components.Add(component);
                }
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = CopyTree(source.transform.GetChild(i).gameObject, map, components);
                child.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo field in SerializedFields(source.GetType()))
            {
                field.SetValue(target, CopyValue(field.GetValue(source), map, depth));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy, while Unity's own copy gives a new empty
            // instance for a null serialisable class, array or list field.
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            if (value is Object reference)
            {
                return map.TryGetValue(reference, out Object mapped) ? mapped : reference;
            }
            if (type.IsValueType || value is string)
            {
                return value;
            }
            if (depth >= MaxDepth)
            {
                return null;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map, depth + 1));
                }
                return copy;
            }
            if (IsEvent(type))
            {
                return CopyEvent(value, map);
            }
            // The copy keeps the value's runtime type. Unity's serialisation uses the field's
            // declared type, so there a derived instance in a base-typed field comes back as the
            // base type.
            object instance = type.GetConstructor(Declared, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }

        /// <summary>
        /// A new event with the same listeners; a listener on an object inside the copy is moved
        /// onto that object's copy, as the editor's wiring is.
        /// </summary>
        private static object CopyEvent(object value, Dictionary<Object, Object> map)
        {
            // Every field of the event is copied, delegates included, so listeners added in code
            // carry over to the clone, whereas Unity's copy keeps only the listeners set up in the
            // editor.
            object copy = Activator.CreateInstance(value.GetType(), true);
            for (Type t = value.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Declared))
                {
                    object fieldValue = field.GetValue(value);
                    if (fieldValue is Delegate listener)
                    {
                        fieldValue = Remap(listener, map);
                    }
                    else if (fieldValue is IList listeners)
                    {
                        IList list = (IList)Activator.CreateInstance(fieldValue.GetType());
                        foreach (object item in listeners)
                        {
                            list.Add(item is Delegate call ? Remap(call, map) : item);
                        }
                        fieldValue = list;
                    }
                    field.SetValue(copy, fieldValue);
                }
            }
            return copy;
        }

        private static Delegate Remap(Delegate listener, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (Delegate call in listener.GetInvocationList())
            {
                bool inside = call.Target is Object target && map.ContainsKey(target);
                result = Delegate.Combine(result, inside ? Delegate.CreateDelegate(call.GetType(), map[(Object)call.Target], call.Method) : call);
            }
            return result;
        }

        private static bool IsEvent(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.Namespace == "UnityEngine.Events")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Public and [SerializeField] instance fields of serialisable kinds, not readonly or
        /// [NonSerialized], up to the engine's base classes.
        /// </summary>
        private static List<FieldInfo> SerializedFields(Type type)
        {
            if (_fields.TryGetValue(type, out List<FieldInfo> fields))
            {
                return fields;
            }
            fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Declared))
                {
                    if (!field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && IsSerializable(field.FieldType))
                    {
                        fields.Add(field);
                    }
                }
            }
            _fields[type] = fields;
            return fields;
        }

        private static bool IsSerializable(Type type)
        {
            if (_serializable.TryGetValue(type, out bool result))
            {
                return result;
            }
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                result = (!type.IsArray || type.GetArrayRank() == 1) && !element.IsArray && !(element.IsGenericType && element.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializable(element);
            }
            else if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                result = true;
            }
            else if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type == typeof(object))
            {
                result = false;
            }
            else if (type.Namespace != null && type.Namespace.StartsWith("UnityEngine"))
            {
                result = true;
            }
            else
            {
                result = type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System"));
            }
            _serializable[type] = result;
            return result;
        }
    }
}
