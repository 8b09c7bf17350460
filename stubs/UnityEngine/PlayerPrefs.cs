// Stand-in for Unity's PlayerPrefs: ints and strings kept in a plain text (JSON) file in
// Application.persistentDataPath, read at first use and written by Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, whose prefs are one store per application, this stub keeps one store per save
    /// folder and rereads the file whenever persistentDataPath changes, dropping unsaved values.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        // Read again when the save folder changes.
        static Dictionary<string, object> Values
        {
            get
            {
                if (loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = new Dictionary<string, object>();
                if (File.Exists(loadedFrom))
                {
                    foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom)))
                    {
                        values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var value) && value is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static string GetString(string key) { return Values.TryGetValue(key, out var value) && value is string s ? s : ""; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            var saved = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(saved));
        }
    }
}
