// Stand-in for SharePoint's user profile service (Microsoft.Office.Server, Microsoft.Office.Server.
// UserProfiles): see Administration.cs. The profile store is the XML file named by the farm's
// ProfileStore attribute, in the working folder; a profile is written there when it is created
// and when it is committed. Only the farm's ProfileProperty names may be set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Microsoft.Office.Server
{
    public class ServerContext
    {
        private ServerContext()
        {
        }

        /// <summary>
        /// The site argument is ignored in this stub and each call gives a new, empty context,
        /// unlike SharePoint, which resolves the context from the site's web application.
        /// </summary>
        public static ServerContext GetContext(SPSite site)
        {
            return new ServerContext();
        }
    }
}

namespace Microsoft.Office.Server.UserProfiles
{
    public class UserProfileManager
    {
        private readonly string storeFile = Path.GetFullPath(SPFarm.Local.Data.GetAttribute("ProfileStore"));
        private readonly XmlDocument store = new XmlDocument();

        /// <summary>
        /// The context is ignored in this stub: every manager reads the one profile store file of
        /// the farm, unlike SharePoint, where the context picks the profile service.
        /// </summary>
        public UserProfileManager(ServerContext context)
        {
            if (File.Exists(storeFile))
                store.Load(storeFile);
            else
                store.LoadXml("<UserProfiles />");
        }

        private XmlElement Find(string accountName)
        {
            foreach (XmlElement profile in store.DocumentElement.ChildNodes)
                if (string.Equals(profile.GetAttribute("AccountName"), accountName, StringComparison.OrdinalIgnoreCase))
                    return profile;
            return null;
        }

        internal void Save()
        {
            store.Save(storeFile);
        }

        public bool UserExists(string accountName)
        {
            return Find(accountName) != null;
        }

        public UserProfile CreateUserProfile(string accountName)
        {
            if (UserExists(accountName))
                throw new InvalidOperationException("A user profile for " + accountName + " already exists.");
            XmlElement profile = store.CreateElement("UserProfile");
            profile.SetAttribute("AccountName", accountName);
            store.DocumentElement.AppendChild(profile);
            Save();
            return new UserProfile(this, profile);
        }

        /// <summary>
        /// A missing profile gives ArgumentException in this stub, unlike SharePoint, which throws
        /// UserNotFoundException.
        /// </summary>
        public UserProfile GetUserProfile(string accountName)
        {
            XmlElement profile = Find(accountName);
            if (profile == null)
                throw new ArgumentException("The user profile for " + accountName + " does not exist.");
            return new UserProfile(this, profile);
        }
    }

    public class UserProfile
    {
        private readonly UserProfileManager manager;
        private readonly XmlElement data;
        private readonly Dictionary<string, UserProfileValueCollection> values = new Dictionary<string, UserProfileValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal UserProfile(UserProfileManager manager, XmlElement data)
        {
            this.manager = manager;
            this.data = data;
        }

        /// <summary>
        /// The value of a property the profile store defines; others throw ArgumentException.
        /// </summary>
        public UserProfileValueCollection this[string propertyName]
        {
            get
            {
                if (SPFarm.Local.Data.SelectSingleNode("ProfileProperty[@Name='" + propertyName + "']") == null)
                    throw new ArgumentException("Property Not Defined: " + propertyName);
                if (!values.ContainsKey(propertyName))
                {
                    XmlElement stored = (XmlElement)data.SelectSingleNode("Property[@Name='" + propertyName + "']");
                    values[propertyName] = new UserProfileValueCollection(stored == null ? null : stored.InnerText);
                }
                return values[propertyName];
            }
        }

        /// <summary>
        /// Writes the values set since the profile was read to the profile store.
        /// </summary>
        public void Commit()
        {
            foreach (KeyValuePair<string, UserProfileValueCollection> value in values)
            {
                XmlElement stored = (XmlElement)data.SelectSingleNode("Property[@Name='" + value.Key + "']");
                if (stored == null)
                {
                    stored = (XmlElement)data.AppendChild(data.OwnerDocument.CreateElement("Property"));
                    stored.SetAttribute("Name", value.Key);
                }
                string text = Convert.ToString(value.Value.Value, System.Globalization.CultureInfo.InvariantCulture);
                if (text.Length == 0)
                    stored.IsEmpty = true;
                else
                    stored.InnerText = text;
            }
            manager.Save();
        }
    }

    public class UserProfileValueCollection
    {
        private object value;

        internal UserProfileValueCollection(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
