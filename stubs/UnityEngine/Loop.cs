// A plain stand-in for the Unity engine (not Unity itself): the scenes and the frame loop that
// Unity's player runs. A start program registers scene builders, loads one and calls Frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.PlayerLoop
{
    public static class Loop
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenesByName = new Dictionary<string, Action>();
        static readonly Dictionary<int, Action> scenesByIndex = new Dictionary<int, Action>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static object pendingLoad;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Collider2D hovered;

        /// <summary>Set by Application.Quit: the start program ends its run.</summary>
        public static bool quit;

        /// <summary>
        /// The project's script execution order: scripts of a type with a lower number get their
        /// messages first in each phase; the rest keep hierarchy order, at 0.
        /// </summary>
        public static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();

        /// <summary>The scene last loaded, by name.</summary>
        public static string sceneName;

        /// <summary>Registers a scene under its name and build index, as Unity's build settings do.</summary>
        public static void Register(string name, int buildIndex, Action build)
        {
            if (name != null) scenesByName[name] = build;
            if (buildIndex >= 0) scenesByIndex[buildIndex] = build;
        }

        /// <summary>An object outside every scene, as a prefab asset is: only its clones live in a scene.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>Drops everything and the registered scenes: a fresh player.</summary>
        public static void Reset()
        {
            roots.Clear();
            scenesByName.Clear();
            scenesByIndex.Clear();
            executionOrder.Clear();
            destroyQueue.Clear();
            touching.Clear();
            pendingLoad = null;
            hovered = null;
            quit = false;
            Time.frameCount = 0;
            Input.Reset();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        public static IReadOnlyList<GameObject> Roots => roots;

        /// <summary>Every object in the scene, in hierarchy order; with active, only those active in the hierarchy.</summary>
        public static IEnumerable<GameObject> All(bool active = false)
        {
            foreach (var root in roots.ToList())
                foreach (var go in Walk(root.transform, active))
                    yield return go;
        }

        // An inactive or destroyed object's children are so too: the walk for active ones skips them.
        static IEnumerable<GameObject> Walk(Transform t, bool active = false)
        {
            if (active && (t.gameObject.destroyed || !t.gameObject.activeSelf)) yield break;
            yield return t.gameObject;
            foreach (var child in t.children.ToList())
                foreach (var go in Walk(child, active))
                    yield return go;
        }

        public static IEnumerable<GameObject> AllActive() => All(true);

        /// <summary>Loads a scene now: everything not kept goes, the scene is built.</summary>
        public static void Load(object scene)
        {
            Action build = scene is int index ? scenesByIndex[index] : scenesByName[(string)scene];
            foreach (var root in roots.Where(r => !r.kept).ToList())
            {
                roots.Remove(root);
                foreach (var go in Walk(root.transform)) MarkDestroyed(go);
            }
            sceneName = scene.ToString();
            build();
        }

        internal static void RequestLoad(object scene)
        {
            if (scene is int index ? !scenesByIndex.ContainsKey(index) : !scenesByName.ContainsKey((string)scene))
                throw new ArgumentException("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
            pendingLoad = scene;
        }

        static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) =>
            objects.SelectMany(go => go.components.OfType<MonoBehaviour>())
                .OrderBy(m => executionOrder.TryGetValue(m.GetType(), out int order) ? order : 0).ToList();

        static bool Live(MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;

        /// <summary>
        /// One frame: Start for every active script that has not started, the input event the
        /// start program hands in (a click, as the event system sends it), Update, LateUpdate,
        /// trigger messages (after the Start of scripts that came alive this frame, as Unity runs
        /// a new script's Start before its first physics message), then the end of destroyed
        /// objects and a pending scene load.
        /// </summary>
        public static void Frame(Action inputEvent = null)
        {
            Time.frameCount++;
            StartNew();
            inputEvent?.Invoke();
            SendToStarted("Update");
            SendToStarted("LateUpdate");
            StartNew();
            Triggers();
            EndOfFrame();
            Input.NextFrame();
        }

        static void StartNew()
        {
            foreach (var m in Scripts(AllActive()).Where(m => !m.started))
                if (Live(m))
                {
                    m.started = true;
                    m.Send("Start");
                }
        }

        static void SendToStarted(string message)
        {
            foreach (var m in Scripts(AllActive()).Where(m => m.started))
                if (Live(m)) m.Send(message);
        }

        static void EndOfFrame()
        {
            foreach (var obj in destroyQueue.ToList())
            {
                if (obj is GameObject go)
                {
                    if (go.transform.parent == null) roots.Remove(go);
                    else go.transform.SetParentInternal(null);
                    foreach (var g in Walk(go.transform)) MarkDestroyed(g);
                }
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject?.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            if (pendingLoad != null)
            {
                var scene = pendingLoad;
                pendingLoad = null;
                Load(scene);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
        }

        // An object destroyed this frame is gone before the physics meets it again.
        static List<Collider2D> LiveColliders() =>
            AllActive().Where(go => !Leaving(go)).SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        static bool Leaving(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (destroyQueue.Contains(t.gameObject)) return true;
            return false;
        }

        // Two active, enabled colliders that start or stop overlapping send OnTriggerEnter2D or
        // OnTriggerExit2D to every script on both objects.
        static void Triggers()
        {
            var live = LiveColliders();
            var circles = live.Select(c => (c.Centre, c.Reach)).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    float dx = circles[i].Centre.x - circles[j].Centre.x, dy = circles[i].Centre.y - circles[j].Centre.y, r = circles[i].Reach + circles[j].Reach;
                    if (dx * dx + dy * dy < r * r && live[i].gameObject != live[j].gameObject)
                        now.Add((live[i], live[j]));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
                Tell(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                Tell(pair, "OnTriggerExit2D");
            touching = now;
        }

        static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (var m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (pair.a && pair.b && m) m.Send(message, pair.b);
            foreach (var m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (pair.a && pair.b && m) m.Send(message, pair.a);
        }

        /// <summary>
        /// The frontmost active, enabled collider at a world point: the nearest the camera (lowest
        /// z), the first in the hierarchy among equals; colliders on layer 2, "Ignore Raycast",
        /// take no clicks.
        /// </summary>
        public static Collider2D ColliderAt(Vector2 point)
        {
            var hits = LiveColliders().Where(c => c.gameObject.layer != 2 && c.OverlapPoint(point)).ToList();
            if (hits.Count == 0) return null;
            float front = hits.Min(c => c.transform.position.z);
            return hits.First(c => c.transform.position.z == front);
        }

        /// <summary>A click on a world point: OnMouseDown on the scripts of the frontmost collider there.</summary>
        public static void MouseDown(Vector2 point)
        {
            Input.mousePosition = new Vector3(point.x, point.y, 0);
            var hit = ColliderAt(point);
            if (hit != null) SendToEnabled(hit.gameObject, "OnMouseDown");
        }

        /// <summary>The pointer moves to a world point: OnMouseExit and OnMouseEnter as it leaves or meets a collider.</summary>
        public static void MouseMove(Vector2 point)
        {
            Input.mousePosition = new Vector3(point.x, point.y, 0);
            var hit = ColliderAt(point);
            if (hit == hovered) return;
            if (hovered) SendToEnabled(hovered.gameObject, "OnMouseExit");
            hovered = hit;
            if (hit != null) SendToEnabled(hit.gameObject, "OnMouseEnter");
        }

        static void SendToEnabled(GameObject go, string message)
        {
            foreach (var m in go.components.OfType<MonoBehaviour>().ToList())
                if (Live(m)) m.Send(message);
        }
    }
}
