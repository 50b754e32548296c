using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Free loopback ports for the stand-ins (linked into the test projects), and the lab server stand-in
/// (bin/LabServer.exe) started on one.
/// </summary>
internal static class Loopback
{
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Starts the lab server stand-in on the port with the given settings; waits up to 10 s until it listens.</summary>
    public static Process StartLabServer(int port, string settings)
    {
        string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "LabServer.exe"));
        var lab = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} {settings}") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(100);
        return lab;
    }

    private static bool Listening(int port)
    {
        try { using (new TcpClient("127.0.0.1", port)) return true; }
        catch (SocketException) { return false; }
    }
}
