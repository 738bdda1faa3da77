/*
 * Holds one formatted log line with its level and time for clients.
 */
namespace CaldaTra.Server;

public class LogMessage
{
    public string? Message { get; set; }

    public string? Level { get; set; }

    public string? Timestamp { get; set; }
}
