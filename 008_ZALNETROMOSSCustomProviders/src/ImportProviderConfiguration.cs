using System.Configuration;

namespace ZALNETRO.MOSS.CustomProviders
{
    /// <summary>
    /// Configuration section named "ImportProvider" that lists the import providers and names the
    /// one the manager uses.
    /// </summary>
    public class ImportProviderConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Providers: Provider Settings Collection.
        /// </summary>
        [ConfigurationProperty("providers")]
        public ProviderSettingsCollection Providers { get { return (ProviderSettingsCollection)base["providers"]; } }

        /// <summary>
        /// PropertiesToReturn: Provider Settings Collection.
        /// </summary>
        [ConfigurationProperty("propertiesToReturn")]
        public ProviderSettingsCollection PropertiesToReturn { get { return (ProviderSettingsCollection)base["propertiesToReturn"]; } }

        /// <summary>
        /// Default Provider: The name of the default provider to use.
        /// </summary>
        [ConfigurationProperty("defaultProvider", DefaultValue = "SqlImportProvider")]
        [StringValidator(MinLength = 1)]
        public string DefaultProvider
        {
            get { return (string)base["defaultProvider"]; }
            set { base["defaultProvider"] = value; }
        }
    }
}
