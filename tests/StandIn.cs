using System;
using System.IO;

namespace SharePointTools.Tests
{
    /// <summary>
    /// A fresh SharePoint stand-in on a free loopback port, serving the sample sites, with a new
    /// temporary working folder.
    /// </summary>
    public class StandIn : TemporaryFolder
    {
        readonly SharePointServer.SharePointServer server;

        public string BaseUrl { get; private set; }

        public StandIn()
        {
            server = new SharePointServer.SharePointServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sites.xml"));
            BaseUrl = server.Start(0);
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

        public override void Dispose()
        {
            server.Stop();
            base.Dispose();
        }
    }
}
