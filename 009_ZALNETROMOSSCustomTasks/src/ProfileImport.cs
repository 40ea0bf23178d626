using System;
using System.Configuration;
using System.Web.Security;
using Microsoft.Office.Server.UserProfiles;
using ZALNETRO.MOSS.CustomProviders;

namespace ZALNETRO.MOSS.CustomTasks
{
    /// <summary>
    /// Processes the import from the given import provider
    /// </summary>
    public class ProfileImport
    {
        private Logger log = new Logger("MOSS Custom Profile Import");
        /// <summary>
        /// Users are requested in pages of this many records, so each call to GetAllUsers returns
        /// at most 1000 users.
        /// </summary>
        private const int pageSize = 1000;

        /// <summary>
        /// Processes the one provider.
        /// </summary>
        /// <param name="profileManager">The profile manager.</param>
        /// <param name="provider">The import provider.</param>
        /// <returns>Total number of items read from the external source</returns>
        public int ProcessOneProvider(UserProfileManager profileManager, ImportProvider provider)
        {
            try
            {
                log.LogInfo("Processing Import Provider: " + provider.Name);
                int pageIndex = 0;
                int totalRecords;
                MembershipUserCollection membershipUsers;
                //get paged returns for all users in the provider
                do
                {
                    // The total is read again on every page, so the stop test uses the count from
                    // the latest call.
                    membershipUsers = provider.GetAllUsers
                        (pageIndex, pageSize, out totalRecords);
                    ProcessMembers(profileManager, provider, membershipUsers);
                    pageIndex++;
                }while ((totalRecords - (pageSize * pageIndex)) > 0);
                log.LogInfo("Processed (" + totalRecords.ToString() + ") profile records" +
                    " from Import Provider: " + provider.Name);
                return totalRecords;
            }
            catch (Exception ex)
            {
                string error = "Error occurred while processing Import Provider: " + provider.Name + "\n" + Common.UnwindException(ex);
                log.LogError(error);
                // The new exception carries the unwound text but not the original exception, so
                // the caller sees the messages without the inner stack.
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Given the membership users collection, create (or update) 
        /// a user profile for each and fill its properties with the given provider's properties
        /// </summary>
        /// <param name="profileManager">The profile manager.</param>
        /// <param name="provider">The import provider.</param>
        /// <param name="membershipUsers">The membership users.</param>
        private void ProcessMembers(UserProfileManager profileManager, ImportProvider provider, MembershipUserCollection membershipUsers)
        {
            foreach (MembershipUser membershipUser in membershipUsers)
            {
                // Profiles are keyed by provider name and user name joined with a colon, so the
                // same user name from two providers gives two profiles.
                string accountName = membershipUser.ProviderName + ":" + membershipUser.UserName;
                UserProfile profile = null;
                //create user profile
                try
                {
                    if (!profileManager.UserExists(accountName))
                    {
                        profile = profileManager.CreateUserProfile(accountName);
                    }
                    else
                    {
                        profile = profileManager.GetUserProfile(accountName);
                    }
                    //if still no profile, report it
                    if (profile == null)
                    {
                        log.LogWarning("Could not create/locate profile for: " + accountName);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    log.LogWarning("Error occurred while creating/locating profile for: " + accountName + "\n" + Common.UnwindException(ex));
                    // A failure here is only logged, and the loop goes on with the next user.
                    continue;
                }
                //set properties of profile
                string propName = null;
                // The membership user name, whole even when it holds a colon.
                string loginName = membershipUser.UserName;
                try
                {
                    SettingsPropertyValueCollection properties = provider.GetAllProperties(loginName);
                    foreach (SettingsPropertyValue property in properties)
                    {
                        propName = property.Name;
                        object value = property.PropertyValue;
                        profile[propName].Value = value;
                    }
                }
                catch (Exception ex)
                {
                    log.LogWarning("Error occurred while processing profile property [" + propName + "] for: " + accountName + "\n" + Common.UnwindException(ex));
                    // Any failed property skips the commit, so none of this user's property
                    // changes are saved.
                    continue;
                }
                //commit changes to user profile
                try
                {
                    profile.Commit();
                }
                catch (Exception ex)
                {
                    log.LogWarning("Error occurred while committing profile for: " + accountName + "\n" + Common.UnwindException(ex));
                }
            }
        }
    }
}
