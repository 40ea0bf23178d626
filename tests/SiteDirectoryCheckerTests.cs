/*
 * Drives the CheckSites form. Get All Lists fills a combo with a portal's lists. Get All Sites
 * loads the chosen list's items into _MyTable in the chosen 2007 or 2003 form. Check Sites runs
 * backgroundWorker1 over the rows, writing the site's title or a "NOT OK: " text into ExistingSite
 * and counting _NbOKSite and _NbNONOKSite. CheckEachSite pumps the message loop until the worker
 * stops, so its events posted to the form's thread are handled. Cross-thread checks are on for
 * each test and reset afterwards because the flag is static.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using CheckAllItemsSiteDirectory;
using Xunit;
using static SharePointTools.Tests.FormDriver;

namespace SharePointTools.Tests
{
    public class SiteDirectoryCheckerTests : IDisposable
    {
        readonly StandIn standIn = new StandIn();
        /// <summary>
        /// Each test gets a new form, shown by the constructor before any control is used.
        /// </summary>
        readonly CheckSites form = new CheckSites();

        public SiteDirectoryCheckerTests()
        {
            // As under a debugger: a control touched from the worker thread throws.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
            form.Show();
        }

        public void Dispose()
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            form.Dispose();
            standIn.Dispose();
        }

        void GetAllLists(string url)
        {
            Control<TextBox>(form, "textBoxPortalURL").Text = url;
            Control<Button>(form, "ButtonGetAllLists").PerformClick();
        }

        void GetAllSites(string list, string version)
        {
            // Sites are always read from the portal at standIn's root URL.
            GetAllLists(standIn.Url("/"));
            // SelectedItem must equal one of the combo's strings exactly for the selection to
            // take.
            Control<ComboBox>(form, "comboBoxLists").SelectedItem = list;
            Control<ComboBox>(form, "comboBoxVersion").SelectedItem = version;
            Control<Button>(form, "buttonGetAllSites").PerformClick();
        }

        /// <summary>
        /// Starts the check (unless already started) and pumps messages until the worker has reported
        /// its completion.
        /// </summary>
        void CheckEachSite(bool start = true)
        {
            var worker = Control<BackgroundWorker>(form, "backgroundWorker1");
            // Passing false lets a test that started the worker itself just wait for it.
            if (start)
                Control<Button>(form, "buttoncheckSites").PerformClick();
            var clock = Stopwatch.StartNew();
            // The 30 second limit turns a worker that never stops into a failed assertion instead
            // of a hung test.
            while (worker.IsBusy && clock.Elapsed < TimeSpan.FromSeconds(30))
                Application.DoEvents();
            Assert.False(worker.IsBusy);
        }

        [Fact]
        public void GetAllListsFillsTheComboOrAsksForAnUrl()
        {
            var alert = Control<Label>(form, "labelAlert");
            GetAllLists("http://");
            Assert.Equal("You have to give an URL for the Portal Site Directory", alert.Text);

            GetAllLists(standIn.Url("/"));

            // The trailing slash is dropped from the URL in the text box.
            Assert.Equal(standIn.Url(""), Control<TextBox>(form, "textBoxPortalURL").Text);
            // The combo starts with a prompt entry before the list titles.
            Assert.Equal(new[] { "[-- Choose the list --]", "Sites", "Sites 2003", "Announcements" },
                Control<ComboBox>(form, "comboBoxLists").Items.Cast<string>());
            Assert.True(Control<Button>(form, "buttonGetAllSites").Visible);
        }

        [Fact]
        public void The2007ListIsLoadedAndEachSiteChecked()
        {
            GetAllSites("Sites", "2007");

            Assert.Equal(3, form._MyTable.Rows.Count);
            Assert.Equal("3 Team Sites in the list", Control<Label>(form, "labelAlert").Text);
            // The 2007 form binds the URL column to ows_URL; the 2003 form binds it to
            // ows_SiteURL.
            Assert.Equal("ows_URL", Control<DataGridView>(form, "dataGridViewTeamSites").Columns["TeamSiteURL"].DataPropertyName);

            CheckEachSite();

            var existing = form._MyTable.Rows.Cast<DataRow>().Select(r => (string)r["ExistingSite"]).ToArray();
            Assert.Equal("Team One", existing[0]);
            Assert.Equal("Team Two", existing[1]);
            Assert.StartsWith("NOT OK: ", existing[2]);
            Assert.Equal(2, form._NbOKSite);
            Assert.Equal(1, form._NbNONOKSite);
            // The label gives the percentage done, the row count and the OK and NON OK counts: 2
            // plus 1 of 3 rows.
            Assert.Equal("100 percent of the 3 team sites: 2 OK / 1 NON OK", Control<Label>(form, "labelAlert").Text);
            Assert.True(Control<Button>(form, "buttonExportXML").Visible);
        }

        [Fact]
        public void The2003ListIsLoadedAndEachSiteChecked()
        {
            GetAllSites("Sites 2003", "2003");

            Assert.Equal(2, form._MyTable.Rows.Count);
            Assert.Equal("ows_SiteURL", Control<DataGridView>(form, "dataGridViewTeamSites").Columns["TeamSiteURL"].DataPropertyName);

            CheckEachSite();

            Assert.Equal("Team One", form._MyTable.Rows[0]["ExistingSite"]);
            Assert.StartsWith("NOT OK: ", (string)form._MyTable.Rows[1]["ExistingSite"]);
            Assert.Equal(1, form._NbOKSite);
        }

        [Fact]
        public void A2007UrlWithoutADescriptionIsCheckedToo()
        {
            var batch = new XmlDocument().CreateElement("Batch");
            // The new item's URL field holds an address with no description after it, and it
            // becomes the fourth row.
            batch.InnerXml = "<Method ID='1' Cmd='New'><Field Name='Title'>Bare</Field><Field Name='URL'>" + standIn.Url("/sites/team2") + "</Field></Method>";
            new CopyTimer.ResultsList.Lists { Url = standIn.Url("/_vti_bin/Lists.asmx") }.UpdateListItems("Sites", batch);
            GetAllSites("Sites", "2007");

            CheckEachSite();

            Assert.Equal("Team Two", form._MyTable.Rows[3]["ExistingSite"]);
            Assert.Equal("100 percent of the 4 team sites: 3 OK / 1 NON OK", Control<Label>(form, "labelAlert").Text);
        }

        [Fact]
        public void AFailureDuringTheCheckIsShownAndNoExportIsOffered()
        {
            // The 2003 list has no URL field of the 2007 form.
            GetAllSites("Sites 2003", "2007");

            CheckEachSite();

            // The worker's exception is shown in the label, and Export XML stays hidden.
            Assert.StartsWith("Error: System.ArgumentException", Control<Label>(form, "labelAlert").Text);
            Assert.False(Control<Button>(form, "buttonExportXML").Visible);
        }

        [Fact]
        public void ASecondStartIsIgnoredAndCancelEndsTheCheckCleanly()
        {
            GetAllSites("Sites", "2007");
            var check = Control<Button>(form, "buttoncheckSites");
            check.PerformClick();
            // The second click comes while the worker is busy and starts nothing; Cancel is
            // pressed before the check finishes.
            check.PerformClick();
            Control<Button>(form, "buttonCancelCheck").PerformClick();

            CheckEachSite(false);

            Assert.DoesNotContain("Error", Control<Label>(form, "labelAlert").Text);
            // The cancelled check leaves the third row unchecked as DBNull, with no error shown,
            // Cancel hidden and Export XML offered.
            Assert.Equal(DBNull.Value, form._MyTable.Rows[2]["ExistingSite"]);
            Assert.False(Control<Button>(form, "buttonCancelCheck").Visible);
            Assert.True(Control<Button>(form, "buttonExportXML").Visible);
        }
    }
}
