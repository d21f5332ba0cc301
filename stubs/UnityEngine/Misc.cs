// Stand-in for Unity (UnityEngine): time, log, keys, scene loading, renderers, sound and particles.
// Renderers, sounds and particles only keep their values; nothing is drawn or heard.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float timeScale = 1;
        public static float deltaTime;   // set by the host each frame

        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogFormat(string format, params object[] args) => Console.Error.WriteLine(format, args);
    }

    public static class Input
    {
        public static string keyDown;   // the key that the host presses for one frame

        public static bool GetKeyDown(string name) => name == keyDown;
    }

    public static class Application
    {
        public static string levelToLoad;   // the host loads it once the frame ends

        public static void LoadLevel(string name) => levelToLoad = name;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play(bool withChildren = true) => isPlaying = true;
    }

    public class Animation : Component
    {
    }
}
