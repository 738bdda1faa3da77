// Stand-in for the document-management server: its in-memory state (users, libraries, documents, folders,
// workspaces, settings, sessions), loaded from a seed file or a small built-in seed.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace WeldaVoServer;

[AttributeUsage(AttributeTargets.Method)]
public sealed class RouteSetAttribute : Attribute { }

public sealed class Session
{
    public string Token;
    public string UserId;
    public DateTime Expires;
    public DateTime WindowStart;
    public int WindowCount;
}

public sealed class Library
{
    public string Name;
    public JsonArray Classes = new(), SubClasses = new(), Types = new(), Captions = new();
    public Dictionary<string, JsonObject> Documents = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, JsonObject> Folders = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, JsonObject> Workspaces = new(StringComparer.OrdinalIgnoreCase);
    public JsonObject Forms = new(), Customs = new();
    public JsonObject Personal = new() { ["my_matters"] = new JsonObject(), ["my_favorites"] = new JsonObject() };
    public JsonObject SecurityPolicy = new() { ["security_policy"] = "none", ["allow_list"] = new JsonArray(), ["deny_list"] = new JsonArray() };
    public int NextNumber = 1000;
}

public sealed class ServerState
{
    public const string CustomerId = "1";
    public const string RestPath = "/work/api/v2";
    public const string CustomerPath = RestPath + "/customers/" + CustomerId;
    public const int TokenSeconds = 3600;

    public readonly object Sync = new();
    public string BaseUrl;
    public string DmsVersion = "10.4.0";
    public Dictionary<string, JsonObject> Users = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, JsonObject> Groups = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, Library> Libraries = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, string> ExternalTokens = new();      // saml/kerberos token -> user id
    public Dictionary<string, bool> Features = new();
    public Dictionary<string, JsonObject> Settings = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, JsonObject> Recent = new(StringComparer.OrdinalIgnoreCase);
    public ConcurrentDictionary<string, Session> Sessions = new();
    public ConcurrentDictionary<string, string> RefreshTokens = new();
    public int RateLimitRequests;      // 0: no limit
    public int RateLimitWindowSeconds = 60;

    public static ServerState Load(string seedFile, string baseUrl)
    {
        var seed = JsonNode.Parse(seedFile != null ? File.ReadAllText(seedFile) : DefaultSeed).AsObject();
        var s = new ServerState { BaseUrl = baseUrl };
        if (seed["dms_version"] != null) s.DmsVersion = (string)seed["dms_version"];
        foreach (var u in Items(seed["users"])) s.Users[(string)u["id"]] = u;
        foreach (var g in Items(seed["groups"])) s.Groups[(string)g["id"]] = g;
        foreach (var kv in seed["external_tokens"]?.AsObject() ?? new JsonObject()) s.ExternalTokens[kv.Key] = (string)kv.Value;
        foreach (var kv in seed["features"]?.AsObject() ?? new JsonObject()) s.Features[kv.Key] = (bool)kv.Value;
        foreach (var kv in seed["recent"]?.AsObject() ?? new JsonObject()) s.Recent[kv.Key] = kv.Value.DeepClone().AsObject();
        s.RateLimitRequests = (int?)seed["rate_limit"]?["requests"] ?? 0;
        s.RateLimitWindowSeconds = (int?)seed["rate_limit"]?["window_seconds"] ?? 60;
        foreach (var kv in seed["libraries"]?.AsObject() ?? new JsonObject())
        {
            var src = kv.Value.AsObject();
            var lib = new Library { Name = kv.Key };
            foreach (var c in Items(src["classes"])) lib.Classes.Add(WithDb(c, kv.Key));
            foreach (var c in Items(src["subclasses"])) lib.SubClasses.Add(WithDb(c, kv.Key));
            foreach (var c in Items(src["types"])) lib.Types.Add(WithDb(c, kv.Key));
            foreach (var c in Items(src["captions"])) lib.Captions.Add(WithDb(c, kv.Key));
            foreach (var d in Items(src["documents"]))
            {
                WithDb(d, kv.Key);
                d["wstype"] ??= "document";
                d["version"] ??= 1;
                d["id"] ??= $"{kv.Key}!{(long)d["document_number"]}.{(int)d["version"]}";
                lib.Documents[(string)d["id"]] = d;
                lib.NextNumber = Math.Max(lib.NextNumber, (int)(long)d["document_number"] + 1);
            }
            foreach (var f in Items(src["folders"])) { WithDb(f, kv.Key); f["wstype"] ??= "folder"; lib.Folders[(string)f["id"]] = f; }
            foreach (var w in Items(src["workspaces"])) { WithDb(w, kv.Key); w["wstype"] ??= "workspace"; lib.Workspaces[(string)w["id"]] = w; }
            if (src["forms"] is JsonObject forms) lib.Forms = (JsonObject)forms.DeepClone();
            if (src["customs"] is JsonObject customs)
            {
                lib.Customs = (JsonObject)customs.DeepClone();
                foreach (var table in lib.Customs)
                    foreach (var v in (table.Value as JsonArray) ?? new JsonArray())
                    {
                        v["database"] ??= kv.Key;
                        v["wstype"] ??= table.Key;
                        v["enabled"] ??= true;
                    }
            }
            foreach (var list in new[] { "my_matters", "my_favorites" })
                if (src[list] is JsonObject personal) lib.Personal[list] = personal.DeepClone();
            if (src["security_policy"] is JsonObject sp) lib.SecurityPolicy = (JsonObject)sp.DeepClone();
            s.Libraries[kv.Key] = lib;
        }
        return s;
    }

    static IEnumerable<JsonObject> Items(JsonNode n) => n is JsonArray a ? a.Select(x => x.DeepClone().AsObject()).ToList() : new List<JsonObject>();

    static JsonObject WithDb(JsonObject o, string db) { o["database"] ??= db; return o; }

    public Session Issue(string userId)
    {
        var s = new Session { Token = Guid.NewGuid().ToString("N"), UserId = (string)Users[userId]["id"], Expires = DateTime.UtcNow.AddSeconds(TokenSeconds), WindowStart = DateTime.UtcNow };
        Sessions[s.Token] = s;
        return s;
    }

    public JsonObject FindUser(string id) => id != null && Users.TryGetValue(id, out var u) ? u : null;

    public bool CheckPassword(string id, string password) => FindUser(id) is JsonObject u && (string)u["_password"] == password;

    public Session SessionOf(HttpContext ctx)
    {
        string token = ctx.Request.Cookies["X-Auth-Token"] ?? ctx.Request.Headers["X-Auth-Token"].FirstOrDefault();
        if (token == null && ctx.Request.Headers.Authorization.FirstOrDefault() is string a && a.StartsWith("Bearer ")) token = a.Substring(7);
        if (token != null && Sessions.TryGetValue(token.Trim('"'), out var s) && s.Expires > DateTime.UtcNow) return s;
        return null;
    }

    /// <summary>Endpoint filter of the customer routes: unknown or expired token gives 401, too many calls 429.</summary>
    public async ValueTask<object> RequireToken(EndpointFilterInvocationContext ctx, EndpointFilterDelegate next)
    {
        var http = ctx.HttpContext;
        var s = SessionOf(http);
        if (s == null) return Error(401, "invalid or missing auth token");
        int limit = (int?)FindUser(s.UserId)?["_rate_limit"] ?? RateLimitRequests;
        if (limit > 0)
        {
            lock (s)
            {
                var now = DateTime.UtcNow;
                if ((now - s.WindowStart).TotalSeconds >= RateLimitWindowSeconds) { s.WindowStart = now; s.WindowCount = 0; }
                if (++s.WindowCount > limit)
                {
                    int reset = Math.Max(1, (int)Math.Ceiling(RateLimitWindowSeconds - (now - s.WindowStart).TotalSeconds));
                    http.Response.Headers["x-ratelimit-reset"] = reset.ToString();
                    http.Response.Headers["x-ratelimit-limit"] = limit.ToString();
                    return Error(429, "rate limit exceeded");
                }
            }
        }
        http.Items["session"] = s;
        return await next(ctx);
    }

    public static Session Current(HttpContext ctx) => (Session)ctx.Items["session"];

    public Library Lib(string name) => name != null && Libraries.TryGetValue(name, out var l) ? l : null;

    public static IResult Error(int status, string message) =>
        Results.Json(new JsonObject { ["error"] = new JsonObject { ["code"] = status, ["code_message"] = message } }, statusCode: status);

    public static IResult Data(JsonNode data, int status = 200, int? total = null)
    {
        var o = new JsonObject { ["data"] = data };
        if (total != null) o["total_count"] = total;
        return Results.Json(o, statusCode: status);
    }

    /// <summary>A copy for the wire: fields starting with "_" are the server's own and stay inside.</summary>
    public static JsonObject Public(JsonObject o)
    {
        var c = new JsonObject();
        foreach (var kv in o) if (!kv.Key.StartsWith("_")) c[kv.Key] = kv.Value?.DeepClone();
        return c;
    }

    public static JsonArray PublicAll(IEnumerable<JsonObject> items) => new(items.Select(i => (JsonNode)Public(i)).ToArray());

    public static int Limit(HttpContext ctx, int fallback = 500) => int.TryParse(ctx.Request.Query["limit"], out int l) && l > 0 ? l : fallback;

    public static async Task<JsonObject> Body(HttpContext ctx)
    {
        try { return (await JsonNode.ParseAsync(ctx.Request.Body))?.AsObject() ?? new JsonObject(); }
        catch (JsonException) { return new JsonObject(); }
    }

    public JsonObject RecentOf(string userId)
    {
        if (!Recent.TryGetValue(userId, out var r)) Recent[userId] = r = new JsonObject();
        return r;
    }

    /// <summary>Puts "library!id" at the front of the user's recent list of the given kind.</summary>
    public void Touch(string userId, string kind, string lib, string id)
    {
        lock (Sync)
        {
            var r = RecentOf(userId);
            var list = (r[kind] as JsonArray)?.Select(x => (string)x).ToList() ?? new List<string>();
            string key = $"{lib}!{id}";
            list.Remove(key);
            list.Insert(0, key);
            r[kind] = new JsonArray(list.Select(x => (JsonNode)x).ToArray());
        }
    }

    public IEnumerable<(Library lib, string id)> RecentItems(string userId, string kind)
    {
        foreach (var k in (RecentOf(userId)[kind] as JsonArray)?.Select(x => (string)x).ToList() ?? new List<string>())
        {
            int bang = k.IndexOf('!');
            if (bang > 0 && Lib(k.Substring(0, bang)) is Library l) yield return (l, k.Substring(bang + 1));
        }
    }

    public const string DefaultSeed = """
    {
      "users": [
        { "id": "JSMITH", "user_id": "JSMITH", "_password": "secret", "full_name": "John Smith", "email": "jsmith@example.test",
          "preferred_database": "ACTIVE", "user_domain": "", "location": "", "phone": "", "is_external": false, "allow_logon": true, "user_nos": 2 }
      ],
      "groups": [ { "id": "EVERYONE", "full_name": "Everyone", "enabled": true, "_members": [ "JSMITH" ] } ],
      "features": { "workspaces": true },
      "libraries": {
        "ACTIVE": {
          "classes": [ { "id": "DOC", "description": "Document" }, { "id": "E-MAIL", "description": "E-mail" } ],
          "types": [ { "id": "WORD", "description": "Word document", "app_extension": "docx", "dms_extension": "docx" } ]
        }
      }
    }
    """;
}
