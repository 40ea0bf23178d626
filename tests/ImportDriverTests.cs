/*
 * Tests the import provider and its manager and collection, the profile import task, and the
 * ProfileImporter program and window. Outside ASP.NET the membership, role and profile providers
 * come from the running program's configuration, so most tests run inside a new application domain
 * that uses ProfileImporter.exe.config and has already executed the program with /?. Delegates,
 * output and errors cross between domains through SetData and GetData, and only strings come back.
 * Other tests start the program as a mono process, or build a changed configuration for a further
 * domain.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Server;
using Microsoft.Office.Server.UserProfiles;
using Microsoft.SharePoint;
using Xunit;
using ZALNETRO.MOSS.CustomProviders;
using ZALNETRO.MOSS.CustomTasks;
using ZALNETRO.MOSS.SampleProviders.Driver;
using static SharePointTools.Tests.FormDriver;

namespace SharePointTools.Tests
{
    public class ImportDriverTests : IDisposable
    {
        readonly TemporaryFolder folder = new TemporaryFolder();

        public void Dispose()
        {
            folder.Dispose();
        }

        /// <summary>
        /// Arguments are name/value pairs: ("membershipProvider", "M", "description", "") adds two
        /// entries. An odd count indexes past the end and throws, and no arguments gives an empty
        /// collection.
        /// </summary>
        static ImportProvider Initialized(params string[] attributes)
        {
            var config = new NameValueCollection();
            for (int i = 0; i < attributes.Length; i += 2)
                config.Add(attributes[i], attributes[i + 1]);
            var provider = new ImportProvider();
            provider.Initialize("Test", config);
            return provider;
        }

        /// <summary>
        /// Assert.Throws needs the exact type T, not a subclass; the message is returned for
        /// comparison.
        /// </summary>
        static string Error<T>(Action action) where T : Exception
        {
            return Assert.Throws<T>(action).Message;
        }

        [Fact]
        public void InitializeNeedsAConfigurationAMembershipProviderAndNoEmptyProviderNames()
        {
            Assert.Throws<ArgumentNullException>(() => new ImportProvider().Initialize("Test", null));
            // An empty configuration is rejected like a null one.
            Assert.Throws<ArgumentNullException>(() => Initialized());
            Assert.Equal("You must specify a membershipProvider attribute.", Error<ProviderException>(() => Initialized("roleProvider", "SqliteRoles")));
            // Naming an attribute with an empty value gets its own message, apart from a missing
            // membershipProvider.
            Assert.Equal("You must specify a value for the profileProvider attribute.",
                Error<ProviderException>(() => Initialized("membershipProvider", "SqliteMembership", "profileProvider", "")));
            Assert.Equal("You must specify a value for the roleProvider attribute.",
                Error<ProviderException>(() => Initialized("membershipProvider", "SqliteMembership", "roleProvider", "")));

            // An empty description falls back to the default text, and with no profileProvider
            // there are no properties to return.
            var provider = Initialized("membershipProvider", "SqliteMembership", "description", "");
            Assert.Equal("Unspecified implementation of an Import Provider.", provider.Description);
            Assert.Empty(provider.PropertiesToReturn);
        }

        /// <summary>
        /// Runs the test in a new application domain that has started ProfileImporter.exe with /?
        /// (the help text, kept in the domain's data as "output"): outside ASP.NET, Mono reads the
        /// membership, role and profile providers from the configuration of the program that runs.
        /// </summary>
        static AppDomain InTheDriver(CrossAppDomainDelegate test)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The domain reads the program's configuration file, so the providers it declares are
            // the ones in effect.
            var domain = AppDomain.CreateDomain("driver", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "ProfileImporter.exe.config") });
            // Output is captured before the program runs, so its help text goes into the
            // StringWriter instead of the console.
            domain.DoCallBack(CaptureOutput);
            domain.ExecuteAssembly(Path.Combine(bin, "ProfileImporter.exe"), new[] { "/?" });
            // The text is stored as a string because only that crosses back to the caller; the
            // writer stays in the domain.
            domain.DoCallBack(KeepOutput);
            domain.SetData("test", test);
            domain.DoCallBack(RunTest);
            // The caller must unload the returned domain.
            return domain;
        }

        /// <summary>
        /// Assertion failures cross back as plain exceptions: xunit's own are not serializable.
        /// </summary>
        static void RunTest()
        {
            // Any failure is rethrown as a plain Exception whose message starts with the original
            // type name, so it can cross back to the test runner.
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("test"))();
            }
            catch (Exception e)
            {
                throw new Exception(e.GetType().Name + ": " + e.Message);
            }
        }

        static void CaptureOutput()
        {
            var output = new StringWriter();
            AppDomain.CurrentDomain.SetData("writer", output);
            Console.SetOut(output);
        }

        static void KeepOutput()
        {
            AppDomain.CurrentDomain.SetData("output", AppDomain.CurrentDomain.GetData("writer").ToString());
        }

        [Fact]
        public void TheHelpNamesRunAndTheConfiguration()
        {
            var domain = InTheDriver(() => { });
            // The help must begin by naming /run and the configuration file.
            Assert.StartsWith("To run this application from the command line, start it with the /run parameter.  It will use the ProfileImporter.exe.config file",
                (string)domain.GetData("output"));
            AppDomain.Unload(domain);
        }

        [Fact]
        public void ProfilePropertiesComeFromTheProfileSectionWithUnknownTypesAsString()
        {
            AppDomain.Unload(InTheDriver(() =>
            {
                var provider = Initialized("membershipProvider", "SqliteMembership", "profileProvider", "SqliteProfile");

                var properties = provider.PropertiesToReturn.Cast<SettingsProperty>().ToList();
                // Names are sorted before joining, so the check does not depend on the order of
                // the profile section.
                Assert.Equal("Department,FirstName,LastName,WorkPhone", string.Join(",", properties.Select(p => p.Name).OrderBy(n => n)));
                // Every property, whatever type the section gives it, is returned as string.
                Assert.All(properties, p => Assert.Equal(typeof(string), p.PropertyType));
            }));
        }

        [Fact]
        public void TheConfiguredProvidersGiveUsersRolesAndProfileValues()
        {
            AppDomain.Unload(InTheDriver(() =>
            {
                var manager = new ImportProviderManager();
                // The manager reads the ImportProvider section; it declares two providers, and
                // SqliteImport is the default.
                Assert.Equal("SqliteImport", manager.DefaultProvider.Name);
                Assert.Equal(2, manager.Providers.Count);

                int total;
                // Page 0 of size 2 holds the first two of three users, while total counts all
                // three.
                var firstPage = manager.GetAllUsers(0, 2, out total);
                Assert.Equal(3, total);
                Assert.Equal("alice,bob", string.Join(",", firstPage.Cast<MembershipUser>().Select(u => u.UserName)));
                // Page 1 holds only the remaining user.
                Assert.Equal("carol", manager.GetAllUsers(1, 2, out total).Cast<MembershipUser>().Single().UserName);

                Assert.Equal(new[] { "Editors", "Readers" }, manager.DefaultProvider.GetAllUserRoles("alice"));
                var values = manager.GetAllProperties("bob");
                Assert.Equal("Bob", values["FirstName"].PropertyValue);
                Assert.Equal("+1 555 0100", values["WorkPhone"].PropertyValue);
            }));
        }

        [Fact]
        public void ReadsFailOrGiveNothingWithoutTheirProvider()
        {
            AppDomain.Unload(InTheDriver(() =>
            {
                // This provider is configured with a membership provider only.
                var membersOnly = new ImportProviderManager().Providers["SqliteMembersOnly"];

                Assert.StartsWith("Error in ImportProvider::GetAllUserRoles(): You must either specify a roleProvider",
                    Error<ProviderException>(() => membersOnly.GetAllUserRoles("alice")));
                // Without a profile provider, reading properties returns an empty collection, but
                // an empty user name is still rejected.
                Assert.Empty(membersOnly.GetAllProperties("alice"));
                Assert.Equal("Error in ImportProvider::GetPropertyValues(): You must specify a username.",
                    Error<ProviderException>(() => membersOnly.GetAllProperties("")));

                int total;
                // A provider never initialized has no membership provider to ask.
                Assert.StartsWith("Error in ImportProvider::GetAllUsers(): You must either specify a membershipProvider",
                    Error<ProviderException>(() => new ImportProvider().GetAllUsers(0, 10, out total)));
                // A membership provider name the configuration does not know ends in the generic
                // "Unexpected error" message.
                Assert.StartsWith("Unexpected error in ImportProvider::GetAllUsers(): ",
                    Error<ProviderException>(() => Initialized("membershipProvider", "NoSuchProvider").GetAllUsers(0, 10, out total)));
            }));
        }

        /// <summary>
        /// Derives from ProviderBase but not from ImportProvider, so the collection must reject it.
        /// </summary>
        class OtherProvider : ProviderBase
        {
        }

        [Fact]
        public void TheCollectionTakesImportProvidersOnly()
        {
            var collection = new ImportProviderCollection();

            Assert.Throws<ArgumentNullException>(() => collection.Add(null));
            Assert.Throws<ArgumentException>(() => collection.Add(new OtherProvider()));
            collection.Add(Initialized("membershipProvider", "SqliteMembership"));
            // The indexer finds a provider by name and returns null for an unknown name.
            Assert.Equal("Test", collection["Test"].Name);
            Assert.Null(collection["Other"]);
        }

        /// <summary>
        /// Builds a manager in a new application domain whose configuration is the driver's with
        /// another ImportProvider section; returns the error it gives.
        /// </summary>
        static string ManagerErrorWith(string importProviderSection)
        {
            var config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileImporter.exe.config"));
            var section = config.DocumentElement["ImportProvider"];
            // An empty argument removes both the section and its declaration, so the file still
            // loads; otherwise only the section's children are replaced and its attributes stay.
            if (importProviderSection.Length > 0)
                section.InnerXml = importProviderSection;
            else
                foreach (XmlNode node in config.SelectNodes("//ImportProvider | //section[@name='ImportProvider']"))
                    node.ParentNode.RemoveChild(node);
            string file = Path.GetFullPath("manager.config");
            // The changed file is saved to the current folder.
            config.Save(file);

            var domain = AppDomain.CreateDomain("manager", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            try
            {
                domain.DoCallBack(CreateManager);
                // Null comes back if the manager was built without an error.
                return (string)domain.GetData("error");
            }
            finally
            {
                // Unloading in finally releases the domain even when the callback throws.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Only the message is stored, as a string, because the caller reads it from the other
        /// domain.
        /// </summary>
        static void CreateManager()
        {
            try
            {
                new ImportProviderManager();
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData("error", e.Message);
            }
        }

        [Fact]
        public void TheManagerNeedsItsSectionAndAKnownDefaultProvider()
        {
            Assert.Equal("You must specify an ImportProvider section in the config file.", ManagerErrorWith(""));
            // The new list holds only provider A, while the section's own attributes stay, so
            // there is no default provider that the list contains.
            Assert.StartsWith("You must specify a default provider for the feature in the config file.", ManagerErrorWith(
                "<providers><add name=\"A\" type=\"ZALNETRO.MOSS.CustomProviders.ImportProvider, ZALNETRO.MOSS.CustomProviders\" membershipProvider=\"SqliteMembership\" /></providers>"));
        }

        /// <summary>
        /// One user a page, from a source that claims 1001 users; each has the given department,
        /// and the users of page 1 also a property the profile store does not define.
        /// </summary>
        class PagedProvider : ImportProvider
        {
            public readonly List<int> Pages = new List<int>();
            public string Department = "Research";

            public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
            {
                // Records each page index asked for, so the test can check how far the task pages.
                Pages.Add(pageIndex);
                totalRecords = 1001;
                var users = new MembershipUserCollection();
                // User names are "user" plus the page index, e.g. "user1" on page 1, and the index
                // also serves as provider key.
                users.Add(new MembershipUser("SqliteMembership", "user" + pageIndex, pageIndex, "", "", "", true, false,
                    DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now));
                return users;
            }

            public override SettingsPropertyValueCollection GetAllProperties(string username)
            {
                var values = new SettingsPropertyValueCollection();
                // Only user1 also gets "Nickname", which the profile store does not define.
                foreach (string name in username == "user1" ? new[] { "Department", "Nickname" } : new[] { "Department" })
                    values.Add(new SettingsPropertyValue(new SettingsProperty(name) { PropertyType = typeof(string) }) { PropertyValue = Department });
                return values;
            }
        }

        static string Stored(XmlDocument profiles, string account, string property)
        {
            var value = profiles.SelectSingleNode("/UserProfiles/UserProfile[@AccountName='" + account + "']/Property[@Name='" + property + "']");
            // A property that was never stored gives null.
            return value == null ? null : value.InnerText;
        }

        [Fact]
        public void ProfileImportCreatesThenUpdatesProfilesAcrossPages()
        {
            var provider = new PagedProvider();
            provider.Initialize("Paged", new NameValueCollection { { "membershipProvider", "SqliteMembership" } });
            var profileManager = new UserProfileManager(ServerContext.GetContext(new SPSite("http://" + Environment.MachineName)));

            // The task returns the source's total of 1001, yet asks only for pages 0 and 1.
            Assert.Equal(1001, new ProfileImport().ProcessOneProvider(profileManager, provider));
            Assert.Equal(new[] { 0, 1 }, provider.Pages);

            // A second pass with a new department must update the existing profiles rather than
            // add more.
            provider.Department = "Sales";
            new ProfileImport().ProcessOneProvider(new UserProfileManager(ServerContext.GetContext(new SPSite("http://" + Environment.MachineName))), provider);

            var profiles = new XmlDocument();
            profiles.Load("UserProfiles.xml");
            // There are two profiles, one for each user the source returned.
            Assert.Equal(2, profiles.DocumentElement.ChildNodes.Count);
            Assert.Equal("Sales", Stored(profiles, "SqliteMembership:user0", "Department"));
            // A property the store does not define skips that user's commit.
            Assert.NotNull(profiles.SelectSingleNode("/UserProfiles/UserProfile[@AccountName='SqliteMembership:user1']"));
            // Because user1's commit is skipped, its Department is never stored in either pass.
            Assert.Null(Stored(profiles, "SqliteMembership:user1", "Department"));
        }

        [Fact]
        public void TheWindowListsTheDefaultImportAndTheErrorOfAnUnknownSite()
        {
            AppDomain.Unload(InTheDriver(() =>
            {
                using (var form = new frmMain())
                {
                    form.Show();
                    var output = Control<ListBox>(form, "lstOutput");
                    // A message box would wait for a click: this timer closes it, and the test fails.
                    bool messageBox = false;
                    // Every 3 seconds any other open form is closed and noted, so a message box
                    // cannot block the test.
                    var closer = new Timer { Interval = 3000 };
                    closer.Tick += (sender, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        {
                            messageBox = true;
                            open.Close();
                        }
                    };
                    closer.Start();

                    // The first click uses the window's default site, and the second uses a host
                    // that does not exist.
                    Control<Button>(form, "cmdAppImportDefault").PerformClick();
                    Control<TextBox>(form, "urlTxt").Text = "http://nosuchhost";
                    Control<Button>(form, "cmdAppImportDefault").PerformClick();
                    closer.Dispose();

                    Assert.False(messageBox);
                    // Both results, including the error, go into the list box instead of a message
                    // box; this text uses a lowercase "total".
                    Assert.Equal(new[] { "Processing Application Import Provider: SqliteImport", "total records processed: 3",
                        "An error occurred processing import provider : The Web application at http://nosuchhost could not be found." },
                        output.Items.Cast<string>());
                }
            }));
        }

        [Fact]
        public void TheDriverImportsEveryProviderWithRun()
        {
            // Each run processes both configured providers, with 3 records apiece.
            string expected = "Processing Application Import Provider: SqliteImport\nTotal records processed: 3\n" +
                "Processing Application Import Provider: SqliteMembersOnly\nTotal records processed: 3\n";
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileImporter.exe") + "\" /run")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = folder.Folder
            };
            // The run happens twice, so repeating an import must not add profiles.
            for (int run = 0; run < 2; run++)
            {
                using (var process = Process.Start(start))
                {
                    // Output is read to the end before waiting, so a full pipe cannot block the
                    // process.
                    Assert.Equal(expected, process.StandardOutput.ReadToEnd());
                    Assert.True(process.WaitForExit(60000));
                }
            }

            var profiles = new XmlDocument();
            profiles.Load("UserProfiles.xml");
            // Three profiles remain after two runs of two providers each, because all of them
            // import the same three accounts.
            Assert.Equal(3, profiles.DocumentElement.ChildNodes.Count);
            Assert.Equal("Research", Stored(profiles, "SqliteMembership:alice", "Department"));
            Assert.Equal("+1 555 0100", Stored(profiles, "SqliteMembership:bob", "WorkPhone"));
        }
    }
}
