using Serilog;

namespace CaldaTra.Server;

/// <summary>
/// Resolves the HTTP server port from command line arguments with fallback to default.
/// </summary>
public static class ServerPortResolver
{
    /// <summary>
    /// The default server port when none is specified via command line.
    /// </summary>
    public const int DefaultServerPort = 5000;

    /// <summary>
    /// Resolves the server port from command line arguments.
    /// </summary>
    /// <param name="args">Command line arguments</param>
    /// <returns>The port to use for the HTTP server, defaults to 5000 if not specified or invalid</returns>
    public static int Resolve(string[] args)
    {
        int serverPort = DefaultServerPort;

        for (int i = 0; i < args.Length; i++)
        {
            // The flag may repeat, and the last valid value wins.
            if (args[i] == "--port" || args[i] == "-p")
            {
                if (i + 1 < args.Length)
                {
                    // Ports must fall in 1 to 65535, so an argument of 0, 70000 or a non-number
                    // keeps the port set so far.
                    if (int.TryParse(args[i + 1], out int parsedPort) && parsedPort > 0 && parsedPort <= 65535)
                    {
                        serverPort = parsedPort;
                        Log.Information("Using server port {Port} from command line", serverPort);
                    }
                    else
                    {
                        Log.Warning("Invalid server port '{PortValue}' supplied, using default {DefaultPort}", args[i + 1], DefaultServerPort);
                    }

                    // The value is skipped even when it is invalid, so it is never read as a flag;
                    // a trailing flag with no value is ignored without a warning.
                    i++;
                }
            }
        }

        return serverPort;
    }
}
