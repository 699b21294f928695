// The host's part that Unity keeps to itself, for the example and the tests: frames, input, the
// persistent data folder, scenes and Resources assets, trigger and collision messages. Nothing in
// src calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Exceptions that the messages threw and the engine logged, as Unity's console would.</summary>
        public static IReadOnlyList<Exception> Errors => PlayerLoop.errors;

        /// <summary>Sets where Application.persistentDataPath points and reads the saved PlayerPrefs there.</summary>
        public static void SetPersistentDataPath(string folder)
        {
            Application.dataFolder = folder;
            System.IO.Directory.CreateDirectory(folder);
            PlayerPrefs.Reload();
        }

        /// <summary>Destroys everything and starts from an empty scene, time zero and no input.</summary>
        public static void Reset()
        {
            foreach (var go in PlayerLoop.Objects.ToArray()) PlayerLoop.DestroyNow(go);
            PlayerLoop.invokes.Clear();
            PlayerLoop.errors.Clear();
            Resources.assets.Clear();
            PlayerLoop.prefabs.Clear();
            SceneManager.builders.Clear();
            Input.held.Clear(); Input.axes.Clear(); Input.EndFrame();
            Time.time = 0; Time.frameCount = 0; Time.timeScale = 1;
            Application.isQuitting = false;
            Application.openedUrls.Clear();
        }

        /// <summary>Quits as the player does: every object is destroyed and the PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            Application.isQuitting = true;
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>()) PlayerLoop.Message(script, "OnApplicationQuit", null);
            foreach (var go in PlayerLoop.Objects.ToArray()) if (go.transform.parent == null) PlayerLoop.DestroyNow(go);
            PlayerPrefs.Save();
        }

        /// <summary>Builds objects as a scene holds them: Awake and OnEnable come once all is in place.</summary>
        public static void Build(Action build) => PlayerLoop.Defer(build);

        /// <summary>Builds an asset (a prefab) that is in no scene until it is instantiated.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            PlayerLoop.assetDepth++;
            try { var prefab = build(); PlayerLoop.prefabs.Add(prefab); return prefab; }
            finally { PlayerLoop.assetDepth--; }
        }

        public static void RegisterScene(string name, Action build) => SceneManager.builders.Add((name, build));
        public static void RegisterResource(string path, Object asset) => Resources.assets[path] = asset;

        /// <summary>Runs frames of deltaTime seconds each.</summary>
        public static void Step(int frames = 1, float deltaTime = 0.02f)
        {
            for (int i = 0; i < frames; i++)
            {
                Time.frameDelta = deltaTime;
                PlayerLoop.Frame();
                Input.EndFrame();
                Time.time += Time.deltaTime;
                Time.frameCount++;
            }
        }

        public static void SetKey(KeyCode key, bool held) => Set("key:" + key, held);
        public static void SetButton(string name, bool held) => Set("button:" + name, held);
        public static void SetMouseButton(int button, bool held) => Set("mouse:" + button, held);
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;
        public static void SetAcceleration(Vector3 value) => Input.acceleration = value;
        static void Set(string name, bool held) { if (held) Input.held.Add(name); else Input.held.Remove(name); }

        /// <summary>A pointer press (PointerDown) or release (PointerUp) on a UI object's EventTrigger.</summary>
        public static void Pointer(GameObject target, EventSystems.EventTriggerType type) =>
            target.GetComponent<EventSystems.EventTrigger>()?.Fire(type);

        /// <summary>Sends OnTriggerEnter, OnTriggerStay or OnTriggerExit ("Enter", "Stay", "Exit") to target's scripts.</summary>
        public static void Trigger(GameObject target, Collider other, string kind = "Enter") => target.SendMessage("OnTrigger" + kind, other);

        /// <summary>Sends OnCollisionEnter, Stay or Exit to target's scripts, from a collision with other.</summary>
        public static void Collide(GameObject target, Collider other, string kind = "Enter") =>
            target.SendMessage("OnCollision" + kind, new Collision { collider = other });
    }
}
