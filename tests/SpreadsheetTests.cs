using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json.Linq;
using UnityEngine.Standin;
using Xunit;

// The game data from a spreadsheet upload: the sheets the cloud connector hands over are parsed
// on a background thread into the tables the game reads.
public class SpreadsheetTests
{
    static CSVDataManager Data
    {
        get { return Singleton<CSVDataManager>.instance; }
    }

    static JObject Database()
    {
        return JObject.Parse(File.ReadAllText(Paths.Find("data/database.json")));
    }

    // a sheet of these rows as the connector hands it over: a header, then one line per row,
    // the columns in the rows' order without those the table's loader does not read
    static string Sheet(IEnumerable<JObject> rows, params string[] unread)
    {
        IEnumerable<JProperty[]> cells = rows.Select(r => r.Properties().Where(p => !unread.Contains(p.Name)).ToArray());
        IEnumerable<string> lines = cells.Select(r => string.Join(",", r.Select(p => "\"" + Convert.ToString(((JValue)p.Value).Value, CultureInfo.InvariantCulture).Replace("\"", "\"\"") + "\"")));
        return string.Join(",", cells.First().Select(p => p.Name)) + "\n" + string.Join("\n", lines);
    }

    static void Upload(CloudConnectorCore.QueryType query, Dictionary<string, string> sheets)
    {
        CloudConnectorCore.processedResponseCallback.Invoke(query, sheets.Keys.ToList(), sheets.Values.ToList());
    }

    // the upload's background parse is through
    static void Parsed()
    {
        ((Thread)typeof(CSVDataManager).GetField("t", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Data)).Join();
    }

    // the table's row holds every value of the database's row
    static void Holds(object row, JObject expected, params string[] unread)
    {
        Assert.NotNull(row);
        foreach (JProperty p in expected.Properties().Where(p => !unread.Contains(p.Name)))
            Assert.Equal(p.Value.ToObject(row.GetType().GetField(p.Name).FieldType), row.GetType().GetField(p.Name).GetValue(row));
    }

    [Fact]
    public void UploadedSheetsFillTheTablesOnTheBackgroundThread()
    {
        Game.Boot();
        Game.ToLogin();
        JObject db = Database();
        // the sheets hold all but the last row of the database's heroes, items and texts
        JObject[] heroes = db["hero_named"].Children<JObject>().SkipLast(1).ToArray();
        JObject[] items = db["item"].Children<JObject>().SkipLast(1).ToArray();
        JObject[] texts = db["SystemText"].Children<JObject>().SkipLast(1).ToArray();
        Upload(CloudConnectorCore.QueryType.getAllTables, new Dictionary<string, string>
        {
            { "hero_named", Sheet(heroes) },
            { "Notes", "a sheet of no table\n1" },
            { "item", Sheet(items, "price") },
            { "SystemText", Sheet(texts) },
        });
        Parsed();

        Assert.Equal(4, Data.LoadStep);
        Assert.Equal(heroes.Length, Data.GetHeroCount());
        foreach (JObject h in heroes)
            Holds(Data.GetHero((int)h["id"]), h);
        Assert.Equal(items.Length, Data.GetItemInfoList().Count);
        foreach (JObject i in items)
            Holds(Data.GetItemInfo((int)i["id"]), i, "price");
        foreach (JObject s in texts)
            Assert.Equal((string)s["text"], Data.GetSystemText((string)s["key"]));
        Assert.Equal("", Data.GetSystemText((string)db["SystemText"].Last["key"]));
        // a table no sheet was given for keeps the database's rows
        Assert.Equal((string)db["title"][0]["title"], Data.GetTitle((int)db["title"][0]["id"]));
    }

    [Fact]
    public void AnotherQueryOrAFailedRequestLeavesTheTables()
    {
        Game.Boot();
        Game.ToLogin();
        Upload(CloudConnectorCore.QueryType.getTable, new Dictionary<string, string> { { "hero_named", "id,name\n41,Other" } });
        Assert.Equal(-1001, Data.LoadStep);
        Assert.Equal("Finn", Data.GetHero(41).name);

        // the connector's raw answer is a request that failed
        CloudConnectorCore.rawResponseCallback.Invoke("error");
        Assert.Equal(-1001, Data.LoadStep);
        Assert.Equal("Finn", Data.GetHero(41).name);
    }

    [Fact]
    public void ASecondUploadReplacesTheFirstStillParsing()
    {
        Game.Boot();
        Game.ToLogin();
        JObject finn = (JObject)Database()["hero_named"][0];
        // the first upload is long enough to be parsing still when the second comes
        string many = Sheet(Enumerable.Repeat(finn, 50000));
        finn["name"] = "Finn the Second";
        Upload(CloudConnectorCore.QueryType.getAllTables, new Dictionary<string, string> { { "hero_named", many } });
        Upload(CloudConnectorCore.QueryType.getAllTables, new Dictionary<string, string> { { "hero_named", Sheet(new[] { finn }) } });
        Parsed();
        Assert.Equal(4, Data.LoadStep);
        Assert.Equal(1, Data.GetHeroCount());
        Assert.Equal("Finn the Second", Data.GetHero(41).name);

        // the manager going away waits for a parse still running
        CSVDataManager data = Data;
        Upload(CloudConnectorCore.QueryType.getAllTables, new Dictionary<string, string> { { "hero_named", many } });
        UnityEngine.Object.DestroyImmediate(data.gameObject);
        Assert.Empty(PlayerLoop.errors);
        Assert.Equal(4, data.LoadStep);
    }

    [Fact]
    public void AMalformedRowStopsTheParseThereAndTheGameGoesOn()
    {
        Game.Boot();
        Game.ToLogin();
        JObject db = Database();
        JObject[] heroes = db["hero_named"].Children<JObject>().Take(2).ToArray();
        // the third hero's id is not a number; item comes after hero_named in the tables' order
        Upload(CloudConnectorCore.QueryType.getAllTables, new Dictionary<string, string>
        {
            { "hero_named", Sheet(heroes) + "\n\"x\",\"Nobody\"" },
            { "item", Sheet(db["item"].Children<JObject>().Take(1), "price") },
        });
        Parsed();
        Assert.Equal(3, Data.LoadStep);
        Assert.Equal(2, Data.GetHeroCount());
        Assert.Equal(db["item"].Count(), Data.GetItemInfoList().Count);
        Game.Do("wait 1");
        Assert.Contains("AccountManager/login_group/input_signin_id", Game.Screen());
    }
}
