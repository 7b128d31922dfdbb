// Stand-in for the game's servers: the REST game server (protobuf bodies, bearer token) and the
// Firebase-style JSON database, on one loopback address. It is not the real server: it keeps each
// account's state in memory and computes its answers from the requests, that state and the game
// data in data/database.json; random outcomes come from a seeded System.Random.
// Settings: THELOG_SERVER (listen address, default 127.0.0.1:5080), THELOG_SEED (default 1).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using UnityEngine.Standin;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        public readonly string address;
        public readonly int seed;
        readonly WebApplication app;
        public readonly GameData data;
        readonly Random random;
        readonly object gate = new object();
        readonly List<Route> routes = new List<Route>();
        readonly Dictionary<string, Account> accountsByToken = new Dictionary<string, Account>();
        readonly List<Account> accounts = new List<Account>();

        GameServer(string address, int seed)
        {
            this.address = address;
            this.seed = seed;
            random = new Random(seed);
            data = GameData.Load();
            RegisterRoutes();
            // no settings files to watch: every setting comes from the environment
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new[] { "--hostBuilder:reloadConfigOnChange=false" });
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://" + address);
            app = builder.Build();
            app.Run(Serve);
        }

        // starts the stand-in on THELOG_SERVER with THELOG_SEED
        public static GameServer Start()
        {
            string seedText = Environment.GetEnvironmentVariable("THELOG_SEED");
            GameServer server = new GameServer(HostMap.server, string.IsNullOrEmpty(seedText) ? 1 : int.Parse(seedText));
            server.app.StartAsync().GetAwaiter().GetResult();
            return server;
        }

        public void Stop()
        {
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        async Task Serve(HttpContext context)
        {
            string path = context.Request.Path.Value.Trim('/');
            while (path.Contains("//"))
                path = path.Replace("//", "/");
            if (path.EndsWith(".json") || path == "")
            {
                await ServeDatabase(context, path);
                return;
            }
            // a file beside the database (a path with a dot may be a route's, e.g. a product id)
            if (Path.HasExtension(path) && Paths.Find(Path.Combine("data", path)) != null)
            {
                await ServeFile(context, path);
                return;
            }
            MemoryStream body = new MemoryStream();
            await context.Request.Body.CopyToAsync(body);
            (int status, byte[] reply) = Dispatch(context.Request.Method, path + context.Request.QueryString, context.Request.Headers["authorization"].ToString(), body.ToArray());
            context.Response.StatusCode = status;
            context.Response.ContentType = status == 200 ? "application/x-protobuf" : "text/plain";
            await context.Response.Body.WriteAsync(reply, 0, reply.Length);
        }

        // the JSON database: GET /<path>.json answers the JSON at that path, or null; the Korean
        // database under ko/
        async Task ServeDatabase(HttpContext context, string path)
        {
            string node = path.EndsWith(".json") ? path.Substring(0, path.Length - 5) : path;
            JsonNode value = node == "ko" || node.StartsWith("ko/") ? data.KoreanNode(node.Substring(2).TrimStart('/')) : data.Node(node);
            byte[] reply = Encoding.UTF8.GetBytes(value?.ToJsonString() ?? "null");
            context.Response.ContentType = "application/json";
            await context.Response.Body.WriteAsync(reply, 0, reply.Length);
        }

        // the database's files beside it (the notice and help images)
        async Task ServeFile(HttpContext context, string path)
        {
            string file = Paths.Find(Path.Combine("data", path));
            if (file == null || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] reply = File.ReadAllBytes(file);
            context.Response.ContentType = path.EndsWith(".png") ? "image/png" : "application/octet-stream";
            await context.Response.Body.WriteAsync(reply, 0, reply.Length);
        }

        (int, byte[]) Dispatch(string method, string path, string authorization, byte[] body)
        {
            string[] parts = path.Split('?')[0].Split('/');
            foreach (Route route in routes)
            {
                List<string> args = route.Match(method, parts);
                if (args == null)
                    continue;
                lock (gate)
                {
                    Account account = null;
                    if (!route.open)
                    {
                        string token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : "";
                        if (!accountsByToken.TryGetValue(token, out account))
                            return (401, Encoding.UTF8.GetBytes("unauthorized"));
                    }
                    try
                    {
                        object reply = route.handler(new Call(account, args, body, path));
                        // a text answer (the tester site's JSON) goes as it is
                        return (200, reply is string text ? Encoding.UTF8.GetBytes(text) : LogProtocol.serializeProtoObject(reply));
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("[server] " + method + " " + path + ": " + e);
                        return (500, Encoding.UTF8.GetBytes(e.Message));
                    }
                }
            }
            return (404, Encoding.UTF8.GetBytes("no such path: " + method + " " + path));
        }

        // a path pattern like "hero/{}" ({} takes one segment) and what answers it; an open route
        // needs no signed-in account
        sealed class Route
        {
            readonly string method;
            readonly string[] pattern;
            internal readonly bool open;
            internal readonly Func<Call, object> handler;

            internal Route(string method, string pattern, bool open, Func<Call, object> handler)
            {
                this.method = method;
                this.pattern = pattern.Split('/');
                this.open = open;
                this.handler = handler;
            }

            internal List<string> Match(string method, string[] parts)
            {
                if (method != this.method || parts.Length != pattern.Length)
                    return null;
                List<string> args = new List<string>();
                for (int i = 0; i < parts.Length; i++)
                {
                    if (pattern[i] == "{}")
                        args.Add(parts[i]);
                    else if (pattern[i] != parts[i])
                        return null;
                }
                return args;
            }
        }

        void Get(string pattern, Func<Call, object> handler, bool open = false)
        {
            routes.Add(new Route("GET", pattern, open, handler));
        }

        void Post(string pattern, Func<Call, object> handler, bool open = false)
        {
            routes.Add(new Route("POST", pattern, open, handler));
        }

        void Put(string pattern, Func<Call, object> handler)
        {
            routes.Add(new Route("PUT", pattern, false, handler));
        }

        // every path the client calls, by the part of the game it belongs to
        void RegisterRoutes()
        {
            RegisterUserRoutes();
            RegisterSyncRoutes();
            RegisterTimelineRoutes();
            RegisterTeamRoutes();
            RegisterAdventureRoutes();
            RegisterHeroRoutes();
            RegisterTrainingRoutes();
            RegisterRecruitRoutes();
            RegisterHeroTradeRoutes();
            RegisterShipRoutes();
            RegisterShopRoutes();
            RegisterTreasureRoutes();
            RegisterMailRoutes();
            RegisterPlayerRoutes();
            RegisterArenaRoutes();
            RegisterArenaBattleRoutes();
            RegisterTesterRoutes();
            RegisterItemRoutes();
            RegisterGateRoutes();
        }

        // server time: milliseconds since 1970, UTC
        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }

    // one request: the signed-in account, the path's {} segments, its query and the protobuf body
    public sealed class Call
    {
        public readonly Account account;
        public readonly List<string> args;
        readonly byte[] body;
        readonly string query;

        public Call(Account account, List<string> args, byte[] body, string path)
        {
            this.account = account;
            this.args = args;
            this.body = body;
            query = path.Contains('?') ? path.Substring(path.IndexOf('?') + 1) : "";
        }

        public T Body<T>() where T : new()
        {
            T value = body.Length == 0 ? default(T) : LogProtocol.deserializeProtoObject<T>(body);
            return value == null ? new T() : value;
        }

        // a number of the query, e.g. start of "pvp/rank?start=1&limit=100", else the default
        public int Query(string name, int otherwise)
        {
            foreach (string pair in query.Split('&'))
            {
                if (pair.StartsWith(name + "=") && int.TryParse(pair.Substring(name.Length + 1), out int n))
                    return n;
            }
            return otherwise;
        }

        // a text of the query or of a form body, e.g. adid of "Tester.php?key=K&adid=A", else ""
        public string Text(string name)
        {
            foreach (string pair in (query + "&" + Encoding.UTF8.GetString(body)).Split('&'))
            {
                if (pair.StartsWith(name + "="))
                    return System.Net.WebUtility.UrlDecode(pair.Substring(name.Length + 1));
            }
            return "";
        }

        // a path segment of comma-separated ids, e.g. "3,7,12"
        public List<int> Ids(int index)
        {
            return args[index].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }
}
