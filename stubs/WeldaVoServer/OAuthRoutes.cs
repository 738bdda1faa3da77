// Stand-in for the document-management server: the OAuth2 authorization-code flow with PKCE (login page, one-time
// code redirect, code-for-token exchange at /auth/oauth2/token).
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using static WeldaVoServer.ServerState;

namespace WeldaVoServer;

public static class OAuthRoutes
{
    sealed class Grant
    {
        public string UserId, ClientId, RedirectUri, Challenge;
    }

    static readonly ConcurrentDictionary<string, Grant> Codes = new();

    [RouteSet]
    public static void Map(WebApplication app, RouteGroupBuilder c, ServerState s)
    {
        app.MapGet("/auth/oauth2/authorize", (HttpContext ctx) => Page(ctx, null));
        app.MapPost("/auth/oauth2/authorize", async (HttpContext ctx) =>
        {
            var q = ctx.Request.Query;
            var f = await ctx.Request.ReadFormAsync();
            string user = f["user_id"];
            if (q["response_type"] != "code" || string.IsNullOrEmpty(q["redirect_uri"])) return Results.BadRequest("response_type=code and redirect_uri are required");
            if (!s.CheckPassword(user, f["password"])) return Page(ctx, "Wrong user name or password.");
            string code = Guid.NewGuid().ToString("N");
            Codes[code] = new Grant { UserId = (string)s.FindUser(user)["id"], ClientId = q["client_id"], RedirectUri = q["redirect_uri"], Challenge = q["code_challenge"] };
            string sep = ((string)q["redirect_uri"]).Contains('?') ? "&" : "?";
            return Results.Redirect($"{q["redirect_uri"]}{sep}code={code}&state={Uri.EscapeDataString((string)q["state"] ?? "")}");
        });
    }

    /// <summary>
    /// Exchanges a one-time code (grant_type=authorization_code): the redirect URI must match and the verifier must
    /// hash to the challenge. Called by the token route of SessionRoutes; null when the grant is refused.
    /// </summary>
    public static string Redeem(IFormCollection f)
    {
        if (!Codes.TryRemove((string)f["code"] ?? "", out var g)) return null;
        if (g.RedirectUri != f["redirect_uri"]) return null;
        if (!string.IsNullOrEmpty(g.ClientId) && g.ClientId != f["client_id"]) return null;
        if (!string.IsNullOrEmpty(g.Challenge))
        {
            string verifier = f["code_verifier"];
            if (string.IsNullOrEmpty(verifier)) return null;
            string hash = Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            if (hash != g.Challenge) return null;
        }
        return g.UserId;
    }

    static IResult Page(HttpContext ctx, string message)
    {
        string action = WebUtility.HtmlEncode("/auth/oauth2/authorize" + ctx.Request.QueryString);
        string hint = WebUtility.HtmlEncode((string)ctx.Request.Query["login_hint"] ?? "");
        string html = $"""
            <!DOCTYPE html>
            <html><head><title>Sign in</title></head><body>
            <form method="post" action="{action}">
            {(message != null ? $"<p id=\"error\">{WebUtility.HtmlEncode(message)}</p>" : "")}
            <label>User <input type="text" name="user_id" id="user_id" value="{hint}"></label>
            <label>Password <input type="password" name="password" id="password"></label>
            <input type="submit" id="submit" value="Sign in">
            </form></body></html>
            """;
        return Results.Content(html, "text/html");
    }
}
