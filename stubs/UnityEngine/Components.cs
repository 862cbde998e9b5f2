// Stand-in for the Unity engine's plain components and runtime services: animation parameters,
// audio, rendering state, cameras, canvases, gizmos, time, screen, platform, logging, saved
// preferences, yield instructions and the inspector attributes. Nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        internal override Object Clone()
        {
            var copy = (Animator)base.Clone();
            copy.bools = new Dictionary<string, bool>(bools);
            copy.floats = new Dictionary<string, float>(floats);
            return copy;
        }

        public virtual void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
        /// <summary>
        /// A trigger is stored as a bool that stays true and reads back through GetBool; Unity
        /// resets a trigger once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { bools[name] = true; }
    }

    public sealed class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        /// <summary>
        /// Play and PlayOneShot do nothing here; Unity plays the clip through the source.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material ownMaterial;
        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }

        internal override Object Clone()
        {
            var copy = (Renderer)base.Clone();
            copy.ownMaterial = new Material { mainTextureOffset = material.mainTextureOffset };
            return copy;
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class EllipsoidParticleEmitter : Component { }

    public class Camera : Behaviour { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int targetDisplay;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { Console.WriteLine("Gizmos: sphere at " + center + " radius " + radius + " " + color); }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { Console.WriteLine("Gizmos: icon " + name + " at " + center); }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// Holds only ints, kept in memory and lost when the process ends; Unity's PlayerPrefs also
    /// store floats and strings and save them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress jumps from 0 to 1 here; Unity reports partial progress while a scene loads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal AsyncOperation operation;
        internal bool done;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TextAreaAttribute : Attribute { }
}
