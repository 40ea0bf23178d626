/*
 * Loads the "ImportProvider" configuration section, instantiates every listed provider, and
 * selects the default provider by name. The section comes from the running application's config,
 * or from a site's web config when the manager is built with a URL and site ID. Both constructors
 * call Initialize at once, so a bad configuration makes the constructor throw. The user and
 * property queries are forwarded to the default provider.
 */
using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Web.Security;
using System.Web.Configuration;
using System.Web;

namespace ZALNETRO.MOSS.CustomProviders
{
    public class ImportProviderManager
    {
        object initializationLock = new object();
        private Exception initializationException;
        private ImportProviderCollection providerCollection;
        private ImportProvider defaultProvider;
        /// <summary>
        /// A webID of 0 reads the running application's config. Any other value opens the web
        /// config for webUrl on the site with that ID.
        /// </summary>
        int webID = 0;
        string webUrl = string.Empty;

        public ImportProviderManager()
        {
            Initialize();
        }

        public ImportProviderManager(string relativeUrl, int virtualServerID)
        {
            this.webUrl = relativeUrl;
            this.webID = virtualServerID;
            Initialize();
        }

        private void Initialize()
        {
            try
            {
                ImportProviderConfiguration config = null;
                if (this.webID == 0)
                {
                    config = (ImportProviderConfiguration)ConfigurationManager.GetSection("ImportProvider");
                }
                else
                {
                    System.Configuration.Configuration webConfig = WebConfigurationManager.OpenWebConfiguration(webUrl, webID.ToString());
                    config = (ImportProviderConfiguration)webConfig.GetSection("ImportProvider");
                }


                if (config == null)
                {
                    throw new ProviderException("You must specify an ImportProvider section in the config file.");
                }

                // Because the section declares a default for defaultProvider, this check mainly
                // catches a missing or empty providers list.
                if (config.DefaultProvider == null
                  || config.Providers == null
                  || config.Providers.Count < 1)
                {
                    throw new ProviderException("You must specify a valid default provider in the config file.");
                }

                this.providerCollection = new ImportProviderCollection();

                // Each configured entry is created as an ImportProvider, initialized with its
                // attributes, and added through the collection's type-checking Add.
                ProvidersHelper.InstantiateProviders(config.Providers, providerCollection, typeof(ImportProvider));

                // The collection is made read-only only after it is filled, so any Add call made
                // later through Providers throws.
                providerCollection.SetReadOnly();

                // An unknown default name makes the indexer return null. The
                // ConfigurationErrorsException then points at the file and line of the
                // defaultProvider attribute.
                this.defaultProvider = providerCollection[config.DefaultProvider];

                if (this.defaultProvider == null)
                {
                    throw new ConfigurationErrorsException("You must specify a default provider for the feature in the config file.", config.ElementInformation.Properties["defaultProvider"].Source, config.ElementInformation.Properties["defaultProvider"].LineNumber);
                }
            }
            catch (Exception e)
            {
                // The failure is stored and then rethrown as a plain Exception with only its
                // message, so callers see System.Exception rather than the original exception
                // type.
                this.initializationException = e;
                throw new System.Exception(e.Message);
            }
        }

        public ImportProviderCollection Providers
        {
            get { return providerCollection;}
        }

        public ImportProvider DefaultProvider
        {
            get { return defaultProvider; }
        }

        public MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            return DefaultProvider.GetAllUsers(pageIndex, pageSize, out totalRecords);
        }

        public SettingsPropertyValueCollection GetAllProperties(string username)
        {
            return DefaultProvider.GetAllProperties(username);
        }
    }
}
