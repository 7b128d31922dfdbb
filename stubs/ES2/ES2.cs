// Stand-in for Easy Save 2: values saved by identifier ("file?tag=name&encrypt=true&password=..."),
// each file a JSON object of tagged entries under Application.persistentDataPath. A type that is
// its own ES2Type is written and read through its Write and Read; other values as JSON. The
// encrypt and password parameters are accepted; the files are not enciphered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ES2
{
    // the file and tag an identifier names; no tag is the file's whole value
    static (string file, string tag) Parse(string identifier)
    {
        string[] parts = identifier.Split(new[] { '?' }, 2);
        string tag = "";
        if (parts.Length > 1)
        {
            foreach (string pair in parts[1].Split('&'))
            {
                if (pair.StartsWith("tag="))
                    tag = pair.Substring(4);
            }
        }
        return (Path.Combine(Application.persistentDataPath, parts[0]), tag);
    }

    static JObject Entries(string file)
    {
        return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
    }

    static void Store(string identifier, JToken value)
    {
        (string file, string tag) = Parse(identifier);
        JObject entries = tag.Length == 0 ? new JObject() : Entries(file);
        entries[tag] = value;
        File.WriteAllText(file, entries.ToString(Formatting.None));
    }

    static JToken Entry(string identifier)
    {
        (string file, string tag) = Parse(identifier);
        JToken value = Entries(file)[tag];
        if (value == null)
            throw new KeyNotFoundException("ES2: nothing saved as " + identifier);
        return value;
    }

    public static void Save<T>(T param, string identifier)
    {
        Store(identifier, ES2Writer.ToToken(param, typeof(T)));
    }

    public static void Save<T>(List<T> param, string identifier)
    {
        Store(identifier, new JArray(param.Select(p => ES2Writer.ToToken(p, typeof(T)))));
    }

    public static T Load<T>(string identifier)
    {
        return (T)ES2Reader.FromToken(Entry(identifier), typeof(T));
    }

    public static List<T> LoadList<T>(string identifier)
    {
        return Entry(identifier).Select(t => (T)ES2Reader.FromToken(t, typeof(T))).ToList();
    }

    public static bool Exists(string identifier)
    {
        (string file, string tag) = Parse(identifier);
        return File.Exists(file) && Entries(file)[tag] != null;
    }

    public static void Delete(string identifier)
    {
        (string file, string tag) = Parse(identifier);
        if (tag.Length == 0)
        {
            File.Delete(file);
            return;
        }
        JObject entries = Entries(file);
        if (entries.Remove(tag))
            File.WriteAllText(file, entries.ToString(Formatting.None));
    }
}

// a custom format: the saved type writes and reads its own values, in order
public abstract class ES2Type
{
    internal readonly Type type;

    public ES2Type(Type type)
    {
        this.type = type;
    }

    public abstract void Write(object data, ES2Writer writer);

    public abstract object Read(ES2Reader reader);

    // the handler of a type that is its own ES2Type
    internal static ES2Type For(Type type)
    {
        return typeof(ES2Type).IsAssignableFrom(type) ? (ES2Type)Activator.CreateInstance(type) : null;
    }
}

public sealed class ES2Writer
{
    readonly JArray values = new JArray();

    internal static JToken ToToken(object value, Type type)
    {
        ES2Type custom = ES2Type.For(type);
        if (custom == null)
            return value == null ? JValue.CreateNull() : JToken.FromObject(value);
        ES2Writer writer = new ES2Writer();
        custom.Write(value, writer);
        return writer.values;
    }

    public void Write<T>(T param)
    {
        values.Add(ToToken(param, typeof(T)));
    }

    public void Write<TKey, TValue>(Dictionary<TKey, TValue> param)
    {
        values.Add(new JArray(param.Select(p => new JArray(ToToken(p.Key, typeof(TKey)), ToToken(p.Value, typeof(TValue))))));
    }
}

public sealed class ES2Reader
{
    readonly JArray values;
    int next;

    ES2Reader(JArray values)
    {
        this.values = values;
    }

    internal static object FromToken(JToken token, Type type)
    {
        ES2Type custom = ES2Type.For(type);
        if (custom == null)
            return token.ToObject(type);
        return custom.Read(new ES2Reader((JArray)token));
    }

    public T Read<T>()
    {
        return (T)FromToken(values[next++], typeof(T));
    }

    public Dictionary<TKey, TValue> ReadDictionary<TKey, TValue>()
    {
        return ((JArray)values[next++]).ToDictionary(p => (TKey)FromToken(p[0], typeof(TKey)), p => (TValue)FromToken(p[1], typeof(TValue)));
    }
}
