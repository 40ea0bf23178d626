/*
 * Reads, saves and clears a single stored network credential by delegating to the data-layer
 * Authentication class, which exchanges it as user name, password and domain. Each method creates
 * its own data-layer object, so no state is held between calls. Failures are logged and rethrown
 * wrapped in ApplicationException, except that GetCredential treats a missing storage file as no
 * saved credential and returns null.
 */
using System;
using System.Net;
using My.Tools.MOSSSync.Library.Log;

namespace My.Tools.MOSSSync.Business.Security
{
    public class Authentication
    {
        /// <summary>
        /// Gets the credentials.
        /// </summary>
        public NetworkCredential GetCredential()
        {
            // Stays null when the store returns no data or its file is missing, so callers must
            // handle a null credential.
            NetworkCredential networkCredential = null;

            try
            {
                My.Tools.MOSSSync.Data.Security.Authentication authentication = new My.Tools.MOSSSync.Data.Security.Authentication();
                string[] data = authentication.Select();

                if (data != null)
                {
                    // Indexes 0, 1 and 2 are user name, password and domain, the same order
                    // SaveCredential passes to Insert; an array shorter than three throws
                    // IndexOutOfRangeException, which the general catch below wraps.
                    networkCredential = new NetworkCredential(data[0], data[1], data[2]);
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // Logged only; execution falls through to return null.
                Logger.Log("The isolated storage file was not found. Error details: " + ex.ToString());
            }
            catch (Exception ex)
            {
                string strMessage = "A error ocurred while trying to load credential data from Isolated Storage.";
                Logger.Log(strMessage + " Error details: " + ex.ToString());
                throw new ApplicationException(strMessage, ex);
            }

            return networkCredential;
        }

        /// <summary>
        /// Saves the credential.
        /// </summary>
        public void SaveCredential(NetworkCredential credential)
        {
            try
            {
                My.Tools.MOSSSync.Data.Security.Authentication authentication = new My.Tools.MOSSSync.Data.Security.Authentication();
                // A null credential throws NullReferenceException here, which is logged and
                // wrapped like any other failure.
                authentication.Insert(credential.UserName, credential.Password, credential.Domain);
            }
            catch (Exception ex)
            {
                string strMessage = "A error ocurred while trying to save credential data to Isolated Storage.";
                Logger.Log(strMessage + " Error details: " + ex.ToString());
                throw new ApplicationException(strMessage, ex);
            }
        }

        /// <summary>
        /// Deletes the stored credential.
        /// </summary>
        public void Truncate()
        {
            try
            {
                My.Tools.MOSSSync.Data.Security.Authentication authentication = new My.Tools.MOSSSync.Data.Security.Authentication();
                authentication.Delete();
            }
            catch (Exception ex)
            {
                string strMessage = "A error ocurred while trying to save credential data to Isolated Storage.";
                Logger.Log(strMessage + " Error details: " + ex.ToString());
                throw new ApplicationException(strMessage, ex);
            }
        }
    }
}
