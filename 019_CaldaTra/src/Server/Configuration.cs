using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra.Server
{
    /// <summary>
    /// Strategy for delivering embedded fonts to consumers.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EmbeddedFontDelivery
    {
        /// <summary>
        /// Keep the configured file-server behaviour.
        /// </summary>
        Compatibility,

        /// <summary>
        /// Deliver embedded fonts through the host.
        /// </summary>
        EmbedHost,

        /// <summary>
        /// Write the fonts of each document to a doc-&lt;id&gt; folder with a fonts.css.
        /// </summary>
        StaticDirectory,

        /// <summary>
        /// Engine hosts: fonts sent through the client sink, written to a static directory, or both.
        /// </summary>
        SignalR,
        Static,
        Both
    }

    public class EmbeddedFontsOptions
    {
        /// <summary>
        /// Enables the configured embedded-font delivery strategy.
        /// </summary>
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("delivery")]
        [JsonConverter(typeof(StringEnumConverter))]
        public EmbeddedFontDelivery Delivery { get; set; }
    }

    /// <summary>
    /// A default instance points FontsDirectory next to the application and has embedded fonts
    /// disabled in Compatibility mode.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Default fonts directory, next to the application.
        /// </summary>
        public static string DefaultFontsDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts");

        /// <summary>
        /// Location of fonts available to the FileServer
        /// </summary>
        [JsonProperty("fontsDirectory")]
        public string FontsDirectory { get; set; }

        /// <summary>
        /// Embedded-font delivery strategy.
        /// </summary>
        [JsonProperty("embeddedFonts")]
        public EmbeddedFontsOptions EmbeddedFonts { get; set; } = new EmbeddedFontsOptions();

        /// <summary>
        /// Create a default configuration instance.
        /// </summary>
        public Configuration()
        {
            // A config file that omits "fontsDirectory" keeps this default. Only an explicit null
            // or blank value is handled after loading.
            FontsDirectory = DefaultFontsDirectory;
        }

        /// <summary>
        /// Directory, in which the server should log output
        /// </summary>
        [JsonProperty("logDirectory")]
        public string LogDirectory { get; set; }

        /// <summary>
        /// Log level    
        /// </summary>
        [JsonProperty("logLevel")]
        public string LogLevel { get; set; }

        /// <summary>
        /// Show the server console window
        /// </summary>
        [JsonProperty("showServerConsole")]
        public bool ShowServerConsole { get; set; }

        /// <summary>
        /// Port the file server listens on.
        /// </summary>
        [JsonProperty("fileServerPort")]
        public int? FileServerPort { get; set; }

        /// <summary>
        /// Frontend mode
        /// </summary>
        [JsonProperty("frontendMode")]
        public string FrontendMode { get; set; }

        /// <summary>
        /// Set to true to allow references to files located behind directory names that start with the dot character or to allow
        /// path separators in file names.
        /// Warning: This is likely to expose your computer to security risks.
        /// </summary>
        [JsonProperty("disableFilePathAccessSecurityCheck")]
        public bool DisableFilePathAccessSecurityCheck { get; set; }
    }
}
