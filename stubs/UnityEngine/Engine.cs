// Stand-in for the Unity engine's core types and services: vectors, colours, maths, time, the
// console log, PlayerPrefs (kept in memory), Resources (text files beside the assembly), the
// platform and system language, a portrait phone's screen and the camera.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

    public struct Vector2 {

        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up {
            get { return new Vector2(0, 1); }
        }
    }

    public struct Vector3 {

        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Color {

        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf {

        public static float Round(float f) {
            return (float)Math.Round(f);
        }

        // Goes from 0 up to length and back down as t grows.
        public static float PingPong(float t, float length) {
            float repeated = t - (float)Math.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(repeated - length);
        }
    }

    public static class Time {

        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Debug {

        public static void Log(object message) {
            // Goes to standard output as plain text, not to Unity's console or log file.
            Console.WriteLine(message);
        }

        public static void LogError(object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class PlayerPrefs {

        private static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value) {
            sValues[key] = value;
        }

        public static float GetFloat(string key, float defaultValue) {
            return Get(key, defaultValue);
        }

        public static void SetFloat(string key, float value) {
            sValues[key] = value;
        }

        public static string GetString(string key, string defaultValue) {
            return Get(key, defaultValue);
        }

        public static void SetString(string key, string value) {
            sValues[key] = value;
        }

        // A key stored with another type reads as the default, as in Unity.
        private static T Get<T>(string key, T defaultValue) {
            object value;
            return sValues.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }
    }

    public class TextAsset : Object {

        public TextAsset(string text) {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources {

        // Loads Resources/<path>.txt beside the assembly as a TextAsset, or null.
        public static T Load<T>(string path) where T : Object {
            string file = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path + ".txt");
            // Only a TextAsset request can succeed: for any other T the as cast gives null,
            // whereas Unity loads assets of every type.
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public enum RuntimePlatform {
        LinuxPlayer,
        Android,
        IPhonePlayer,
    }

    public enum SystemLanguage {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
    }

    public static class Application {

        // Android unless the host sets another.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        // From the machine's UI culture.
        public static SystemLanguage systemLanguage {
            get {
                string culture = CultureInfo.CurrentUICulture.Name;
                if (culture == "zh-CN" || culture.StartsWith("zh-Hans")) {
                    return SystemLanguage.ChineseSimplified;
                }
                if (culture == "zh-TW" || culture.StartsWith("zh-Hant")) {
                    return SystemLanguage.ChineseTraditional;
                }
                return culture.StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English;
            }
        }
    }

    // A portrait phone.
    public static class Screen {

        public static int width {
            get { return 1080; }
        }

        public static int height {
            get { return 1920; }
        }
    }

    public class Camera : Component {

        public float orthographicSize = 5;

        public static Camera main {
            // Any Camera on an active object counts here, whereas Unity's Camera.main is the first
            // enabled camera tagged MainCamera.
            get { return FindObjectOfType<Camera>(); }
        }
    }
}
