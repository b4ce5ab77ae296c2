// Stand-in for the Unity 4 engine, not Unity itself: the application, time, screen, input, saved preferences,
// log and social services that this game's scripts use, as the device that the host plays would give them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
    public static class Application {
        // The host plays the device, not the editor.
        public static bool isEditor { get { return false; } }
        public static string loadedLevelName { get; internal set; }

        // Switches to the scene of that name after the frame.
        public static void LoadLevel(string name) {
            Engine.nextLevel = name;
        }

        public static void Quit() {
            Engine.quit = true;
        }
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum KeyCode { Escape, Menu }

    public struct Touch {
        public Vector2 position;
    }

    // What the host holds or presses: keys for one frame, the touches and the Vertical axis until let go.
    public static class Input {
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static float vertical;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) {
            return down.Contains(key);
        }

        public static float GetAxis(string axisName) {
            return axisName == "Vertical" ? vertical : 0;
        }
    }

    // Kept in memory; written to PlayerPrefs.txt in the working folder on Save, read when the host starts.
    public static class PlayerPrefs {
        const string Path = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetInt(string key, int value) { prefs[key] = value; }

        public static void Save() {
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) + "f" : p.Value)));
        }

        internal static void Load() {
            prefs.Clear();
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path)) {
                int i = line.LastIndexOf('=');
                string value = line.Substring(i + 1);
                prefs[line.Substring(0, i)] = value.EndsWith("f") ? float.Parse(value.TrimEnd('f'), CultureInfo.InvariantCulture) : (object)int.Parse(value);
            }
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    // Forwards to the active social platform.
    public static class Social {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback) {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI() {
            Active.ShowAchievementsUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms {
    public interface ILocalUser {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
    }
}
