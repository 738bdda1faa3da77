// Stand-in for the document-management server: library configuration, users, trustees, groups, settings and
// security policy under the customer endpoint.
using System.Text.Json.Nodes;
using static WeldaVoServer.ServerState;

namespace WeldaVoServer;

public static class LibraryRoutes
{
    [RouteSet]
    public static void Map(WebApplication app, RouteGroupBuilder c, ServerState s)
    {
        c.MapGet("/features", () => Data(new JsonObject(s.Features.Select(kv => KeyValuePair.Create(kv.Key, (JsonNode)kv.Value)))));

        c.MapGet("/libraries/{lib}/classes", (string lib, HttpContext ctx) => List(s, lib, l => l.Classes.Select(x => x.AsObject()), ctx));
        c.MapGet("/libraries/{lib}/classes/{id}/subclasses", (string lib, string id, HttpContext ctx) =>
            List(s, lib, l => l.SubClasses.Select(x => x.AsObject()).Where(x => string.Equals((string)x["parent"]?["id"], id, StringComparison.OrdinalIgnoreCase)), ctx));
        c.MapGet("/libraries/{lib}/types", (string lib, HttpContext ctx) => List(s, lib, l => l.Types.Select(x => x.AsObject()), ctx));
        c.MapGet("/libraries/{lib}/captions", (string lib, HttpContext ctx) => List(s, lib, l => l.Captions.Select(x => x.AsObject()).Where(x => Matches(x, ctx)), ctx));
        c.MapGet("/libraries/{lib}/forms/visible-fields", (string lib, HttpContext ctx) =>
            s.Lib(lib) is Library l && l.Forms[(string)ctx.Request.Query["form_type"] ?? ""] is JsonArray fields ? Data(fields.DeepClone()) : Error(404, "no such form"));

        // custom tables ("custom1".."custom30") seeded per library; recent values are those of the user's latest documents
        c.MapGet("/libraries/{lib}/customs/{custom}/search", (string lib, string custom, HttpContext ctx) =>
            List(s, lib, l => CustomValues(l, custom).Where(v => Matches(v, ctx)), ctx));
        c.MapGet("/customs/{custom}/recent", (string custom, HttpContext ctx) =>
        {
            string user = Current(ctx).UserId;
            List<JsonObject> recent;
            lock (s.Sync)
                recent = s.Libraries.Values.SelectMany(l => l.Documents.Values
                        .Where(d => string.Equals((string)d["operator"] ?? (string)d["author"], user, StringComparison.OrdinalIgnoreCase) && d[custom] != null)
                        .OrderByDescending(d => (string)d["edit_date"])
                        .Select(d => CustomValues(l, custom).FirstOrDefault(v => string.Equals((string)v["id"], d[custom].ToString(), StringComparison.OrdinalIgnoreCase))))
                    .Where(v => v != null).Distinct().ToList();
            return Data(PublicAll(recent.Take(Limit(ctx))), total: recent.Count);
        });

        c.MapGet("/libraries/{lib}/users/me", (string lib, HttpContext ctx) => s.Lib(lib) == null ? Error(404, "no such library") : Data(Public(s.FindUser(Current(ctx).UserId))));
        c.MapGet("/users/me", (HttpContext ctx) => Data(Public(s.FindUser(Current(ctx).UserId))));
        c.MapGet("/libraries/{lib}/users", (string lib, HttpContext ctx) => List(s, lib, l => s.Users.Values.Where(u => Matches(u, ctx)), ctx));
        c.MapGet("/libraries/{lib}/users/{id}", (string lib, string id) =>
            s.Lib(lib) == null || s.FindUser(id) == null ? Error(404, "no such user") : Data(Public(s.FindUser(id))));
        c.MapGet("/users/{id}", (string id) => s.FindUser(id) == null ? Error(404, "no such user") : Data(Public(s.FindUser(id))));
        c.MapGet("/libraries/{lib}/trustees", (string lib, HttpContext ctx) => List(s, lib, l =>
            s.Users.Values.Select(u => { var t = Public(u); t["wstype"] = "user"; t["enabled"] = (bool?)u["allow_logon"] ?? true; return t; })
             .Concat(s.Groups.Values.Select(g => { var t = Public(g); t["wstype"] = "group"; t["enabled"] ??= true; return t; }))
             .Where(t => Matches(t, ctx)), ctx));
        c.MapGet("/libraries/{lib}/groups/{id}/members", (string lib, string id, HttpContext ctx) =>
            s.Lib(lib) == null || !s.Groups.TryGetValue(id, out var g) ? Error(404, "no such group")
                : List(s, lib, l => ((g["_members"] as JsonArray) ?? new JsonArray()).Select(m => s.FindUser((string)m)).Where(u => u != null), ctx));

        c.MapGet("/libraries/{lib}/security-policy", (string lib) => s.Lib(lib) is Library l ? Data(l.SecurityPolicy.DeepClone()) : Error(404, "no such library"));
        c.MapGet("/libraries/{lib}/folders/{id}/security-policy", (string lib, string id) =>
            s.Lib(lib) is Library l && l.Folders.TryGetValue(id, out var f) ? Data((f["_security_policy"] ?? l.SecurityPolicy).DeepClone()) : Error(404, "no such folder"));

        // settings/{app}/{setting} is the signed-in user's own; settings/{app}/users/{user}/{setting} names the user.
        c.MapGet("/settings/{app}/users/{user}/{id}", (string app, string user, string id) => GetSetting(s, app, user, id));
        c.MapPut("/settings/{app}/users/{user}/{id}", async (string app, string user, string id, HttpContext ctx) => PutSetting(s, app, user, id, await Body(ctx)));
        c.MapGet("/settings/{app}/{id}", (string app, string id, HttpContext ctx) => GetSetting(s, app, Current(ctx).UserId, id));
        c.MapPut("/settings/{app}/{id}", async (string app, string id, HttpContext ctx) => PutSetting(s, app, Current(ctx).UserId, id, await Body(ctx)));
    }

    /// <summary>Answers a list of the library with the query's "limit" applied: {"data": [...], "total_count": n}.</summary>
    public static IResult List(ServerState s, string lib, Func<Library, IEnumerable<JsonObject>> items, HttpContext ctx)
    {
        var l = s.Lib(lib);
        if (l == null) return Error(404, "no such library");
        List<JsonObject> all;
        lock (s.Sync) all = items(l).ToList();
        return Data(PublicAll(all.Take(Limit(ctx))), total: all.Count);
    }

    /// <summary>Query filters other than paging select the items whose field of that name holds the value.</summary>
    public static bool Matches(JsonObject item, HttpContext ctx)
    {
        foreach (var q in ctx.Request.Query)
        {
            if (q.Key is "limit" or "offset" or "total" or "features" or "timezone_offset") continue;
            if (q.Key == "query")
            {
                if (!item.Any(kv => !kv.Key.StartsWith("_") && kv.Value is JsonValue && kv.Value.ToString().IndexOf(q.Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0)) return false;
                continue;
            }
            var v = item[q.Key]?.ToString();
            if (v == null || v.IndexOf(q.Value.ToString(), StringComparison.OrdinalIgnoreCase) < 0) return false;
        }
        return true;
    }

    static IEnumerable<JsonObject> CustomValues(Library l, string custom) =>
        ((l.Customs[custom] as JsonArray) ?? new JsonArray()).Select(v => v.AsObject());

    static IResult GetSetting(ServerState s, string app, string user, string id)
    {
        lock (s.Sync)
            return s.Settings.TryGetValue($"{app}/{user}/{id}", out var v) ? Data(v.DeepClone()) : Error(404, "no such setting");
    }

    static IResult PutSetting(ServerState s, string app, string user, string id, JsonObject body)
    {
        if (s.FindUser(user) == null) return Error(404, "no such user");
        var v = new JsonObject { ["id"] = id, ["type"] = (string)body["type"], ["value"] = body["value"]?.DeepClone(), ["edit_date"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") };
        lock (s.Sync) s.Settings[$"{app}/{user}/{id}"] = v;
        return Data(v.DeepClone());
    }
}
