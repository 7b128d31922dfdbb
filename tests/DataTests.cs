/*
 * Reads the game data JSON twice: once through DataSnapshot into a dictionary, as the client
 * receives it, and once as a raw JObject for checking field by field. Each table that
 * CSVDataManager registers must appear in the data and load through Load_FBDB. Every key of every
 * raw record must name a public field of that table's nested Row type. Finally, the android
 * version under info must match the client's version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using SimpleFirebaseUnity;
using UnityEngine;
using UnityEngine.Standin;
using Xunit;

// The game data the database serves (data/database.json), read as the client reads it.
public class DataTests
{
    [Fact]
    public void EveryRegisteredTableIsThereAndEveryRowLoadsIntoItsRow()
    {
        string json = File.ReadAllText(Paths.Find("data/database.json"));
        Dictionary<string, object> database = new DataSnapshot(json).Value<Dictionary<string, object>>();
        JObject raw = JObject.Parse(json);

        CSVDataManager manager = new GameObject("data").AddComponent<CSVDataManager>();
        manager.Init();
        // The list is not public, so it is read by reflection once Init has run.
        var tables = (List<TableLoader>)typeof(CSVDataManager).GetField("tables", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);

        Assert.Equal(45, tables.Count);
        foreach (TableLoader table in tables)
        {
            Assert.True(database.ContainsKey(table.name), "no table " + table.name);
            table.Load_FBDB(database[table.name]);

            // every key is a field of the table's Row, and every value fits that field
            Type row = table.GetType().GetNestedType("Row");
            // Loops over each record object the table holds in the raw JSON.
            foreach (JObject record in raw[table.name].Children<JObject>())
            {
                foreach (JProperty p in record.Properties())
                {
                    FieldInfo field = row.GetField(p.Name);
                    Assert.True(field != null, table.name + " has no field " + p.Name);
                    // There is no assertion here: a value that cannot convert to the field's type
                    // throws, and that fails the test.
                    p.Value.ToObject(field.FieldType);
                }
            }
        }
        Assert.Equal(raw["info"]["Versions"]["android"].ToString(), new GameObject("info").AddComponent<ClientInfo>().CLIENT_VERSION);
    }
}
