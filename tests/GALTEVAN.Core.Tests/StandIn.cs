/*
 * Starts the SqlServer program under stubs as a child dotnet process for one test and kills it on
 * Dispose. The constructor copies the chosen scripts into a fresh temp folder, picks a free
 * loopback port, walks up from the test binaries to the folder holding stubs to find the built
 * SqlServer.dll, and waits for its first output line, so connections made afterwards find it
 * listening.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace GALTEVAN.Tests
{
    /// <summary>Starts stubs/SqlServer on a free port, with the given scripts of tests/data as its databases.</summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly Process _process;
        public readonly int Port;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public StandIn(params string[] scripts)
        {
            Directory.CreateDirectory(Folder);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (var script in scripts)
                File.Copy(Path.Combine(data, script), Path.Combine(Folder, script));

            // Port 0 lets the operating system choose a free port, which is read and then released
            // for the child process to bind.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'))!;
            string dll = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin"), "SqlServer.dll", SearchOption.AllDirectories).First();
            _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {Port} \"{Folder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            })!;
            if (_process.StandardOutput.ReadLine()?.StartsWith("Listening") != true)
                throw new InvalidOperationException("El stand-in de SQL Server no arrancó.");
        }

        public string Server => $"127.0.0.1,{Port}";

        /// <summary>
        /// TrustServerCertificate makes SqlClient accept the self-signed certificate made at the
        /// server's start when TLS is used.
        /// </summary>
        public string ConnectionString(string database) =>
            $"Server={Server};Database={database};User ID=sa;Password=x;TrustServerCertificate=True;";

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }
}
