// A plain stand-in for the Unity engine (not Unity itself): time, input, the application, the log,
// colliders, and the renderer, camera, sound and animation components, which keep the values
// they are given and draw or play nothing.
using System;
using System.Collections.Generic;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The loop's fixed step, in seconds.</summary>
        public static float deltaTime = 1f / 30f;
        public static int frameCount;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl,
        Mouse0, Mouse1
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> releaseAfterFrame = new HashSet<KeyCode>();

        /// <summary>The pointer, in world units (the stand-in's screen is the world plane).</summary>
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>-1, 0 or 1 from the held arrow or WASD keys, as Unity's default axes.</summary>
        public static float GetAxisRaw(string axis)
        {
            switch (axis)
            {
                case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
                default: throw new ArgumentException("Input Axis " + axis + " is not setup.");
            }
        }

        static float Axis(KeyCode a, KeyCode b) => held.Contains(a) || held.Contains(b) ? 1 : 0;

        /// <summary>The key goes down before the next frame; with once, it comes up after that frame.</summary>
        public static void Press(KeyCode key, bool once)
        {
            if (!held.Contains(key)) pressed.Add(key);
            held.Add(key);
            if (once) releaseAfterFrame.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        internal static void NextFrame()
        {
            pressed.Clear();
            foreach (var key in releaseAfterFrame) held.Remove(key);
            releaseAfterFrame.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            releaseAfterFrame.Clear();
        }
    }

    public static class Application
    {
        public static void Quit() => Loop.quit = true;

        /// <summary>Loads the scene registered under that name at the end of the frame.</summary>
        public static void LoadLevel(string name) => Loop.RequestLoad(name);

        /// <summary>Loads the scene registered under that build index at the end of the frame.</summary>
        public static void LoadLevel(int index) => Loop.RequestLoad(index);
    }

    public static class Debug
    {
        public static readonly List<string> log = new List<string>();

        public static void Log(object message) => log.Add(message?.ToString());
    }

    public class Collider2D : Behaviour
    {
        internal Vector2 Centre => transform.position;

        internal virtual float Reach => 0;

        public bool OverlapPoint(Vector2 point)
        {
            float dx = Centre.x - point.x, dy = Centre.y - point.y;
            return dx * dx + dy * dy <= Reach * Reach;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        // Unity scales a circle by the larger of the x and y scale.
        internal override float Reach => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();

        /// <summary>The stand-in's screen is the world plane, so a screen point is the world point at the camera's depth.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, transform.position.z + position.z);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }
}

// The scripts name these namespaces in using lines and call nothing in them.
namespace Unity { internal static class Namespace { } }

namespace UnityEngine.EventSystems { internal static class Namespace { } }

namespace UnityEngine.SceneManagement { internal static class Namespace { } }
