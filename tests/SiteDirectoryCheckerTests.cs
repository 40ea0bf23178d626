using System;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CheckAllItemsSiteDirectory;
using Xunit;
using static SharePointTools.Tests.FormDriver;

namespace SharePointTools.Tests
{
    public class SiteDirectoryCheckerTests : IDisposable
    {
        readonly StandIn standIn = new StandIn();
        readonly CheckSites form = new CheckSites();

        public SiteDirectoryCheckerTests()
        {
            form.Show();
        }

        public void Dispose()
        {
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
            GetAllLists(standIn.Url("/"));
            Control<ComboBox>(form, "comboBoxLists").SelectedItem = list;
            Control<ComboBox>(form, "comboBoxVersion").SelectedItem = version;
            Control<Button>(form, "buttonGetAllSites").PerformClick();
        }

        /// <summary>
        /// Starts the check and pumps messages until the worker has reported its completion.
        /// </summary>
        void CheckEachSite()
        {
            var worker = Control<BackgroundWorker>(form, "backgroundWorker1");
            Control<Button>(form, "buttoncheckSites").PerformClick();
            var clock = Stopwatch.StartNew();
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

            Assert.Equal(standIn.Url(""), Control<TextBox>(form, "textBoxPortalURL").Text);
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
            Assert.Equal("ows_URL", Control<DataGridView>(form, "dataGridViewTeamSites").Columns["TeamSiteURL"].DataPropertyName);

            CheckEachSite();

            var existing = form._MyTable.Rows.Cast<DataRow>().Select(r => (string)r["ExistingSite"]).ToArray();
            Assert.Equal("Team One", existing[0]);
            Assert.Equal("Team Two", existing[1]);
            Assert.StartsWith("NOT OK: ", existing[2]);
            Assert.Equal(2, form._NbOKSite);
            Assert.Equal(1, form._NbNONOKSite);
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
    }
}
