// The game database the stand-in serves (data/database.json), and the tables its answers read;
// the Korean database is the English one with the tables of data/database_ko.json in their place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine.Standin;

namespace GameServerStandin
{
    public sealed class GameData
    {
        readonly JsonNode root;
        readonly JsonObject korean;

        GameData(JsonNode root, JsonObject korean)
        {
            this.root = root;
            this.korean = korean;
        }

        public static GameData Load()
        {
            string file = Paths.Find("data/database.json");
            if (file == null)
                throw new FileNotFoundException("data/database.json not found above " + Directory.GetCurrentDirectory());
            return new GameData(JsonNode.Parse(File.ReadAllText(file)), (JsonObject)JsonNode.Parse(File.ReadAllText(Paths.Find("data/database_ko.json"))));
        }

        // the node at a path of keys (and list positions), or null
        public JsonNode Node(string path)
        {
            return Node(root, path);
        }

        // the node at a path of keys in the Korean database: its own tables, the rest the English
        public JsonNode KoreanNode(string path)
        {
            string table = path.Split('/')[0];
            if (table == "")
            {
                JsonObject whole = (JsonObject)root.DeepClone();
                foreach (KeyValuePair<string, JsonNode> t in korean)
                    whole[t.Key] = t.Value.DeepClone();
                return whole;
            }
            return Node(korean.ContainsKey(table) ? korean : root, path);
        }

        static JsonNode Node(JsonNode node, string path)
        {
            foreach (string key in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (node is JsonObject o)
                    node = o[key];
                else if (node is JsonArray a && int.TryParse(key, out int i) && i >= 0 && i < a.Count)
                    node = a[i];
                else
                    return null;
                if (node == null)
                    return null;
            }
            return node;
        }

        // writes the value at a path of keys, or removes it for null, as the database's own
        // console would
        public void Set(string path, JsonNode value)
        {
            string[] keys = path.Split('/');
            JsonObject parent = (JsonObject)Node(string.Join("/", keys.Take(keys.Length - 1)));
            if (value == null)
                parent.Remove(keys[keys.Length - 1]);
            else
                parent[keys[keys.Length - 1]] = value;
        }

        public string ClientVersion
        {
            get { return (string)Node("info/Versions/android"); }
        }

        public IEnumerable<JsonObject> Rows(string table)
        {
            return ((JsonArray)root[table]).OfType<JsonObject>();
        }

        public JsonObject Row(string table, string key, int id)
        {
            return Rows(table).FirstOrDefault(r => Int(r, key) == id);
        }

        public static int Int(JsonObject row, string key)
        {
            JsonNode v = row[key];
            return v == null ? 0 : (int)Math.Round((double)v);
        }

        public static float Float(JsonObject row, string key)
        {
            JsonNode v = row[key];
            return v == null ? 0f : (float)(double)v;
        }

        public static string Str(JsonObject row, string key)
        {
            return row[key]?.ToString() ?? "";
        }
    }
}
