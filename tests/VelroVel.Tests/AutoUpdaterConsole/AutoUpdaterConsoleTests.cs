/*
 * Runs the updater console as a separate process against an HTTP feed that this class serves on
 * loopback, and checks what it does to a client exe placed in a temporary folder. The constructor
 * starts the listener and the background Servi loop, then copies the test assembly to the client
 * path so the client carries a real assembly version. Each test sets _versioneFeed before calling
 * Esegui, and Servi reads it on its own thread when the updater asks for the feed. xUnit builds a
 * new instance for each test, so each test gets its own port and folder, and Dispose closes and
 * deletes them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace VelroVel.Tests.AutoUpdaterConsole
{
    /// <summary>
    /// The updater started as Init's AutoUpdate starts it, against a feed served on 127.0.0.1.
    /// </summary>
    public class AutoUpdaterConsoleTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _client = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "VelroVel.Cloud.Porting.RestClient.exe");
        private readonly string _feed;
        private Version _versioneFeed;

        public AutoUpdaterConsoleTests()
        {
            // Binding port 0 lets the OS pick a free port; the socket is stopped again only after
            // reading that number for the HttpListener prefix.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            Task.Run(Servi);
            _feed = $"http://127.0.0.1:{port}/Updater/VelroVel.Cloud.Porting.RestClient/VelroVel.Cloud.Porting.RestClient.xml";
            Directory.CreateDirectory(Path.GetDirectoryName(_client));
            File.Copy(typeof(AutoUpdaterConsoleTests).Assembly.Location, _client);
        }

        [Fact]
        public void NewerVersion_ReplacesTheClientsFiles()
        {
            var versione = AssemblyName.GetAssemblyName(_client).Version;
            _versioneFeed = new Version(versione.Major + 1, 0, 0, 0);

            Assert.Equal(0, Esegui(_feed, _client, "VelroVel.AutoUpdaterConsole"));
            // The package's only entry holds the text "nuovo", so this content proves the file
            // came from the zip that Servi built.
            Assert.Equal("nuovo", File.ReadAllText(_client));
        }

        [Fact]
        public void SameVersion_ChangesNothing()
        {
            _versioneFeed = AssemblyName.GetAssemblyName(_client).Version;
            var originale = File.ReadAllBytes(_client);

            Assert.Equal(0, Esegui(_feed, _client, "VelroVel.AutoUpdaterConsole"));
            Assert.Equal(originale, File.ReadAllBytes(_client));
            // Only the client remains in the folder, so nothing downloaded or unpacked is left
            // behind.
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(_client)));
        }

        /// <summary>
        /// Without the third argument that the other tests pass, the updater must end with a
        /// nonzero exit code.
        /// </summary>
        [Fact]
        public void MissingArgument_EndsWithAnError() => Assert.NotEqual(0, Esegui(_feed, _client));

        public void Dispose()
        {
            _listener.Close();
            Directory.Delete(Path.GetDirectoryName(_client), true);
        }

        private static int Esegui(params string[] argomenti)
        {
            // The updater is expected in the test output under Resources; the arguments are joined
            // with single spaces and no quoting.
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "VelroVel.AutoUpdaterConsole", "VelroVel.AutoUpdaterConsole.exe");
            using (var processo = Process.Start(new ProcessStartInfo(exe, string.Join(" ", argomenti)) { UseShellExecute = false }))
            {
                processo.WaitForExit();
                return processo.ExitCode;
            }
        }

        /// <summary>
        /// The feed (its version, and the package's url relative to it) and the package, which holds a new client exe.
        /// </summary>
        private void Servi()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Close in Dispose makes GetContext throw one of these exceptions, which ends the
                // loop.
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                var risposta = new MemoryStream();
                // Any path ending in .xml gets the feed and every other request gets the package.
                // The url in the feed is relative, so the updater has to resolve it beside the
                // feed's own url.
                if (context.Request.Url.AbsolutePath.EndsWith(".xml"))
                {
                    var feed = Encoding.UTF8.GetBytes($"<item><version>{_versioneFeed}</version><url>VelroVel.Cloud.Porting.RestClient.zip</url></item>");
                    risposta.Write(feed, 0, feed.Length);
                }
                else
                    using (var zip = new ZipArchive(risposta, ZipArchiveMode.Create, true))
                    using (var writer = new StreamWriter(zip.CreateEntry("VelroVel.Cloud.Porting.RestClient.exe").Open()))
                        writer.Write("nuovo");

                // The archive is created with leaveOpen, so risposta stays usable after the zip is
                // disposed and its finished bytes can be copied to the response.
                risposta.WriteTo(context.Response.OutputStream);
                context.Response.Close();
            }
        }
    }
}
