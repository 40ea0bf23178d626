/*
 * Runs user profile imports against SharePoint and reports their progress through three events. A
 * caller creates a Common, subscribes to ImportStarted, ImportCompleted and ImportError, and then
 * calls AppImportOneProvider or AppImportAllProviders. Each import opens an SPSite and builds a
 * server context and a UserProfileManager from it. It hands each provider to
 * ProfileImport.ProcessOneProvider, raising Started before the call and Completed with the
 * returned count after it. The static helpers find a web application by its web.config, find any
 * site URL in the local farm, and flatten exception chains into text.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server;
using Microsoft.Office.Server.UserProfiles;
using ZALNETRO.MOSS.CustomProviders;
using ZALNETRO.MOSS.CustomTasks;

namespace ZALNETRO.MOSS.SampleProviders.Driver
{
    public class Common
    {
        public delegate void ImportStartedHandler(object o, ImportStartedArgs e);
        public delegate void ImportCompletedHandler(object o, ImportCompletedArgs e);
        public delegate void ImportErrorHandler(object o, ImportErrorArgs e);
        

        public event ImportStartedHandler ImportStarted;
        public event ImportCompletedHandler ImportCompleted;
        public event ImportErrorHandler ImportError;

        /// <summary>
        /// These raisers invoke the events without a null check, so a handler must be attached to
        /// all three events before an import runs; Program and frmMain attach all three first.
        /// </summary>
        protected virtual void OnImportStarted(ImportStartedArgs e)
        {
            ImportStarted(this, e);
        }
        protected virtual void OnImportCompleted(ImportCompletedArgs e)
        {
            ImportCompleted(this, e);
        }
        protected virtual void OnImportError(ImportErrorArgs e)
        {
            ImportError(this, e);
        }

        /// <summary>
        /// Walks every web application of every web service in the local farm and loads the
        /// web.config from each one's Default-zone IIS path. It returns the first application whose
        /// document has a /configuration/system.web/profile node, or null if none has one. Any
        /// failure, such as a missing web.config, is written to Debug and rethrown wrapped in an
        /// ApplicationException.
        /// </summary>
        [Description("This method does not ensure that the SSP web application will actually be used; it just assumes that the first web.config file that contains a Profile section belongs to the SSP.")]
        public static SPWebApplication GetSspWebApplication()
        {
            SPFarm farm = null;
            SPWebServiceCollection services = null;
            string configPath = string.Empty;
            // One XmlDocument is reused for every web application; each Load replaces whatever the
            // previous one read.
            XmlDocument srtConfigContents = new XmlDocument();
            XmlNode xn = null;
            bool foundOne = false;
            SPWebApplication wa = null;
            
            try
            {
                farm = SPFarm.Local;
                services = new SPWebServiceCollection(farm);

                foreach (SPWebService s in services)
                {
                    foreach (SPWebApplication w in s.WebApplications)
                    {
                        // examine the web.config for each web app
                        configPath = w.GetIisSettingsWithFallback(SPUrlZone.Default).Path.FullName + "\\web.config";
                        srtConfigContents.Load(configPath);
                        xn = srtConfigContents.SelectSingleNode("/configuration/system.web/profile");

                        // if we find a profile section, this is our SSP
                        if (xn != null)
                        {
                            wa = w;
                            foundOne = true;
                            break;
                        }
                    }

                    // The inner break leaves only the web-application loop, so the flag stops the
                    // outer loop over services as well.
                    if (foundOne) break;
                }

            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                throw new ApplicationException("Error occurred trying to retrieve SSP web application: "
                    + e.Message, e);
            }
            return wa;
        }

        /// <summary>
        /// Joins the messages of the exception and each inner exception, outermost first, one per
        /// line. For example, the ApplicationException from GetSspWebApplication wrapping a failure
        /// with message M gives "Error occurred trying to retrieve SSP web application: M\nM\n".
        /// </summary>
        public static string UnwindException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ex.Message + "\n");

            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
                sb.Append(ex.Message + "\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the URL of the first site in the first web application, across all services,
        /// that has any site at all, or an empty string when the farm has none.
        /// </summary>
        private string GetAnySiteUrl()
        {
            string siteUrl = string.Empty;
            SPWebServiceCollection services = null;
            try
            {
                services = new SPWebServiceCollection(SPFarm.Local);
                foreach (SPWebService s in services)
                {
                    foreach (SPWebApplication w in s.WebApplications)
                    {
                        if (w.Sites.Count > 0)
                        {
                            // The SPSite taken from the collection is disposed as soon as its URL
                            // has been read.
                            using (SPSite firstSite = w.Sites[0])
                                siteUrl = firstSite.Url;
                            break;
                        }

                        if (!string.IsNullOrEmpty(siteUrl))
                            break;
                    }

                    // Once a URL is set, this also stops the search over the remaining services.
                    if (!string.IsNullOrEmpty(siteUrl))
                        break;
                }
            }
            catch (Exception ex)
            {
                // The new exception carries only the prefixed message text, not the original as an
                // inner exception.
                throw new Exception("Error getting a site Url: " + ex.Message);
            }
            finally
            {
                services = null;
            }

            return siteUrl;
        }
        
        /// <summary>
        /// Imports only the default provider for the site at siteUrl. Every exception, including
        /// one from opening the site, is reported through ImportError instead of reaching the
        /// caller.
        /// </summary>
        public void AppImportOneProvider(string siteUrl)
        {
            ImportProvider defaultProvider = null;

            try
            {
                using (SPSite site = new SPSite(siteUrl))
                {
                    ProfileImport profileImport = new ProfileImport();
                
                    // need server context
                    ServerContext context = ServerContext.GetContext(site);

                    // get a reference to the UPA
                    UserProfileManager upm = new UserProfileManager(context);

                    string firstSiteUrl;
                    // The provider manager is keyed by the server-relative URL of the web
                    // application's first site, not of siteUrl itself, together with the
                    // Default-zone IIS instance id.
                    using (SPSite firstSite = site.WebApplication.Sites[0])
                        firstSiteUrl = firstSite.ServerRelativeUrl;
                    ImportProviderManager pm =
                        new ImportProviderManager(firstSiteUrl,
                            site.WebApplication.GetIisSettingsWithFallback(SPUrlZone.Default).PreferredInstanceId);


                    // get the default provider
                    defaultProvider = pm.Providers[pm.DefaultProvider.Name];

                    // Started is raised before the import runs, so a listener sees the provider
                    // name even when ProcessOneProvider then throws and ImportError follows.
                    OnImportStarted(new ImportStartedArgs(defaultProvider.Name));
                    OnImportCompleted(new ImportCompletedArgs(defaultProvider.Name, profileImport.ProcessOneProvider(upm, defaultProvider)));
                }
            }
            catch (Exception ex)
            {
                // A failure before defaultProvider is assigned, for example with a bad URL, names
                // no provider.
                OnImportError(new ImportErrorArgs(defaultProvider == null ? string.Empty : defaultProvider.Name, ex.Message));
            }
        }

        /// <summary>
        /// Runs every configured provider against the given site, or the first site found in the
        /// farm, so the profile store is the one reached through that site's server context. With
        /// a site the providers come from its web application's web.config, as in
        /// AppImportOneProvider; without one, from the application's configuration.
        /// </summary>
        public void AppImportAllProviders(string siteUrl = null)
        {
            // Holds the name of the provider being processed so that the catch block can report
            // it.
            string currentProfile = string.Empty;

            // A null siteUrl falls back to the first site found in the farm. Exceptions from
            // opening the site or building the manager are not caught here and reach the caller.
            using(SPSite site=new SPSite(siteUrl ?? GetAnySiteUrl()))
            {
                ProfileImport profileImport = new ProfileImport();

                ServerContext context = ServerContext.GetContext(site);
                UserProfileManager upm = new UserProfileManager(context);
                // A null siteUrl selects the parameterless manager; a given URL keys the manager
                // by that site's own server-relative URL and IIS instance id.
                ImportProviderManager ipm = siteUrl == null ? new ImportProviderManager() :
                    new ImportProviderManager(site.ServerRelativeUrl, site.WebApplication.GetIisSettingsWithFallback(SPUrlZone.Default).PreferredInstanceId);
                ImportProviderCollection pc = ipm.Providers;

                foreach (ImportProvider p in pc)
                {
                    // Each provider has its own try, so a failing provider raises ImportError and
                    // the loop goes on with the next one.
                    try
                    {
                        currentProfile = p.Name;
                        OnImportStarted(new ImportStartedArgs(p.Name));
                        OnImportCompleted(new ImportCompletedArgs(p.Name, profileImport.ProcessOneProvider(upm, p)));
                    }
                    catch (Exception ex)
                    {
                        OnImportError(new ImportErrorArgs(currentProfile, ex.Message));
                    }
                }
            }
        }

        #region ---------- Event argument classes

        public class ImportStartedArgs : EventArgs
        {
            private string _profileName = string.Empty;

            public ImportStartedArgs(string ProfileName)
            {
                this.ProfileName = ProfileName;   
            }

            public string ProfileName
            {
                get { return _profileName; }
                set { _profileName = value; }               
            }
        
        }

        /// <summary>
        /// NumberProcessed carries the count returned by ProfileImport.ProcessOneProvider for the
        /// provider.
        /// </summary>
        public class ImportCompletedArgs : EventArgs
        {
            private string _profileName = string.Empty;
            private int _numProc = 0;

            public ImportCompletedArgs(string ProfileName, int NumberProcessed)
            {
                this.ProfileName = ProfileName;
                this.NumberProcessed = NumberProcessed;
            }

            public string ProfileName
            {
                get { return _profileName; }
                set { _profileName = value; }
            }

            public int NumberProcessed
            {
                get { return _numProc; }
                set { _numProc = value; }
            }
        }

        public class ImportErrorArgs : EventArgs
        {
            private string _errMsg = string.Empty;
            private string _profileName = string.Empty;

            public ImportErrorArgs(string profileName, string errorMessage)
            {
                ErrorMessage = errorMessage;
                ProfileName = profileName;
            }

            public string ErrorMessage
            {
                get { return _errMsg; }
                set { _errMsg = value; }
            }

            public string ProfileName
            {
                get { return _profileName; }
                set { _profileName = value; }
            }
        }

        #endregion
        

    }
}
