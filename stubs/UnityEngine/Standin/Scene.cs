// The engine stand-in's object model: the live GameObjects, their lifecycle calls (Awake,
// OnEnable, OnDisable, OnDestroy), destruction and cloning, and the loading of scenes by build
// index from their definitions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Standin
{
    public static class Scene
    {
        // every GameObject not yet destroyed, scene objects and assets alike, in creation order
        internal static readonly List<GameObject> objects = new List<GameObject>();
        // the components the loaded scene's definition created, which wiring hands to fields
        internal static readonly List<Component> roots = new List<Component>();
        static readonly Dictionary<int, SceneDefinition> definitions = new Dictionary<int, SceneDefinition>();
        internal static SceneDefinition current = new SceneDefinition();
        internal static int pendingLoad = -1;
        internal static AsyncOperation pendingOperation;

        [ThreadStatic]
        internal static GameObject constructing;

        public static int loadedIndex { get; private set; } = -1;

        // registers the scene built for a build index, as the build settings' scene list does
        public static void Register(int buildIndex, SceneDefinition definition)
        {
            definitions[buildIndex] = definition;
        }

        internal static Component Construct(GameObject go, Type type)
        {
            GameObject previous = constructing;
            constructing = go;
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                constructing = previous;
            }
            go.components.Add(c);
            // what the class, or a class it derives from, carries
            for (Type k = type; k != null; k = k.BaseType)
            {
                foreach (Type t in current.carried.TryGetValue(k, out Type[] carried) ? carried : Type.EmptyTypes)
                {
                    if (!go.components.Any(x => x.GetType() == t))
                        Construct(go, t);
                }
            }
            foreach (var part in current.parts)
            {
                if (part.owner != type || cloning)
                    continue;
                Transform at = go.transform;
                foreach (string name in part.path.Split('/'))
                {
                    Transform next = at.FindChild(name);
                    if (next == null)
                    {
                        next = new GameObject(name).transform;
                        next.SetParent(at, false);
                    }
                    at = next;
                }
                foreach (Type t in part.components)
                    Wiring.Wire(Construct(at.gameObject, t));
            }
            return c;
        }

        static bool cloning;

        internal static IEnumerable<Component> LiveComponents()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed)
                        yield return c;
                }
            }
        }

        // the start's view of the scene: active components of a type, active objects, paths
        public static IEnumerable<Component> LiveComponentsOf(Type type)
        {
            return LiveComponents().Where(type.IsInstanceOfType);
        }

        public static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(go => go.activeInHierarchy).ToArray();
        }

        public static string PathOf(GameObject go)
        {
            Transform parent = go.transform.parent;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        public static GameObject FindActive(string path)
        {
            return ActiveObjects().FirstOrDefault(go => PathOf(go) == path);
        }

        internal static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return LiveComponents().OfType<MonoBehaviour>();
        }

        // the object and all below it, parents first
        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject g in Tree(child.gameObject))
                    yield return g;
            }
        }

        internal static void Activate(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabledState && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        static void Deactivate(Component c, bool stopCoroutines)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
                return;
            if (stopCoroutines)
                PlayerLoop.StopCoroutines(mb);
            if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Messages.Call(mb, "OnDisable");
            }
        }

        // runs Awake/OnEnable or OnDisable below an object whose activeInHierarchy may have changed
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now)
                return;
            foreach (GameObject g in Tree(go))
            {
                if (now && !g.activeInHierarchy)
                    continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (now)
                        Activate(c);
                    else
                        Deactivate(c, true);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.awoken || !mb.gameObject.activeInHierarchy)
                return;
            if (mb.enabledState)
                Activate(mb);
            else
                Deactivate(mb, false);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    DisableTree(go);
                foreach (GameObject g in Tree(go).ToArray())
                {
                    foreach (Component c in g.components.ToArray())
                        DestroyComponent(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Deactivate(c, true);
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Component))
            {
                obj.destroyed = true;
            }
        }

        // the transforms of the objects a field holds; "field2" is element 2 of an array field
        static IEnumerable<Transform> Field(Component owner, string field)
        {
            FieldInfo f = owner.GetType().GetField(field);
            string element = new string(field.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            object value = f != null ? f.GetValue(owner)
                : ((IList)owner.GetType().GetField(field.Substring(0, field.Length - element.Length)).GetValue(owner))[int.Parse(element)];
            IEnumerable<object> items = value is Array a ? a.Cast<object>() : new[] { value };
            return items.Select(v => (v as GameObject)?.transform ?? (v as Component)?.transform).Where(t => t != null).ToArray();
        }

        // OnDisable below an object that is going away, before its OnDestroy calls
        static void DisableTree(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                if (!g.activeInHierarchy)
                    continue;
                foreach (Component c in g.components.ToArray())
                    Deactivate(c, true);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken)
                Messages.Call(mb, "OnDestroy");
            c.destroyed = true;
            roots.Remove(c);
        }

        // Instantiate: a copy of the object's tree, its components' serialized fields copied and
        // references into the original tree pointed at the copy
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.destroyed = false;
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            cloning = true;
            GameObject clone;
            try
            {
                clone = CloneTree(source, null, map);
            }
            finally
            {
                cloning = false;
            }
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component from)
                    Wiring.CopyFields(from, (Component)pair.Value, map);
            }
            foreach (GameObject g in Tree(clone))
            {
                g.isAsset = false;
                foreach (Component c in g.components.ToArray())
                {
                    Wiring.Wire(c);
                    Wiring.Link(c);
                }
            }
            ActiveChanged(clone, false);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.isAsset = true;
            copy.activeSelf = source.activeSelf;
            copy.tagName = source.tagName;
            if (parent != null)
                copy.transform.SetParent(parent, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                // a component its owner carries may be there already
                Component made = copy.components.FirstOrDefault(x => x.GetType() == c.GetType() && !map.ContainsValue(x));
                map[c] = made ?? Construct(copy, c.GetType());
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // SceneManager.LoadScene: the scene's objects go, but those kept by DontDestroyOnLoad;
        // then the objects of the scene built for that index come, wired and awake
        internal static void Load(int buildIndex)
        {
            if (!definitions.TryGetValue(buildIndex, out SceneDefinition definition))
                throw new ArgumentException("no scene is registered for build index " + buildIndex);
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad && !go.isAsset)
                    DestroyNow(go);
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.isAsset && go.transform.parent == null)
                    DestroyNow(go);
            }
            roots.Clear();
            foreach (GameObject go in objects)
            {
                if (go.keepOnLoad && go.transform.parent == null)
                    roots.AddRange(go.components.Where(c => !(c is Transform)));
            }
            current = definition;
            loadedIndex = buildIndex;
            List<GameObject> made = new List<GameObject>();
            List<Component> declared = new List<Component>();
            foreach (Type[] types in definition.objects)
            {
                GameObject go = new GameObject(types[0].Name);
                go.isAsset = true;
                foreach (Type t in types)
                    roots.Add(Construct(go, t));
                made.Add(go);
                declared.AddRange(go.components);
            }
            foreach (Component c in declared)
                Wiring.Wire(c);
            // declared children may sit below objects the wiring made
            foreach (var child in definition.children)
            {
                int slash = child.path.LastIndexOf('/');
                string parentPath = child.path.Substring(0, slash);
                GameObject parent = made.SelectMany(Tree).FirstOrDefault(g => PathOf(g) == parentPath)
                    ?? throw new ArgumentException("scene " + buildIndex + " has no " + parentPath);
                GameObject go = new GameObject(child.path.Substring(slash + 1));
                go.transform.SetParent(parent.transform, false);
                foreach (Component c in child.components.Select(t => Construct(go, t)).ToArray())
                    Wiring.Wire(c);
            }
            foreach (var under in definition.placements)
            {
                foreach (Component owner in made.SelectMany(Tree).SelectMany(g => g.components).Where(under.owner.IsInstanceOfType).ToArray())
                {
                    Transform parent = owner.transform.FindChild(under.parent) ?? Field(owner, under.parent).First();
                    foreach (string field in under.fields)
                    {
                        foreach (Transform t in Field(owner, field))
                            t.SetParent(parent, false);
                    }
                }
            }
            foreach (GameObject go in made)
            {
                foreach (GameObject g in Tree(go))
                    g.isAsset = false;
            }
            foreach (GameObject go in made)
            {
                foreach (GameObject g in Tree(go).ToArray())
                {
                    foreach (Component c in g.components.ToArray())
                        Wiring.Link(c);
                }
            }
            foreach (var v in definition.values)
            {
                GameObject target = objects.FirstOrDefault(o => !o.isAsset && PathOf(o) == v.path);
                Component c = target?.components.FirstOrDefault(v.component.IsInstanceOfType);
                if (c == null)
                    throw new ArgumentException("scene " + buildIndex + " has no " + v.component.Name + " at " + v.path);
                FieldInfo field = c.GetType().GetField(v.field);
                if (field != null)
                    field.SetValue(c, v.value);
                else
                    c.GetType().GetProperty(v.field).SetValue(c, v.value);
            }
            foreach (string path in definition.inactive)
            {
                GameObject go = objects.FirstOrDefault(o => PathOf(o) == path)
                    ?? throw new ArgumentException("scene " + buildIndex + " has no " + path);
                go.activeSelf = false;
            }
            foreach (GameObject go in made)
                ActiveChanged(go, false);
        }
    }

    // what a scene file would hold: the project's own objects that live in the scene, and what
    // the wiring cannot guess (the components a prefab carries, the length of a field's array)
    public sealed class SceneDefinition
    {
        internal readonly List<Type[]> objects = new List<Type[]>();
        internal readonly List<(string path, Type[] components)> children = new List<(string, Type[])>();
        internal readonly Dictionary<string, Type[]> prefabs = new Dictionary<string, Type[]>();
        internal readonly Dictionary<string, (int length, Type[] carried)> arrays = new Dictionary<string, (int, Type[])>();
        internal readonly Dictionary<string, string[]> refs = new Dictionary<string, string[]>();
        internal readonly Dictionary<Type, Type[]> carried = new Dictionary<Type, Type[]>();
        internal readonly List<string> inactive = new List<string>();
        internal readonly List<(Type owner, string parent, string[] fields)> placements = new List<(Type, string, string[])>();
        internal readonly List<(Type owner, string path, Type[] components)> parts = new List<(Type, string, Type[])>();
        internal readonly List<(string path, Type component, string field, object value)> values = new List<(string, Type, string, object)>();
        internal readonly List<(Type owner, string field, Type target, string method, object[] arguments)> clicks = new List<(Type, string, Type, string, object[])>();

        // one root object carrying these components
        public SceneDefinition Add(params Type[] components)
        {
            objects.Add(components);
            return this;
        }

        // a named object below one made before it ("TeamManager/list_battle"), carrying these
        // components
        public SceneDefinition Child(string path, params Type[] components)
        {
            children.Add((path, components));
            return this;
        }

        // every object with this component (or one derived from it) carries these too, as its prefab
        // or scene object does
        public SceneDefinition With(Type component, params Type[] components)
        {
            carried[component] = components;
            return this;
        }

        // the object at the path starts inactive, as saved in the scene
        public SceneDefinition Inactive(string path)
        {
            inactive.Add(path);
            return this;
        }

        // the objects of these fields sit below the object of the parent field (or the owner's part
        // at that path), as in the scene
        public SceneDefinition Under(Type owner, string parent, params string[] fields)
        {
            placements.Add((owner, parent, fields));
            return this;
        }

        // every object with this component has a child (or a path of children) of that name
        // carrying these components, as its prefab does
        public SceneDefinition Part(Type owner, string path, params Type[] components)
        {
            parts.Add((owner, path, components));
            return this;
        }

        // the field is a prefab (never in the scene, only cloned) carrying these components
        public SceneDefinition Prefab(Type owner, string field, params Type[] components)
        {
            prefabs[owner.Name + "." + field] = components;
            return this;
        }

        // the field's array or list holds this many new elements, each carrying these components
        // beside the element's own
        public SceneDefinition Array(Type owner, string field, int length, params Type[] carried)
        {
            arrays[owner.Name + "." + field] = (length, carried);
            return this;
        }

        // the field (one reference, an array or a list) points at the scene's objects at these
        // paths ("GameProc", "HeroManager/ui_herolist_hero"), as the scene file links them
        public SceneDefinition Refs(Type owner, string field, params string[] paths)
        {
            refs[owner.Name + "." + field] = paths;
            return this;
        }

        // the button in the owner's field (or, for none, on the owner's object) calls this method
        // of the target component, the owner's own or the nearest one above it, as the prefab
        // wires its click; with the argument given, or for an array field each element's button
        // with its own
        public SceneDefinition OnClick(Type owner, string field, Type target, string method, params object[] arguments)
        {
            clicks.Add((owner, field, target, method, arguments));
            return this;
        }

        // the component at the path has this value in the field (or property), as set in the
        // scene file
        public SceneDefinition Set(string path, Type component, string field, object value)
        {
            values.Add((path, component, field, value));
            return this;
        }
    }
}
