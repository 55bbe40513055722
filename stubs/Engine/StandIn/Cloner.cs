// Stand-in for Unity's Object.Instantiate internals: copies a game object's hierarchy and the serialized
// fields of its components as Unity's serializer would, pointing references inside the copy at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool worldSpace, (Vector3 pos, Quaternion rot)? place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // A ScriptableObject copy has its fields set by reflection and is then woken; unlike a
            // game object, it is never placed under a parent, so place and parent are ignored for
            // it.
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, copy, new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                ScriptableObject.Wake(copy);
                return copy;
            }
            var sourceGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(sourceGo.transform, map);
            root.gameObject.name = sourceGo.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);

            if (place.HasValue)
            {
                root.SetParent(parent, false);
                root.position = place.Value.pos;
                root.rotation = place.Value.rot;
            }
            else if (parent != null) root.SetParent(parent, worldSpace);
            var go = root.gameObject;
            go.isAsset = false;
            if (go.activeInHierarchy) go.ActivityChanged(false);
            return map[original];
        }

        /// <summary>Copies the hierarchy below source, with components created but not yet awake.</summary>
        static Transform CopyTree(Transform source, Dictionary<Object, Object> map)
        {
            var sourceGo = source.gameObject;
            var go = new GameObject(sourceGo.name, source is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes, null)
            {
                tag = sourceGo.tag,
                layer = sourceGo.layer,
            };
            go.isAsset = true;                    // keeps it quiet until the whole copy is filled
            map[sourceGo] = go;
            var t = go.transform;
            t.localPosition = source.localPosition;
            t.localRotation = source.localRotation;
            t.localScale = source.localScale;
            if (source is RectTransform r && t is RectTransform rt)
            {
                rt.anchorMin = r.anchorMin; rt.anchorMax = r.anchorMax; rt.pivot = r.pivot; rt.sizeDelta = r.sizeDelta;
            }
            map[source] = t;
            if (!sourceGo.activeSelf) go.SetActive(false);
            foreach (var c in sourceGo.components)
                if (!(c is Transform)) map[c] = go.AddComponentQuiet(c.GetType());
            foreach (var child in source.Children().ToArray())
            {
                var copy = CopyTree(child, map);
                copy.SetParent(t, false);
                copy.gameObject.isAsset = false;
            }
            return t;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType) &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.IsDefined(typeof(SerializeReference), true));

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
                if (Copyable(f.FieldType)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        /// <summary>What Unity's serializer keeps: values, strings, objects, [Serializable] classes, lists and arrays of them.</summary>
        static bool Copyable(Type t)
        {
            if (t.IsArray) return Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            // A field declared as an interface or abstract type is deep-copied here by the runtime
            // type of its value, even without [SerializeReference]; Unity's serializer skips such
            // a field unless it carries [SerializeReference], so in Unity the copy does not
            // receive the original's value.
            return t.IsSerializable || t.IsValueType || t.IsInterface || t.IsAbstract;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CopyValue(item, map));
                    return copy;
            }
            var type = value.GetType();
            if (type.IsValueType)
            {
                // A struct is copied by value, with the references among its fields pointed at the copy.
                if (type.IsPrimitive || type.IsEnum || !SerializedFields(type).Any(f => !f.FieldType.IsValueType)) return value;
                var boxed = RuntimeHelpers.GetObjectValue(value);
                CopyFields(value, boxed, map);
                return boxed;
            }
            var clone = CreateLike(type);
            // A class that Activator cannot construct, not even through a private parameterless
            // constructor, is not copied, so original and copy share the same instance; Unity's
            // serializer gives the copy an instance of its own.
            if (clone == null) return value;
            CopyFields(value, clone, map);
            return clone;
        }

        static object CreateLike(Type type)
        {
            try { return Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { return null; }
        }
    }
}
