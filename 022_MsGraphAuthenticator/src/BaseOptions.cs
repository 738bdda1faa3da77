namespace MsGraphAuthenticator
{
    using CommandLine;

    /// <summary>
    /// What every sign-in verb needs: the application registration and the tenant it signs in to.
    /// </summary>
    public abstract class BaseOptions
    {
        [Option(
            "client-id",
            Required = true,
            HelpText = "Application (client) id registered for the sign-in.")]
        public string ClientId { get; set; }

        [Option(
            "tenant",
            Default = "organizations",
            HelpText = "Tenant id or domain to sign in to.")]
        public string Tenant { get; set; }
    }
}
