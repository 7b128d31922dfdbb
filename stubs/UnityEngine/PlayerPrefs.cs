// Stand-in for UnityEngine.PlayerPrefs: keys and values kept in PlayerPrefs.json under
// Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (values == null || loadedFrom != file)
                {
                    values = File.Exists(file)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file))
                        : new Dictionary<string, object>();
                    loadedFrom = file;
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out object v) && v is long l ? (int)l : 0;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = (long)value;
            // Every set writes the file at once, unlike Unity, which writes on Save or on quit.
            Save();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
                Save();
        }

        public static void Save()
        {
            File.WriteAllText(loadedFrom ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Values));
        }
    }
}
