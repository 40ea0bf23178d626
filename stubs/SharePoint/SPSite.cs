// Stand-in for SharePoint's server object model (Microsoft.SharePoint): see Administration.cs.
using System;
using System.IO;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        private readonly Uri url;
        private readonly SPWebApplication webApplication;

        internal SPSite(Uri url, SPWebApplication webApplication)
        {
            this.url = url;
            this.webApplication = webApplication;
        }

        /// <summary>
        /// Opens the site collection of the farm whose URL is the longest start of the given URL;
        /// throws FileNotFoundException when none is.
        /// </summary>
        public SPSite(string requestUrl)
        {
            SPWebApplication application = SPWebApplication.Lookup(new Uri(requestUrl));
            if (application != null)
            {
                string path = new Uri(requestUrl).AbsolutePath.TrimEnd('/') + "/";
                foreach (SPSite site in application.Sites)
                {
                    if (path.StartsWith(site.ServerRelativeUrl.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase) &&
                        (url == null || site.ServerRelativeUrl.Length > url.AbsolutePath.Length))
                    {
                        url = site.url;
                        webApplication = application;
                    }
                }
            }
            if (url == null)
                throw new FileNotFoundException("The Web application at " + requestUrl + " could not be found.");
        }

        public string Url
        {
            get { return url.GetLeftPart(UriPartial.Path).TrimEnd('/'); }
        }

        public string ServerRelativeUrl
        {
            get { return url.AbsolutePath; }
        }

        public SPWebApplication WebApplication
        {
            get { return webApplication; }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The interface of alert handler classes. The suite only loads them, so the stand-in declares
    /// no members.
    /// </summary>
    public interface IAlertNotifyHandler
    {
    }
}
