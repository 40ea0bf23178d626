using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Configuration;
using System.Web.Configuration;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Microsoft.IW
{
    /// <summary>
    /// The PipelineSection.  For the provider section of the web.config
    /// </summary>
    public class PipelineSection : ConfigurationSection
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public PipelineSection() : base() { }

        /// <summary>
        /// The registration provider collection
        /// </summary>
        /// <returns>The PipelineRegistrationCollection</returns>  
        [ConfigurationProperty("PipelineRegistrations", IsDefaultCollection = false)]
        public PipelineRegistrationCollection PipelineRegistrations
        {
            get
            {
                PipelineRegistrationCollection section = (PipelineRegistrationCollection)base["PipelineRegistrations"];
                return section;
            }
        }
    }

    /// <summary>
    /// The PipelineManager class for the pipeline registrations
    /// </summary>
    public class PipelineManager
    {
        private int webID = 0;
        private string webUrl = string.Empty;
        private ArrayList pipeAssemblies = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PipelineManager()
        {
            this.Initialize();
        }

        /// <summary>
        /// Constructor that accepts a relative SharePoint site url
        /// </summary>
        /// <param name="relativeUrl">The relative SharePoint site url</param>
        public PipelineManager(string relativeUrl)
        {
            try
            {
                SPWebApplication webApp = SPWebApplication.Lookup(new Uri(relativeUrl));
                if (webApp == null)
                    throw new Exception("Invalid site collection url");

                this.webUrl = "/";
                // The Default zone's IIS instance id selects which site's web.config Initialize
                // opens.
                this.webID = webApp.GetIisSettingsWithFallback(SPUrlZone.Default).PreferredInstanceId;

                this.Initialize();
            }
            catch (Exception ex)
            {
                // Only the message is rethrown; the original exception type and stack trace are
                // lost.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Construct the manager class
        /// </summary>
        private void Initialize()
        {
            try
            {
                PipelineSection pipelineSection = null;

                // webID stays 0 unless the url constructor ran, so the default constructor reads
                // the current application's configuration.
                if (this.webID == 0)
                {
                    pipelineSection = (PipelineSection)ConfigurationManager.GetSection("PipelineProviderRegistrations");
                }
                else
                {
                    // Opens the configuration of the IIS site chosen by the lookup, at its root
                    // path "/", instead of the configuration of the running process.
                    Configuration webConfiguration = WebConfigurationManager.OpenWebConfiguration(this.webUrl, webID.ToString());
                    pipelineSection = (PipelineSection)webConfiguration.GetSection("PipelineProviderRegistrations");
                }

                // When the section is absent, pipeAssemblies stays null and PipelineRegistrations
                // returns an empty collection.
                if (pipelineSection != null)
                {
                    // initialize the array list to hold the assembly references (to be loaded later)
                    this.pipeAssemblies = new ArrayList();

                    if (pipelineSection.PipelineRegistrations.Count > 0)
                    {
                        foreach (PipelineRegistration registration in pipelineSection.PipelineRegistrations)
                        {
                            // An entry needs both a name and an assembly string to be kept. Only
                            // the assembly string is stored, so entries with the same assembly
                            // string are kept twice and create two instances.
                            if (string.IsNullOrEmpty(registration.Name) == false && string.IsNullOrEmpty(registration.Assembly) == false)
                                this.pipeAssemblies.Add(registration.Assembly);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The registration pipeline providers
        /// </summary>
        /// <returns>The pipeline providers</returns>
        public Collection<IAlertNotifyHandler> PipelineRegistrations
        {
            // A new instance of every handler is created on each read of this property.
            get
            {
                // create the collection to hold the pipeline registration(s)
                Collection<IAlertNotifyHandler> collection = new Collection<IAlertNotifyHandler>();                       

                try
                {
                    string assembly;
                    string className;
                    string assemblyName;

                    Assembly asmMain;

                    // get and process the configuration for the assembly registrations
                    if (this.pipeAssemblies != null && this.pipeAssemblies.Count > 0)
                    {
                        // load and register each provider from the consumer assembly
                        foreach (string item in this.pipeAssemblies)
                        {
                            assembly = item;
                            className = string.Empty;
                            assemblyName = string.Empty;

                            // Each entry is read as "ClassName, AssemblyName": the text before the
                            // first comma names the class and the rest is passed to Assembly.Load.
                            // An entry with no comma gives its whole text to both, so its load
                            // fails and is logged below, and the later entries are still read.
                            className = assembly.Split(',')[0].Trim();
                            // The +1 skips the comma itself, wherever spaces stand around it.
                            assemblyName = assembly.Substring(assembly.IndexOf(",") + 1).Trim();

                            IAlertNotifyHandler alertPipe = null;

                            // create the pipeline
                            try
                            {
                                asmMain = Assembly.Load(assemblyName);
                                // CreateInstance returns null when the type is not found. That
                                // case is dropped without a log entry. A type that does not
                                // implement IAlertNotifyHandler throws here and is logged instead.
                                alertPipe = (IAlertNotifyHandler)asmMain.CreateInstance(className);

                                // ensure this provider was instanced
                                if (alertPipe != null)
                                    collection.Add(alertPipe);
                            }
                            catch (Exception ex)
                            {
                                // Writing to the event log can itself fail (for example, when
                                // creating the source needs rights the process lacks). It is
                                // wrapped so that logging never stops the remaining handlers from
                                // loading.
                                try
                                {
                                    EventLog.WriteEntry("Microsoft.IW.PipelineManager", "Error creating instance of pipeline class " + className + ", assembly " + assemblyName + ": " + ex.Message, EventLogEntryType.Error);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        EventLog.WriteEntry("Microsoft.IW.PipelineManager", "Error enumerating collection of pipeline registrations: " + ex.Message, EventLogEntryType.Error);
                    }
                    catch
                    {
                    }
                }

                // Failures only reduce the collection's contents; the result is never null.
                return collection;
            }// get PipelineRegistrations
        }
    }// PipelineManager class
}// namespace Microsoft.IW
