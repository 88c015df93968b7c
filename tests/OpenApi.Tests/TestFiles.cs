using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>The tests that start the host stand-in share its one application, so they run one after the other.</summary>
    [CollectionDefinition("Host", DisableParallelization = true)]
    public class HostCollection
    {
    }

    internal static class TestFiles
    {
        public static string Folder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "OpenApi.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A project file of the host: a zip of the files given by name.</summary>
        public static string Project(string folder, string name, params (string Name, string Text)[] files)
        {
            var path = Path.Combine(folder, name);
            using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(file.Name).Open(), new UTF8Encoding(false)))
                    {
                        writer.Write(file.Text);
                    }
                }
            }

            return path;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
