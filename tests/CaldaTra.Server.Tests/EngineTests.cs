/*
 * Calls the embeddable engine through its native exports using unmanaged function pointers, the
 * same way a native host would. The sequence is Initialize with JSON options and a callback,
 * CreateSession into a caller-owned buffer, Send of JSON envelopes, and finally Shutdown. Every
 * envelope the engine emits arrives at Emit, which parses it and queues it with its session id so
 * the test can drain them.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using CaldaTra.Engine;
using CaldaTra.Engine.Interop;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CaldaTra.Server.Tests;

/// <summary>
/// The embeddable engine, called through its native exports as a native host calls them.
/// </summary>
public unsafe class EngineTests
{
    /// <summary>
    /// Static, because an UnmanagedCallersOnly callback cannot reach instance state.
    /// </summary>
    private static readonly BlockingCollection<(string Session, JObject Envelope)> Emitted = new();

    /// <summary>
    /// UnmanagedCallersOnly is what allows this method's address to be handed to native code as the
    /// emit callback.
    /// </summary>
    [UnmanagedCallersOnly]
    private static void Emit(byte* session, byte* envelope)
        => Emitted.Add((Marshal.PtrToStringUTF8((IntPtr)session), JObject.Parse(Marshal.PtrToStringUTF8((IntPtr)envelope)!)));

    /// <summary>
    /// Adds a trailing NUL so native code can read the bytes as a C string.
    /// </summary>
    private static byte[] Utf8(string text) => Encoding.UTF8.GetBytes(text + "\0");

    private static int Send(string session, string envelope)
    {
        // fixed pins both arrays while the native call reads them.
        fixed (byte* s = Utf8(session))
        fixed (byte* e = Utf8(envelope))
            return ((delegate* unmanaged<byte*, byte*, int>)&NativeExports.Send)(s, e);
    }

    [Fact]
    public void EnvelopesOpenADocumentAndMalformedOnesAreRefused()
    {
        var root = Directory.CreateTempSubdirectory("caldatra-engine").FullName;
        var options = new JObject
        {
            ["fontsDirectory"] = Directory.CreateDirectory(Path.Combine(root, "fonts")).FullName,
            ["fontsOutputDirectory"] = Path.Combine(root, "out"),
            ["fontsBaseUrl"] = "/fonts",
            ["logDirectory"] = Path.Combine(root, "logs"),
        }.ToString();
        fixed (byte* json = Utf8(options))
            Assert.Equal(EngineErrorCode.Success, ((delegate* unmanaged<byte*, delegate* unmanaged<byte*, byte*, void>, int>)&NativeExports.Initialize)(json, &Emit));
        try
        {
            // The engine writes the session id into this 64-byte buffer; the unused trailing NUL
            // bytes are trimmed off.
            var buffer = new byte[64];
            fixed (byte* id = buffer)
                Assert.Equal(EngineErrorCode.Success, ((delegate* unmanaged<byte*, int, int>)&NativeExports.CreateSession)(id, buffer.Length));
            var session = Encoding.UTF8.GetString(buffer).TrimEnd('\0');

            var open = new JObject
            {
                ["channel"] = "xfa-engine",
                ["type"] = "SendOpen",
                ["payload"] = new JObject { ["data"] = Convert.ToBase64String(TestPdf.Form("Engine", ("name", "Ann"))) },
            };
            Assert.Equal(EngineErrorCode.Success, Send(session, open.ToString()));
            JObject info = null;
            // Skips envelopes for other sessions or of other types. If nothing arrives within 20
            // seconds, the loop ends with info still null and the assertion below fails.
            while (info == null && Emitted.TryTake(out var emitted, TimeSpan.FromSeconds(20)))
                if (emitted.Session == session && (string)emitted.Envelope["type"] == "ReceiveInfo")
                    info = emitted.Envelope;
            Assert.NotNull(info);
            Assert.Equal(1, (int)info["payload"]["totalFields"]);

            // Text that is not JSON is refused with MalformedMessage. A valid envelope sent to a
            // session id that was never created gets UnknownSession.
            Assert.Equal(EngineErrorCode.MalformedMessage, Send(session, "{ not json"));
            Assert.Equal(EngineErrorCode.UnknownSession, Send("no-such-session", open.ToString()));
        }
        finally
        {
            ((delegate* unmanaged<int>)&NativeExports.Shutdown)();
        }
    }
}
