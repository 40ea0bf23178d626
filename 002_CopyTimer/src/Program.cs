/*
 * Runs a timed file-transfer test against a web document library and posts the results to a list
 * through the Lists and Views web-service proxies. Main reads the settings and makes sure a
 * results list with the configured title exists, creating it and its fields when none does. It
 * then calls ConductTest, which copies three files down to uniquely named local files, uploads
 * them again into a folder named after the machine, and removes everything it created. Every
 * transfer goes through DoOperation, which feeds the shared activity log and the XML text kept in
 * static fields. SaveResults reads those fields, writes the XML locally, adds one list item and
 * attaches the XML to it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;
using System.Collections.Specialized;
using System.Text;
using CopyTimer.ResultsList;
using CopyTimer.ResultsView;
using System.Net.NetworkInformation;
using System.Management;
using System.Security;

namespace CopyTimer
{
    /// <summary>
    /// All state lives in static fields: ConductTest fills them in a fixed order and SaveResults
    /// reads them afterwards, so the class holds one test run at a time.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Writers used by LogTest, LogResults and SaveResults; ConductTest and
        /// CreateCustomResultsList take parameters with the same names, which hide these fields
        /// inside those two methods.
        /// </summary>
        static TextWriter Output = Console.Out;
        static TextWriter Error = Console.Error;

        /// <summary>
        /// Set by ConductTest from the library URL; its Host is what gets pinged and what is stored
        /// as ServerName in SaveResults.
        /// </summary>
        static Uri server_name;
        /// <summary>
        /// Plain-text record of each operation: LogTest adds the command line, LogResults adds its
        /// outcome, and SaveResults joins every line into the Details field.
        /// </summary>
        private static StringCollection strarrActivityLog = new StringCollection();
        /// <summary>
        /// XML text built up piece by piece during a run; it is left without the closing Results
        /// tag until SaveResults adds one.
        /// </summary>
        private static string strXMLResults = "";
        /// <summary>
        /// DoOperation uses these values to pick which Utility call runs: Copy calls CopyFile,
        /// Delete calls DeleteFile, MD calls CreateFolder and RD calls DeleteFolder.
        /// </summary>
        public enum ActionType
        {
            Copy,
            Delete,
            MD,
            RD
        }

        /// <summary>
        /// One shared Utility instance that performs every transfer, create and delete for the
        /// whole run.
        /// </summary>
        static Utility TestUtility = new Utility();
        /// <summary>
        /// Filled by determine_ip_used from the chosen adapter, or set to "Error" by ConductTest
        /// when that lookup fails.
        /// </summary>
        static string currentIP;
        static string currentEthernetDescription;
        /// <summary>
        /// Read from the application settings in Main; File1 to File3 are appended to
        /// TestDocumentsUrl to form the download URLs.
        /// </summary>
        static string ResultsListName;
        static string TestDocumentsUrl;
        static string File1;
        static string File2;
        static string File3;

        /// <summary>
        /// Totals over the six timed transfers, computed in ConductTest after the uploads.
        /// </summary>
        static double dTotalTransferTime = 0.0;
        static double iTotalTransferSize = 0.0;
        /// <summary>
        /// Per-file results in seconds and bytes; the sizes come from the downloads only, and
        /// iFileSize1 is first written by the warm-up and then overwritten by the measured
        /// download.
        /// </summary>
        static double dFileDLTime1 = 0.0;
        static double dFileULTime1 = 0.0;
        static double iFileSize1 = 0.0;
        static double dFileDLTime2 = 0.0;
        static double dFileULTime2 = 0.0;
        static double iFileSize2 = 0.0;
        static double dFileDLTime3 = 0.0;
        static double dFileULTime3 = 0.0;
        static double iFileSize3 = 0.0;
        /// <summary>
        /// Messages returned by each transfer; SaveResults replaces any message whose matching
        /// success flag is true with "Success".
        /// </summary>
        static string FileDL1Msg = "";
        static string FileUL1Msg = "";
        static string FileDL2Msg = "";
        static string FileUL2Msg = "";
        static string FileDL3Msg = "";
        static string FileUL3Msg = "";
        /// <summary>
        /// Start as true and are overwritten by ConductTest from each transfer's result.
        /// </summary>
        static bool FileDL1Success = true;
        static bool FileUL1Success = true;
        static bool FileDL2Success = true;
        static bool FileUL2Success = true;
        static bool FileDL3Success = true;
        static bool FileUL3Success = true;
        /// <summary>
        /// Result of the untimed first copy of File1, stored apart from the measured runs.
        /// </summary>
        static double warmupTime = 0.0;
        static bool warmupSuccess = true;
        static string warmupMsg ="";
        static string MachineName = System.Environment.MachineName;
        /// <summary>
        /// Round-trip time in milliseconds, a non-success status name, or an error text, as
        /// returned by ping_test.
        /// </summary>
        static string ping_time = "";
        /// <summary>
        /// Starts at the largest uint so that any adapter metric is lower; determine_ip_used lowers
        /// it and never resets it.
        /// </summary>
        static uint currentLowestMetric = uint.MaxValue;
        static string CopytimerVersion = "1.3";

        /// <summary>
        /// Stops when the settings cannot be read, when a list with the configured title exists
        /// with another template, or when creating the list fails; in every other case it runs the
        /// test.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any failure reading the settings ends the program before any network call is made.
            try
            {
                // get test settings from config file                
                ResultsListName = CopyTimer.Properties.Settings.Default.ResultListName;
                TestDocumentsUrl = CopyTimer.Properties.Settings.Default.DocLibUrl;
                File1 = CopyTimer.Properties.Settings.Default.File1;
                File2 = CopyTimer.Properties.Settings.Default.File2;
                File3 = CopyTimer.Properties.Settings.Default.File3;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error reading from config file. Ensure that your copytimer.config " +
                    "exists in the same directory as your exe");
                Console.WriteLine("Exception: " + e.Message);
                return;
            }


            try
            {
                // Set when any list in the collection has exactly the configured title; the string
                // comparison is case-sensitive.
                bool listFound = false;

                CopyTimer.ResultsList.Lists lists = new CopyTimer.ResultsList.Lists();
                lists.Credentials = CredentialCache.DefaultCredentials;
                // Each child node of the returned collection describes one list, with its Title
                // and ServerTemplate as attributes.
                XmlNode lstcoll = lists.GetListCollection();
                XmlNodeList nodelist = lstcoll.ChildNodes;
                foreach (XmlNode auxnode in nodelist)
                {
                    if (auxnode.Attributes["Title"].Value == ResultsListName)
                    {
                        listFound = true;
                        // "100" is the same template number that CreateCustomResultsList passes to
                        // AddList, so only a list created that way is accepted; a title match with
                        // any other template stops the program.
                        if (auxnode.Attributes["ServerTemplate"].Value != "100")
                        {
                            Console.WriteLine("List with that name exists and list type is not custom. Change the list name.");
                            return;
                        }
                    }
                }

                // A missing list is created with all the result fields before the test starts,
                // because SaveResults writes items that use those field names.
                if (!listFound)
                {
                    Console.WriteLine("Creating list to hold results.");                    
                    bool success = CreateCustomResultsList(ResultsListName, "List for holding Copytimer test results.", Console.Out, Console.Error);
                    if (!success)
                    {
                        Console.WriteLine("Error creating the list to post results to.");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is printed, and execution continues to ConductTest, so the test
                // still runs when the list lookup or creation throws.
                Console.WriteLine(e.Message);
            }
            // Runs outside any try block, so an exception thrown inside ConductTest ends the
            // program with that exception.
            ConductTest(TestDocumentsUrl, ResultsListName, Console.Out, Console.Error);
            Console.WriteLine(Environment.NewLine + "Test now complete. You may close this window.");
        }

        private static void ConductTest(string SiteURL, string ResultsListName, TextWriter Output, TextWriter Error)
        {
            // Clearing the log and the XML here means each call starts a fresh run instead of
            // appending to the previous one.
            strarrActivityLog = new StringCollection();
            strXMLResults = "";

            // A new GUID per run prefixes every local and uploaded file name, so the names differ
            // from one run to the next.
            string sGUID = Guid.NewGuid().ToString();
            // Resolves this machine's own host name so the DNS form can be recorded beside the
            // NetBIOS MachineName.
            System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

            strXMLResults = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";
            strXMLResults = strXMLResults + "<Results><TestRun>" +
                "<Machine MachineName='" + MachineName + "' HostName='" + ipHost.HostName + "'>";

            // DocLibUrl must be an absolute URL; a relative or malformed value makes this
            // constructor throw.
            server_name = new Uri(SiteURL);

            // Pinging happens once, before any transfer, so the figure reflects the network before
            // the test traffic starts.
            ping_time = ping_test(server_name.Host);

            // en-US with user overrides turned off formats decimals with a dot whatever the
            // machine settings are, e.g. 1.25 seconds prints as "1.25" and not "1,25".
            System.IFormatProvider culture = new System.Globalization.CultureInfo("en-US", false);

            // get IP addresses for both IPV4, IPV6 and so on
            bool ipFound = determine_ip_used();
            // The ipFound value passed to the format string is always False here, since this
            // branch runs only when the lookup failed.
            if (ipFound == false)
            {
                Console.WriteLine("Error obtaining IP information: {0}", ipFound);
                currentEthernetDescription = "Error";
                currentIP = "Error";
            }

            Console.WriteLine("Copytimer Version: {0}", CopytimerVersion);
            Console.WriteLine("{0}", ResultsListName);
            Console.WriteLine("Web Server Name: {0}", server_name.Host);
            Console.WriteLine("Ping Time: {0}", ping_time);
            Console.WriteLine("IP Address: {0}", currentIP);
            Console.WriteLine("Description: {0}", currentEthernetDescription);
            Console.WriteLine("{0}Test now running. Do not close this window.{0}", Environment.NewLine);

            // Values are joined into the XML as they are, but for the ping text, which may hold an
            // exception's text and is escaped.
            strXMLResults = strXMLResults + "<IPAddress IP='" + currentIP.ToString() + "'/>";
            strXMLResults = strXMLResults + "<Server HOST='" + server_name.Host.ToString() + "'/>";
            strXMLResults = strXMLResults + "<PingTime Ping='" + SecurityElement.Escape(ping_time) + "'/>";
            strXMLResults = strXMLResults + "<Ethernet Card='" + currentEthernetDescription.ToString() + "'/>";
            strXMLResults = strXMLResults + "<Copytimer Version='" + CopytimerVersion + "'/>";
            strXMLResults = strXMLResults + "<ResultsList Name='" + ResultsListName + "'/>";

            strXMLResults = strXMLResults + "</Machine>";

            // Performing warmup
            Console.WriteLine("Warm up test running...{0}", Environment.NewLine);
            // A first, untimed copy of File1 to the same local name the measured download uses, so
            // the measured run does not carry first-connection costs.
            UtilityOperationResults results = DoOperation(ActionType.Copy, SiteURL + File1, sGUID + "_" + File1);
            warmupTime = results.OperationTime.TotalSeconds;
            iFileSize1 = results.TransferSize;
            warmupMsg = results.Message;
            warmupSuccess = results.Success;
            Console.WriteLine("Warm up test finished..{0}", Environment.NewLine);

            strXMLResults = strXMLResults + "<WarmUp Time='" + warmupTime.ToString(culture) + "' " +
                "Status='" + warmupSuccess.ToString() + "' " +
                "Message='" + SecurityElement.Escape(warmupMsg) + "'/>";


            //Downloading the first file
            Console.WriteLine("Tests now running..{0}", Environment.NewLine);
            results = DoOperation(ActionType.Copy, SiteURL + File1, sGUID + "_" + File1);
            dFileDLTime1 = results.OperationTime.TotalSeconds;
            iFileSize1 = results.TransferSize;
            FileDL1Msg = results.Message;
            FileDL1Success = results.Success;

            //Downloading the second file            
            results = DoOperation(ActionType.Copy, SiteURL + File2, sGUID + "_" + File2);
            dFileDLTime2 = results.OperationTime.TotalSeconds;
            iFileSize2 = results.TransferSize;
            FileDL2Msg = results.Message;
            FileDL2Success = results.Success;

            //Downloading the third file            
            results = DoOperation(ActionType.Copy, SiteURL + File3, sGUID + "_" + File3);
            dFileDLTime3 = results.OperationTime.TotalSeconds;
            iFileSize3 = results.TransferSize;
            FileDL3Msg = results.Message;
            FileDL3Success = results.Success;

            //Creating the folder for uploading the first file
            results = DoOperation(ActionType.MD, "", SiteURL + MachineName);

            //Uploading the first file            
            results = DoOperation(ActionType.Copy, sGUID + "_" + File1, SiteURL + MachineName + "/" + sGUID + "_" + File1);
            dFileULTime1 = results.OperationTime.TotalSeconds;
            FileUL1Msg = results.Message;
            FileUL1Success = results.Success;

            //Uploading the second file            
            results = DoOperation(ActionType.Copy, sGUID + "_" + File2, SiteURL + MachineName + "/" + sGUID + "_" + File2);
            dFileULTime2 = results.OperationTime.TotalSeconds;
            FileUL2Msg = results.Message;
            FileUL2Success = results.Success;

            //Uploading the third file            
            results = DoOperation(ActionType.Copy, sGUID + "_" + File3, SiteURL + MachineName + "/" + sGUID + "_" + File3);
            dFileULTime3 = results.OperationTime.TotalSeconds;
            FileUL3Msg = results.Message;
            FileUL3Success = results.Success;

			// Six timings are summed, e.g. downloads 1.0, 2.0 and 3.0 plus uploads 1.5, 2.5 and
			// 3.5 give 13.5 seconds; the size is the sum of the three download sizes halved, so
			// 1000, 2000 and 3000 bytes give 3000.
			dTotalTransferTime = dFileDLTime1 + dFileULTime1 + dFileDLTime2 + dFileULTime2 + dFileDLTime3 + dFileULTime3;
			iTotalTransferSize = (iFileSize1 + iFileSize2 + iFileSize3) / 2;
			
            //Deleting the downloaded files            
            results = DoOperation(ActionType.Delete, "", sGUID + "_" + File1);
            // The three local copies are deleted first, then the three uploaded files, and the
            // folder last, because the folder must be empty of the test files before RD runs on
            // it.
            results = DoOperation(ActionType.Delete, "", sGUID + "_" + File2);
            results = DoOperation(ActionType.Delete, "", sGUID + "_" + File3);

            //Deleting the uploaded files            
            results = DoOperation(ActionType.Delete, "", SiteURL + MachineName + "/" + sGUID + "_" + File1);
            results = DoOperation(ActionType.Delete, "", SiteURL + MachineName + "/" + sGUID + "_" + File2);
            results = DoOperation(ActionType.Delete, "", SiteURL + MachineName + "/" + sGUID + "_" + File3);

            //Deleting the upload folder                        
            results = DoOperation(ActionType.RD, "", SiteURL + MachineName);

            // Closes the run element; the outer Results element stays open until SaveResults
            // appends it.
            strXMLResults = strXMLResults + "</TestRun>";

            // Reads the static fields filled above, so it must run only after every transfer has
            // stored its values.
            SaveResults(ResultsListName);
        }

        /// <summary>
        /// Every step of the test passes through here, so every step is logged to the console, to
        /// the activity log and to the XML in the same order it ran.
        /// </summary>
        private static UtilityOperationResults DoOperation(ActionType Action, string Source, string Target)
        {
            // The command is logged before it runs, so a call that throws still leaves its command
            // line in the log.
            LogTest(Action, Source, Target);
            UtilityOperationResults results;

            switch (Action)
            {
                case ActionType.Copy:
                    results = TestUtility.CopyFile(Source, Target, true);
                    break;
                case ActionType.Delete:
                    results = TestUtility.DeleteFile(Target);
                    break;
                case ActionType.MD:
                    results = TestUtility.CreateFolder(Target);
                    break;
                case ActionType.RD:
                    results = TestUtility.DeleteFolder(Target);
                    break;
                default:
                    // Reached only for an ActionType outside the four named values, e.g. an
                    // integer cast to the enum; it returns a failed result with zero bytes and
                    // equal start and end times.
                    results = new UtilityOperationResults(false, @"<Error>Unknown Operation</Error>", DateTime.Now, DateTime.Now, 0);
                    break;
            }

            // This mod makes sure the dateTimes are browser friendly, due to a bug in 1.1.4322
            // Events will display one day out. This result will only be present in web browsers.

            long ticks;
            // Rebuilding each time from its Ticks keeps the clock value unchanged while setting
            // its Kind to Unspecified.
            ticks = results.OperationStartTime.Ticks;
            results.OperationStartTime = new DateTime(ticks, DateTimeKind.Unspecified);
            ticks = results.OperationEndTime.Ticks;
            results.OperationEndTime = new DateTime(ticks, DateTimeKind.Unspecified);

            // Both logs are written after the times are rebuilt, so the XML from Results.ToString
            // sees the adjusted values.
            LogResults(results);
            LogXMLResults(Action, Source, Target, results);

            return results;
        }

        /// <summary>
        /// Returns text instead of a number so that a status or an error can be stored in the same
        /// Ping field as a time.
        /// </summary>
        private static string ping_test(string ServerName)
        {
            Ping pingSender = new Ping();

            // Wait 5 seconds for a reply.
            int timeout = 5000;

            string type = ServerName;

            string ping = "N/A";

            try
            {
                // The 5000 ms timeout bounds how long the test waits before it starts; exceptions
                // raised by Send are caught below.
                PingReply reply = pingSender.Send(type, timeout);
                if (reply.Status == IPStatus.Success)
                {
                    // RoundtripTime is a whole number of milliseconds, so a 12 ms reply is stored
                    // as "12".
                    ping = reply.RoundtripTime.ToString();
                }
                else
                {
                    // A failed reply stores the status name, e.g. "TimedOut", in place of a time.
                    ping = reply.Status.ToString();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error with ping: " + e);

                // The full exception text is kept, which is why ConductTest and SaveResults escape
                // ping_time before placing it in XML.
                ping = "Error: " + e.ToString();
            }

            return ping;
        }

        /// <summary>
        /// Chooses one address for the results: the first usable address found, replaced by an
        /// address from any later adapter with a strictly lower IPConnectionMetric.
        /// </summary>
        private static bool determine_ip_used()
        {
            Boolean active = true;
            try
            {
                // Queries WMI for every network adapter configuration on this machine, including
                // adapters with no address.
                ManagementObjectSearcher query = new ManagementObjectSearcher(
                    "root\\CIMV2",
                    "SELECT * FROM Win32_NetworkAdapterConfiguration");

                foreach (ManagementObject queryObj in query.Get())
                {
                    // Adapters with no addresses report null here and are skipped.
                    if (queryObj["IPAddress"] != null)
                    {
                        // One adapter can list several addresses, e.g. an IPv4 address and an IPv6
                        // address.
                        string[] addresses = (string[])queryObj["IPAddress"];

                        // If more than one IP addresses exist, we get all of them
                        foreach (string ip in addresses)
                        {
                            // Filter 0.0.0.0
                            if (ip != "0.0.0.0" && ip != null)
                            {
                                //Sometimes this object was hidden by the others, we solved it
                                //using an extra flag
                                if (active || (uint)queryObj["IPConnectionMetric"] < currentLowestMetric)
                                {
                                    currentIP = ip.ToString();
                                    currentEthernetDescription = queryObj["Description"].ToString();
                                    currentLowestMetric = (uint)queryObj["IPConnectionMetric"];
                                    active = false;
                                }
                            }
                        }
                    }
                }
                // Also returns true when no address passed the filter, leaving the current fields
                // as they were.
                return true;
            }
            catch (ManagementException e)
            {
                // A WMI failure returns false, and ConductTest then records "Error" as the IP and
                // description.
                Console.WriteLine("An error occurred while querying for WMI data: " + e.Message);
                return false;
            }
            catch (Exception e)
            {
                // Any other failure, such as a failed cast of the metric, also returns false.
                Console.WriteLine("Error: " + e.Message);
                return false;
            }
        }

        private static void LogTest(ActionType Action, string Source, string Target)
        {
            string logrecord = string.Format(@"{0} ""{1}"" ""{2}""", Action.ToString(), Source, Target);
            strarrActivityLog.Add(logrecord);
            Output.WriteLine("Test:\n{0}", logrecord);
        }

        /// <summary>
        /// Produces e.g. a tab, then 1.5sec 2048B "msg", then a newline; the newline is kept in the
        /// activity log, and WriteLine adds a second one on the console.
        /// </summary>
        private static void LogResults(UtilityOperationResults Results)
        {
            IFormatProvider culture = new System.Globalization.CultureInfo("en-US", false);

            string logrecord = string.Format("\t{0}sec {1}B \"{2}\"\n", Results.OperationTime.TotalSeconds.ToString(culture), Results.TransferSize, Results.Message);
            strarrActivityLog.Add(logrecord);
            Output.WriteLine(@"{0}", logrecord);
        }

        /// <summary>
        /// The Success attribute is written with bool formatting, so it reads True or False.
        /// </summary>
        private static void LogXMLResults(ActionType Action, string Source, string Target, UtilityOperationResults Results)
        {
            // Each operation adds one Test element. It holds an Operation element followed by
            // whatever UtilityOperationResults.ToString gives. Paths and messages are escaped.
            strXMLResults = strXMLResults + string.Format(@"<Test>{0}{1}</Test>",
                string.Format(@"<Operation Action='{0}' Source='{1}' Target='{2}' Success='{3}' Message='{4}'/>", Action, SecurityElement.Escape(Source), SecurityElement.Escape(Target),
                Results.Success, SecurityElement.Escape(Results.Message)), Results.ToString());
        }

        /// <summary>
        /// Writes the run's XML to a local file, adds one list item holding the summary fields and
        /// Details, attaches a closed copy of the XML to that item, and then appends the upload
        /// outcome and the closing tag to the local file; every exception is caught and printed.
        /// </summary>
        private static void SaveResults(string ResultsListName)
        {
            try
            {
                string machinename = System.Environment.MachineName;
                // The title uses the invariant culture with slashes and colons, giving the machine
                // name, a two-digit day, month and year, and a 12-hour time.
                string resultstitle = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:dd/MM/yy hh:mm:ss}", machinename, DateTime.Now);
                // hh is the 12-hour clock, so a morning and an evening run on the same day can
                // produce the same file name; the later run then replaces the file.
                string fileout = String.Format("{0} {1:ddMMyy hhmmss}.xml", machinename, DateTime.Now);
                string uploadresults = "";
                // Same en-US formatting as in ConductTest, so every number posted to the list uses
                // a dot as the decimal separator.
                IFormatProvider culture = new System.Globalization.CultureInfo("en-US", false);

                // Starts with two header lines and then joins every log record in the order the
                // operations ran.
                string activitydetails = "Copytimer Version: " + CopytimerVersion + Environment.NewLine +
                    "Results List Name: " + ResultsListName + Environment.NewLine;
                foreach (string logline in strarrActivityLog)
                {
                    activitydetails = activitydetails + logline;
                }

                // A successful transfer is posted as "Success"; a failed one keeps the message its
                // operation returned.
                if (FileDL1Success == true)
                {
                    FileDL1Msg = "Success";
                }
                if (FileUL1Success == true)
                {
                    FileUL1Msg = "Success";
                }
                if (FileDL2Success == true)
                {
                    FileDL2Msg = "Success";
                }
                if (FileUL2Success == true)
                {
                    FileUL2Msg = "Success";
                }
                if (FileDL3Success == true)
                {
                    FileDL3Msg = "Success";
                }
                if (FileUL3Success == true)
                {
                    FileUL3Msg = "Success";
                }

                if (warmupSuccess == true)
                {
                    warmupMsg = "Success";
                }

                // saves the file locally
                FileStream fs = new FileStream(fileout, FileMode.Create, FileAccess.Write);
                // GetBytes does not add the byte-order mark, so the file starts directly with the
                // XML declaration.
                byte[] info = new System.Text.UTF8Encoding(true).GetBytes(strXMLResults);
                fs.Write(info, 0, info.Length);
                // close the file stream
                fs.Close();

                // One New command creates a single list item; each Field name must match a field
                // created by CreateCustomResultsList.
                string datain = "<Method ID='1' Cmd='New'><Field Name='ID'>New</Field>";
                datain = datain + "<Field Name='Title'>" + resultstitle + "</Field>";
                datain = datain + "<Field Name='Computer'>" + machinename.ToString() + "</Field>";
                // The invariant culture keeps this text the same on every machine whatever its
                // regional settings.
                datain = datain + "<Field Name='DateAndTime'>" + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</Field>";
                datain = datain + "<Field Name='ServerName'>" + server_name.Host.ToString() + "</Field>";
                datain = datain + "<Field Name='IP'>" + currentIP.ToString() + "</Field>";
                datain = datain + "<Field Name='EthernetCard'>" + currentEthernetDescription.ToString() + "</Field>";
                datain = datain + "<Field Name='WarmupTime'>" + warmupTime.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='WarmupMsg'>" + SecurityElement.Escape(warmupMsg) + "</Field>";
                datain = datain + "<Field Name='Ping'>" + SecurityElement.Escape(ping_time) + "</Field>";
                datain = datain + "<Field Name='FileDLTime1'>" + dFileDLTime1.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='FileDL1Success'>" + SecurityElement.Escape(FileDL1Msg) + "</Field>";
                datain = datain + "<Field Name='FileULTime1'>" + dFileULTime1.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='FileUL1Success'>" + SecurityElement.Escape(FileUL1Msg) + "</Field>";
                // Sizes use default double formatting, so a whole byte count such as 2048 prints
                // as digits only.
                datain = datain + "<Field Name='FileBytes1'>" + iFileSize1 + "</Field>";
                datain = datain + "<Field Name='FileDLTime2'>" + dFileDLTime2.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='FileDL2Success'>" + SecurityElement.Escape(FileDL2Msg) + "</Field>";
                datain = datain + "<Field Name='FileULTime2'>" + dFileULTime2.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='FileUL2Success'>" + SecurityElement.Escape(FileUL2Msg) + "</Field>";
                datain = datain + "<Field Name='FileBytes2'>" + iFileSize2 + "</Field>";
                datain = datain + "<Field Name='FileDLTime3'>" + dFileDLTime3.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='FileDL3Success'>" + SecurityElement.Escape(FileDL3Msg) + "</Field>";
                datain = datain + "<Field Name='FileULTime3'>" + dFileULTime3.ToString(culture) + "</Field>";
                datain = datain + "<Field Name='FileUL3Success'>" + SecurityElement.Escape(FileUL3Msg) + "</Field>";
                datain = datain + "<Field Name='FileBytes3'>" + iFileSize3 + "</Field>";
                // The messages, the ping text and the Details text are escaped: a '<' or '&' in
                // them would make the batch fail to parse.
                datain = datain + "<Field Name='Details'>" + SecurityElement.Escape(activitydetails) + "</Field></Method>";

                // Used only as a factory for the Batch element sent to UpdateListItems.
                XmlDocument doc = new XmlDocument();

                System.Xml.XmlElement updelem;
                updelem = doc.CreateElement("Batch");
                // With OnError set to Continue, a failing field does not stop the rest of the
                // batch, and the outcome comes back in the reply.
                updelem.SetAttribute("OnError", "Continue");
                updelem.SetAttribute("ListVersion", "1");
                updelem.InnerXml = datain;
                               
                Lists listsListItems;
                listsListItems = new Lists();
                listsListItems.Credentials = System.Net.CredentialCache.DefaultCredentials;

                System.Xml.XmlNode ndReturn;
                // The reply holds a Result element per method, with the created row when the
                // insert succeeded.
                ndReturn = listsListItems.UpdateListItems(ResultsListName, updelem);

                // Matching on local-name and namespace-uri finds the row without registering an
                // XmlNamespaceManager for the reply's namespaces.
                String myXpath = "//*[local-name() = 'Result' and namespace-uri() = 'http://schemas.microsoft.com/sharepoint/soap/']/*[local-name() = 'row' and namespace-uri() = '#RowsetSchema']";
                System.Xml.XmlNode g = ndReturn.SelectSingleNode(myXpath);

                if (g != null)
                {
                    // The new item's ID, taken from the row, which AddAttachment needs to find the
                    // item.
                    String enewID = g.Attributes["ows_ID"].Value;

                    // open the file stream

                    FileStream fin = new FileStream(fileout, FileMode.Open, FileAccess.Read);
                    // appends a </Results> XMLEND so the xml it is formed ok
                    int SizeOfAppendString = UTF8Encoding.UTF8.GetBytes("</Results>").Length;
                    // The buffer is the file length plus the UTF-8 length of the closing tag, e.g.
                    // a 5000-byte file gives 5010 bytes, with the tag copied into positions 5000
                    // to 5009.
                    byte[] data = new byte[fin.Length + SizeOfAppendString];
                    fin.Read(data, 0, (int)fin.Length);

                    byte[] b = System.Text.Encoding.UTF8.GetBytes("</Results>");
                    b.CopyTo(data, (int)fin.Length);
                    // close the file stream
                    fin.Close();

                    // to place an attachment in a list
                    string fileURL = listsListItems.AddAttachment(ResultsListName, enewID, "Results.xml", data);
                    // The attached copy ends at the closing tag; only the local file also gets the
                    // UploadResults element below.
                    Output.WriteLine("Results File posted to: " + fileURL);
                    uploadresults = "Results File posted to: " + fileURL;
                }
                else
                {
                    // No row means the insert did not succeed; the whole reply is printed and
                    // saved into the local file.
                    Output.WriteLine("Error:\n" + ndReturn.InnerXml);
                    uploadresults = "Error posting to list:\n" + ndReturn.InnerXml;
                }

                // Appending here closes the local document, so the local file is complete only
                // when every step above succeeded.
                uploadresults = "<UploadResults>" + uploadresults + "</UploadResults></Results>";
                fs = new FileStream(fileout, FileMode.Append, FileAccess.Write);
                info = new System.Text.UTF8Encoding(true).GetBytes(uploadresults);
                fs.Write(info, 0, info.Length);
                // close the file stream
                fs.Close();
            }
            catch (WebException e)
            {
                // Printed without being rethrown, so Main still reports the test as complete.
                Error.WriteLine(e);
            }
            catch (Exception e)
            {
                Error.WriteLine(e);
            }
        }

        /// <summary>
        /// Creates the list, adds its custom fields, and adds most of them to a view; returns false
        /// on any exception and true otherwise.
        /// </summary>
        private static bool CreateCustomResultsList(string ListName, string Description, TextWriter Output, TextWriter Error)
        {
            XmlDocument doc = new XmlDocument();

            System.Xml.XmlNode ndReturn = null;
            System.Xml.XmlNode object_node = null;
            string rowsPath = ".";

            try
            {
                Lists listsListItems;
                listsListItems = new Lists();
                listsListItems.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // Template 100 is the value Main checks in ServerTemplate to accept an existing
                // list.
                ndReturn = listsListItems.AddList(ListName, Description, 100);

                // "." selects the context node itself, so this branch runs whenever the service
                // returned a node.
                object_node = ndReturn.SelectSingleNode(rowsPath);

                if (object_node != null)
                {
                    // The ID and Version read from the reply are passed to UpdateList to identify
                    // the list just created.
                    string listid = object_node.Attributes["ID"].Value;
                    string listversion = object_node.Attributes["Version"].Value;
                    System.Xml.XmlNode fieldsnode = doc.CreateNode(System.Xml.XmlNodeType.Element, "Fields", "");

                    // 24 Method elements, each defining one field; the Name values must match the
                    // fields SaveResults writes, or that part of the batch fails.
                    fieldsnode.InnerXml = "<Method ID='1'>" +
                        "<Field Type='Text' Name='Computer' DisplayName='Computer' Required='FALSE' "
                        + "FromBaseType='TRUE' Description='IP Address used by client for uploads / download' />" +
                        "</Method>" +
                        "<Method ID='2'>" +
                        "<Field Type='Text' Name='DateAndTime' DisplayName='DateAndTime' Required='FALSE' "
                        + "FromBaseType='TRUE' Description='Ping of the Server Name before test' />" +
                        "</Method>" +
                        "<Method ID='3'>" +
                        "<Field Type='Text' Name='ServerName' DisplayName='ServerName' Required='FALSE' "
                        + "FromBaseType='TRUE' Description='Ping of the Server Name before test' />" +
                        "</Method>" +
                        "<Method ID='4'>" +
                        "<Field Type='Text' Name='IP' DisplayName='IP' Required='FALSE'  "
                        + "FromBaseType='TRUE' Description='IP Address used by client for uploads / download' />" +
                        "</Method>" +
                        "<Method ID='5'>" +
                        "<Field Type='Text' Name='EthernetCard' DisplayName='EthernetCard' Required='FALSE'  "
                        + "FromBaseType='TRUE' Description='IP Address used by client for uploads / download' />" +
                        "</Method>" +
                        "<Method ID='6'>" +
                        "<Field Type='Text' Name='Ping' DisplayName='Ping' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Ping of the Server Name before test' />" +
                        "</Method>" +
                        "<Method ID='7'>" +
                        "<Field Type='Text' Name='WarmupTime' DisplayName='WarmupTime' Required='FALSE'  "
                        + "FromBaseType='TRUE' Description='Warmup download before test in seconds' />" +
                        "</Method>" +
                        "<Method ID='8'>" +
                        "<Field Type='Text' Name='WarmupMsg' DisplayName='WarmupMsg' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Warmup Message response from the server' />" +
                        "</Method>" +
                        "<Method ID='9'>" +
                        "<Field Type='Number' Name='FileDLTime1' DisplayName='FileDLTime1' Required='FALSE'  "
                        + "FromBaseType='TRUE' Description='Download time for File 1' />" +
                        "</Method>" +
                        "<Method ID='10'>" +
                        "<Field Type='Text' Name='FileDL1Success' DisplayName='FileDL1Success' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 1)' />" +
                        "</Method>" +
                        "<Method ID='11'>" +
                        "<Field Type='Number' Name='FileULTime1' DisplayName='FileULTime1' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Upload time for File 1' />" +
                        "</Method>" +
                        "<Method ID='12'>" +
                        "<Field Type='Text' Name='FileUL1Success' DisplayName='FileUL1Success' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 1' />" +
                        "</Method>" +
                        "<Method ID='13'>" +
                        "<Field Type='Number' Name='FileBytes1' DisplayName='FileBytes1' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='File size of File 1 (Bytes)' />" +
                        "</Method>" +
                        "<Method ID='14'>" +
                        "<Field Type='Number' Name='FileDLTime2' DisplayName='FileDLTime2' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 2' />" +
                        "</Method>" +
                        "<Method ID='15'>" +
                        "<Field Type='Text' Name='FileDL2Success' DisplayName='FileDL2Success' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 1' />" +
                        "</Method>" +
                        "<Method ID='16'>" +
                        "<Field Type='Number' Name='FileULTime2' DisplayName='FileULTime2' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Upload time for File 2 (ms)' />" +
                        "</Method>" +
                        "<Method ID='17'>" +
                        "<Field Type='Text' Name='FileUL2Success' DisplayName='FileUL2Success' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 1' />" +
                        "</Method>" +
                        "<Method ID='18'>" +
                        "<Field Type='Number' Name='FileBytes2' DisplayName='FileBytes2' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='File size of File 2 (Bytes)' />" +
                        "</Method>" +
                        "<Method ID='19'>" +
                        "<Field Type='Number' Name='FileDLTime3' DisplayName='FileDLTime3' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 3' />" +
                        "</Method>" +
                        "<Method ID='20'>" +
                        "<Field Type='Text' Name='FileDL3Success' DisplayName='FileDL3Success' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 1' />" +
                        "</Method>" +
                        "<Method ID='21'>" +
                        "<Field Type='Number' Name='FileULTime3' DisplayName='FileULTime3' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Upload time for File 3' />" +
                        "</Method>" +
                        "<Method ID='22'>" +
                        "<Field Type='Text' Name='FileUL3Success' DisplayName='FileUL3Success' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Download time for File 1' />" +
                        "</Method>" +
                        "<Method ID='23'>" +
                        "<Field Type='Number' Name='FileBytes3' DisplayName='FileBytes3' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='File size of File 3 (Bytes)' />" +
                        "</Method>" +

                        "<Method ID='24'>" +
                        "<Field Type='Note' Name='Details' DisplayName='Details' Required='FALSE'   "
                        + "FromBaseType='TRUE' Description='Details of the test steps' />" +
                        "</Method>";

                    // UpdateList                                          
                    XmlNode newFieldsnode = listsListItems.UpdateList(listid, null, fieldsnode, null, null, listversion);
                }

                // GetView
                CopyTimer.ResultsView.Views listCopiedEvents;
                // A separate Views proxy with the same default credentials, used to show the new
                // fields in a view.
                listCopiedEvents = new CopyTimer.ResultsView.Views();
                listCopiedEvents.Credentials = System.Net.CredentialCache.DefaultCredentials;

                XmlNode ndResultsView = listCopiedEvents.GetView(ListName, ""); 

                object_node = ndResultsView.SelectSingleNode(rowsPath);

                if (object_node != null)
                {
                    // The view returned by GetView is then updated by this name.
                    string viewName = object_node.Attributes["Name"].Value;
                    // 23 references in the same order as the list fields; the Details note field
                    // is not among them, so it is not added to the view.
                    string viewfields = "<FieldRef Name='Computer' /><FieldRef Name='DateAndTime' />" +
                        "<FieldRef Name='ServerName' /><FieldRef Name='IP' /><FieldRef Name='EthernetCard' />" +
                        "<FieldRef Name='Ping' /><FieldRef Name='WarmupTime' /><FieldRef Name='WarmupMsg' />" +
                        "<FieldRef Name='FileDLTime1' /><FieldRef Name='FileDL1Success' /><FieldRef Name='FileULTime1' " +
                         "/><FieldRef Name='FileUL1Success' /><FieldRef Name='FileBytes1' />" +
                        "<FieldRef Name='FileDLTime2' /><FieldRef Name='FileDL2Success' /><FieldRef Name='FileULTime2' " +
                        "/><FieldRef Name='FileUL2Success' /><FieldRef Name='FileBytes2' />" +
                        "<FieldRef Name='FileDLTime3' /><FieldRef Name='FileDL3Success' /><FieldRef Name='FileULTime3' " +
                        "/><FieldRef Name='FileUL3Success' /><FieldRef Name='FileBytes3' />";

                    System.Xml.XmlNode viewfieldsnode = doc.CreateNode(System.Xml.XmlNodeType.Element, "ViewFields", "");
                    viewfieldsnode.InnerXml = viewfields;
                    // A failure here is caught below and makes the method return false, even
                    // though the list and its fields already exist.
                    XmlNode newViewFieldsnode = listCopiedEvents.UpdateView(ListName, viewName, null, null, viewfieldsnode, null, null, null);
                }

            }
            catch (Exception e)
            {
                // The message and the stack trace are printed, and false tells Main to stop before
                // testing.
                Error.WriteLine("Error:\n" + e.Message + "\nStackTrace:\n" + e.StackTrace);
                return false;
            }
            return true;
        }
    }
}
