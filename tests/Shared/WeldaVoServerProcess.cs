/*
 * Launches the test server as a child dotnet process on a loopback port and returns from the
 * constructor only after it prints a line containing "listening". Dispose kills the process and
 * waits up to five seconds. The port comes from binding a listener to port 0 and releasing it. The
 * server DLL is found by walking up from the test output folder until stubs/WeldaVoServer exists,
 * and the build configuration is Release only when that folder appears in the output path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Starts the server stand-in (stubs/WeldaVoServer) on a free loopback port and stops it again;
/// the weldaVo test projects' fixtures share it.
/// </summary>
internal sealed class WeldaVoServerProcess : IDisposable
{
    private readonly Process _server;

    public string Url { get; }

    /// <summary>The line the stand-in printed once it was listening.</summary>
    public string StartLine { get; }

    public WeldaVoServerProcess(bool https, bool seed)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = (https ? "https" : "http") + "://127.0.0.1:" + port;

        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        string config = baseDir.Contains(Path.DirectorySeparatorChar + "Release" + Path.DirectorySeparatorChar) ? "Release" : "Debug";
        string root = baseDir;
        while (!Directory.Exists(Path.Combine(root, "stubs", "WeldaVoServer")))
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
        string dll = Path.Combine(root, "stubs", "WeldaVoServer", "bin", config, "net10.0", "WeldaVoServer.dll");

        string args = $"\"{dll}\"{(https ? " --https" : "")} --port {port}";
        if (seed)
            args += $" --seed \"{Path.Combine(baseDir, "seed.json")}\"";
        string dotnet = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet";
        _server = Process.Start(new ProcessStartInfo(dotnet, args)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        });
        // Standard error is drained asynchronously into a handler that drops it, so the child
        // cannot block on a full error pipe while only standard output is read.
        _server.ErrorDataReceived += (s, e) => { };
        _server.BeginErrorReadLine();
        string line;
        // Lines before the "listening" one are skipped. If output ends first, line is null and the
        // constructor throws.
        while ((line = _server.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
        StartLine = line ?? throw new InvalidOperationException("server stand-in did not start: " + dll);
    }

    public void Dispose()
    {
        try
        {
            // An InvalidOperationException from Kill or WaitForExit is ignored.
            _server.Kill();
            _server.WaitForExit(5000);
        }
        catch (InvalidOperationException)
        {
        }
    }
}
