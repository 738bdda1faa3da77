// Stand-in for the document-management server: documents (upload, profile, versions, lock, security, download,
// search) under the customer endpoint.
using System.Text.Json.Nodes;
using static WeldaVoServer.ServerState;

namespace WeldaVoServer;

public static class DocumentRoutes
{
    [RouteSet]
    public static void Map(WebApplication app, RouteGroupBuilder c, ServerState s)
    {
        c.MapGet("/libraries/{lib}/documents", (string lib, HttpContext ctx) =>
        {
            if (s.Lib(lib) is not Library l) return Error(404, "no such library");
            List<JsonObject> docs;
            lock (s.Sync) docs = l.Documents.Values.Where(d => IsLatest(l, d) && LibraryRoutes.Matches(d, ctx)).ToList();
            var page = PublicAll(docs.Take(Limit(ctx)));
            return Results.Json(new JsonObject { ["data"] = new JsonObject { ["results"] = page, ["total_count"] = docs.Count }, ["total_count"] = docs.Count });
        });
        c.MapPost("/libraries/{lib}/documents", async (string lib, HttpContext ctx) => (await CreateDocument(s, lib, ctx)).result);
        c.MapGet("/libraries/{lib}/documents/{id}", (string lib, string id, HttpContext ctx) => WithDoc(s, lib, id, (l, d) =>
        {
            s.Touch(Current(ctx).UserId, (string)d["wstype"] == "email" ? "emails" : "documents", lib, (string)d["id"]);
            return Data(Public(d));
        }));
        c.MapGet("/libraries/{lib}/documents/{id}/versions", (string lib, string id, HttpContext ctx) => WithDoc(s, lib, id, (l, d) =>
        {
            var all = Versions(l, d).ToList();
            return Data(PublicAll(all.Take(Limit(ctx))), total: ctx.Request.Query["total"] == "true" ? all.Count : null);
        }));
        c.MapGet("/libraries/{lib}/documents/{id}/versions/latest", (string lib, string id) => WithDoc(s, lib, id, (l, d) => Data(Public(Versions(l, d).Last()))));
        c.MapPost("/libraries/{lib}/documents/{id}/versions", async (string lib, string id, HttpContext ctx) =>
        {
            var (profile, content) = await ReadUpload(ctx);
            return WithDoc(s, lib, id, (l, d) =>
            {
                if (profile == null) return Error(400, "profile missing");
                if (IsLockedByOther(d, Current(ctx).UserId)) return Error(423, "document is checked out by " + (string)d["in_use_by"]);
                var latest = Versions(l, d).Last();
                var merged = Public(latest);
                foreach (var kv in profile["doc_profile"] as JsonObject ?? new JsonObject()) merged[kv.Key] = kv.Value?.DeepClone();
                var v = NewVersion(l, merged, (long)d["document_number"], (int)latest["version"] + 1, Current(ctx).UserId, content);
                ApplyUploadExtras(v, profile, Current(ctx).UserId);
                return Data(Public(v), 201);
            });
        });
        c.MapGet("/libraries/{lib}/documents/{id}/download", (string lib, string id) => WithDoc(s, lib, id, (l, d) =>
            Results.Bytes(d["_content"] is JsonNode n ? Convert.FromBase64String((string)n) : Array.Empty<byte>(), "application/octet-stream", (string)d["name"] + "." + (string)d["extension"])));

        c.MapPost("/libraries/{lib}/documents/{id}/lock", async (string lib, string id, HttpContext ctx) =>
        {
            var body = await Body(ctx);
            return WithDoc(s, lib, id, (l, d) =>
            {
                string user = Current(ctx).UserId;
                if (IsLockedByOther(d, user)) return Error(423, "document is checked out by " + (string)d["in_use_by"]);
                d["is_checked_out"] = true;
                d["is_in_use"] = true;
                d["in_use_by"] = user;
                d["_checkout"] = new JsonObject
                {
                    ["checkout_path"] = (string)body["path"], ["checkout_comment"] = (string)body["comments"], ["checkout_location"] = (string)body["location"],
                    ["checkout_due_date"] = (string)body["due_date"], ["checkout_date"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["in_use_by"] = user
                };
                return Data(Public(d));
            });
        });
        c.MapDelete("/libraries/{lib}/documents/{id}/lock", (string lib, string id, HttpContext ctx) => WithDoc(s, lib, id, (l, d) =>
        {
            if (IsLockedByOther(d, Current(ctx).UserId)) return Error(423, "document is checked out by " + (string)d["in_use_by"]);
            d["is_checked_out"] = false;
            d["is_in_use"] = false;
            d.Remove("in_use_by");
            d.Remove("_checkout");
            return Data(Public(d));
        }));
        c.MapGet("/libraries/{lib}/documents/{id}/checkout", (string lib, string id) => WithDoc(s, lib, id, (l, d) =>
            d["_checkout"] is JsonObject co ? Data(co.DeepClone()) : Error(404, "document is not checked out")));
        c.MapGet("/libraries/{lib}/documents/{id}/security", (string lib, string id) => WithDoc(s, lib, id, (l, d) =>
            Results.Json(new JsonObject { ["data"] = Security(s, d), ["default_security"] = (string)d["default_security"] ?? "public" })));

        c.MapPost("/libraries/{lib}/documents/search", async (string lib, HttpContext ctx) =>
            s.Lib(lib) is Library l ? Search(s, new[] { l }, await Body(ctx), ctx) : Error(404, "no such library"));
        c.MapPost("/documents/search", async Task<IResult> (HttpContext ctx) => Search(s, s.Libraries.Values, await Body(ctx), ctx));
    }

    /// <summary>New document from a multipart upload (profile part + file part); 201 with its profile.</summary>
    public static async Task<(IResult result, JsonObject doc)> CreateDocument(ServerState s, string lib, HttpContext ctx)
    {
        if (s.Lib(lib) is not Library l) return (Error(404, "no such library"), null);
        var (profile, content) = await ReadUpload(ctx);
        if (profile == null) return (Error(400, "profile missing"), null);
        JsonObject doc;
        lock (s.Sync)
        {
            long number = (long?)profile["reserved_doc_number"] ?? l.NextNumber++;
            doc = NewVersion(l, profile["doc_profile"] as JsonObject ?? new JsonObject(), number, 1, Current(ctx).UserId, content);
            ApplyUploadExtras(doc, profile, Current(ctx).UserId);
        }
        s.Touch(Current(ctx).UserId, (string)doc["wstype"] == "email" ? "emails" : "documents", lib, (string)doc["id"]);
        return (Data(Public(doc), 201), doc);
    }

    public static IResult WithDoc(ServerState s, string lib, string id, Func<Library, JsonObject, IResult> f)
    {
        if (s.Lib(lib) is not Library l) return Error(404, "no such library");
        lock (s.Sync)
        {
            if (!l.Documents.TryGetValue(id, out var d))
            {
                // an id without version names the latest version
                d = l.Documents.Values.Where(x => $"{l.Name}!{(long)x["document_number"]}".Equals(id, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(x => (int)x["version"]).LastOrDefault();
                if (d == null) return Error(404, "no such document");
            }
            return f(l, d);
        }
    }

    public static IEnumerable<JsonObject> Versions(Library l, JsonObject d) =>
        l.Documents.Values.Where(x => (long)x["document_number"] == (long)d["document_number"]).OrderBy(x => (int)x["version"]);

    public static bool IsLatest(Library l, JsonObject d) => Versions(l, d).Last() == d;

    static bool IsLockedByOther(JsonObject d, string user) =>
        (bool?)d["is_checked_out"] == true && !string.Equals((string)d["in_use_by"], user, StringComparison.OrdinalIgnoreCase);

    public static JsonObject NewVersion(Library l, JsonObject fields, long number, int version, string user, byte[] content)
    {
        var d = new JsonObject();
        foreach (var kv in fields) d[kv.Key] = kv.Value?.DeepClone();
        string now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        d["database"] = l.Name;
        d["document_number"] = number;
        d["version"] = version;
        d["id"] = $"{l.Name}!{number}.{version}";
        d["wstype"] = (string)fields["wstype"] ?? ("E-MAIL".Equals((string)fields["class"], StringComparison.OrdinalIgnoreCase) ? "email" : "document");
        d["author"] ??= user;
        d["operator"] = user;
        d["last_user"] = user;
        d["create_date"] ??= now;
        d["edit_date"] = now;
        d["edit_profile_date"] = now;
        d["size"] = content?.LongLength ?? 0;
        d["is_checked_out"] = false;
        d.Remove("_checkout");
        d.Remove("in_use_by");
        if (content != null) d["_content"] = Convert.ToBase64String(content);
        l.Documents[(string)d["id"]] = d;
        foreach (var v in Versions(l, d)) v["is_latest"] = v == d ? "true" : "false";
        return d;
    }

    static void ApplyUploadExtras(JsonObject doc, JsonObject profile, string user)
    {
        var acl = new JsonArray();
        foreach (var (key, type) in new[] { ("user_trustees", "user"), ("group_trustees", "group") })
            foreach (var t in (profile[key] as JsonArray) ?? new JsonArray())
                acl.Add(new JsonObject { ["id"] = (string)t["id"], ["type"] = type, ["access_level"] = (string)t["access_level"] });
        if (acl.Count > 0) doc["_security"] = acl;
        if ((bool?)profile["keep_locked"] == true)
        {
            doc["is_checked_out"] = true;
            doc["in_use_by"] = user;
            doc["_checkout"] = new JsonObject { ["checkout_path"] = (string)profile["checkout_path"], ["checkout_location"] = (string)profile["checkout_location"], ["in_use_by"] = user };
        }
    }

    static JsonArray Security(ServerState s, JsonObject d)
    {
        var result = new JsonArray();
        foreach (var e in (d["_security"] as JsonArray) ?? new JsonArray())
        {
            var o = e.DeepClone().AsObject();
            var who = (string)o["type"] == "group" ? (s.Groups.TryGetValue((string)o["id"], out var g) ? g : null) : s.FindUser((string)o["id"]);
            o["name"] = (string)who?["full_name"];
            o["access"] = (string)o["access_level"] switch { "full_access" => 3, "read_write" => 2, "read" => 1, _ => 0 };
            result.Add(o);
        }
        return result;
    }

    /// <summary>Multipart upload: the "profile" part is JSON, the file part is the content.</summary>
    static async Task<(JsonObject profile, byte[] content)> ReadUpload(HttpContext ctx)
    {
        if (!ctx.Request.HasFormContentType) return (await Body(ctx), null);
        var form = await ctx.Request.ReadFormAsync();
        JsonObject profile = null;
        if (form.TryGetValue("profile", out var p)) profile = JsonNode.Parse(p.ToString())?.AsObject();
        byte[] content = null;
        if (form.Files.Count > 0)
        {
            using var ms = new MemoryStream();
            await form.Files[0].CopyToAsync(ms);
            content = ms.ToArray();
        }
        return (profile, content);
    }

    /// <summary>Each filter names a profile field that must contain the value; "anywhere" looks in every field.</summary>
    public static bool MatchesFilters(JsonObject doc, JsonObject filters)
    {
        foreach (var f in filters ?? new JsonObject())
        {
            var wanted = f.Value is JsonArray a ? a.Select(x => x?.ToString()).ToArray() : new[] { f.Value?.ToString() };
            IEnumerable<string> fields = f.Key == "anywhere"
                ? doc.Where(kv => !kv.Key.StartsWith("_")).Select(kv => kv.Value?.ToString())
                : new[] { doc[f.Key]?.ToString() };
            if (!wanted.Any(w => fields.Any(v => v != null && w != null && v.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0))) return false;
        }
        return true;
    }

    static IResult Search(ServerState s, IEnumerable<Library> libs, JsonObject body, HttpContext ctx)
    {
        int limit = (int?)body["limit"] is int l && l > 0 ? l : Limit(ctx);
        List<JsonObject> hits;
        lock (s.Sync)
            hits = libs.SelectMany(lib => lib.Documents.Values.Where(d => IsLatest(lib, d) && MatchesFilters(d, body["filters"] as JsonObject))).ToList();
        return Results.Json(new JsonObject { ["data"] = PublicAll(hits.Take(limit)), ["overflow"] = hits.Count > limit });
    }
}
