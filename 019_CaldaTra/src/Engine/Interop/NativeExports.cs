/*
 * Exposes the engine's lifecycle as C-callable entry points. Each export decodes host pointers
 * into UTF-8 strings, forwards them to the matching XfaEngine static method and returns its
 * integer code. Every export catches exceptions, logs them and returns InternalError, so no
 * managed exception crosses into native code. Initialize wraps the host's function pointer in a
 * managed Action that hands the host NUL-terminated copies of each string.
 */
using System.Runtime.InteropServices;
using CaldaTra.Engine;

namespace CaldaTra.Engine.Interop;

/// <summary>Native-host UnmanagedCallersOnly surface for the engine library.</summary>
public static unsafe class NativeExports
{
    /// <summary>
    /// Starts the engine with its options as JSON; the host's callback receives each outbound
    /// envelope as (session id, envelope JSON), both NUL-terminated UTF-8 valid for the call only.
    /// </summary>
    [UnmanagedCallersOnly(EntryPoint = "xfa_engine_initialize")]
    public static int Initialize(byte* optionsJson, delegate* unmanaged<byte*, byte*, void> emit)
    {
        try
        {
            // A null callback is refused before the engine is touched, so the engine never holds a
            // callback it cannot invoke.
            if (emit is null) return EngineErrorCode.InvalidOptions;
            return XfaEngine.Initialize(Utf8.FromPointer(optionsJson), (sessionId, envelope) =>
            {
                // Each array is pinned only inside these fixed blocks, which is why the host's
                // pointers stay valid only for the duration of the call.
                fixed (byte* session = Utf8.ToNullTerminated(sessionId))
                fixed (byte* json = Utf8.ToNullTerminated(envelope))
                    emit(session, json);
            });
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "xfa_engine_initialize failed at the export boundary");
            return EngineErrorCode.InternalError;
        }
    }

    [UnmanagedCallersOnly(EntryPoint = "xfa_engine_create_session")]
    public static int CreateSession(byte* outSessionId, int outCapacity)
    {
        try
        {
            // A null buffer or non-positive capacity is refused before any session is created.
            if (outSessionId is null || outCapacity <= 0) return EngineErrorCode.InvalidOptions;
            // The id is bounds-checked before touching the caller's buffer so an
            // oversized id can never overrun it.
            var result = XfaEngine.CreateSession(outCapacity, out var sessionId);
            if (result != EngineErrorCode.Success) return result;
            // XfaEngine.CreateSession has already checked that the id plus its terminator fits
            // outCapacity. A GUID id is 36 characters, so it needs 37 bytes here.
            Utf8.ToNullTerminated(sessionId).AsSpan().CopyTo(new Span<byte>(outSessionId, outCapacity));
            return EngineErrorCode.Success;
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "xfa_engine_create_session failed at the export boundary");
            return EngineErrorCode.InternalError;
        }
    }

    [UnmanagedCallersOnly(EntryPoint = "xfa_engine_send")]
    public static int Send(byte* sessionId, byte* envelopeJson)
    {
        // Null pointers arrive as empty strings, not null, so the engine's null-session check
        // never sees them. An empty id goes through the ordinary session lookup.
        try { return XfaEngine.Send(Utf8.FromPointer(sessionId), Utf8.FromPointer(envelopeJson)); }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "xfa_engine_send failed at the export boundary");
            return EngineErrorCode.InternalError;
        }
    }

    [UnmanagedCallersOnly(EntryPoint = "xfa_engine_close_session")]
    public static int CloseSession(byte* sessionId)
    {
        try { return XfaEngine.CloseSession(Utf8.FromPointer(sessionId)); }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "xfa_engine_close_session failed at the export boundary");
            return EngineErrorCode.InternalError;
        }
    }

    [UnmanagedCallersOnly(EntryPoint = "xfa_engine_shutdown")]
    public static int Shutdown()
    {
        try { return XfaEngine.Shutdown(); }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "xfa_engine_shutdown failed at the export boundary");
            return EngineErrorCode.InternalError;
        }
    }
}

internal static class Utf8
{
    /// <summary>
    /// A null pointer, or a null marshalling result, yields an empty string.
    /// </summary>
    public static unsafe string FromPointer(byte* p) =>
        p is null ? string.Empty : Marshal.PtrToStringUTF8((IntPtr)p) ?? string.Empty;

    public static byte[] ToNullTerminated(string s)
    {
        var bytes = System.Text.Encoding.UTF8.GetBytes(s);
        // Resizing adds one zero byte as the terminator. For example, "ab" becomes 61 62 00.
        Array.Resize(ref bytes, bytes.Length + 1);
        return bytes;
    }
}
