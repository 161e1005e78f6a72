// Stand-in for Unity's Instantiate (the engine is not rebuilt): clones a hierarchy the way Unity's
// serializer does. Public and [SerializeField] fields are copied (base classes too), [Serializable]
// values deep-copied, arrays and lists copied; references to objects inside the cloned hierarchy point
// at the copies, other references are kept. Awake/OnEnable run before Instantiate returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const int MaxDepth = 10; // Unity's serialization depth limit

        internal static Object Instantiate(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            if (source == null)
            {
                // An asset (ScriptableObject, Material...): a plain field copy.
                Object copy = (Object)CreateInstance(original.GetType());
                copy.name = original.name + "(Clone)";
                CopyFields(original, copy, map, 0);
                // The asset copy gets no Awake or OnEnable here, while Unity sends both to a
                // ScriptableObject it instantiates.
                return copy;
            }

            GameObject root;
            Engine.suspend++;
            try
            {
                root = CloneTree(source, map);
                root.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, 0);
                }
                Transform t = root.transform;
                if (parent != null) Engine.Reparent(t, parent, false);
                if (placed)
                {
                    t.position = position;
                    t.rotation = rotation;
                }
                else if (parent == null)
                {
                    t.position = source.transform.position;
                    t.rotation = source.transform.rotation;
                }
            }
            finally
            {
                Engine.suspend--;
            }
            Engine.AfterInstantiate(root);
            return map[original];
        }

        // New objects and components (fields not copied yet), registered in the map.
        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.activeSelfFlag = source.activeSelfFlag;
            if (source.transform is RectTransform) Engine.ToRectTransform(go);
            Transform from = source.transform, to = go.transform;
            to.localPos = from.localPos;
            to.localRot = from.localRot;
            to.localScl = from.localScl;
            map[source] = go;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)CreateInstance(c.GetType());
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CloneTree(child.go, map);
                childCopy.transform.parentT = to;
                to.children.Add(childCopy.transform);
            }
            return go;
        }

        static object CreateInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }

#pragma warning disable SYSLIB0050 // [NonSerialized] is what Unity's serializer honours too
        static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
#pragma warning restore SYSLIB0050

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (IsSerialized(f) && TryCopy(f.GetValue(from), f.FieldType, map, depth, out object value))
                    {
                        f.SetValue(to, value);
                    }
                }
            }
        }

        // False when Unity would not serialize a field of that type (the clone keeps its initial value).
        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            if (depth > MaxDepth) return false;
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (value is Object o && map.TryGetValue(o, out Object copy)) result = copy;
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) return true;
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type == typeof(object)) return false;

            if (type.IsArray)
            {
                Type element = type.GetElementType();
                if (type.GetArrayRank() != 1 || element.IsArray || IsList(element)) return false;
                if (value == null) return true;
                var source = (Array)value;
                Array array = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    if (!TryCopy(source.GetValue(i), element, map, depth + 1, out object item)) return false;
                    array.SetValue(item, i);
                }
                result = array;
                return true;
            }
            if (IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                if (element.IsArray || IsList(element)) return false;
                if (value == null) return true;
                var list = (IList)Activator.CreateInstance(type);
                foreach (object entry in (IList)value)
                {
                    if (!TryCopy(entry, element, map, depth + 1, out object item)) return false;
                    list.Add(item);
                }
                result = list;
                return true;
            }

            // Unity's own structs (Vector3, Color, Rect...) hold no references: copied as they are.
            if (type.IsValueType && type.Namespace != null && type.Namespace.StartsWith("UnityEngine")) return true;
            if (!type.IsDefined(typeof(SerializableAttribute), false) || type.IsAbstract) return false;
            if (type.Namespace != null && type.Namespace.StartsWith("System")) return false;
            // A null value of a [Serializable] class stays null in the clone here. Unity's
            // serializer has no null for such classes, so Unity gives the clone a new instance
            // with default field values.
            if (value == null) return true;
            object clone = CreateInstance(value.GetType());
            CopyFields(value, clone, map, depth + 1);
            result = clone;
            return true;
        }

        static bool IsList(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
    }
}
