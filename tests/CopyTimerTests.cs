/*
 * Exercises the CopyTimer Utility class and the CopyTimer.exe program against a StandIn object
 * that serves documents from a local folder at a base URL. xunit builds a new class instance for
 * each test, so each test gets its own StandIn and Utility, and Dispose releases the StandIn
 * afterwards. Utility calls are checked by their message text, and AssertResult derives the
 * expected Success flag from that text. The program runs as a separate mono process, from a copied
 * configuration that is rewritten to point at the StandIn's address.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using CopyTimer;
using Xunit;

namespace SharePointTools.Tests
{
    public class CopyTimerTests : IDisposable
    {
        /// <summary>
        /// Created anew for every test, because xunit builds a new class instance for each test;
        /// Dispose releases it when the test ends.
        /// </summary>
        readonly StandIn standIn = new StandIn();
        readonly Utility utility = new Utility();

        public void Dispose()
        {
            standIn.Dispose();
        }

        /// <summary>
        /// An empty name yields the library folder URL itself, ending in "/", which the tests use
        /// to check that a folder is refused as a copy source.
        /// </summary>
        string Library(string name)
        {
            return standIn.Url("/sites/perf/Shared Documents/" + name);
        }

        /// <summary>
        /// Success is expected exactly when the message ends in "successfully", so a message such
        /// as "Failed. Upload was refused ..." must report failure.
        /// </summary>
        static void AssertResult(string message, UtilityOperationResults result)
        {
            Assert.Equal(message, result.Message);
            Assert.Equal(message.EndsWith("successfully"), result.Success);
        }

        [Fact]
        public void UtilityCopiesCreatesAndDeletesOverWebDav()
        {
            // The third argument decides overwriting: with false, the second copy to the now
            // existing local File2.doc is refused.
            var download = utility.CopyFile(Library("File2.doc"), "File2.doc", false);
            AssertResult("File copied successfully", download);
            // The reported TransferSize and the written file must agree, with 4000 bytes each.
            Assert.Equal(4000, download.TransferSize);
            Assert.Equal(4000, new FileInfo("File2.doc").Length);
            AssertResult("Destination file already exists", utility.CopyFile(Library("File2.doc"), "File2.doc", false));
            AssertResult("Source cannot be found", utility.CopyFile(Library("Missing.doc"), "Missing.doc", true));
            AssertResult("Source cannot be a folder", utility.CopyFile(Library(""), "Library.doc", true));

            AssertResult("Folder created successfully", utility.CreateFolder(Library("pc")));
            AssertResult("Target already exists", utility.CreateFolder(Library("pc")));
            // The upload goes into the folder just created; the next identical copy passes true
            // and replaces the existing file.
            AssertResult("File copied successfully", utility.CopyFile("File2.doc", Library("pc/File2.doc"), true));
            Assert.True(File.Exists(standIn.ServedFile("/sites/perf/Shared Documents/pc/File2.doc")));
            AssertResult("File copied successfully", utility.CopyFile("File2.doc", Library("pc/File2.doc"), true));
            // Folder "none" does not exist, so the server answers 409, and the message carries the
            // status name Conflict.
            AssertResult("Failed. Upload was refused with HTTP Status Code: Conflict", utility.CopyFile("File2.doc", Library("none/File2.doc"), true));
            // A destination that names an existing folder is refused with its own message.
            AssertResult("Destination cannot be a folder", utility.CopyFile("File2.doc", Library("pc"), true));

            AssertResult("File deleted successfully", utility.DeleteFile(Library("pc/File2.doc")));
            AssertResult("Target cannot be found", utility.DeleteFile(Library("pc/File2.doc")));
            // DeleteFolder checks the target's kind and refuses a document.
            AssertResult("Target cannot be a file", utility.DeleteFolder(Library("File1.doc")));
            AssertResult("Folder deleted successfully", utility.DeleteFolder(Library("pc")));
            Assert.False(Directory.Exists(standIn.ServedFile("/sites/perf/Shared Documents/pc")));
        }

        [Fact]
        public void UtilityCopiesCreatesAndDeletesOnLocalPaths()
        {
            // The same Utility methods on relative local paths must give the same messages as over
            // WebDAV, plus "Target cannot be a file" when CreateFolder meets an existing file.
            File.WriteAllText("source.doc", "local document");

            AssertResult("Folder created successfully", utility.CreateFolder("copies"));
            AssertResult("Target cannot be a file", utility.CreateFolder("source.doc"));
            AssertResult("File copied successfully", utility.CopyFile("source.doc", "copies/target.doc", false));
            Assert.Equal("local document", File.ReadAllText("copies/target.doc"));
            AssertResult("Destination file already exists", utility.CopyFile("source.doc", "copies/target.doc", false));
            AssertResult("Source cannot be found", utility.CopyFile("none.doc", "copies/none.doc", true));

            AssertResult("Target cannot be a folder", utility.DeleteFile("copies"));
            AssertResult("File deleted successfully", utility.DeleteFile("copies/target.doc"));
            AssertResult("Target cannot be found", utility.DeleteFile("copies/target.doc"));
            AssertResult("Folder deleted successfully", utility.DeleteFolder("copies"));
            AssertResult("Target cannot be found", utility.DeleteFolder("copies"));
        }

        [Fact]
        public void ADownloadSentWithoutALengthIsCopiedWhole()
        {
            // A server that streams the file chunked, which the stand-in does not.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 lets the system pick a free port; the probe is stopped again so
            // HttpListener can take that port.
            probe.Start();
            string server = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            new Thread(() =>
            {
                // The thread answers exactly two requests, in order: an empty DAV multistatus,
                // then 5000 bytes of body; both are sent chunked, so neither carries a
                // Content-Length.
                foreach (string reply in new[] { "<D:multistatus xmlns:D=\"DAV:\" />", new string('x', 5000) })
                {
                    // GetContext blocks until the next request, which is why this runs on a
                    // background thread while CopyFile waits for replies.
                    var context = listener.GetContext();
                    context.Response.SendChunked = true;
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(reply);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();

            var download = utility.CopyFile(server + "Big.doc", "Big.doc", false);
            listener.Close();

            AssertResult("File copied successfully", download);
            // All 5000 bytes must reach the file even though the length was never announced.
            Assert.Equal(5000, new FileInfo("Big.doc").Length);
        }

        /// <summary>
        /// Runs CopyTimer.exe in the test's folder with its configuration pointed at the stand-in
        /// and, where given, another results list or first file; returns what it printed.
        /// </summary>
        string RunCopyTimer(string resultsList = "CopyTimerResults", string file1 = "File1.doc")
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The configuration must sit next to the executable as CopyTimer.exe.config, so both
            // are placed in the current folder.
            File.Copy(Path.Combine(bin, "CopyTimer.exe"), "CopyTimer.exe", true);
            // The replacements match the default URL and the values between ">" and "<", so only
            // the element contents change, and only when they equal the defaults.
            File.WriteAllText("CopyTimer.exe.config", File.ReadAllText(Path.Combine(bin, "CopyTimer.exe.config"))
                .Replace("http://127.0.0.1:8080", standIn.BaseUrl).Replace(">CopyTimerResults<", ">" + resultsList + "<").Replace(">File1.doc<", ">" + file1 + "<"));
            var start = new ProcessStartInfo("mono", "CopyTimer.exe")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = standIn.Folder
            };
            using (var process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps a full pipe buffer from blocking the
                // child; the wait is limited to 120 seconds.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                return output;
            }
        }

        [Fact]
        public void ARunCreatesTheListTimesTheTransfersAndPostsTheResults()
        {
            string output = RunCopyTimer();

            Assert.Contains("Creating list to hold results.", output);
            // Splitting on the phrase gives one more piece than it has occurrences, so this
            // requires exactly 7 successful copies.
            Assert.Equal(7, output.Split(new[] { "File copied successfully" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Folder deleted successfully", output);
            // The results are expected as an attachment of the list's first item, id 1.
            string attachment = standIn.ServedFile("/sites/perf/Lists/CopyTimerResults/Attachments/1/Results.xml");
            Assert.Contains("Results File posted to: " + standIn.Url("/sites/perf/Lists/CopyTimerResults/Attachments/1/Results.xml"), output);
            Assert.EndsWith("</TestRun></Results>", File.ReadAllText(attachment));

            // The local copy of the results is named after the machine name, followed by a space.
            string[] local = Directory.GetFiles(standIn.Folder, Environment.MachineName + " *.xml");
            Assert.Single(local);
            Assert.EndsWith("</UploadResults></Results>", File.ReadAllText(local[0]));
            // The timed copies and the machine's folder in the library must be gone when the run
            // ends.
            Assert.Empty(Directory.GetFiles(standIn.Folder, "*_File*.doc"));
            Assert.False(Directory.Exists(standIn.ServedFile("/sites/perf/Shared Documents/" + Environment.MachineName)));
        }

        [Fact]
        public void ARunStopsWhenTheResultsListHasAnotherTemplate()
        {
            // "Shared Documents" already exists as a library rather than a custom list, so the run
            // must stop before any test and write no results file.
            string output = RunCopyTimer("Shared Documents");

            Assert.Contains("List with that name exists and list type is not custom. Change the list name.", output);
            Assert.DoesNotContain("Test now running", output);
            Assert.Empty(Directory.GetFiles(standIn.Folder, "*.xml"));
        }

        [Fact]
        public void ARunUsesTheConfiguredFilesAndPostsItsFailuresToo()
        {
            // The library has no such document, and its name holds an ampersand.
            string output = RunCopyTimer(file1: "R&amp;D.doc");

            // The output shows the decoded name at the end of the source URL.
            Assert.Contains("/Shared Documents/R&D.doc\"", output);
            Assert.Contains("Source cannot be found", output);
            Assert.Contains("Results File posted to: ", output);
            // Load throws unless the posted results are well formed, which checks that the failure
            // record escaped the ampersand.
            new XmlDocument().Load(standIn.ServedFile("/sites/perf/Lists/CopyTimerResults/Attachments/1/Results.xml"));
        }
    }
}
