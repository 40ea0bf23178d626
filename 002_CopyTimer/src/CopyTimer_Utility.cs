using System;
using System.Net;
using System.Text;
using System.IO;
using System.Management;
using System.Globalization;
using System.Xml;

namespace CopyTimer
{
    public class Utility
    {

        private const int BUFFER_SIZE = 1024;

        // Establish the NTLM credential cache, HTTP Timeout, and User Agent
        private CredentialCache credentialCache = new CredentialCache();
        /// <summary>
        /// 900000 ms is 15 minutes for the whole request. The 30000 ms read/write timeout below
        /// limits each individual stream read or write instead.
        /// </summary>
        private int requestTimeout = 900000;            // 15 Minutes
        private int readWriteTimeout = 30000;           // 30 Seconds
        private static string strUserAgent = "CopyTimer Utility";

        /// <summary>
        /// Each construction installs the certificate policy and starts with an empty credential
        /// cache.
        /// </summary>
        public Utility()
        {

            // Accept only certificates that passed validation
            ServicePointManager.CertificatePolicy = new TrustEveryoneCertificatePolicy();

        }

        //-------------------------------------------------------
        // ENUM: ResourceState
        //
        // Denotes the state of a file or folder as returned from the PROPFIND method
        //-------------------------------------------------------
        protected enum ResourceState
        {
            File,
            Folder,
            NotFound
        };

        // 1. Copy Single File
        public UtilityOperationResults CopyFile(string source, string destination, bool bOverWrite)
        {
            // Initialize things
            UtilityOperationResults result = new UtilityOperationResults();
            Stream fromStream = null;
            Stream toStream = null;

            // Server HTTP handling--Not used by local copyies
            HttpWebRequest MyHttpWebRequest = null;
            HttpWebRequest MyHttpWebRequestWrite = null;
            HttpWebResponse MyHttpWebResponseRead = null;
            HttpWebResponse MyHttpWebResponseWrite = null;

            long nLen = 0;
            Utility.ResourceState sourceURLState;
            Utility.ResourceState destinationURLState;
            Uri sourceUri = GetURI(source);
            Uri destinationUri = GetURI(destination);

            // The start time is taken before any existence check, so OperationTime includes the
            // PROPFIND or file system probe as well as the transfer.
            result.OperationStartTime = DateTime.Now;
            //-------------------------------------------------------
            // Copy a single file
            //
            // 1. Open source file
            // 2. Open destination file
            // 3. Copy
            // 4. Close source file
            // 5. Close destinating file
            //-------------------------------------------------------

            try
            {
                //-------------------
                // Open Source File
                //-------------------
                // Check for valid Uri and a correct path
                if (sourceUri != null)
                {
                    sourceURLState = GetResourceState(sourceUri); // Check for a valid path
                }
                else
                {
                    sourceURLState = GetResourceState(source);  // Check for a valid path
                }

                if (sourceURLState == Utility.ResourceState.Folder) // The server responded to our PROPFIND and it is a folder
                {
                    // Every early return sets OperationEndTime. If it were left unset,
                    // OperationTime would be computed from DateTime.MinValue and come out
                    // negative.
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Source cannot be a folder";
                    return result;
                }
                if (sourceURLState == Utility.ResourceState.NotFound) // No file or folder found at path
                {
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Source cannot be found";
                    return result;
                }

                // Better to use a LocalPath, but UNC is the only way to get the local path if you only have the Uri
                if (sourceUri != null)                              // Create an HTTP get request if a URL
                {

                    MyHttpWebRequest = (HttpWebRequest)WebRequest.CreateDefault(sourceUri);
                    // The same credential cache, timeout, user agent and Translate header are used
                    // on every request, so timings stay comparable across operations.
                    MyHttpWebRequest.Credentials = credentialCache;            // Be as same as possible as other WebDav operations
                    MyHttpWebRequest.Method = "GET";
                    MyHttpWebRequest.Timeout = requestTimeout;                 // Be as same as possible as other WebDav operations
                    MyHttpWebRequest.ReadWriteTimeout = readWriteTimeout;      // 30 second timeout
                    MyHttpWebRequest.UserAgent = strUserAgent;                 // Be as same as possible as other WebDav operations
                    // "Translate: F" asks the server to return the stored file rather than a
                    // processed rendering. This keeps the transferred bytes equal to the file on
                    // disk.
                    MyHttpWebRequest.Headers.Add("Translate", "F");            // Be as same as possible as other WebDav operations
                    MyHttpWebResponseRead = (HttpWebResponse)MyHttpWebRequest.GetResponse();
                    fromStream = MyHttpWebResponseRead.GetResponseStream();    // Finally a stream to read from
                    // ContentLength is taken from the GET response and sizes both the copy buffer
                    // and the PUT request. The body written must match it exactly, or the PUT
                    // request stream rejects the write or the close. A reply without a length
                    // (chunked) gives -1: the copy then reads BUFFER_SIZE bytes at a time and the
                    // PUT is sent chunked.
                    nLen = MyHttpWebResponseRead.ContentLength;                         // The size of our web request and where we will stop our loop
                }
                else // Otherwise its a local file
                {
                    // Local file
                    fromStream = new FileStream(source, FileMode.Open, FileAccess.Read);
                    nLen = (long)fromStream.Length;
                }

                

                //-------------------
                // Open Destination
                //-------------------
                // Check for valid Uri and a correct path
                if (destinationUri != null)
                {
                    destinationURLState = GetResourceState(destinationUri);  // Check for a valid path
                }
                else
                {
                    destinationURLState = GetResourceState(destination);  // Check for a valid path
                }

                if (destinationURLState == Utility.ResourceState.Folder) // The server responded to our PROPFIND and it is a folder
                {
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Destination cannot be a folder";
                    return result;
                }
                //
                // If destionation is a file and overwrite error
                if ((bOverWrite == false) && (destinationURLState == Utility.ResourceState.File))
                {
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Destination file already exists";
                    return result;
                }

                if (destinationUri != null)     // Create an HTTP put request if a URL
                {

                    MyHttpWebRequestWrite = (HttpWebRequest)WebRequest.CreateDefault(destinationUri);
                    // HttpWebRequest requires ContentLength to be set before GetRequestStream is
                    // called; after that it can no longer be changed.
                    if (nLen >= 0) MyHttpWebRequestWrite.ContentLength = nLen;
                    else MyHttpWebRequestWrite.SendChunked = true;
                    MyHttpWebRequestWrite.Credentials = credentialCache;
                    MyHttpWebRequestWrite.Method = "PUT";
                    MyHttpWebRequestWrite.Timeout = requestTimeout;                 // Be as same as possible as other WebDav operations
                    MyHttpWebRequestWrite.ReadWriteTimeout = readWriteTimeout;      // 30 second timeout
                    MyHttpWebRequestWrite.UserAgent = strUserAgent;
                    MyHttpWebRequestWrite.Headers.Add("Translate", "F");
                    toStream = MyHttpWebRequestWrite.GetRequestStream();            // Write to a network stream
                }
                else // Otherwise its a local file
                {
                    // Local file
                    toStream = new FileStream(destination, FileMode.Create, FileAccess.Write);
                }


                //-------------------
                // Copy File
                //------------------
                byte[] nFileData = new byte[nLen < 0 ? BUFFER_SIZE : nLen];
                while (true)
                {
                    // The loop ends only when Read returns 0. A single Read may return fewer bytes
                    // than requested, so the loop keeps reading, and TransferSize counts what was
                    // actually written.
                    int nRead = fromStream.Read(nFileData, 0, nFileData.Length);

                    if (nRead == 0)
                        break;
                    toStream.Write(nFileData, 0, nRead);
                    result.TransferSize += nRead;
                }

                //------------------------
                // Close open connections
                //------------------------
                if (destinationUri != null)     // Create an HTTP put request if a URL
                {
                    // The PUT is only sent and answered when GetResponse is called after all bytes
                    // are written. 201 Created answers a new file, 200 or 204 an overwritten one.
                    MyHttpWebResponseWrite = (HttpWebResponse)MyHttpWebRequestWrite.GetResponse();
                    if (MyHttpWebResponseWrite.StatusCode == HttpStatusCode.Created || MyHttpWebResponseWrite.StatusCode == HttpStatusCode.OK || MyHttpWebResponseWrite.StatusCode == HttpStatusCode.NoContent) // Success
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "File copied successfully";
                        result.Success = true;
                    }
                    else                 // Failure to copy file
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "Error: " + MyHttpWebResponseWrite.StatusDescription;
                        result.Success = false;
                    }
                }
                else
                {
                    // local file
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "File copied successfully";
                    result.Success = true;

                }

                return result;

            }

            //-------------------------------------------------------
            // Catch HTTP errors
            //-------------------------------------------------------
            catch (IOException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "IO Exception";
                result.Success = false;
                return result;
            }
            catch (UnauthorizedAccessException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unauthorized access";
                result.Success = false;
                return result;
            }
            catch (WebException ex) // Catches all WebRequest errors, not ResponseErrors
            {
                result.OperationEndTime = DateTime.Now;
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        result.Message = "ConnectFailure";
                        break;
                    // For ProtocolError, ex.Response holds the server's reply. It is disposed
                    // through the using block once its status has been read.
                    case WebExceptionStatus.ProtocolError:
                        // A protocol error is an HTTP response error
                        // but not the expected 200 (OK).
                        HttpWebResponse MyHttpWebResponseError;
                        MyHttpWebResponseError = (HttpWebResponse)ex.Response;
                        using (MyHttpWebResponseError)
                        {
                            if (MyHttpWebResponseError.StatusCode == HttpStatusCode.RequestUriTooLong)
                            {
                                result.Message = "Request Uri too long";
                            }
                            else if (MyHttpWebResponseError.StatusCode == HttpStatusCode.Conflict)
                            {
                                // A 409 Conflict means the server refused the file, for example
                                // because its parent folder is missing, even when every byte
                                // announced in ContentLength was sent.
                                if (nLen == result.TransferSize) // Refused after the whole body
                                {
                                    result.Message = "Failed. Upload was refused with HTTP Status Code: " + MyHttpWebResponseError.StatusCode;
                                    result.Success = false;
                                }
                                else
                                {
                                    result.Message = "Failed. Upload did not finish with HTTP Status Code: " + MyHttpWebResponseError.StatusCode;
                                    result.Success = false;
                                }


                            }
                            else
                            {
                                result.Message = "ERROR: Status Code: " + MyHttpWebResponseError.StatusCode + " " + MyHttpWebResponseError.StatusDescription;
                            }
                        }
                        break;
                    case WebExceptionStatus.Timeout:
                        result.Message = "Timeout";
                        break;
                    default:
                        result.Message = "Web exception: " + ex.Status.ToString();
                        break;
                }
                return result;
            }
            catch (Exception ex)
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unknown exception: " + ex.ToString();
                result.Success = false;
                return result;
            }
            //-------------------------------------------------------
            // Clean up resources
            //-------------------------------------------------------
            finally
            {

                // The streams are closed before the responses. Closing the PUT request stream
                // completes the upload body, even on early returns and exceptions.
                if (toStream != null) toStream.Close();
                if (fromStream != null) fromStream.Close();
                if (MyHttpWebResponseRead != null) MyHttpWebResponseRead.Close();
                if (MyHttpWebResponseWrite != null) MyHttpWebResponseWrite.Close();

            }

        }

        // 2. Create a folder
        public UtilityOperationResults CreateFolder(string target)
        {

            UtilityOperationResults result = new UtilityOperationResults();
            Utility.ResourceState targetState;
            Uri targetUri = GetURI(target);

            result.OperationStartTime = DateTime.Now;

            //-------------------------------------------------------
            // Create a folder
            // 
            // WebDAV specifies two methods for attempting a folder
            // creation, MKDIR and MKCOL, though IIS and Exchange 
            // only support MKCOL. The use of MKCOL is similar to
            // the GET request.
            //
            // 1. Create HTTPWebRequest for the WebDAV URL
            // 2. Execute HTTPWebRequest
            // 3. Capture and process HTTP response
            //-------------------------------------------------------

            try
            {
                // Check for a valid Uri and then check if the folder exists
                if (targetUri != null)
                {
                    targetState = GetResourceState(targetUri);
                }
                else
                {
                    targetState = GetResourceState(target);
                }


                if (targetState == Utility.ResourceState.File)
                {
                    // If a file exists, you cannot create the folder
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Target cannot be a file";
                    return result;
                }
                // By this point the target is either a folder or not found, so any state other
                // than NotFound means the folder already exists. Success stays false in this case.
                if (targetState != Utility.ResourceState.NotFound)
                {
                    // Folder already exists so we do not need to error
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Target already exists";
                    // Returns without calling MKCOL, so an existing folder never produces an HTTP
                    // error.
                    return result;
                }


                // Create MKCOL request
                // 1. Implement WebDAV in this software, but no real need for local files
                if (targetUri != null)
                {
                    HttpWebRequest MyHttpWebRequest = (HttpWebRequest)WebRequest.CreateDefault(targetUri);
                    MyHttpWebRequest.Credentials = credentialCache;
                    MyHttpWebRequest.Method = "MKCOL";
                    MyHttpWebRequest.Timeout = requestTimeout;
                    MyHttpWebRequest.UserAgent = strUserAgent;

                    // Send the request
                    HttpWebResponse MyHttpWebResponse;
                    MyHttpWebResponse = (HttpWebResponse)MyHttpWebRequest.GetResponse();

                    // Parse the HTTP response
                    if (MyHttpWebResponse.StatusCode == HttpStatusCode.Created) // Success
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "Folder created successfully";
                        result.Success = true;
                    }
                    else                 // Failure to create folder
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "Error: " + MyHttpWebResponse.StatusDescription;
                        result.Success = false;
                    }
                    MyHttpWebResponse.Close();
                }
                else
                {
                    // local folder create
                    System.IO.Directory.CreateDirectory(target);
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Folder created successfully";
                    result.Success = true;
                }

                return result;
            }
            //-------------------------------------------------------
            // Catch HTTP errors
            //-------------------------------------------------------
            catch (IOException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "IO Exception";
                return result;
            }
            catch (UnauthorizedAccessException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unauthorized access";
                return result;
            }
            catch (WebException ex) // Catches all WebRequest errors
            {
                result.OperationEndTime = DateTime.Now;
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        result.Message = "ConnectFailure";
                        break;
                    case WebExceptionStatus.ProtocolError:
                        // A protocol error is an HTTP response error
                        // but not the expected 200 (OK).
                        HttpWebResponse MyHttpWebResponseError;
                        MyHttpWebResponseError = (HttpWebResponse)ex.Response;
                        using (MyHttpWebResponseError)
                        {
                            result.Message = "Unexpected HTTP error: " + MyHttpWebResponseError.StatusDescription;
                        }
                        break;
                    case WebExceptionStatus.Timeout:
                        result.Message = "Timeout";
                        break;
                    default:
                        result.Message = "Unknown web exception";
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unknown exception";
                return result;
            }

        }    // End MKCOL request


        // 3. Delete a file
        public UtilityOperationResults DeleteFile(string target)
        {

            UtilityOperationResults result = new UtilityOperationResults();
            Utility.ResourceState targetState;
            Uri targetUri = GetURI(target);

            result.OperationStartTime = DateTime.Now;
            //-------------------------------------------------------
            // Delete a file
            // 
            // 1. Create HTTPWebRequest for the WebDAV URL
            // 2. Execute HTTPWebRequest
            // 3. Capture and process HTTP response
            //-------------------------------------------------------

            try
            {
                // Check for a valid URI and file existence
                if (targetUri != null)
                {
                    targetState = GetResourceState(targetUri);
                }
                else
                {
                    targetState = GetResourceState(target);
                }


                if (targetState == Utility.ResourceState.Folder)
                {
                    // A folder cannot be deleted as a file
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Target cannot be a folder";
                    return result;
                }
                if (targetState == Utility.ResourceState.NotFound) // File does not exist
                {
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Target cannot be found";
                    return result;
                }

                // Delete a file
                // 1. Implement WebDAV in this software, but no real need for local files
                if (targetUri != null)
                {
                    HttpWebRequest MyHttpWebRequest = (HttpWebRequest)WebRequest.CreateDefault(targetUri);
                    MyHttpWebRequest.Credentials = credentialCache;
                    MyHttpWebRequest.Method = "DELETE";
                    MyHttpWebRequest.Timeout = requestTimeout;
                    MyHttpWebRequest.UserAgent = strUserAgent;
                    MyHttpWebRequest.Headers.Add("Translate", "F");

                    // Send the request
                    HttpWebResponse MyHttpWebResponse;
                    MyHttpWebResponse = (HttpWebResponse)MyHttpWebRequest.GetResponse();

                    // Valid response codes: 200(OK) and 204(No Content)
                    if ((MyHttpWebResponse.StatusCode == HttpStatusCode.OK) || (MyHttpWebResponse.StatusCode == HttpStatusCode.NoContent)) // Success
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "File deleted successfully";
                        result.Success = true;
                    }
                    else                 // Failure to delete the file
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "Error: " + MyHttpWebResponse.StatusDescription;
                        result.Success = false;
                    }
                    MyHttpWebResponse.Close();
                }
                else
                {
                    // local file delete
                    System.IO.File.Delete(target);
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "File deleted successfully";
                    result.Success = true;
                }

                return result;
            }
            //-------------------------------------------------------
            // Catch HTTP Errors
            //-------------------------------------------------------
            catch (IOException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "IO Exception";
                return result;
            }
            catch (UnauthorizedAccessException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unauthorized access";
                return result;
            }
            catch (WebException ex) // Catches all WebRequest errors
            {
                result.OperationEndTime = DateTime.Now;
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        result.Message = "ConnectFailure";
                        break;
                    case WebExceptionStatus.ProtocolError:
                        // A protocol error is an HTTP response error
                        // but not the expected 200 (OK).
                        HttpWebResponse MyHttpWebResponseError;
                        MyHttpWebResponseError = (HttpWebResponse)ex.Response;
                        using (MyHttpWebResponseError)
                        {
                            result.Message = "Unexpected HTTP error: " + MyHttpWebResponseError.StatusDescription;
                        }
                        break;
                    case WebExceptionStatus.Timeout:
                        result.Message = "Timeout";
                        break;
                    default:
                        result.Message = "Unknown web exception";
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unknown exception";
                return result;
            }

        }    // End file delete


        // 4. Delete a folder
        public UtilityOperationResults DeleteFolder(string target)
        {

            UtilityOperationResults result = new UtilityOperationResults();
            Utility.ResourceState targetState;
            Uri targetUri = GetURI(target);

            result.OperationStartTime = DateTime.Now;
            //-------------------------------------------------------
            // Delete a folder
            // 
            // 1. Create HTTPWebRequest for the WebDAV URL
            // 2. Execute HTTPWebRequest
            // 3. Capture and process HTTP response
            //-------------------------------------------------------

            try
            {

                // Valid Uri and folder existence
                if (targetUri != null)
                {
                    targetState = GetResourceState(targetUri);
                }
                else
                {
                    targetState = GetResourceState(target);
                }

                if (targetState == Utility.ResourceState.File)
                {
                    // A file cannot be deleted as a folder
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Target cannot be a file";
                    return result;
                }
                if (targetState == Utility.ResourceState.NotFound) // Folder doesn't exist
                {
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Target cannot be found";
                    return result;
                }


                // Delete a folder
                // 1. Implement WebDAV in this software, but no real need for local folders
                if (targetUri != null)
                {
                    HttpWebRequest MyHttpWebRequest = (HttpWebRequest)WebRequest.CreateDefault(targetUri);
                    MyHttpWebRequest.Credentials = credentialCache;
                    MyHttpWebRequest.Method = "DELETE";
                    MyHttpWebRequest.Timeout = requestTimeout;
                    MyHttpWebRequest.UserAgent = strUserAgent;
                    MyHttpWebRequest.Headers.Add("Translate", "F");

                    // Send the request
                    HttpWebResponse MyHttpWebResponse;
                    MyHttpWebResponse = (HttpWebResponse)MyHttpWebRequest.GetResponse();

                    // The same 200 or 204 rule applies to folders. Whether the server removes a
                    // non-empty collection is up to the server.
                    if ((MyHttpWebResponse.StatusCode == HttpStatusCode.OK) || (MyHttpWebResponse.StatusCode == HttpStatusCode.NoContent)) // Success
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "Folder deleted successfully";
                        result.Success = true;
                    }
                    else                 // Failure to delete the folder
                    {

                        result.OperationEndTime = DateTime.Now;
                        result.Message = "Error: " + MyHttpWebResponse.StatusDescription;
                        result.Success = false;
                    }
                    MyHttpWebResponse.Close();
                }
                else
                {
                    // local folder delete
                    System.IO.Directory.Delete(target);
                    result.OperationEndTime = DateTime.Now;
                    result.Message = "Folder deleted successfully";
                    result.Success = true;
                }

                return result;
            }
            //-------------------------------------------------------
            // HTTP Errors
            //-------------------------------------------------------
            catch (IOException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "IO Exception";
                return result;
            }
            catch (UnauthorizedAccessException)       // File system errors
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unauthorized access";
                return result;
            }
            catch (WebException ex) // Catches all WebRequest errors
            {
                result.OperationEndTime = DateTime.Now;
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        result.Message = "ConnectFailure";
                        break;
                    case WebExceptionStatus.ProtocolError:
                        // A protocol error is an HTTP response error
                        // but not the expected 200 (OK).
                        HttpWebResponse MyHttpWebResponseError;
                        MyHttpWebResponseError = (HttpWebResponse)ex.Response;
                        using (MyHttpWebResponseError)
                        {
                            result.Message = "Unexpected HTTP error: " + MyHttpWebResponseError.StatusDescription;
                        }
                        break;
                    case WebExceptionStatus.Timeout:
                        result.Message = "Timeout";
                        break;
                    default:
                        result.Message = "Unknown web exception";
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                result.OperationEndTime = DateTime.Now;
                result.Message = "Unknown exception";
                return result;
            }

        }    // End folder delete

        //-------------------------------------------------------
        // GetURI: parses a location and caches NTLM credentials
        //         for its host
        //-------------------------------------------------------

        private Uri GetURI(string location)
        {
            Uri uri = null;

            try
            {
                uri = new Uri(location);
                // The credential is registered only once per scheme and authority, so repeated
                // operations against the same server reuse a single cache entry. For example, a
                // path on the same host and port as an earlier one finds the existing entry.
                // Adding a second entry for the same prefix and scheme would make
                // CredentialCache.Add throw.
                if (credentialCache.GetCredential(uri, "NTLM") == null)
                {
                    // GetLeftPart(UriPartial.Authority) trims the path, so the NTLM credential is
                    // keyed to scheme, host and port and covers every path on that server.
                    credentialCache.Add(new Uri(uri.GetLeftPart(UriPartial.Authority)),
                                        "NTLM",
                                        CredentialCache.DefaultNetworkCredentials);
                }

            }
            catch (ArgumentException) when (uri != null)
            {
                // A valid Uri stays one when the runtime refuses to cache default credentials for
                // NTLM (Mono does); requests then go without them.
            }
            catch  // Not a valid Uri, treat the location as a local path
            {
                // Any location that does not parse as an absolute Uri falls back to being treated
                // as a local path. Callers test for null to choose between HTTP and file system
                // handling.
                uri = null;
            }

            return uri;

        }

        //-------------------------------------------------------
        // GetResourceState: uses the PROPFIND method to determine 
        //                   whether a resource is a file or folder
        //-------------------------------------------------------
        private Utility.ResourceState GetResourceState(Uri resourceUri)
        {            
            try
            {
                using (HttpWebResponse MyHttpWebResponse = GetResourceProperties(resourceUri))
                {

                    using (StreamReader xmlPropertyStream = new StreamReader(MyHttpWebResponse.GetResponseStream()))
                    {

                        // Convert stream to an XML document
                        XmlDocument propertyDoc = new XmlDocument();
                        // A null resolver stops LoadXml from fetching any external DTD or entity
                        // that the reply refers to.
                        propertyDoc.XmlResolver = null;
                        propertyDoc.LoadXml(xmlPropertyStream.ReadToEnd());

                        // Create a namespace manager and add D: (DAV:)
                        XmlNamespaceManager nsMgr = new XmlNamespaceManager(propertyDoc.NameTable);
                        // The prefix D is bound to the DAV: namespace so that the XPath matches
                        // elements regardless of the prefix the server chose.
                        nsMgr.AddNamespace("D", "DAV:");

                        // Look for iscollection and parse response
                        XmlNodeList XNL = propertyDoc.SelectNodes("/D:multistatus/D:response[D:propstat/D:prop/D:iscollection = '1']", nsMgr);

                        // Depth 0 limits the PROPFIND reply to the resource itself, so at most one
                        // response element can carry iscollection. Exactly one match, with the
                        // value 1, means a folder. Any other successful reply, including one with
                        // iscollection 0 or no iscollection property at all, is treated as a file.
                        if (XNL.Count == 1)
                        {
                            return ResourceState.Folder;
                        }
                        else
                        {
                            return ResourceState.File;
                        }
                    }
                }
            }
            catch (WebException ex)   // Catch errors
            {
                // Only a 404 reply to the PROPFIND is turned into NotFound. Every other protocol
                // status, and every non-protocol failure, is rethrown so the calling operation
                // reports it through its own WebException handler.
                if (ex.Status == WebExceptionStatus.ProtocolError) // Only protocol errors are exected responses
                {
                    using (HttpWebResponse MyHttpWebResponse = (HttpWebResponse)ex.Response)
                    {
                        if (MyHttpWebResponse.StatusCode == HttpStatusCode.NotFound) // Tell otherside that file is not found
                            return ResourceState.NotFound;
                    }
                }
                throw;  // There was no status code we expected or a protocol error
            }
        }

        //-------------------------------------------------------
        // GetResourceState: used to determine if a file or folder 
        //                   exists when we are navigatin a local filesystem
        //-------------------------------------------------------
        private Utility.ResourceState GetResourceState(string resource)
        {
            try
            {
                // Directory.Exists is tested before File.Exists, so a path that is a folder is
                // never reported as a file.
                if (Directory.Exists(resource))
                {
                    return ResourceState.Folder;
                }
                else if (File.Exists(resource))
                {
                    return ResourceState.File;
                }
                else
                {
                    return ResourceState.NotFound;
                }
            }
            catch (IOException)       // File system errors
            {
                return ResourceState.NotFound;
            }
            catch (UnauthorizedAccessException)       // File system errors
            {
                return ResourceState.NotFound;
            }
            catch (Exception)
            {

                throw;

            }
        }


        //-------------------------------------------------------
        // GetResourceProperties: uses the PROPFIND method
        //-------------------------------------------------------
        protected HttpWebResponse GetResourceProperties(Uri resourceUri)
        {
            HttpWebRequest MyHttpWebRequest = (HttpWebRequest)WebRequest.CreateDefault(resourceUri);
            MyHttpWebRequest.Credentials = credentialCache;
            MyHttpWebRequest.Method = "PROPFIND";
            MyHttpWebRequest.Timeout = requestTimeout;
            MyHttpWebRequest.UserAgent = strUserAgent;
            MyHttpWebRequest.Headers.Add("Depth", "0");
            MyHttpWebRequest.Headers.Add("Translate", "F");

            // Send the request
            return (HttpWebResponse)MyHttpWebRequest.GetResponse();
        }

    }


    //-------------------------------------------------------
    // UtilityOperationResults: Class used to return the 
    //                          results of WebDAV operations
	//-------------------------------------------------------
    public class UtilityOperationResults
    {

        private bool bSuccess;
        private string strMessage;
        private DateTime dtOperationStartTime;
        private DateTime dtOperationEndTime;
        /// <summary>
        /// TransferSize is an int, so it counts bytes up to Int32.MaxValue.
        /// </summary>
        public int TransferSize;

        public UtilityOperationResults()
        {
            this.bSuccess = false;
            this.strMessage = "";
            this.dtOperationStartTime = new DateTime();
            this.dtOperationEndTime = new DateTime();
            this.TransferSize = 0;
        }

        /// <summary>
        /// This constructor lets a caller build a complete result, for example when recreating one
        /// from stored values.
        /// </summary>
        public UtilityOperationResults(bool Success, string Message, DateTime OperationStartTime, DateTime OperationEndTime, int TransferSize)
        {
            this.bSuccess = Success;
            this.strMessage = Message;
            this.dtOperationStartTime = OperationStartTime;
            this.dtOperationEndTime = OperationEndTime;
            this.TransferSize = TransferSize;
        }

        public bool Success
        {
            get { return this.bSuccess; }
            set { this.bSuccess = value; }
        }

        public string Message
        {
            get { return this.strMessage; }
            set { this.strMessage = value; }
        }

        /// <summary>
        /// The duration is End minus Start. It is only meaningful after both values have been set
        /// by the operation.
        /// </summary>
        public TimeSpan OperationTime
        {
            get { return this.dtOperationEndTime - this.dtOperationStartTime; }
        }
        public DateTime OperationStartTime
        {
            get { return this.dtOperationStartTime; }
            set { this.dtOperationStartTime = value; }
        }

        public DateTime OperationEndTime
        {
            get { return this.dtOperationEndTime; }
            set { this.dtOperationEndTime = value; }
        }

        /// <summary>
        /// Start and End use the current culture's date format. OperationTime is formatted with
        /// en-US, so the seconds value always uses a period as the decimal separator. For example,
        /// a 2.5 second copy gives OperationTime='2.5'.
        /// </summary>
        public override string ToString()
        {

            IFormatProvider culture = new CultureInfo("en-US", false);

            // Message is escaped, since exception texts and status descriptions may hold '<' or '&'.
            string sOperationResult =
            String.Format("<Results Success='{0}' Start='{1}' End='{2}' ", this.bSuccess, this.dtOperationStartTime.ToString(), this.dtOperationEndTime.ToString()) +
            String.Format("OperationTime='{0}' TransferSize='{1}'>{2}</Results>",
                ((this.dtOperationEndTime - this.dtOperationStartTime).TotalSeconds).ToString(culture),
                this.TransferSize,
                System.Security.SecurityElement.Escape(this.strMessage));

            return sOperationResult;
        }

    }

    //-------------------------------------------------------
    // RequestState: Holds the state of an HttpWebRequest
    //-------------------------------------------------------
    public class RequestState
    {

        /// <summary>
        /// This is the read buffer size used by each new RequestState: 1024 bytes.
        /// </summary>
        private const int BUFFER_SIZE = 1024;

        public StringBuilder requestData;
        public byte[] BufferRead;
        public HttpWebRequest request;
        public HttpWebResponse response;
        public Stream streamResponse;

        /// <summary>
        /// The response is left at its default null until a reply is received.
        /// </summary>
        public RequestState()
        {
            BufferRead = new byte[BUFFER_SIZE];
            requestData = new StringBuilder("");
            request = null;
            streamResponse = null;
        }

    } // End RequestState

    //-------------------------------------------------------
    // TrustEveryoneCertificatePolicy: Accepts only certificates
    //                                 that passed validation
    //-------------------------------------------------------
    public class TrustEveryoneCertificatePolicy : System.Net.ICertificatePolicy
    {

        public bool CheckValidationResult(ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            // A policy object replaces the process-wide certificate check, so the return value
            // decides every HTTPS connection made through ServicePointManager. A
            // certificateProblem of zero means validation found no problem; any other code makes
            // the connection fail with a WebException.
            return certificateProblem == 0;
        }
    }

}
