using System.Configuration;

namespace Microsoft.IW
{
    /// <summary>
    /// The PipelineRegistrations collection of the PipelineSection: one add element per alert
    /// handler, keyed by name.
    /// </summary>
    public class PipelineRegistrationCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new PipelineRegistration();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PipelineRegistration)element).Name;
        }
    }

    /// <summary>
    /// One alert handler registration: its name and its "ClassName, AssemblyName" string.
    /// </summary>
    public class PipelineRegistration : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true)]
        public string Name
        {
            get { return (string)base["name"]; }
            set { base["name"] = value; }
        }

        [ConfigurationProperty("assembly")]
        public string Assembly
        {
            get { return (string)base["assembly"]; }
            set { base["assembly"] = value; }
        }
    }
}
