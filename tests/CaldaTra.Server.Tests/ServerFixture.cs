/*
 * Starts the built server program as a child process on a free loopback port and blocks until the
 * port accepts TCP connections. ServerCollection makes xUnit create one fixture that is shared by
 * every test class in the collection and disposed at the end. Tests open hub connections through
 * ConnectAsync, and the server's logs go to a temporary folder passed through an environment
 * variable.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CaldaTra.Server.Tests;

/// <summary>
/// Starts the built server program once on a free loopback port; the server allows one instance
/// per machine, so all tests share it.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    public int Port { get; }
    public string LogDirectory { get; } = Directory.CreateTempSubdirectory("caldatra-logs").FullName;
    private Process _process;

    public ServerFixture()
    {
        Port = FreePort();
        // One 30-second deadline covers the first start and every restart.
        var deadline = DateTime.UtcNow.AddSeconds(30);
        _process = Start(Port);
        while (!Listening(Port))
        {
            // A server of an earlier run that is still shutting down makes this one leave at once.
            if (_process.HasExited && DateTime.UtcNow < deadline)
                _process = Start(Port);
            if (DateTime.UtcNow > deadline)
                throw new InvalidOperationException("The server did not start: " + _process.StandardOutput.ReadToEnd());
            Thread.Sleep(200);
        }
    }

    public static string ProgramPath => Path.Combine(AppContext.BaseDirectory, "CaldaTra.Server");

    public Process Start(int port)
    {
        // Standard output is redirected so the startup error message can include it.
        var info = new ProcessStartInfo(ProgramPath, $"--port {port}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        info.Environment["WELVITOR_LOG_DIR"] = LogDirectory;
        return Process.Start(info)!;
    }

    public async Task<HubConnection> ConnectAsync()
    {
        var connection = new HubConnectionBuilder()
            .WithUrl($"http://127.0.0.1:{Port}{Program.HubPath}")
            .AddNewtonsoftJsonProtocol()
            .Build();
        await connection.StartAsync();
        return connection;
    }

    private static int FreePort()
    {
        // Port 0 lets the system choose a free port. The listener is stopped right away so the
        // server can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static bool Listening(int port)
    {
        try
        {
            // A successful connect is the only sign that the server is ready.
            using var client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    public void Dispose()
    {
        // Kill(true) also ends any child processes of the server.
        if (!_process.HasExited)
            _process.Kill(true);
        _process.Dispose();
    }
}

[CollectionDefinition(Name)]
public sealed class ServerCollection : ICollectionFixture<ServerFixture>
{
    /// <summary>
    /// The name that links the test classes' Collection attribute to this definition.
    /// </summary>
    public const string Name = "server";
}
