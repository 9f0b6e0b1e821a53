// Stand-in for the Unity engine's value types, services and assets (no Unity here): input, time,
// PlayerPrefs kept in a text file, Resources read from disk, and a log and sound that print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public enum KeyCode { Return, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keys.Contains(key);
        }

        /// <summary>
        /// Only x follows the host's mouse here and y is always 0, whereas Unity also reports the
        /// pointer's height in pixels.
        /// </summary>
        public static Vector3 mousePosition { get { return new Vector3(Host.mouseX, 0, 0); } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Host.pending = name;
        }

        public static void Quit()
        {
            if (Host.quit)
                return;
            foreach (Component component in Host.Objects(false).SelectMany(g => g.components).ToArray())
                Host.Call(component, "OnApplicationQuit");
            PlayerPrefs.Save();
            Host.quit = true;
        }

        public static void OpenURL(string url)
        {
            // This stub prints the address instead of opening it the way Unity does.
            Console.WriteLine("Open " + url);
        }
    }

    /// <summary>Values stay in memory until Save, which writes them to a file beside the program.</summary>
    public static class PlayerPrefs
    {
        private static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, object> store;

        private static Dictionary<string, object> Store
        {
            get
            {
                if (store == null)
                {
                    store = new Dictionary<string, object>();
                    if (File.Exists(path))
                        foreach (string[] entry in File.ReadAllLines(path).Select(l => l.Split('\t')))
                            store[entry[1]] = entry[0] == "i" ? (object)int.Parse(entry[2]) : entry[2];
                }
                return store;
            }
        }

        internal static void Reload(bool wipe)
        {
            if (wipe)
                File.Delete(path);
            store = null;
        }

        public static bool HasKey(string key) { return Store.ContainsKey(key); }
        public static int GetInt(string key) { object v; return Store.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static string GetString(string key) { object v; return Store.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetInt(string key, int value) { Store[key] = value; }
        public static void SetString(string key, string value) { Store[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(path, Store.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
        }
    }

    /// <summary>Reads Resources/ beside the program: a .txt file gives a TextAsset, a .png a
    /// Texture2D (not decoded; nothing draws it).</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".txt"))
                return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
            return File.Exists(file + ".png") ? new Texture2D { name = name } : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        /// <summary>
        /// Both methods do nothing in this stub, whereas Unity unloads the given asset, or every
        /// asset nothing references, from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class Material
    {
        public Texture mainTexture;
        public Vector2 mainTextureScale;
        public Vector2 mainTextureOffset;

        /// <summary>This stand-in's material has one texture, the main one.</summary>
        public void SetTexture(string name, Texture value)
        {
            mainTexture = value;
        }
    }

    public class MeshRenderer : Component
    {
        private Material own;

        /// <summary>
        /// A first read here makes a blank Material, whereas Unity makes a copy of the renderer's
        /// shared material with its shader and textures.
        /// </summary>
        public Material material { get { return own ?? (own = new Material()); } }
    }

    /// <summary>No sound device here: Play prints the clip's name.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("Sound " + clip.name);
        }
    }
}
