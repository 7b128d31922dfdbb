// Stands in for the references a scene file or prefab would hold. Every null serialized field
// (public or [SerializeField], not [HideInInspector]/[NonSerialized]/static) of the project's
// components is set: to the object's part of the field's name, a back-reference up the tree or
// the scene's object of that type if one exists, else to a new child object of that type (wired
// the same way, to a bounded depth); a GameObject field to a new child; a [Serializable] plain
// class to a new instance; an asset (clip, texture) to a blank placeholder; arrays and lists to
// empty ones, or to the length the scene definition gives. Instantiate copies the same fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Standin
{
    internal static class Wiring
    {
        const int MaxDepth = 4;
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly engine = typeof(Wiring).Assembly;

        static IEnumerable<FieldInfo> Serialized(Type type, bool wired)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (wired && t.Assembly == engine)
                    break;
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(System.NonSerializedAttribute)))
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)))
                        continue;
                    if (wired && f.IsDefined(typeof(HideInInspector)))
                        continue;
                    yield return f;
                }
            }
        }

        internal static void Wire(Component c)
        {
            Wire(c, MaxDepth);
        }

        static void Wire(Component c, int depth)
        {
            foreach (FieldInfo f in Serialized(c.GetType(), true))
            {
                object value = f.GetValue(c);
                string key = KeyOf(c.GetType(), f);
                // an empty list that the scene gives elements is filled too
                bool sized = value is IList l && l.Count == 0 && Scene.current.arrays.ContainsKey(key);
                if (value != null && !(value is Object o && o == null) && !sized)
                    continue;
                if (Scene.current.refs.ContainsKey(key))
                    continue;
                object made = Make(f.FieldType, f.Name, key, c, depth);
                if (made != null)
                    f.SetValue(c, made);
            }
        }

        static object Make(Type type, string name, string key, Component owner, int depth)
        {
            if (type == typeof(string))
                return "";
            bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (type.IsArray || list)
            {
                Type element = list ? type.GetGenericArguments()[0] : type.GetElementType();
                Scene.current.arrays.TryGetValue(key, out var size);
                Array array = Array.CreateInstance(element, size.length);
                for (int i = 0; i < size.length; i++)
                {
                    object item = Make(element, name + i, key, owner, depth);
                    GameObject go = item as GameObject ?? (item as Component)?.gameObject;
                    foreach (Type t in size.carried ?? Type.EmptyTypes)
                        Wire(Scene.Construct(go, t), depth - 1);
                    if (item != null)
                        array.SetValue(item, i);
                }
                return list ? Activator.CreateInstance(type, array) : array;
            }
            if (type == typeof(GameObject))
            {
                if (Scene.current.prefabs.TryGetValue(key, out Type[] carried))
                    return Prefab(name, carried, null);
                return Child(owner, name).gameObject;
            }
            if (type == typeof(Transform))
                return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract)
                    return null;
                // a part the object has by the field's name, as its prefab holds it
                Component part = owner.transform.FindChild(name)?.gameObject.components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
                if (part != null)
                    return part;
                // a back-reference to a project object up the tree; a widget or an engine part
                // always gets its own child
                for (Transform t = owner.transform; t != null && type.Assembly != engine; t = t.parent)
                {
                    Component up = t.gameObject.components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
                    if (up != null && up != owner)
                        return up;
                }
                Component root = Scene.roots.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
                if (root != null && !Scene.current.arrays.ContainsKey(key))
                    return root;
                if (Scene.current.prefabs.TryGetValue(key, out Type[] carried))
                    return Prefab(name, carried, type);
                // the engine's and the interface kit's parts wire nothing of their own, so they are
                // made at any depth; the project's own nest to a bounded depth
                if (depth <= 0 && type.Assembly != engine)
                    return null;
                Transform child = Child(owner, name);
                Component made = Scene.Construct(child.gameObject, type);
                Wire(made, depth - 1);
                return made;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract)
                    return null;
                Object asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            if (PlainSerializable(type))
                return Activator.CreateInstance(type, true);
            return null;
        }

        // a [Serializable] class of the project's or a plugin's, which the engine stores by value
        static bool PlainSerializable(Type type)
        {
            return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(type) && !typeof(IEnumerable).IsAssignableFrom(type)
                && type.GetConstructor(Flags & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null;
        }

        // how the scene definition names a field: "Owner.field" by the component's own class, or
        // by the class that declares the field when the definition names that one
        static string KeyOf(Type owner, FieldInfo f)
        {
            SceneDefinition d = Scene.current;
            for (Type t = owner; t != null && t != f.DeclaringType.BaseType; t = t.BaseType)
            {
                string key = t.Name + "." + f.Name;
                if (d.arrays.ContainsKey(key) || d.prefabs.ContainsKey(key) || d.refs.ContainsKey(key))
                    return key;
            }
            return f.DeclaringType.Name + "." + f.Name;
        }

        // the fields the scene definition links to objects by path, then the clicks it wires (a
        // click's button may sit in a linked field), once the scene's objects are all made
        internal static void Link(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (!Scene.current.refs.TryGetValue(KeyOf(c.GetType(), f), out string[] paths))
                        continue;
                    Type element = f.FieldType.IsArray ? f.FieldType.GetElementType()
                        : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
                    object[] found = paths.Select(p => Find(p, element)).ToArray();
                    if (f.FieldType.IsArray)
                    {
                        Array array = Array.CreateInstance(element, found.Length);
                        for (int i = 0; i < found.Length; i++)
                            array.SetValue(found[i], i);
                        f.SetValue(c, array);
                    }
                    else if (typeof(IList).IsAssignableFrom(f.FieldType))
                    {
                        IList list = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object o in found)
                            list.Add(o);
                        f.SetValue(c, list);
                    }
                    else
                        f.SetValue(c, found[0]);
                }
            }
            LinkClicks(c);
        }

        // the clicks the scene definition wires to the buttons of the component's fields
        static void LinkClicks(Component c)
        {
            foreach (var click in Scene.current.clicks.Where(x => x.owner.IsInstanceOfType(c)))
            {
                object value = click.field == null ? c : c.GetType().GetField(click.field)?.GetValue(c);
                object[] items = value is Array a ? a.Cast<object>().ToArray() : new[] { value };
                Component target = null;
                for (Transform t = c.transform; t != null && target == null; t = t.parent)
                    target = t.gameObject.components.FirstOrDefault(x => click.target.IsInstanceOfType(x) && !x.destroyed);
                for (int i = 0; i < items.Length; i++)
                {
                    // the button on the field's object
                    UIButton button = items[i] is GameObject go ? go.GetComponent<UIButton>() : (items[i] as Component)?.GetComponent<UIButton>();
                    if (button == null || target == null)
                        continue;
                    EventDelegate call = EventDelegate.Add(button.onClick, new EventDelegate((MonoBehaviour)target, click.method));
                    if (i < click.arguments.Length)
                        call.parameters[0].value = click.arguments[i];
                }
            }
        }

        static object Find(string path, Type type)
        {
            GameObject go = Scene.objects.FirstOrDefault(o => !o.isAsset && Scene.PathOf(o) == path);
            if (go == null)
                throw new ArgumentException("the scene has no object " + path);
            if (type == typeof(GameObject))
                return go;
            return go.components.FirstOrDefault(type.IsInstanceOfType)
                ?? throw new ArgumentException("the scene's " + path + " has no " + type.Name);
        }

        static Transform Child(Component owner, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go.transform;
        }

        // a prefab asset: out of the scene, carrying the field's type and the declared components
        static object Prefab(string name, Type[] carried, Type type)
        {
            GameObject go = new GameObject(name);
            go.isAsset = true;
            Component wanted = null;
            foreach (Type t in type == null || carried.Contains(type) ? carried : carried.Prepend(type))
            {
                Component c = Scene.Construct(go, t);
                if (wanted == null && type != null && type.IsInstanceOfType(c))
                    wanted = c;
            }
            foreach (Component c in go.components.ToArray())
                Wire(c, MaxDepth - 1);
            return type == null ? go : (object)wanted;
        }

        // Instantiate: the serialized fields, with references into the cloned tree pointed at the
        // clone
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
                ((Behaviour)to).enabledState = b.enabledState;
            foreach (FieldInfo f in Serialized(from.GetType(), false))
            {
                object value = Copy(f.GetValue(from), map, out bool copied);
                if (copied)
                    f.SetValue(to, value);
            }
        }

        static object Copy(object value, Dictionary<Object, Object> map, out bool copied)
        {
            copied = true;
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = value.GetType();
            if (value is Array array)
            {
                Array result = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(Copy(array.GetValue(i), map, out _), i);
                return result;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    result.Add(Copy(item, map, out _));
                return result;
            }
            if (PlainSerializable(type))
            {
                object result = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in Serialized(type, false))
                {
                    object v = Copy(f.GetValue(value), map, out bool c);
                    if (c)
                        f.SetValue(result, v);
                }
                return result;
            }
            copied = false;
            return null;
        }
    }
}
