// Stand-in for the part of the Unity player that nothing calls by name: the object registry, the
// order of the lifecycle messages, coroutines, Invoke timers, Instantiate's copy and Destroy at the
// end of the frame. Host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Objects created while assetDepth is above zero stay out of the registry until they are
    /// registered by hand, which is how Clone builds a copy unseen. Defer holds back Awake and
    /// OnEnable for a whole build. Frame, called once per frame by the host, then delivers Start,
    /// the update messages, coroutine steps, due Invoke calls and pending destroys in a fixed
    /// order.
    /// </summary>
    internal static class PlayerLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int deferDepth;
        internal static int assetDepth;
        internal static readonly HashSet<Object> prefabs = new HashSet<Object>();
        internal static readonly List<Exception> errors = new List<Exception>();

        internal sealed class Invocation { internal MonoBehaviour owner; internal string method; internal float due, rate; internal int frame; }

        internal static void Register(GameObject go)
        {
            if (assetDepth > 0) return;
            go.scene = SceneManager.current;
            Objects.Add(go);
        }

        internal static IEnumerable<GameObject> Descendants(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var g in Descendants(child.gameObject, includeInactive)) yield return g;
        }

        internal static IEnumerable<Object> Find(Type type)
        {
            foreach (var go in Objects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray())
            {
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // Runs a build with Awake and OnEnable held back until every object and field is in place,
        // as a scene load or an Instantiate does.
        internal static void Defer(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth == 0) foreach (var go in Objects.ToArray()) Wake(go, false);
        }

        internal static void Added(Component c)
        {
            if (deferDepth == 0 && c.gameObject.activeInHierarchy && Objects.Contains(c.gameObject)) WakeComponent(c);
        }

        static void Wake(GameObject go, bool deep)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) WakeComponent(c);
            if (deep) foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject, true);
        }

        static void WakeComponent(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour) Message(c, "Awake", null);
            }
            if (c is Behaviour b && b.enabled && !c.onEnabled && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                c.onEnabled = true;
                if (c is MonoBehaviour) { Message(c, "OnEnable", null); if (!c.started) c.startPending = true; }
            }
        }

        static void Sleep(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.isActive) Sleep(child.gameObject);
            foreach (var c in go.components.ToArray()) SleepComponent(c, true);
        }

        static void SleepComponent(Component c, bool stopCoroutines)
        {
            if (c.onEnabled)
            {
                c.onEnabled = false;
                if (c is MonoBehaviour) Message(c, "OnDisable", null);
            }
            if (stopCoroutines && c is MonoBehaviour m) StopCoroutines(m, co => true);
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (!Objects.Contains(go)) return;
            if (nowActive) { if (deferDepth == 0) Wake(go, true); }
            else Sleep(go);
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (!Objects.Contains(b.gameObject)) return;
            if (value) { if (deferDepth == 0) WakeComponent(b); }
            else SleepComponent(b, false);
        }

        internal static object Message(Component target, string name, object[] args)
        {
            var method = FindMethod(target.GetType(), name, args?.Length ?? 0) ?? (args != null ? FindMethod(target.GetType(), name, 0) : null);
            if (method == null) return null;
            try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        // Lifecycle of one frame: Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, end of frame.
        internal static void Frame()
        {
            foreach (var c in Live().Where(c => c.startPending).ToArray())
            {
                if (!c.startPending || !c.isActiveAndEnabled) continue;
                c.startPending = false; c.started = true;
                if (Message(c, "Start", null) is IEnumerator routine) StartCoroutine(c, routine, "Start");
            }
            // FixedUpdate runs exactly once per Frame here, whatever time has passed, whereas
            // Unity runs it zero or more times per frame to keep to the fixed timestep. Coroutines
            // waiting on WaitForFixedUpdate resume with it.
            Each("FixedUpdate");
            Resume(co => co.waitingOn is WaitForFixedUpdate);
            Each("Update");
            Resume(co => co.waitingOn == null ? co.frame < Time.frameCount
                : co.waitingOn is WaitForSeconds ? Time.time >= co.resumeAt
                : co.waitingOn is Coroutine inner ? inner.done
                : co.waitingOn is AsyncOperation op && op.isDone);
            foreach (var inv in invokes.Where(i => Time.time >= i.due && i.frame < Time.frameCount).ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.rate >= 0) inv.due += Math.Max(inv.rate, 0.0001f); else invokes.Remove(inv);
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                Message(inv.owner, inv.method, null);
            }
            Each("LateUpdate");
            Resume(co => co.waitingOn is WaitForEndOfFrame);
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToArray()) { doomed.Remove(d); DestroyNow(d.obj); }
            SceneManager.ProcessLoads();
        }

        static IEnumerable<MonoBehaviour> Live() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());

        static void Each(string message)
        {
            foreach (var c in Live().Where(c => c.started).ToArray())
                if (!c.destroyed && c.isActiveAndEnabled && FindMethod(c.GetType(), message, 0) != null) Message(c, message, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var co = new Coroutine { owner = owner, methodName = name };
            if (routine == null) { co.done = true; return co; }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.Where(c => c.owner == owner && which(c)).ToArray()) { co.done = true; coroutines.Remove(co); }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && ready(co)) Step(co);
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner.destroyed) { co.done = true; return; }
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = current is YieldInstruction || current is AsyncOperation ? current : null;
                co.frame = Time.frameCount;
                if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate, frame = Time.frameCount });

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            if (prefabs.Contains(obj) || Resources.assets.ContainsValue(obj))
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            doomed.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.Where(c => !(c is Transform)).ToArray()) DestroyNow(c);
                go.transform.parent?.children.Remove(go.transform);
                go.transform.destroyed = true;
                Objects.Remove(go);
                go.destroyed = true;
                return;
            }
            if (obj is Component comp)
            {
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                SleepComponent(comp, true);
                if (comp.awoken && comp is MonoBehaviour) Message(comp, "OnDestroy", null);
                invokes.RemoveAll(i => i.owner == comp);
                comp.gameObject.components.Remove(comp);
            }
            obj.destroyed = true;
        }

        // Instantiate: copies the hierarchy and the components' serialized fields, pointing
        // references inside the original at their copies.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // This is a memberwise copy, so arrays, lists and other references stay shared
                // with the original, whereas Unity's copy of such an object gets its own
                // serialized data.
                var copy = original.Copy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            GameObject root = null;
            assetDepth++;
            try { root = CopyTree(source, map); }
            finally { assetDepth--; }
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            root.name = source.name + "(Clone)";
            Defer(() =>
            {
                foreach (var go in map.Values.OfType<GameObject>()) Register(go);
                if (parent != null) root.transform.SetParent(parent, false);
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
            });
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, isActive = source.isActive, isStatic = source.isStatic };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyLocal(source.transform);
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            bool engine = from.GetType().Assembly == typeof(PlayerLoop).Assembly;
            for (var t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, engine));
                }
        }

        // Unity's serializer hands a new script empty arrays, lists and strings, and instances of
        // its serializable classes, where the fields are still null.
        internal static void InitSerialized(object target)
        {
            if (target.GetType().Assembly == typeof(PlayerLoop).Assembly) return;
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.GetValue(target) != null || !Serializable(f.FieldType)) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    var value = f.FieldType == typeof(string) ? "" : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType, true);
                    f.SetValue(target, value);
                    if (!f.FieldType.IsArray && !(value is IList) && !(value is string)) InitSerialized(value);
                }
        }

        /// <summary>
        /// Any struct counts as serializable here, while Unity serializes only its own value types
        /// and structs marked Serializable. Instantiate therefore copies struct fields that Unity
        /// would leave at their initial values.
        /// </summary>
        static bool Serializable(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray && Serializable(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]))
            || t.IsSerializable && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t);

        static object CopyValue(object value, Dictionary<object, object> map, bool engine)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map, engine), i);
                    return array;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CopyValue(item, map, engine));
                    return copy;
            }
            var type = value.GetType();
            if (type.IsValueType || !type.IsSerializable || typeof(Delegate).IsAssignableFrom(type)) return value;
            var clone = Activator.CreateInstance(type, true);
            CopyFields(value, clone, map);
            return clone;
        }
    }
}
