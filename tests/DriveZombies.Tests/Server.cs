/*
 * Runs the game server as a separate dotnet process on loopback and keeps the URL it reports. The
 * constructor picks a port, launches the built server DLL and waits for its first output line;
 * Dispose kills and reaps the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DriveZombies.Tests
{
    // The game server stand-in (stubs/GameServer), started as its own process on a loopback port and killed on Dispose.
    public sealed class Server : IDisposable
    {
        readonly Process process;
        public readonly string Url;

        public Server(int port = 0)
        {
            // Port 0 gets a free loopback port from the OS through a throwaway listener, which is
            // stopped before the server binds that port.
            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            DirectoryInfo output = new DirectoryInfo(AppContext.BaseDirectory);
            // The base directory is the tests' bin/<configuration>/<framework> folder, so five
            // parents up is the repository root. The DLL path reuses the same configuration and
            // framework names.
            string repository = output.Parent.Parent.Parent.Parent.Parent.FullName;
            string dll = Path.Combine(repository, "stubs", "GameServer", "bin", output.Parent.Name, output.Name, "GameServer.dll");
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(dll);
            start.ArgumentList.Add("--port");
            start.ArgumentList.Add(port.ToString());
            process = Process.Start(start);
            // Blocks until the first output line arrives. End of output or any other text kills
            // the process and throws.
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("GameServer listening on "))
            {
                Dispose();
                throw new InvalidOperationException("the game server did not start: " + line);
            }
            Url = line.Substring("GameServer listening on ".Length);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
