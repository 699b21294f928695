// Small working replacement for Xefier's threading helpers: Async.Run runs the action at once on
// the calling thread, as its callers touch the engine; Async.Instantiate makes the copy and raises
// Ready for each listener, at once when the copy is already there.
using System;
using UnityEngine;
using Xefier.Threading;

namespace Xefier.Threading.Asynchronous
{
    public static class Async
    {
        public static void Run(Action action) => action();

        public static Async<T> Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : UnityEngine.Object =>
            new Async<T>(UnityEngine.Object.Instantiate(original, position, rotation, parent));

        public static void Destroy<T>(Async<T> obj, bool allowDestroyingAssets) where T : UnityEngine.Object => UnityEngine.Object.Destroy(obj.Instance);
    }
}

namespace Xefier.Threading
{
    public class Async<T> where T : UnityEngine.Object
    {
        internal Async(T instance) { Instance = instance; }
        public T Instance { get; }
        public event Action<Async<T>> Ready
        {
            add => value(this);
            remove { }
        }
    }
}
