// Stand-in for the Unity engine: resources, saved settings, the components and services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        // Файл из папки Resources рядом с программой
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
            }
            if (File.Exists(file + ".png"))
            {
                // In this stub a Sprite carries only its name and no image, whereas Unity loads
                // the actual texture.
                return new Sprite { name = name };
            }
            if (File.Exists(file + ".wav"))
            {
                return new AudioClip { name = name };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// This stub keeps the values only in memory, unlike Unity, which saves them between runs.
        /// </summary>
        private static Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class Collider : Component
    {
        public Vector3 size;

        public Bounds bounds
        {
            // Only the size is set here, whereas Unity's bounds also give the world-space centre.
            get { return new Bounds { size = size }; }
        }
    }

    public class Animator : Component
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    // Вместо звукового устройства пишет в консоль
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)));
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
