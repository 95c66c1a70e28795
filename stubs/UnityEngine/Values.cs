// Stand-in for the Unity engine: the plain values and services the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    /// <summary>Kept as Euler angles: the scripts only set, reset and turn about z. Read back from 0 up
    /// to 360, as Unity reads a rotation.</summary>
    public struct Quaternion
    {
        Vector3 angles;

        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float angle) { return (angle % 360 + 360) % 360; }

        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float deltaTime = 1f / Engine.FramesPerSecond;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>min inclusive, max exclusive; min when the range is empty.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>Hands on to LitJson.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return LitJson.JsonMapper.ToObject<T>(json); }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    /// <summary>Remembers the state it was told to play.</summary>
    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName) { state = stateName; }
    }

    public class AnimationClip : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    /// <summary>No sound device here: remembers and prints the clip.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip lastClip;

        public void PlayOneShot(AudioClip clip)
        {
            lastClip = clip;
            Debug.Log("[sound] " + clip.name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scripts import this namespace and call nothing in it.</summary>
    public static class SceneManager
    {
    }
}
