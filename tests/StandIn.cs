using System;
using System.IO;

namespace SharePointTools.Tests
{
    /// <summary>
    /// A fresh SharePoint stand-in on a free loopback port, serving the sample sites, with the
    /// working folder (where the programs write their logs and files) moved to a new temporary
    /// folder for the test's life.
    /// </summary>
    public class StandIn : IDisposable
    {
        readonly SharePointServer.SharePointServer server;
        readonly string previousFolder = Environment.CurrentDirectory;

        public string BaseUrl { get; private set; }
        public string Folder { get; private set; }

        public StandIn()
        {
            server = new SharePointServer.SharePointServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sites.xml"));
            BaseUrl = server.Start(0);
            Folder = Path.Combine(Path.GetTempPath(), "SharePointTools.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public string Url(string path)
        {
            return BaseUrl + path;
        }

        /// <summary>
        /// The path, as the stand-in stores it, of a file it serves.
        /// </summary>
        public string ServedFile(string path)
        {
            return server.FilesFolder + path;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousFolder;
            server.Stop();
            Directory.Delete(Folder, true);
        }
    }
}
