// Stand-in for the document-management server: sign-in and session routes (/api, /api/v1/session/*, OAuth2).
using System.Text.Json.Nodes;
using static WeldaVoServer.ServerState;

namespace WeldaVoServer;

public static class SessionRoutes
{
    [RouteSet]
    public static void Map(WebApplication app, RouteGroupBuilder c, ServerState s)
    {
        app.MapPut("/api/v1/session/login", async ctx => await Login(ctx, s, b => s.CheckPassword((string)b["user_id"], (string)b["password"]) ? (string)b["user_id"] : null));
        app.MapPut("/api/v1/session/network-login", async ctx => await Login(ctx, s, b => s.CheckPassword((string)b["user_id"], (string)b["password"]) ? (string)b["user_id"] : null));
        app.MapPut("/api/v1/session/saml-login", async ctx => await Login(ctx, s, b => s.ExternalTokens.GetValueOrDefault((string)b["saml_token"] ?? "")));
        app.MapPut("/api/v1/session/kerberos-login", async ctx => await Login(ctx, s, b => s.ExternalTokens.GetValueOrDefault((string)b["kerberos_token"] ?? "")));
        app.MapPut("/api/v1/session/application-login", async ctx => await Login(ctx, s,
            b => s.Sessions.TryGetValue((string)b["login_token"] ?? "", out var ls) && ls.Expires > DateTime.UtcNow ? ls.UserId : null));
        app.MapMethods("/api/v1/session/logout", new[] { "GET", "POST", "PUT" }, ctx =>
        {
            var session = s.SessionOf(ctx);
            if (session == null) return Write(ctx, Error(401, "invalid or missing auth token"));
            s.Sessions.TryRemove(session.Token, out _);
            return Write(ctx, Results.Json(new JsonObject { ["data"] = "logged out" }));
        });

        app.MapGet("/api", ctx =>
        {
            var session = s.SessionOf(ctx);
            var data = new JsonObject
            {
                ["versions"] = new JsonArray(new JsonObject { ["name"] = "v2", ["url"] = s.BaseUrl + RestPath, ["version"] = "2.0.0" }),
                ["auth_status"] = session != null ? "authenticated" : "unauthenticated",
                ["dms_version"] = s.DmsVersion,
                ["capabilities"] = new JsonArray("search", "workspaces", "folders")
            };
            if (session != null)
            {
                var u = s.FindUser(session.UserId);
                data["user"] = new JsonObject { ["id"] = (string)u["id"], ["customer_id"] = CustomerId, ["email"] = (string)u["email"], ["name"] = (string)u["full_name"] };
                data["work"] = new JsonObject
                {
                    ["preferred_library"] = (string)u["preferred_database"],
                    ["libraries"] = new JsonArray(s.Libraries.Keys.Select(k => (JsonNode)new JsonObject { ["alias"] = k, ["region"] = "local", ["type"] = "worksite" }).ToArray())
                };
                if (ctx.Request.Query["features"] == "true")
                    data["features"] = new JsonObject(s.Features.Select(kv => KeyValuePair.Create(kv.Key, (JsonNode)kv.Value)));
            }
            return Write(ctx, Results.Json(new JsonObject { ["data"] = data }));
        });

        app.MapPost("/auth/oauth2/token", async ctx =>
        {
            var f = await ctx.Request.ReadFormAsync();
            string user = null;
            switch ((string)f["grant_type"])
            {
                case "password":
                    if (s.CheckPassword(f["username"], f["password"])) user = f["username"];
                    break;
                case "authorization_code":
                    user = OAuthRoutes.Redeem(f);
                    break;
                case "refresh_token":
                    if (s.RefreshTokens.TryGetValue((string)f["refresh_token"] ?? "", out var u)) user = u;
                    break;
            }
            if (user == null || (bool?)s.FindUser(user)?["allow_logon"] == false) { await Write(ctx, Results.Json(new JsonObject { ["error"] = "invalid_grant" }, statusCode: 400)); return; }
            var session = s.Issue(user);
            string refresh = Guid.NewGuid().ToString("N");
            s.RefreshTokens[refresh] = session.UserId;
            await Write(ctx, Results.Json(new JsonObject { ["access_token"] = session.Token, ["refresh_token"] = refresh, ["expires_in"] = TokenSeconds, ["token_type"] = "bearer" }));
        });
        app.MapPost("/auth/oauth2/revoke-token", async ctx =>
        {
            var f = await ctx.Request.ReadFormAsync();
            string token = f["access_token"];
            if (token == null || !s.Sessions.TryRemove(token, out _)) { await Write(ctx, Error(400, "unknown token")); return; }
            await Write(ctx, Results.Json(new JsonObject { ["data"] = "revoked" }));
        });

        c.MapGet("/system/config", () => Data(new JsonObject { ["Version"] = s.DmsVersion }));
    }

    static Task Write(HttpContext ctx, IResult r) => r.ExecuteAsync(ctx);

    static async Task Login(HttpContext ctx, ServerState s, Func<JsonObject, string> who)
    {
        var body = await Body(ctx);
        string userId = who(body);
        var user = s.FindUser(userId);
        if (user == null || (bool?)user["allow_logon"] == false)
        {
            await Write(ctx, Error(401, "login failed"));
            return;
        }
        var session = s.Issue(userId);
        ctx.Response.Headers.Append("Set-Cookie", $"X-Auth-Token={session.Token}; Max-Age={TokenSeconds}; Path=/");
        await Write(ctx, Results.Json(new JsonObject { ["X-Auth-Token"] = session.Token, ["customer_id"] = CustomerId, ["max_age"] = TokenSeconds }));
    }
}
