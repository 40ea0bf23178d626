/*
 * Defines a base import provider that reads user accounts, roles and profile values through other
 * ASP.NET providers, which it looks up by the names given in its configuration. Initialize must
 * run first. It takes the membership, profile and role provider names out of the config attributes
 * and passes the rest to the base class. When a profile provider is named, it also builds the list
 * of profile properties from the application's system.web/profile section. Each Get method looks
 * up its named provider on every call, forwards the request, and rethrows any failure as a
 * ProviderException.
 */
using System.Configuration;
using System.Configuration.Provider;
using System.Collections.Specialized;
using System.Web.Profile;
using System.Web.Security;
using System.Web;

namespace ZALNETRO.MOSS.CustomProviders
{
    public class ImportProvider : ProviderBase
    {
        /// <summary>
        /// This holds the property definitions that GetAllProperties passes to the profile
        /// provider. It starts empty and is replaced in Initialize only when a profile provider is
        /// named.
        /// </summary>
        private SettingsPropertyCollection _propertiesToReturn = new SettingsPropertyCollection();

        /// <summary>
        /// Each of these three fields holds a provider name, not an instance. An empty string means
        /// the provider was not configured, and the Get methods test for that before looking the
        /// name up.
        /// </summary>
        private string _membershipProvider = string.Empty;
        private string _profileProvider = string.Empty;
        private string _roleProvider = string.Empty;

        public SettingsPropertyCollection PropertiesToReturn
        {
            get { return _propertiesToReturn; }
            set
            {
                _propertiesToReturn = value;
            }
        }

        public string MembershipProvider
        {
            get { return _membershipProvider; }
            set { _membershipProvider = value; }
        }

        public string ProfileProvider
        {
            get { return _profileProvider; }
            set { _profileProvider = value; }
        }

        public string RoleProvider
        {
            get { return _roleProvider; }
            set { _roleProvider = value; }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            SettingsPropertyCollection collection;

            if (config == null || config.Count == 0)
            {
                throw new System.ArgumentNullException("You must supply a valid configuration dictionary in the config file.");
            }

            // The key is removed before it is added because NameValueCollection.Add appends to an
            // existing key. A present but empty description would otherwise end up as a
            // comma-joined value.
            if (string.IsNullOrEmpty(config["description"]))
            {
                config.Remove("description");
                config.Add("description", "Unspecified implementation of an Import Provider.");
            }

            // The membership provider is the only required attribute, and a missing or empty value
            // fails here. It is removed after being read so that only the remaining attributes
            // reach base.Initialize.
            if (string.IsNullOrEmpty(config["membershipProvider"]))
            {
                throw new ProviderException("You must specify a membershipProvider attribute.");
            }
            _membershipProvider = config["membershipProvider"];
            config.Remove("membershipProvider");

            // The profile provider is optional. When the attribute is absent, the field stays
            // empty and profile loading is skipped. When it is present with an empty value,
            // Initialize throws. The role provider below follows the same rule.
            if (config["profileProvider"] != null)
            {
                if (config["profileProvider"] == string.Empty)
                {
                    throw new ProviderException("You must specify a value for the profileProvider attribute.");
                }
                _profileProvider = config["profileProvider"];
                config.Remove("profileProvider");
            }

            if (config["roleProvider"] != null)
            {
                if (config["roleProvider"] == string.Empty)
                {
                    throw new ProviderException("You must specify a value for the roleProvider attribute.");
                }
                _roleProvider = config["roleProvider"];
                config.Remove("roleProvider");
            }

            // Each configured profile property becomes a SettingsProperty with its name and
            // default value. Its type comes from Type.GetType, and any name that Type.GetType
            // cannot resolve falls back to String. For example, "System.Int32" resolves to Int32,
            // while an unresolvable type name yields a String property.
            if (!string.IsNullOrEmpty(_profileProvider))
            {
                collection = new SettingsPropertyCollection();
                System.Web.Configuration.ProfileSection profileSection = (System.Web.Configuration.ProfileSection)ConfigurationManager.GetSection("system.web/profile");
                if (profileSection == null)
                {
                    throw new ProviderException("You must specify an profile section in the config file.");
                }
                System.Web.Configuration.RootProfilePropertySettingsCollection props = profileSection.PropertySettings;
                foreach (System.Web.Configuration.ProfilePropertySettings prop in props)
                {
                    System.Configuration.SettingsProperty property = new System.Configuration.SettingsProperty(prop.Name);
                    property.PropertyType = System.Type.GetType(prop.Type);
                    if (property.PropertyType == null)
                    {
                        property.PropertyType = typeof(System.String);
                    }
                    property.DefaultValue = prop.DefaultValue;
                    collection.Add(property);
                }
                PropertiesToReturn = collection;
            }

            // By this point the config no longer holds the three provider attributes and always
            // has a non-empty description.
            base.Initialize(name, config);
        }

        /// <summary>
        /// The named membership provider is looked up on every call, and the paging values and
        /// totalRecords pass straight through. Any exception, including the one raised when the
        /// name is not registered and the lookup returns null, becomes a ProviderException that
        /// carries only the inner message.
        /// </summary>
        public virtual MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            if (string.IsNullOrEmpty(_membershipProvider))
            {
                throw new ProviderException("Error in ImportProvider::GetAllUsers(): You must either specify a membershipProvider attribute or override GetAllUsers()");
            }
            try
            {
                MembershipProvider provider = Membership.Providers[_membershipProvider];
                return provider.GetAllUsers(pageIndex, pageSize, out totalRecords);
            }
            catch (System.Exception e)
            {
                throw new ProviderException("Unexpected error in ImportProvider::GetAllUsers(): " + e.Message);
            }
        }

        /// <summary>
        /// The role provider is optional in config, so without it this method throws unless a
        /// subclass overrides it.
        /// </summary>
        public virtual string[] GetAllUserRoles(string username)
        {
            if (string.IsNullOrEmpty(_roleProvider))
            {
                throw new ProviderException("Error in ImportProvider::GetAllUserRoles(): You must either specify a roleProvider attribute or override GetAllUserRoles()");
            }
            try
            {
                RoleProvider provider = Roles.Providers[_roleProvider];
                return provider.GetRolesForUser(username);
            }
            catch (System.Exception e)
            {
                throw new ProviderException("Unexpected error in ImportProvider::GetAllUserRoles(): " + e.Message);
            }
        }

        /// <summary>
        /// A username is required even when no profile provider is configured. In that case the
        /// method returns an empty collection without querying anything.
        /// </summary>
        public virtual SettingsPropertyValueCollection GetAllProperties(string username)
        {
            if (string.IsNullOrEmpty(username))
            {
                throw new ProviderException("Error in ImportProvider::GetPropertyValues(): You must specify a username.");
            }

            if (string.IsNullOrEmpty(_profileProvider))
            {
                return new SettingsPropertyValueCollection();
            }

            // Read the configured profile properties of this user from the profile provider
            try
            {
                // Setting IsAuthenticated to true makes the profile provider read the named user's
                // authenticated profile instead of an anonymous one. Only the properties built in
                // Initialize are requested.
                SettingsContext context = new SettingsContext();
                context["UserName"] = username;
                context["IsAuthenticated"] = true;
                ProfileProvider provider = ProfileManager.Providers[_profileProvider];
                return provider.GetPropertyValues(context, PropertiesToReturn);
            }
            catch (System.Exception ex)
            {
                throw new ProviderException("Unexpected error in ImportProvider::GetPropertyValues(): " + ex.Message);
            }
        }
    }
}
