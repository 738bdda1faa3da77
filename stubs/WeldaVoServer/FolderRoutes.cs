// Stand-in for the document-management server: folders, workspaces and the signed-in user's recent
// workspaces, folders and e-mails under the customer endpoint.
using System.Text.Json.Nodes;
using static WeldaVoServer.ServerState;

namespace WeldaVoServer;

public static class FolderRoutes
{
    [RouteSet]
    public static void Map(WebApplication app, RouteGroupBuilder c, ServerState s)
    {
        c.MapGet("/libraries/{lib}/folders", (string lib, HttpContext ctx) => Paged(s, s.Lib(lib) is Library l ? new[] { l } : null, l => l.Folders.Values, ctx));
        c.MapGet("/folders", (HttpContext ctx) => Paged(s, s.Libraries.Values, l => l.Folders.Values, ctx));
        c.MapGet("/libraries/{lib}/folders/{id}", (string lib, string id, HttpContext ctx) => WithFolder(s, lib, id, (l, f) =>
        {
            s.Touch(Current(ctx).UserId, "folders", lib, id);
            return Data(Public(f));
        }));
        c.MapPost("/libraries/{lib}/folders/{id}/children/browse", async (string lib, string id, HttpContext ctx) =>
        {
            var body = await Body(ctx);
            return WithFolder(s, lib, id, (l, f) =>
            {
                s.Touch(Current(ctx).UserId, "folders", lib, id);
                var items = Children(l, id).Where(x => DocumentRoutes.MatchesFilters(x, body["filters"] as JsonObject)).ToList();
                int limit = (int?)body["limit"] is int n && n > 0 ? n : Limit(ctx);
                return Results.Json(new JsonObject { ["data"] = PublicAll(items.Take(limit)), ["overflow"] = items.Count > limit });
            });
        });
        c.MapPost("/libraries/{lib}/folders/{id}/subfolders", async (string lib, string id, HttpContext ctx) => CreateFolder(s, lib, id, await Body(ctx), ctx));
        c.MapGet("/libraries/{lib}/folders/{id}/security", (string lib, string id) => WithFolder(s, lib, id, (l, f) =>
            Results.Json(new JsonObject { ["data"] = (f["_security"] ?? new JsonArray()).DeepClone(), ["default_security"] = (string)f["default_security"] ?? "public",
                                          ["inherited_default_security"] = (string)f["inherited_default_security"] })));
        c.MapGet("/libraries/{lib}/folders/{id}/name-value-pairs", (string lib, string id) => WithFolder(s, lib, id, (l, f) =>
            Data((f["_name_value_pairs"] ?? new JsonObject()).DeepClone())));

        c.MapGet("/libraries/{lib}/workspaces/{id}", (string lib, string id, HttpContext ctx) => WithWorkspace(s, lib, id, (l, w) =>
        {
            s.Touch(Current(ctx).UserId, "workspaces", lib, id);
            return Data(Public(w));
        }));
        c.MapGet("/libraries/{lib}/workspaces/{id}/children", (string lib, string id, HttpContext ctx) => WithWorkspace(s, lib, id, (l, w) =>
        {
            var items = l.Folders.Values.Where(f => string.Equals((string)f["parent_id"], id, StringComparison.OrdinalIgnoreCase) && LibraryRoutes.Matches(f, ctx)).ToList();
            return Data(PublicAll(items.Take(Limit(ctx))), total: items.Count);
        }));
        c.MapGet("/libraries/{lib}/workspaces/{id}/security", (string lib, string id) => WithWorkspace(s, lib, id, (l, w) =>
            Results.Json(new JsonObject { ["data"] = (w["_security"] ?? new JsonArray()).DeepClone(), ["default_security"] = (string)w["default_security"] ?? "public" })));
        c.MapGet("/workspaces", (HttpContext ctx) => Paged(s, s.Libraries.Values, l => l.Workspaces.Values, ctx));
        c.MapGet("/workspaces/search", (HttpContext ctx) => Paged(s, s.Libraries.Values, l => l.Workspaces.Values, ctx));
        c.MapPost("/workspaces/search", async (HttpContext ctx) =>
        {
            var body = await Body(ctx);
            List<JsonObject> hits;
            lock (s.Sync) hits = s.Libraries.Values.SelectMany(l => l.Workspaces.Values).Where(w => DocumentRoutes.MatchesFilters(w, body["filters"] as JsonObject)).ToList();
            int limit = (int?)body["limit"] is int n && n > 0 ? n : Limit(ctx);
            return Results.Json(new JsonObject { ["data"] = PublicAll(hits.Take(limit)), ["overflow"] = hits.Count > limit });
        });

        c.MapGet("/recent-workspaces", (HttpContext ctx) =>
        {
            var items = Recent(s, ctx, "workspaces", l => l.Workspaces);
            return Results.Json(new JsonObject { ["data"] = new JsonObject { ["results"] = PublicAll(items.Take(Limit(ctx))) }, ["total_count"] = items.Count });
        });
        c.MapGet("/recent-folders", (HttpContext ctx) =>
        {
            var items = Recent(s, ctx, "folders", l => l.Folders);
            if (ctx.Request.Query["email_only"] == "true") items = items.Where(IsEmailFolder).ToList();
            if (ctx.Request.Query["exclude_emails"] == "true") items = items.Where(f => !IsEmailFolder(f)).ToList();
            return Data(PublicAll(items.Take(Limit(ctx))));
        });
        c.MapGet("/recent-email", (HttpContext ctx) =>
            Data(new JsonObject { ["results"] = PublicAll(Recent(s, ctx, "emails", l => l.Documents).Take(Limit(ctx))) }));
        c.MapPost("/recent-email", async (HttpContext ctx) =>
        {
            var body = await Body(ctx);
            var items = Recent(s, ctx, "emails", l => l.Documents).Where(d => DocumentRoutes.MatchesFilters(d, body["filters"] as JsonObject)).ToList();
            int limit = (int?)body["limit"] is int n && n > 0 ? n : Limit(ctx);
            return Results.Json(new JsonObject { ["data"] = PublicAll(items.Take(limit)), ["overflow"] = items.Count > limit });
        });
    }

    /// <summary>New folder under a folder, tab or workspace; 201 with the folder.</summary>
    public static IResult CreateFolder(ServerState s, string lib, string parentId, JsonObject body, HttpContext ctx)
    {
        if (s.Lib(lib) is not Library l) return Error(404, "no such library");
        if (string.IsNullOrEmpty((string)body["name"])) return Error(400, "name missing");
        lock (s.Sync)
        {
            var parent = l.Folders.GetValueOrDefault(parentId) ?? l.Workspaces.GetValueOrDefault(parentId);
            if (parent == null) return Error(404, "no such folder");
            bool underWorkspace = l.Workspaces.ContainsKey(parentId);
            var f = new JsonObject
            {
                ["id"] = $"{lib}!{l.NextNumber++}", ["database"] = lib, ["name"] = (string)body["name"], ["description"] = (string)body["description"],
                ["owner"] = (string)body["owner"] ?? Current(ctx).UserId, ["default_security"] = (string)body["default_security"] ?? (string)parent["default_security"],
                ["wstype"] = "folder", ["folder_type"] = "regular", ["parent_id"] = parentId,
                ["workspace_id"] = underWorkspace ? parentId : (string)parent["workspace_id"]
            };
            l.Folders[(string)f["id"]] = f;
            return Data(Public(f), 201);
        }
    }

    static bool IsEmailFolder(JsonObject f) => (bool?)f["_email"] == true;

    static List<JsonObject> Recent(ServerState s, HttpContext ctx, string kind, Func<Library, Dictionary<string, JsonObject>> items)
    {
        lock (s.Sync)
            return s.RecentItems(Current(ctx).UserId, kind).Select(r => items(r.lib).GetValueOrDefault(r.id)).Where(x => x != null).ToList();
    }

    /// <summary>Folder contents: subfolders first, then the documents filed in it (its "_documents" list).</summary>
    static IEnumerable<JsonObject> Children(Library l, string id)
    {
        var folders = l.Folders.Values.Where(f => string.Equals((string)f["parent_id"], id, StringComparison.OrdinalIgnoreCase));
        var docIds = ((l.Folders[id]["_documents"] as JsonArray) ?? new JsonArray()).Select(x => (string)x).ToList();
        var docs = docIds.Select(d => l.Documents.GetValueOrDefault(d)).Where(d => d != null);
        return folders.Concat(docs).ToList();
    }

    static IResult Paged(ServerState s, IEnumerable<Library> libs, Func<Library, IEnumerable<JsonObject>> items, HttpContext ctx)
    {
        if (libs == null) return Error(404, "no such library");
        List<JsonObject> all;
        lock (s.Sync) all = libs.SelectMany(items).Where(x => LibraryRoutes.Matches(x, ctx)).ToList();
        return Results.Json(new JsonObject { ["data"] = new JsonObject { ["results"] = PublicAll(all.Take(Limit(ctx))) }, ["total_count"] = all.Count });
    }

    public static IResult WithFolder(ServerState s, string lib, string id, Func<Library, JsonObject, IResult> f)
    {
        if (s.Lib(lib) is not Library l) return Error(404, "no such library");
        lock (s.Sync) return l.Folders.TryGetValue(id, out var folder) ? f(l, folder) : Error(404, "no such folder");
    }

    public static IResult WithWorkspace(ServerState s, string lib, string id, Func<Library, JsonObject, IResult> f)
    {
        if (s.Lib(lib) is not Library l) return Error(404, "no such library");
        lock (s.Sync) return l.Workspaces.TryGetValue(id, out var w) ? f(l, w) : Error(404, "no such workspace");
    }
}
