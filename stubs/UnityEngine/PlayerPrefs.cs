// Stand-in for Unity's PlayerPrefs (not Unity itself): one value per key, an int or a string (each
// Set replaces what the key held; a Get of the other type gives 0 or ""), written by Save to the
// file the host names, so that the next launch reads them again.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        public static int GetInt(string key) => store.Ints.TryGetValue(key, out var v) ? v : 0;
        public static string GetString(string key) => store.Strings.TryGetValue(key, out var v) ? v : "";

        public static void SetInt(string key, int value)
        {
            store.Strings.Remove(key);
            store.Ints[key] = value;
        }

        public static void SetString(string key, string value)
        {
            store.Ints.Remove(key);
            store.Strings[key] = value;
        }

        public static void DeleteAll() => store = new Store();

        public static void Save()
        {
            if (file != null)
                File.WriteAllText(file, JsonSerializer.Serialize(store));
        }

        internal static void Load(string path)
        {
            file = path;
            store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }
    }
}
