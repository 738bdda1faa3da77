namespace MsGraphAuthenticator
{
    using System.Collections.Generic;
    using CommandLine;

    /// <summary>
    /// The false argument marks this verb as not the default.
    /// </summary>
    [Verb(
        "sharepoint365_auth",
        false,
        HelpText = "Request token for SharePoint365.")]
    public class SharepointOptions : BaseOptions
    {
        [Option(
            "dont-change-identity",
            HelpText = "User cannot change identifier once request starts.")]
        public bool DontChangeIdentity { get; set; }

        /// <summary>
        /// Required, so parsing fails when no scope is given; as an IEnumerable it can collect
        /// several values after one option name.
        /// </summary>
        [Option(
            "scope",
            Required = true,
            HelpText = "Scopes requested to access a protected API.")]
        public IEnumerable<string> Scope { get; set; }
    }
}
