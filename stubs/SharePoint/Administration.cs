// Stand-in for SharePoint's server object model (Microsoft.SharePoint.Administration), for running
// and testing the suite on a machine without a farm. It is not SharePoint: it holds only the members
// the suite calls, and the farm (web services, web applications with their IIS folder and instance
// id, site collections) comes from farm.xml beside this assembly. "{machine}" in that file becomes
// this machine's name; IisFolder paths are relative to the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.SharePoint;

namespace Microsoft.SharePoint.Administration
{
    public enum SPUrlZone
    {
        Default
    }

    public sealed class SPFarm
    {
        private static SPFarm local;
        internal readonly List<SPWebService> Services = new List<SPWebService>();
        internal readonly XmlElement Data;

        public static SPFarm Local
        {
            get
            {
                if (local == null)
                    local = new SPFarm(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml"));
                return local;
            }
        }

        private SPFarm(string file)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(File.ReadAllText(file).Replace("{machine}", Environment.MachineName.ToLowerInvariant()));
            Data = document.DocumentElement;
            foreach (XmlElement service in Data.SelectNodes("WebService"))
                Services.Add(new SPWebService(service, Path.GetDirectoryName(Path.GetFullPath(file))));
        }
    }

    public class SPWebServiceCollection : IEnumerable<SPWebService>
    {
        private readonly SPFarm farm;

        public SPWebServiceCollection(SPFarm farm)
        {
            this.farm = farm;
        }

        public IEnumerator<SPWebService> GetEnumerator()
        {
            return farm.Services.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SPWebService
    {
        private readonly List<SPWebApplication> webApplications = new List<SPWebApplication>();

        internal SPWebService(XmlElement data, string farmFolder)
        {
            foreach (XmlElement application in data.SelectNodes("WebApplication"))
                webApplications.Add(new SPWebApplication(application, farmFolder));
        }

        public IEnumerable<SPWebApplication> WebApplications
        {
            get { return webApplications; }
        }
    }

    public class SPWebApplication
    {
        private readonly SPIisSettings iisSettings;
        private readonly SPSiteCollection sites = new SPSiteCollection();
        internal readonly Uri Url;

        internal SPWebApplication(XmlElement data, string farmFolder)
        {
            Url = new Uri(data.GetAttribute("Url"));
            iisSettings = new SPIisSettings(new DirectoryInfo(Path.Combine(farmFolder, data.GetAttribute("IisFolder"))), int.Parse(data.GetAttribute("InstanceId")));
            foreach (XmlElement site in data.SelectNodes("Site"))
                sites.Add(new SPSite(new Uri(site.GetAttribute("Url")), this));
        }

        /// <summary>
        /// The web application serving the URL's scheme, host and port, or null.
        /// </summary>
        public static SPWebApplication Lookup(Uri requestUri)
        {
            foreach (SPWebService service in new SPWebServiceCollection(SPFarm.Local))
                foreach (SPWebApplication application in service.WebApplications)
                    if (Uri.Compare(application.Url, requestUri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
                        return application;
            return null;
        }

        /// <summary>
        /// The stand-in has one IIS site per web application, whatever the zone.
        /// </summary>
        public SPIisSettings GetIisSettingsWithFallback(SPUrlZone zone)
        {
            return iisSettings;
        }

        public SPSiteCollection Sites
        {
            get { return sites; }
        }
    }

    public class SPIisSettings
    {
        private readonly DirectoryInfo path;
        private readonly int preferredInstanceId;

        internal SPIisSettings(DirectoryInfo path, int preferredInstanceId)
        {
            this.path = path;
            this.preferredInstanceId = preferredInstanceId;
        }

        /// <summary>
        /// The IIS site's folder, holding its web.config.
        /// </summary>
        public DirectoryInfo Path
        {
            get { return path; }
        }

        public int PreferredInstanceId
        {
            get { return preferredInstanceId; }
        }
    }

    public class SPSiteCollection : List<SPSite>
    {
    }
}
