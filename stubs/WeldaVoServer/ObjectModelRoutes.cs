// Stand-in for the document-management server: the routes the object model's agents (007) call beyond the
// basic ones — my matters and favorites, folder path and operations, folders created in workspaces and tabs,
// documents filed into folders, mailbox-sync candidates, web version.
using System.Text.Json.Nodes;
using static WeldaVoServer.ServerState;

namespace WeldaVoServer;

public static class ObjectModelRoutes
{
    [RouteSet]
    public static void Map(WebApplication app, RouteGroupBuilder c, ServerState s)
    {
        // my-matters / my-favorites lists are seeded per library and user ("my_matters": {"USER": [...]}); an item's
        // "parent_id" puts it into a category.
        c.MapGet("/libraries/{lib}/users/{user}/my-matters", (string lib, string user, HttpContext ctx) => Personal(s, lib, "my_matters", user, null, ctx));
        c.MapGet("/libraries/{lib}/users/{user}/my-matters/categories/{id}/children", (string lib, string user, string id, HttpContext ctx) => Personal(s, lib, "my_matters", user, id, ctx));
        c.MapGet("/libraries/{lib}/my-favorites", (string lib, HttpContext ctx) => Personal(s, lib, "my_favorites", Current(ctx).UserId, null, ctx));
        c.MapGet("/libraries/{lib}/my-favorites/categories/{id}/children", (string lib, string id, HttpContext ctx) => Personal(s, lib, "my_favorites", Current(ctx).UserId, id, ctx));

        c.MapGet("/libraries/{lib}/folders/{id}/path", (string lib, string id) => FolderRoutes.WithFolder(s, lib, id, (l, f) =>
        {
            var path = new List<JsonObject>();
            for (var node = f; node != null; node = (string)node["parent_id"] is string p ? l.Folders.GetValueOrDefault(p) ?? l.Workspaces.GetValueOrDefault(p) : null)
                path.Insert(0, node);
            return Data(PublicAll(path));
        }));
        c.MapGet("/libraries/{lib}/folders/{id}/operations", (string lib, string id, HttpContext ctx) => FolderRoutes.WithFolder(s, lib, id, (l, f) =>
            ctx.Request.Query["operation"] == "add_custom_folders"
                ? Data(new JsonObject { ["add_custom_folders"] = (string)f["folder_type"] != "search" })
                : Error(400, "unknown operation")));
        c.MapPost("/libraries/{lib}/workspaces/{id}/folders", async (string lib, string id, HttpContext ctx) => FolderRoutes.CreateFolder(s, lib, id, await Body(ctx), ctx));
        c.MapPost("/libraries/{lib}/tabs/{id}/subfolders", async (string lib, string id, HttpContext ctx) => FolderRoutes.CreateFolder(s, lib, id, await Body(ctx), ctx));
        c.MapPost("/libraries/{lib}/folders/{id}/documents", (string lib, string id, HttpContext ctx) => FileIntoFolder(s, lib, id, ctx));
        c.MapPost("/libraries/{lib}/folders/{id}/documents/import", (string lib, string id, HttpContext ctx) => FileIntoFolder(s, lib, id, ctx));

        c.MapPost("/libraries/{lib}/mailbox-sync/candidates", async (string lib, HttpContext ctx) =>
        {
            if (s.Lib(lib) is not Library l) return Error(404, "no such library");
            var body = await Body(ctx);
            var filter = body["filters"] as JsonObject ?? new JsonObject();
            DateTime? from = DateTime.TryParse((string)filter["create_date_from"], out var f) ? f.ToUniversalTime() : null;
            DateTime? to = DateTime.TryParse((string)filter["create_date_to"], out var t) ? t.ToUniversalTime() : null;
            var addresses = (filter["email_addresses"] as JsonArray)?.Select(a => ((string)a)?.Trim()).Where(a => !string.IsNullOrEmpty(a)).ToList() ?? new List<string>();
            List<JsonObject> hits;
            lock (s.Sync)
                hits = l.Documents.Values.Where(d => (string)d["wstype"] == "email" && DocumentRoutes.IsLatest(l, d)).Where(d =>
                {
                    var created = DateTime.TryParse((string)d["create_date"], out var cd) ? cd.ToUniversalTime() : DateTime.MinValue;
                    if (from != null && created < from || to != null && created > to) return false;
                    string people = $"{d["from"]} {d["to"]} {d["cc"]}";
                    return addresses.Count == 0 || addresses.Any(a => people.Contains(a, StringComparison.OrdinalIgnoreCase));
                }).ToList();
            int limit = (int?)body["limit"] is int n && n > 0 ? n : Limit(ctx);
            return Results.Json(new JsonObject { ["data"] = PublicAll(hits.Take(limit)), ["overflow"] = hits.Count > limit });
        });

        c.MapGet("/web/version", () => Data(new JsonObject { ["version"] = s.DmsVersion }));
    }

    static IResult Personal(ServerState s, string lib, string list, string user, string parent, HttpContext ctx)
    {
        if (s.Lib(lib) is not Library l) return Error(404, "no such library");
        List<JsonObject> items;
        lock (s.Sync)
            items = ((l.Personal[list]?[user] as JsonArray) ?? new JsonArray()).Select(i => i.AsObject())
                .Where(i => string.Equals((string)i["parent_id"], parent, StringComparison.OrdinalIgnoreCase)).ToList();
        return Data(PublicAll(items.Take(Limit(ctx))), total: items.Count);
    }

    static async Task<IResult> FileIntoFolder(ServerState s, string lib, string folderId, HttpContext ctx)
    {
        if (s.Lib(lib) is not Library l) return Error(404, "no such library");
        lock (s.Sync)
            if (!l.Folders.ContainsKey(folderId)) return Error(404, "no such folder");
        var (result, doc) = await DocumentRoutes.CreateDocument(s, lib, ctx);
        if (doc != null)
        {
            lock (s.Sync)
            {
                var folder = l.Folders[folderId];
                if (folder["_documents"] is not JsonArray docs) folder["_documents"] = docs = new JsonArray();
                docs.Add((string)doc["id"]);
            }
        }
        return result;
    }
}
