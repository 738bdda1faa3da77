/*
 * Opens a document for a session from either a local file path or inline base64 data. When
 * FilePath is non-empty it takes priority over Data, and the host permission check runs before the
 * path is used. Handle passes the path to the service to open. HandleAsync reads the bytes itself
 * through a shared-access stream, then calls OpenDocumentFromBytes. Read errors of the expected
 * kinds are logged by kind and rethrown. Without a path, NormalizeData turns Data into a PDF data
 * URI for OpenDocument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using CaldaTra.Messages;
using CaldaTra.Server;
using Serilog;

namespace CaldaTra.Engine;

/// <summary>
/// Engine-side open-document handling: resolves the inline base64 data or the local
/// file path carried on <see cref="SendOpenMessage"/> and opens the document.
/// </summary>
public static class OpenRequestHandler
{
    public static void Handle(
        IDocumentService service,
        string sessionId,
        SendOpenMessage message,
        bool allowFilePath,
        Stopwatch? perfTimer)
    {
        // The log entry is written only when a timer is supplied; the dispatcher passes null, so
        // its opens skip it.
        LogReceiveTime(perfTimer);

        if (!string.IsNullOrEmpty(message.FilePath))
        {
            RequireFilePathAllowed(message.FilePath, allowFilePath);
            // The service receives the path itself; this method reads nothing.
            service.OpenDocumentFromFile(sessionId, message.FilePath, perfTimer,
                message.SubmissionResults, message.InlineFiles);
            return;
        }

        string normalizedData = NormalizeData(message);
        Log.Information("Opening document on server");
        service.OpenDocument(sessionId, normalizedData, perfTimer, message.SubmissionResults,
            message.InlineFiles);
    }

    /// <summary>
    /// Like <see cref="Handle"/>, but reads a host-supplied <c>FilePath</c> here and
    /// opens the document from its bytes.
    /// </summary>
    public static async Task HandleAsync(
        IDocumentService service,
        string sessionId,
        SendOpenMessage message,
        bool allowFilePath,
        Stopwatch? perfTimer)
    {
        LogReceiveTime(perfTimer);

        if (!string.IsNullOrEmpty(message.FilePath))
        {
            RequireFilePathAllowed(message.FilePath, allowFilePath);

            byte[] fileData;
            try
            {
                // The when filter logs only IOException and UnauthorizedAccessException before the
                // rethrow, and throw; keeps the original stack. Any other exception propagates
                // without this log entry.
                fileData = await ReadSharedFileAsync(message.FilePath).ConfigureAwait(false);
            }
            catch (Exception ex) when (IsExpectedReadFailure(ex))
            {
                LogReadFailure(ex, message.FilePath);
                throw;
            }

            OpenFromFileBytes(service, sessionId, fileData, perfTimer, message.SubmissionResults,
                message.InlineFiles);
            return;
        }

        string normalizedData = NormalizeData(message);
        Log.Information("Opening document on server");
        service.OpenDocument(sessionId, normalizedData, perfTimer, message.SubmissionResults,
            message.InlineFiles);
    }

    private static void LogReceiveTime(Stopwatch? perfTimer)
    {
        if (perfTimer != null)
        {
            Log.Information(
                "Time to receive document data from client: {ElapsedMilliseconds} ms",
                perfTimer.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Unlike the dispatcher's check, this one ignores the path's content and throws whenever the
    /// flag is false. Callers reach it only with a non-empty path.
    /// </summary>
    private static void RequireFilePathAllowed(string filePath, bool allowFilePath)
    {
        if (!allowFilePath)
        {
            Log.Error(
                "File path access denied for remote connection: FilePath: {FilePath}",
                filePath);
            throw new UnauthorizedAccessException(
                "File path access is only allowed from local connections");
        }

        Log.Information(
            "Opening document from file path: {FilePath} (AllowFilePath: {AllowFilePath})",
            filePath,
            allowFilePath);
    }

    /// <summary>
    /// The buffer is sized from the length at open time. ReadExactly throws EndOfStreamException,
    /// which is an IOException, if the file ends before the buffer is filled.
    /// </summary>
    internal static byte[] ReadSharedFile(string filePath)
    {
        using var stream = OpenShared(filePath);
        byte[] fileData = new byte[stream.Length];
        stream.ReadExactly(fileData);
        return fileData;
    }

    private static async Task<byte[]> ReadSharedFileAsync(string filePath)
    {
        await using var stream = OpenShared(filePath);
        byte[] fileData = new byte[stream.Length];
        await stream.ReadExactlyAsync(fileData).ConfigureAwait(false);
        return fileData;
    }

    /// <summary>
    /// The share flags let other processes keep the file open for writing or deletion while it is
    /// read.
    /// </summary>
    private static FileStream OpenShared(string filePath) =>
        new(filePath, FileMode.Open, FileAccess.Read,
            FileShare.Read | FileShare.Write | FileShare.Delete);

    /// <summary>
    /// IOException also covers FileNotFoundException, DirectoryNotFoundException and
    /// EndOfStreamException, so all of them are logged.
    /// </summary>
    internal static bool IsExpectedReadFailure(Exception ex) =>
        ex is IOException or UnauthorizedAccessException;

    internal static void LogReadFailure(Exception ex, string filePath)
    {
        // Both not-found cases derive from IOException, so they must come before the default case
        // to get their own message.
        switch (ex)
        {
            case FileNotFoundException:
                Log.Error(ex, "File not found: {FilePath}", filePath);
                break;
            case DirectoryNotFoundException:
                Log.Error(ex, "Directory not found for file: {FilePath}", filePath);
                break;
            case UnauthorizedAccessException:
                Log.Error(ex, "Access denied to file: {FilePath}", filePath);
                break;
            default:
                Log.Error(ex, "Could not read file: {FilePath}", filePath);
                break;
        }
    }

    /// <summary>
    /// The parameter named hostReportsSubmissionResults receives message.SubmissionResults.
    /// </summary>
    private static void OpenFromFileBytes(
        IDocumentService service,
        string sessionId,
        byte[] fileData,
        Stopwatch? perfTimer,
        bool hostReportsSubmissionResults,
        bool inlineFiles)
    {
        Log.Information("Read {FileSize} bytes from file", fileData.Length);
        Log.Information("Opening document on server from file bytes");
        service.OpenDocumentFromBytes(sessionId, fileData, perfTimer, hostReportsSubmissionResults, inlineFiles);
    }

    /// <summary>Normalizes inline base64 message data to the data-URI form the engine expects.</summary>
    private static string NormalizeData(SendOpenMessage message)
    {
        // Whitespace-only Data counts as missing, so an empty message fails here with
        // ArgumentException.
        if (string.IsNullOrWhiteSpace(message.Data))
        {
            Log.Error("SendOpenMessage has neither FilePath nor Data");
            throw new ArgumentException(
                "SendOpenMessage must have either FilePath or Data");
        }

        Log.Information("Opening document from base64 data");

        // A value that already has the exact expected prefix is returned unchanged.
        if (message.Data.StartsWith("data:application/pdf;base64,"))
        {
            return message.Data;
        }

        if (message.Data.StartsWith("data:"))
        {
            int base64Index = message.Data.IndexOf("base64,");
            if (base64Index < 0)
            {
                Log.Error("Invalid data URI format: missing base64 marker");
                throw new ArgumentException(
                    "Invalid data URI format: data URIs must include 'base64,' marker");
            }

            Log.Debug("Normalized data URI prefix");
            // Any other media type is replaced, and 7 is the length of "base64,".
            // "data:application/octet-stream;base64,xyz" becomes
            // "data:application/pdf;base64,xyz".
            return "data:application/pdf;base64," + message.Data.Substring(base64Index + 7);
        }

        Log.Debug("Added data URI prefix to raw base64");
        // Anything without a "data:" prefix is treated as raw base64 and prefixed; its content is
        // not checked here.
        return "data:application/pdf;base64," + message.Data;
    }
}
