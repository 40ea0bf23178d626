/*
 * Drives the MOSSSync windows through controls looked up by name with Control. Static reads the
 * credential, selectedViews and differences fields of the type named in ProgramType, to check the
 * state the forms leave behind. The Connect dialog is filled and clicked to load a site and to
 * save or forget the credential. Main's trees are refreshed from the URLs in its header labels
 * before the differences picture is clicked. Dispose truncates any saved credential, so one test's
 * remembered login does not prefill another's dialog.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using My.Tools.MOSSSync.Business.Security;
using My.Tools.MOSSSync.DTO.SharePoint;
using My.Tools.MOSSSync.Presentation;
using Xunit;
using static SharePointTools.Tests.FormDriver;

namespace SharePointTools.Tests
{
    public class MossSyncWindowTests : IDisposable
    {
        /// <summary>
        /// Passed with typeof(Main) to Static to find the type whose static fields are read.
        /// </summary>
        const string ProgramType = "My.Tools.MOSSSync.Presentation.Program";
        readonly StandIn standIn = new StandIn();

        public void Dispose()
        {
            new Authentication().Truncate();
            standIn.Dispose();
        }

        Site ConnectThroughDialog(string path, string user, bool remember)
        {
            using (var connect = new Connect())
            {
                connect.Show();
                Control<TextBox>(connect, "txtUrl").Text = standIn.Url(path);
                Control<TextBox>(connect, "txtUser").Text = user;
                Control<CheckBox>(connect, "chkRemember").Checked = remember;
                // PerformClick runs the connect handler at once; on success it sets DialogResult
                // to OK and SiteObject to the loaded site.
                Control<Button>(connect, "btnConnect").PerformClick();
                Assert.Equal(DialogResult.OK, connect.DialogResult);
                return connect.SiteObject;
            }
        }

        [Fact]
        public void ConnectLoadsTheSiteAndRemembersOrForgetsTheCredential()
        {
            var site = ConnectThroughDialog("/sites/a", "alice", true);

            Assert.Equal(standIn.Url("/sites/a"), site.Url);
            Assert.Equal(3, site.Lists.Count);
            // Connecting with Remember checked leaves the entered user in the static credential
            // field.
            Assert.Equal("alice", ((NetworkCredential)Static(typeof(Main), ProgramType, "credential")).UserName);

            // A new dialog reads the saved credential back, so the user box is filled and Remember
            // is ticked.
            using (var again = new Connect())
            {
                Assert.Equal("alice", Control<TextBox>(again, "txtUser").Text);
                Assert.True(Control<CheckBox>(again, "chkRemember").Checked);
            }

            // An empty user with Remember off switches to CredentialCache.DefaultCredentials (the
            // same instance) and removes the saved credential.
            ConnectThroughDialog("/sites/b", "", false);
            Assert.Same(CredentialCache.DefaultCredentials, Static(typeof(Main), ProgramType, "credential"));
            Assert.Null(new Authentication().GetCredential());
        }

        [Fact]
        public void TreesShowTheDifferencesAndASelectedViewIsExplained()
        {
            using (var main = new Main())
            {
                main.Show();
                var tvA = Control<TreeView>(main, "tvA");
                var tvB = Control<TreeView>(main, "tvB");

                // Refresh reloads the tree of the URL in the pane's header.
                Control<Label>(main, "lblUrlA").Text = standIn.Url("/sites/a");
                Control<Label>(main, "lblUrlB").Text = standIn.Url("/sites/b");
                Control<ToolStripMenuItem>(main, "refreshToolStripMenuItemA").PerformClick();
                Control<ToolStripMenuItem>(main, "refreshToolStripMenuItemB").PerformClick();
                // Tree nodes are keyed by the lower-case GUID, and each list node has a Views
                // child holding its view nodes.
                Assert.Equal(3, tvA.Nodes.Count);
                Assert.Equal(4, tvA.Nodes["0c000000-0000-0000-0000-000000000001"].Nodes["Views"].Nodes.Count);

                // Clicking the picture runs the comparison and colours both trees.
                Click(Control<PictureBox>(main, "pbDifferences"));

                var tasksA = tvA.Nodes["0c000000-0000-0000-0000-000000000001"];
                // Differing lists and views get a light blue back with navy text, lists on one
                // site only get royal blue text, and a matching list keeps Color.Empty.
                Assert.Equal(Color.LightBlue, tasksA.BackColor);
                Assert.Equal(Color.Navy, tasksA.ForeColor);
                Assert.Equal(Color.LightBlue, tasksA.Nodes["Views"].Nodes["0c100000-0000-0000-0000-000000000003"].BackColor);
                Assert.Equal(Color.RoyalBlue, tvA.Nodes["0c000000-0000-0000-0000-000000000003"].ForeColor);
                Assert.Equal(Color.RoyalBlue, tvB.Nodes["0d000000-0000-0000-0000-000000000003"].ForeColor);
                Assert.Equal(Color.Empty, tvA.Nodes["0c000000-0000-0000-0000-000000000002"].BackColor);

                var label = Control<Label>(main, "lblDifferences");
                tvA.SelectedNode = tasksA.Nodes["Views"].Nodes["0c100000-0000-0000-0000-000000000003"];
                Assert.True(label.Visible);
                // Selecting a view shows the label with one "> " line for each difference of that
                // view.
                Assert.Equal("* Please, check the following items regarding the selected view (By Owner):\n> Group By.\n", label.Text);

                tvA.SelectedNode = tasksA.Nodes["Views"].Nodes["0c100000-0000-0000-0000-000000000004"];
                Assert.EndsWith("> Exists only on site " + standIn.Url("/sites/a") + ".\n", label.Text);

                tvB.SelectedNode = tvB.Nodes["0d000000-0000-0000-0000-000000000003"];
                Assert.EndsWith("(Calendar):\n> Exists only on site " + standIn.Url("/sites/b") + ".\n", label.Text);

                // Copy To and Delete act on a view alone; checked views go when tree A is reloaded.
                var menu = Control<ContextMenuStrip>(main, "cmsTreeViewA");
                var copyTo = Control<ToolStripMenuItem>(main, "copyToToolStripMenuItemA");
                tvA.SelectedNode = tasksA.Nodes["Views"].Nodes["0c100000-0000-0000-0000-000000000003"];
                // Showing and closing the menu runs its opening handler, which enables Copy To for
                // a view node and disables it for the Views folder node.
                menu.Show(tvA, Point.Empty);
                menu.Close();
                Assert.True(copyTo.Enabled);
                tvA.SelectedNode = tasksA.Nodes["Views"];
                menu.Show(tvA, Point.Empty);
                menu.Close();
                Assert.False(copyTo.Enabled);
                var selectedViews = (System.Collections.ICollection)Static(typeof(Main), ProgramType, "selectedViews");
                // Checking a list node adds its four views to selectedViews; refreshing tree A
                // empties the collection.
                tasksA.Checked = true;
                Assert.Equal(4, selectedViews.Count);
                Control<ToolStripMenuItem>(main, "refreshToolStripMenuItemA").PerformClick();
                Assert.Empty(selectedViews);

                // Disconnecting B clears its tree and resets the static differences to null.
                Control<ToolStripMenuItem>(main, "disconnectToolStripMenuItemB").PerformClick();
                Assert.Empty(tvB.Nodes);
                Assert.Null(Static(typeof(Main), ProgramType, "differences"));
            }
        }
    }
}
