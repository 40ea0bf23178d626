/*
 * Drives a two-pane window that compares the lists and views of a site A (left tree) with a site B
 * (right tree), and copies or deletes views. Connecting or refreshing a pane loads a Site through
 * the business layer and rebuilds that pane's tree. Each list and view is registered in the shared
 * Program.treeViewObjects map under its node's Name, so later handlers can turn a selected or
 * checked node back into its object. Views checked in tree A fill Program.selectedViews, which the
 * transfer button copies to site B. The differences buttons fill Program.differences, keyed by
 * node Name, which selection reads to explain what differs; every refresh or disconnect sets it
 * back to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using My.Tools.MOSSSync.DTO.SharePoint;
using My.Tools.MOSSSync.DTO.Version;
using BusinessList = My.Tools.MOSSSync.Business.SharePoint.List;
using BusinessView = My.Tools.MOSSSync.Business.SharePoint.View;
using View = My.Tools.MOSSSync.DTO.SharePoint.View;

namespace My.Tools.MOSSSync.Presentation
{
    /// <summary>
    /// Main window; all cross-pane state (sites, credential, selections, differences,
    /// node-to-object map) lives in static members of Program rather than in this form.
    /// </summary>
    public class Main : Form
    {
        private const string contentTypesNodeName = "ContentTypes";
        /// <summary>
        /// Key and text of the group node placed under every list node; FormatNode finds that group
        /// through this key, so the two must stay equal.
        /// </summary>
        private const string viewsNodeName = "Views";
        private IContainer components = null;
        private ToolStripButton tsbCheckDifferences;
        private ContextMenuStrip cmsTreeViewA;
        private ToolStripMenuItem refreshToolStripMenuItemA;
        private ContextMenuStrip cmsTreeViewB;
        private ToolStripMenuItem refreshToolStripMenuItem1;
        private ToolStripButton tsbTransferSelected;
        private ToolStripMenuItem disconnectToolStripMenuItemA;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem copyToToolStripMenuItemA;
        private ToolStripMenuItem deleteToolStripMenuItemA;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem refreshToolStripMenuItemB;
        private ToolStripMenuItem disconnectToolStripMenuItemB;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem copyToToolStripMenuItemB;
        private ToolStripMenuItem deleteToolStripMenuItemB;
        
        public Main()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it assigns the image list to tvA and
            // tvB, which only exist once the designer code has created them.
            CreateImageList();
        }

        private void tvA_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node Name is the key into Program.differences: a list Id for list nodes, a view
            // Name for view nodes.
            ShowSelectedNodeInformation(e.Node.Name, e.Node.Text, lblUrlA.Text);
        }

        private void tvB_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelectedNodeInformation(e.Node.Name, e.Node.Text, lblUrlB.Text);
        }

        private void pnlBodyA_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The connect dialog returns its result and the Site it built; the pane is only
            // rebuilt when the user confirmed with OK.
            var connect = OpenFormToConnect();

            if (connect.Key == DialogResult.OK)
            {
                Program.siteA = connect.Value;
                BuildTreeViewA();
            }
        }

        private void pnlBodyB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var connect = OpenFormToConnect();

            if (connect.Key == DialogResult.OK)
            {
                Program.siteB = connect.Value;
                BuildTreeViewB();
            }
        }

        private void refreshToolStripMenuItemA_Click(object sender, EventArgs e)
        {
            RefreshTreeViewA();
        }

        private void refreshToolStripMenuItemB_Click(object sender, EventArgs e)
        {
            RefreshTreeViewB();
        }

        private void disconnectToolStripMenuItemA_Click(object sender, EventArgs e)
        {
            // Differences were computed against both sites, so they are dropped as soon as either
            // side goes away.
            Program.differences = null;
            Program.siteA = null;
            tvA.Visible = false;
            tvA.Nodes.Clear();
            pnlHeaderA.Visible = false;
            lblUrlA.Text = string.Empty;
        }

        private void disconnectToolStripMenuItemB_Click(object sender, EventArgs e)
        {
            Program.differences = null;
            Program.siteB = null;
            tvB.Visible = false;
            tvB.Nodes.Clear();
            pnlHeaderB.Visible = false;
            lblUrlB.Text = string.Empty;
        }

        private void pbDifferences_Click(object sender, EventArgs e)
        {
            // An empty tree stands for a pane that is not connected or whose site had no lists, so
            // both trees must hold nodes before comparing.
            if (tvA.Nodes.Count > 0 && tvB.Nodes.Count > 0)
            {
                var list = new BusinessList();

                // Each returned difference carries the list it concerns, and optionally the views
                // of that list that differ.
                var differences = list.GetDifferences(Program.siteA.Lists, Program.siteB.Lists);

                if (differences.Count > 0)
                {
                    Program.differences = new Dictionary<string, object>();

                    foreach (var difference in differences)
                    {
                        // Tree A is searched first; only a list Id with no node in A is looked up
                        // in B, so a list only on site B is coloured in tree B.
                        var treeNode = tvA.Nodes[difference.List.Id.ToString()];

                        if (treeNode != null)
                        {
                            FormatNode(difference, treeNode);
                            continue;
                        }

                        treeNode = tvB.Nodes[difference.List.Id.ToString()];

                        if (treeNode != null)
                            FormatNode(difference, treeNode);
                    }
                }
                else
                    MessageBox.Show("No differences were found.", "Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                MessageBox.Show("Please, establish the two connections to start checking differences data.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void tsbCheckDifferences_Click(object sender, EventArgs e)
        {
            var list = new BusinessList();

            var differences = list.GetDifferences(Program.siteA.Lists, Program.siteB.Lists);
            
            // A fresh map each run, because FormatNode adds entries with Add and would otherwise
            // meet keys from the previous run.
            Program.differences = new Dictionary<string, object>();

            foreach (var difference in differences)
            {
                var treeNode = tvA.Nodes[difference.List.Id.ToString()];

                if (treeNode != null)
                {
                    FormatNode(difference, treeNode);
                    
                    continue;
                }

                treeNode = tvB.Nodes[difference.List.Id.ToString()];
                
                if (treeNode != null)
                    FormatNode(difference, treeNode);
            }
        }

        /// <summary>
        /// Double-clicking a view node opens that view's edit page on the pane's own site.
        /// </summary>
        private void tvA_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NavigateToViewDefinition(e.Node, lblUrlA.Text);
        }

        private void tvB_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NavigateToViewDefinition(e.Node, lblUrlB.Text);
        }

        private void cmsTreeViewA_Opening(object sender, CancelEventArgs e)
        {
            // The menu items are found by their Name strings, so these must match the designer's
            // Name values.
            ManageMenuItems(cmsTreeViewA, tvA, "copyToToolStripMenuItemA", "deleteToolStripMenuItemA");
        }

        private void cmsTreeViewB_Opening(object sender, CancelEventArgs e)
        {
            ManageMenuItems(cmsTreeViewB, tvB, "copyToToolStripMenuItemB", "deleteToolStripMenuItemB");
        }

        private void copyToToolStripMenuItemA_Click(object sender, EventArgs e)
        {
            // Only an OK from the copy dialog means site A changed, so only then is its tree
            // reloaded.
            if (CopyView(tvA.SelectedNode, Program.siteA) == DialogResult.OK)
                RefreshTreeViewA();
        }

        private void copyToToolStripMenuItemB_Click(object sender, EventArgs e)
        {
            if (CopyView(tvB.SelectedNode, Program.siteB) == DialogResult.OK)
                RefreshTreeViewB();
        }

        private void deleteToolStripMenuItemA_Click(object sender, EventArgs e)
        {
            // DeleteView returns Yes only when the user confirmed and the delete call finished; No
            // and None leave the tree as it is.
            if(DeleteView(tvA, Program.siteA) == DialogResult.Yes)
                RefreshTreeViewA();
        }

        private void deleteToolStripMenuItemB_Click(object sender, EventArgs e)
        {
            if (DeleteView(tvB, Program.siteB) == DialogResult.Yes)
                RefreshTreeViewB();
        }

        /// <summary>
        /// Only tree A has check boxes, so only views of site A can be chosen for transfer.
        /// </summary>
        private void tvA_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Removing first makes a repeated check or an uncheck leave at most one entry per
            // node, since Add would throw on a duplicate key.
            Program.selectedViews.Remove(e.Node.Name);

            if (e.Node.Checked)
            {
                if (Program.treeViewObjects.ContainsKey(e.Node.Name))
                {
                    var obj = Program.treeViewObjects[e.Node.Name];

                    var type = obj.GetType();

                    // List and group nodes are skipped; only view nodes become transfer entries.
                    if (type == typeof(View))
                    {
                        // A view node's grandparent is its list node (view, then the Views group,
                        // then the list), whose Name is the list Id registered in the map.
                        var view = new KeyValuePair<View, List>((View) obj,
                                                                (List) Program.treeViewObjects[e.Node.Parent.Parent.Name]);

                        Program.selectedViews.Add(e.Node.Name, view);
                    }
                }
            }

            // Setting Checked on a child raises AfterCheck again for that child, so the state
            // cascades down the whole subtree; checking a list node selects all its views.
            if (e.Node.Nodes.Count > 0)
            {
                foreach (TreeNode treeNode in e.Node.Nodes)
                {
                    treeNode.Checked = e.Node.Checked;
                }
            }
        }

        private void pbTransfer_Click(object sender, EventArgs e)
        {
            if (ValidateTransfer())
            {
                // Yes copies with overwrite, No copies but leaves existing views alone, Cancel
                // aborts the whole transfer.
                var dr = MessageBox.Show("Overwrite views that already exists?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.Cancel)
                {
                    var updated = false;
                    var overwrite = false;

                    if (dr == DialogResult.Yes)
                        overwrite = true;

                    // Each builder stays null until its first entry, so only the sections that
                    // actually happened appear in the summary.
                    StringBuilder succeeded = null;
                    StringBuilder viewsExists = null;
                    StringBuilder viewsWithError = null;

                    View view = null;

                    var view2 = new BusinessView();

                    // Each view is copied inside its own try, so a failure is recorded and the
                    // loop goes on with the next view.
                    foreach (var id in Program.selectedViews.Keys)
                    {
                        try
                        {
                            var keyValuePair = Program.selectedViews[id];

                            view = keyValuePair.Key;

                            // Copy goes from site A to site B into the list paired with the view
                            // at check time; false means the view was not copied because it exists
                            // in the destination.
                            var copied = view2.Copy(Program.siteA, Program.siteB, keyValuePair.Value, view, overwrite, Program.credential);

                            if (copied)
                            {
                                if (succeeded == null)
                                {
                                    succeeded = new StringBuilder("> Successfully copied:" + Environment.NewLine);
                                    DialogResult = DialogResult.OK;
                                }
                                succeeded.Append("* " + view.DisplayName + "\n");
                                updated = true;
                            }
                            else
                            {
                                if (viewsExists == null)
                                {
                                    viewsExists = new StringBuilder("> Not copied because already exists in destination:" + Environment.NewLine);
                                }
                                viewsExists.Append("* " + view.DisplayName + "\n");
                            }
                        }
                        catch (Exception)
                        {
                            if (viewsWithError == null)
                            {
                                viewsWithError = new StringBuilder("> Not copied because a error occured:" + Environment.NewLine);
                            }
                            // view still holds the last value assigned to it, which is blank only
                            // if no assignment has happened yet.
                            viewsWithError.Append("* " + (view != null ? view.DisplayName : "") + "\n");
                        }
                    }

                    // Example: two copied views and one failure give the success header with two
                    // bullet lines, a blank line, then the error header with one bullet.
                    MessageBox.Show((succeeded != null ? succeeded + "\n\n" : string.Empty) + (viewsExists != null ? viewsExists + "\n\n" : string.Empty) + (viewsWithError != null ? viewsWithError.ToString() : string.Empty), "Results", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // Site B is reloaded only when at least one view was actually written to it.
                    if (updated)
                        RefreshTreeViewB();
                }
            }
        }

        private void NavigateToViewDefinition(TreeNode node, string siteUrl)
        {
            if (Program.treeViewObjects.ContainsKey(node.Name))
            {
                var obj = Program.treeViewObjects[node.Name];

                var type = obj.GetType();

                if (type == typeof(View))
                {
                    var list = (List)Program.treeViewObjects[node.Parent.Parent.Name];
                    var view = (View)obj;
                    // The URL is the site URL plus /_layouts/ViewEdit.aspx with the list Name and
                    // view Name, each wrapped in braces, as List and View query values.
                    var path = siteUrl + "/_layouts/ViewEdit.aspx?List={" + list.Name + "}&View={" + view.Name + "}";
                    // Starting a URL opens it with the system's default handler, normally the web
                    // browser.
                    Process.Start(path);
                }
            }
        }

        /// <summary>
        /// Nodes without an entry in Program.differences, or any node when no comparison has run
        /// since the last reset, hide the explanation label.
        /// </summary>
        private void ShowSelectedNodeInformation(string nodeName, string nodeText, string siteUrl)
        {
            if (Program.differences != null && Program.differences.ContainsKey(nodeName))
            {
                var difference = Program.differences[nodeName];

                // Any entry that is not a ListDifference is taken to be a ViewDifference;
                // FormatNode stores only these two kinds.
                if (difference.GetType() == typeof(ListDifference))
                {
                    var listDifference = (ListDifference)difference;

                    lblDifferences.Text = "* Please, check the following items regarding the selected list or document library (" + nodeText + "):\n";

                    foreach (var listDifferenceType in listDifference.Differences)
                    {
                        // Each difference adds one line, for example "> Views.\n", under the
                        // heading line.
                        lblDifferences.Text += GetListDifferenceExplanation(siteUrl, listDifferenceType);
                    }
                }
                else
                {
                    var viewDifference = (ViewDifference)difference;

                    lblDifferences.Text = "* Please, check the following items regarding the selected view (" + nodeText + "):\n";

                    foreach (var viewDifferenceType in viewDifference.Differences)
                    {
                        lblDifferences.Text += GetViewDifferenceExplanation(siteUrl, viewDifferenceType);
                    }
                }

                lblDifferences.Visible = true;
            }
            else
                lblDifferences.Visible = false;
        }

        /// <summary>
        /// Maps one list difference kind to a line such as "&gt; Exists only on site
        /// &lt;url&gt;.\n"; a kind not handled here yields just "&gt; \n".
        /// </summary>
        private string GetListDifferenceExplanation(string site, ListDifferenceType listDifferenceType)
        {
            var differenceTypeExplanation = string.Empty;

            if (listDifferenceType == ListDifferenceType.Views)
                differenceTypeExplanation = "Views.";
            else if (listDifferenceType == ListDifferenceType.ExistsOnlyOnSite)
                differenceTypeExplanation = "Exists only on site " + site + ".";

            return "> " + differenceTypeExplanation + "\n";
        }

        /// <summary>
        /// Same scheme for views: each kind maps to a short column or setting label, and an
        /// unhandled kind yields "&gt; \n".
        /// </summary>
        private string GetViewDifferenceExplanation(string site, ViewDifferenceType viewDifferenceType)
        {
            var differenceTypeExplanation = string.Empty;

            if (viewDifferenceType == ViewDifferenceType.Aggregations)
                differenceTypeExplanation = "Totals.";
            else if (viewDifferenceType == ViewDifferenceType.CalendarViewStyles)
                differenceTypeExplanation = "Calender view style.";
            else if (viewDifferenceType == ViewDifferenceType.ExistsOnlyOnSite)
                differenceTypeExplanation = "Exists only on site " + site + ".";
            else if (viewDifferenceType == ViewDifferenceType.Fields)
                differenceTypeExplanation = "Columns.";
            else if (viewDifferenceType == ViewDifferenceType.GroupBy)
                differenceTypeExplanation = "Group By.";
            else if (viewDifferenceType == ViewDifferenceType.OrderBy)
                differenceTypeExplanation = "Order By.";
            else if (viewDifferenceType == ViewDifferenceType.RowLimit)
                differenceTypeExplanation = "Item limit.";
            else if (viewDifferenceType == ViewDifferenceType.Style)
                differenceTypeExplanation = "Style.";
            else if (viewDifferenceType == ViewDifferenceType.ViewData)
                differenceTypeExplanation = "View data.";
            else if (viewDifferenceType == ViewDifferenceType.Where)
                differenceTypeExplanation = "Filter.";

            return "> " + differenceTypeExplanation + "\n";
        }

        private KeyValuePair<DialogResult, Site> OpenFormToConnect()
        {
            using (var frmConnect = new Connect())
            {
                // Both the dialog result and SiteObject are read inside the using block, before
                // the dialog is disposed.
                return new KeyValuePair<DialogResult, Site>(frmConnect.ShowDialog(), frmConnect.SiteObject);
            }
        }

        /// <summary>
        /// The label holds the URL of the connected site, so refreshing reconnects to the same URL
        /// with the stored credential.
        /// </summary>
        private void RefreshTreeViewA()
        {
            Program.differences = null;

            Program.siteA = RefreshTreeView(lblUrlA.Text);

            BuildTreeViewA();
        }

        private void RefreshTreeViewB()
        {
            Program.differences = null;

            Program.siteB = RefreshTreeView(lblUrlB.Text);

            BuildTreeViewB();
        }

        /// <summary>
        /// If the Site constructor throws, null is returned; if Load throws, the Site created
        /// before the failure is returned. Either way the error is only shown in a message box.
        /// </summary>
        public Site RefreshTreeView(string siteUrl)
        {
            Site siteObj = null;

            try
            {
                var list = new BusinessList();

                siteObj = new Site(siteUrl);

                list.Load(siteObj, Program.credential);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while trying to refresh data from site " + siteUrl + "." + Environment.NewLine + Environment.NewLine + "Error details: " + ex, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return siteObj;
        }

        /// <summary>
        /// Copies a node's check state to its direct children; with AfterCheck handling each child
        /// in turn, this spreads to deeper levels.
        /// </summary>
        protected void SelectNodes(TreeNode node)
        {
            if (node.Nodes != null)
            {
                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode treeNode in node.Nodes)
                    {
                        treeNode.Checked = node.Checked;
                    }
                }
            }
        }

        private void BuildTreeViewA()
        {
            // The label keeps the site URL so later refreshes and view links can use it.
            lblUrlA.Text = Program.siteA.Url;
            BuildTreeView(tvA, Program.siteA);
            pnlHeaderA.Visible = true;
        }

        private void BuildTreeViewB()
        {
            lblUrlB.Text = Program.siteB.Url;
            BuildTreeView(tvB, Program.siteB);
            pnlHeaderB.Visible = true;
        }

        /// <summary>
        /// Rebuilds a tree as list nodes keyed by list Id, each with a Views group holding view
        /// nodes keyed by view Name. A site whose Lists is null or empty leaves the tree as it was.
        /// </summary>
        private void BuildTreeView(TreeView treeView, Site site)
        {
            try
            {
                if (site.Lists != null)
                {
                    if (site.Lists.Count > 0)
                    {
                        treeView.Nodes.Clear();

                        // The checked views of tree A go with its old nodes.
                        if (treeView == tvA)
                            Program.selectedViews.Clear();

                        if (!treeView.Visible)
                        {
                            // The tree starts hidden with a fixed size; on first fill it is docked
                            // to fill its panel.
                            treeView.Dock = DockStyle.Fill;
                            treeView.Visible = true;
                        }

                        var view = new BusinessView();

                        foreach (var list in site.Lists)
                        {
                            // list.ImageUrl is used as the image key, which matches the URL-style
                            // keys registered in CreateImageList.
                            var tnList = treeView.Nodes.Add(list.Id.ToString(), list.Title, list.ImageUrl, list.ImageUrl);
                            tnList.ToolTipText = "ID: " + list.Id;
                            tnList.ToolTipText += Environment.NewLine + "Item count: " + list.ItemCount;

                            // Remove then Add replaces an entry left by an earlier build; both
                            // trees share this map, so a key present on both sites maps to
                            // whichever tree was built last.
                            Program.treeViewObjects.Remove(list.Id.ToString());
                            Program.treeViewObjects.Add(list.Id.ToString(), list);

                            var tnViews = tnList.Nodes.Add(viewsNodeName, viewsNodeName, "/_layouts/images/bullet.gif", "/_layouts/images/bullet.gif");
                            
                            // Loads the views of this list from the site; list.Views is read only
                            // after this call.
                            view.Load(site, list, Program.credential);

                            if (list.Views != null)
                            {
                                foreach (var tmp in list.Views)
                                {
                                    TreeNode tnTmp = tnViews.Nodes.Add(tmp.Name.ToString(), tmp.DisplayName, "/_layouts/images/bullet.gif", "/_layouts/images/bullet.gif");
                                    tnTmp.ToolTipText = "Name: " + tmp.Name;

                                    Program.treeViewObjects.Remove(tmp.Name.ToString());
                                    Program.treeViewObjects.Add(tmp.Name.ToString(), tmp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while trying to build lists tree view of the site " + site.Url + "." + Environment.NewLine + Environment.NewLine + "Error details: " + ex, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Image keys are the image URLs lists report, so a node's image is picked by the list's
        /// ImageUrl without any translation.
        /// </summary>
        private void CreateImageList()
        {
            var imageList = new ImageList();

            imageList.Images.Add("/_layouts/images/ICXDDOC.gif", Properties.Resources.ICXDDOC);
            imageList.Images.Add("/_layouts/images/itann.gif", Properties.Resources.itann);
            imageList.Images.Add("/_layouts/images/itevent.gif", Properties.Resources.itevent);
            imageList.Images.Add("/_layouts/images/itgen.gif", Properties.Resources.itgen);
            imageList.Images.Add("/_layouts/images/itdl.gif", Properties.Resources.itdl);
            imageList.Images.Add("/_layouts/images/itlink.gif", Properties.Resources.itlink);
            imageList.Images.Add("/_layouts/images/itdisc.gif", Properties.Resources.itdisc);
            imageList.Images.Add("/_layouts/images/ittask.gif", Properties.Resources.ittask);
            imageList.Images.Add("/_layouts/images/itgen.gif", Properties.Resources.itgen);
            imageList.Images.Add("/_layouts/images/bullet.gif", Properties.Resources.bullet);

            tvA.ImageList = imageList;
            tvB.ImageList = imageList;
        }

        /// <summary>
        /// A difference with no view details colours the list node, its Views group and every view
        /// royal blue, recording only the list. Otherwise the list and group get navy on light
        /// blue, and each differing view found in the tree gets the same colours and its own entry.
        /// Program.differences must already exist.
        /// </summary>
        private void FormatNode(ListDifference difference, TreeNode node)
        {
            if (difference.Views == null)
            {
                node.ForeColor = Color.RoyalBlue;
                Program.differences.Add(node.Name, difference);

                // The group is fetched by its fixed key; every list node built by BuildTreeView
                // has one.
                var views = node.Nodes[viewsNodeName];
                views.ForeColor = node.ForeColor;

                foreach (TreeNode treeNode in views.Nodes)
                {
                    treeNode.ForeColor = node.ForeColor;
                }
            }
            else
            {
                node.ForeColor = Color.Navy;
                node.BackColor = Color.LightBlue;
                Program.differences.Add(node.Name, difference);

                var views = node.Nodes[viewsNodeName];
                
                views.ForeColor = node.ForeColor;
                views.BackColor = node.BackColor;

                foreach (var viewDifference in difference.Views)
                {
                    // A view difference whose view has no node in this tree is skipped without an
                    // entry.
                    var treeNode = views.Nodes[viewDifference.View.Name.ToString()];

                    if (treeNode != null)
                    {
                        treeNode.ForeColor = node.ForeColor;
                        treeNode.BackColor = node.BackColor;
                        Program.differences.Add(treeNode.Name, viewDifference);
                    }
                }
            }
        }

        private DialogResult CopyView(TreeNode viewNode, Site site)
        {
            // The dialog gets the whole site and its lists as possible targets, plus the source
            // list (the node's grandparent) and the view.
            var form = new CopyViewTo(site, site.Lists, (List)Program.treeViewObjects[viewNode.Parent.Parent.Name], (View)Program.treeViewObjects[viewNode.Name]);

            return form.ShowDialog();
        }

        /// <summary>
        /// Returns No if the user declines, Yes after a finished delete, and None when anything
        /// throws.
        /// </summary>
        private DialogResult DeleteView(TreeView treeView, Site site)
        {
            var dr = DialogResult.No;

            List list = null;
            View view = null;

            try
            {
                dr = MessageBox.Show("The view " + treeView.SelectedNode.Text + " will be deleted. Do you want to continue?",
                            "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    var iView = new BusinessView();

                    var treeNode = treeView.SelectedNode;

                    list = (List)Program.treeViewObjects[treeNode.Parent.Parent.Name];
                    view = (View)Program.treeViewObjects[treeNode.Name];

                    iView.Delete(site, list, view, Program.credential);

                    MessageBox.Show("The view " + view.DisplayName + " was deleted from list " + list.Title + ". Data will be refreshed after you click OK.", "Operation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // list and view stay null until they are read, so the message leaves their names
                // blank if the failure came earlier.
                MessageBox.Show("Error while trying deleting view " + (view != null ? view.DisplayName : "") + " from list " + (list != null ? list.Title : "") + ". Perhaps, the application is showing information out of date, because this view could have already been deleted through the Sharepoint site. Try to refresh the panel e check the view again." + Environment.NewLine + Environment.NewLine + "Error details: " + ex, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // None keeps the caller from refreshing after a failed delete.
                dr = DialogResult.None;
            }

            return dr;
        }

        /// <summary>
        /// Copy and delete are enabled only when the selected node maps to a View; with no
        /// selection, a list, or a group node, both are disabled.
        /// </summary>
        private void ManageMenuItems(ContextMenuStrip contextMenuStrip, TreeView treeView, string copyToToolStripMenuItem, string deleteToolStripMenuItem)
        {
            if (treeView.SelectedNode == null)
            {
                contextMenuStrip.Items[copyToToolStripMenuItem].Enabled = false;
                contextMenuStrip.Items[deleteToolStripMenuItem].Enabled = false;
            }
            else
            {
                var nodeName = treeView.SelectedNode.Name;

                if (Program.treeViewObjects.ContainsKey(nodeName))
                {
                    var obj = Program.treeViewObjects[nodeName];

                    var type = obj.GetType();

                    if (type == typeof(View))
                    {
                        contextMenuStrip.Items[copyToToolStripMenuItem].Enabled = true;
                        contextMenuStrip.Items[deleteToolStripMenuItem].Enabled = true;
                    }
                    else
                    {
                        contextMenuStrip.Items[copyToToolStripMenuItem].Enabled = false;
                        contextMenuStrip.Items[deleteToolStripMenuItem].Enabled = false;
                    }
                }
                else
                {
                    // A "Views" group node has no object of its own.
                    contextMenuStrip.Items[copyToToolStripMenuItem].Enabled = false;
                    contextMenuStrip.Items[deleteToolStripMenuItem].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Checks connections before selections, so only the first missing precondition is
        /// reported.
        /// </summary>
        private bool ValidateTransfer()
        {
            var success = true;

            if ((Program.siteA == null) || (Program.siteB == null))
            {
                MessageBox.Show("Please, establish the two connections to start transfering data.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                success = false;
            }
            else if (Program.selectedViews.Count == 0)
            {
                MessageBox.Show("Please, select at least one view to be transfered.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Disposes the designer's component container, which owns both context menus, then the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Splits the window into site A on the left and site B on the right, each with a URL
        /// header panel and a body panel holding its tree.
        /// </summary>
        private SplitContainer scExplorer;
        private Panel pnlHeaderB;
        private Label lblUrlB;
        private Panel pnlHeaderA;
        private Label lblUrlA;
        private Panel pnlBodyA;
        private TreeView tvA;
        private Panel pnlBodyB;
        private TreeView tvB;
        private Panel panel1;
        private PictureBox pbTransfer;
        private PictureBox pbDifferences;
        /// <summary>
        /// Bottom-panel label filled by ShowSelectedNodeInformation and hidden when the selected
        /// node has no recorded difference.
        /// </summary>
        private Label lblDifferences;
        /// <summary>
        /// Builds and wires the controls; both trees start hidden until a site is loaded,
        /// double-clicking an empty body panel starts a connection, and only tvA gets check boxes
        /// and an AfterCheck handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(Main));
            this.scExplorer = new System.Windows.Forms.SplitContainer();
            this.pnlBodyA = new System.Windows.Forms.Panel();
            this.tvA = new System.Windows.Forms.TreeView();
            this.cmsTreeViewA = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToToolStripMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHeaderA = new System.Windows.Forms.Panel();
            this.lblUrlA = new System.Windows.Forms.Label();
            this.pnlBodyB = new System.Windows.Forms.Panel();
            this.tvB = new System.Windows.Forms.TreeView();
            this.cmsTreeViewB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToToolStripMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHeaderB = new System.Windows.Forms.Panel();
            this.lblUrlB = new System.Windows.Forms.Label();
            this.refreshToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDifferences = new System.Windows.Forms.Label();
            this.pbDifferences = new System.Windows.Forms.PictureBox();
            this.pbTransfer = new System.Windows.Forms.PictureBox();
            this.tsbCheckDifferences = new System.Windows.Forms.ToolStripButton();
            this.tsbTransferSelected = new System.Windows.Forms.ToolStripButton();
            this.scExplorer.Panel1.SuspendLayout();
            this.scExplorer.Panel2.SuspendLayout();
            this.scExplorer.SuspendLayout();
            this.pnlBodyA.SuspendLayout();
            this.cmsTreeViewA.SuspendLayout();
            this.pnlHeaderA.SuspendLayout();
            this.pnlBodyB.SuspendLayout();
            this.cmsTreeViewB.SuspendLayout();
            this.pnlHeaderB.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDifferences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransfer)).BeginInit();
            this.SuspendLayout();
            this.scExplorer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.scExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scExplorer.Location = new System.Drawing.Point(0, 0);
            this.scExplorer.Name = "scExplorer";
            this.scExplorer.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.scExplorer.Panel1.Controls.Add(this.pnlBodyA);
            this.scExplorer.Panel1.Controls.Add(this.pnlHeaderA);
            this.scExplorer.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.scExplorer.Panel2.Controls.Add(this.pnlBodyB);
            this.scExplorer.Panel2.Controls.Add(this.pnlHeaderB);
            this.scExplorer.Size = new System.Drawing.Size(975, 606);
            this.scExplorer.SplitterDistance = 476;
            this.scExplorer.SplitterWidth = 5;
            this.scExplorer.TabIndex = 1;
            this.pnlBodyA.Controls.Add(this.tvA);
            this.pnlBodyA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyA.Location = new System.Drawing.Point(0, 31);
            this.pnlBodyA.Name = "pnlBodyA";
            this.pnlBodyA.Size = new System.Drawing.Size(472, 571);
            this.pnlBodyA.TabIndex = 3;
            this.pnlBodyA.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlBodyA_MouseDoubleClick);
            this.tvA.CheckBoxes = true;
            this.tvA.ContextMenuStrip = this.cmsTreeViewA;
            this.tvA.Location = new System.Drawing.Point(6, 6);
            this.tvA.Name = "tvA";
            this.tvA.ShowNodeToolTips = true;
            this.tvA.Size = new System.Drawing.Size(100, 100);
            this.tvA.TabIndex = 1;
            this.tvA.Visible = false;
            this.tvA.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvA_NodeMouseDoubleClick);
            this.tvA.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvA_AfterCheck);
            this.tvA.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvA_AfterSelect);
            this.cmsTreeViewA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItemA,
            this.disconnectToolStripMenuItemA,
            this.toolStripSeparator1,
            this.copyToToolStripMenuItemA,
            this.deleteToolStripMenuItemA});
            this.cmsTreeViewA.Name = "cmsTreeViewA";
            this.cmsTreeViewA.Size = new System.Drawing.Size(134, 98);
            this.cmsTreeViewA.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTreeViewA_Opening);
            this.refreshToolStripMenuItemA.Name = "refreshToolStripMenuItemA";
            this.refreshToolStripMenuItemA.Size = new System.Drawing.Size(133, 22);
            this.refreshToolStripMenuItemA.Text = "Refresh";
            this.refreshToolStripMenuItemA.Click += new System.EventHandler(this.refreshToolStripMenuItemA_Click);
            this.disconnectToolStripMenuItemA.Name = "disconnectToolStripMenuItemA";
            this.disconnectToolStripMenuItemA.Size = new System.Drawing.Size(133, 22);
            this.disconnectToolStripMenuItemA.Text = "Disconnect";
            this.disconnectToolStripMenuItemA.Click += new System.EventHandler(this.disconnectToolStripMenuItemA_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(130, 6);
            this.copyToToolStripMenuItemA.Name = "copyToToolStripMenuItemA";
            this.copyToToolStripMenuItemA.Size = new System.Drawing.Size(133, 22);
            this.copyToToolStripMenuItemA.Text = "Copy To";
            this.copyToToolStripMenuItemA.Click += new System.EventHandler(this.copyToToolStripMenuItemA_Click);
            this.deleteToolStripMenuItemA.Name = "deleteToolStripMenuItemA";
            this.deleteToolStripMenuItemA.Size = new System.Drawing.Size(133, 22);
            this.deleteToolStripMenuItemA.Text = "Delete";
            this.deleteToolStripMenuItemA.Click += new System.EventHandler(this.deleteToolStripMenuItemA_Click);
            this.pnlHeaderA.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlHeaderA.Controls.Add(this.lblUrlA);
            this.pnlHeaderA.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeaderA.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderA.Name = "pnlHeaderA";
            this.pnlHeaderA.Size = new System.Drawing.Size(472, 31);
            this.pnlHeaderA.TabIndex = 2;
            this.pnlHeaderA.Visible = false;
            this.lblUrlA.AutoSize = true;
            this.lblUrlA.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblUrlA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrlA.Location = new System.Drawing.Point(3, 7);
            this.lblUrlA.Name = "lblUrlA";
            this.lblUrlA.Size = new System.Drawing.Size(17, 17);
            this.lblUrlA.TabIndex = 2;
            this.lblUrlA.Text = "A";
            this.pnlBodyB.Controls.Add(this.tvB);
            this.pnlBodyB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyB.Location = new System.Drawing.Point(0, 31);
            this.pnlBodyB.Name = "pnlBodyB";
            this.pnlBodyB.Size = new System.Drawing.Size(490, 571);
            this.pnlBodyB.TabIndex = 3;
            this.pnlBodyB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlBodyB_MouseDoubleClick);
            this.tvB.ContextMenuStrip = this.cmsTreeViewB;
            this.tvB.Location = new System.Drawing.Point(6, 6);
            this.tvB.Name = "tvB";
            this.tvB.ShowNodeToolTips = true;
            this.tvB.Size = new System.Drawing.Size(100, 100);
            this.tvB.TabIndex = 1;
            this.tvB.Visible = false;
            this.tvB.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvB_NodeMouseDoubleClick);
            this.tvB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvB_AfterSelect);
            this.cmsTreeViewB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItemB,
            this.disconnectToolStripMenuItemB,
            this.toolStripSeparator3,
            this.copyToToolStripMenuItemB,
            this.deleteToolStripMenuItemB});
            this.cmsTreeViewB.Name = "cmsTreeViewB";
            this.cmsTreeViewB.Size = new System.Drawing.Size(134, 98);
            this.cmsTreeViewB.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTreeViewB_Opening);
            this.refreshToolStripMenuItemB.Name = "refreshToolStripMenuItemB";
            this.refreshToolStripMenuItemB.Size = new System.Drawing.Size(133, 22);
            this.refreshToolStripMenuItemB.Text = "Refresh";
            this.refreshToolStripMenuItemB.Click += new System.EventHandler(this.refreshToolStripMenuItemB_Click);
            this.disconnectToolStripMenuItemB.Name = "disconnectToolStripMenuItemB";
            this.disconnectToolStripMenuItemB.Size = new System.Drawing.Size(133, 22);
            this.disconnectToolStripMenuItemB.Text = "Disconnect";
            this.disconnectToolStripMenuItemB.Click += new System.EventHandler(this.disconnectToolStripMenuItemB_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(130, 6);
            this.copyToToolStripMenuItemB.Name = "copyToToolStripMenuItemB";
            this.copyToToolStripMenuItemB.Size = new System.Drawing.Size(133, 22);
            this.copyToToolStripMenuItemB.Text = "Copy To";
            this.copyToToolStripMenuItemB.Click += new System.EventHandler(this.copyToToolStripMenuItemB_Click);
            this.deleteToolStripMenuItemB.Name = "deleteToolStripMenuItemB";
            this.deleteToolStripMenuItemB.Size = new System.Drawing.Size(133, 22);
            this.deleteToolStripMenuItemB.Text = "Delete";
            this.deleteToolStripMenuItemB.Click += new System.EventHandler(this.deleteToolStripMenuItemB_Click);
            this.pnlHeaderB.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlHeaderB.Controls.Add(this.lblUrlB);
            this.pnlHeaderB.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeaderB.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderB.Name = "pnlHeaderB";
            this.pnlHeaderB.Size = new System.Drawing.Size(490, 31);
            this.pnlHeaderB.TabIndex = 2;
            this.pnlHeaderB.Visible = false;
            this.lblUrlB.AutoSize = true;
            this.lblUrlB.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblUrlB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrlB.Location = new System.Drawing.Point(3, 7);
            this.lblUrlB.Name = "lblUrlB";
            this.lblUrlB.Size = new System.Drawing.Size(17, 17);
            this.lblUrlB.TabIndex = 2;
            this.lblUrlB.Text = "B";
            this.refreshToolStripMenuItem1.Name = "refreshToolStripMenuItem1";
            this.refreshToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.refreshToolStripMenuItem1.Text = "Refresh";
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::My.Tools.MOSSSync.Presentation.Properties.Resources.BottomBarBackground;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lblDifferences);
            this.panel1.Controls.Add(this.pbDifferences);
            this.panel1.Controls.Add(this.pbTransfer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 606);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(975, 127);
            this.panel1.TabIndex = 0;
            this.lblDifferences.AutoSize = true;
            this.lblDifferences.BackColor = System.Drawing.Color.Transparent;
            this.lblDifferences.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDifferences.Location = new System.Drawing.Point(323, 9);
            this.lblDifferences.Name = "lblDifferences";
            this.lblDifferences.Size = new System.Drawing.Size(16, 15);
            this.lblDifferences.TabIndex = 2;
            this.lblDifferences.Text = "D";
            this.lblDifferences.Visible = false;
            this.pbDifferences.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDifferences.Image = global::My.Tools.MOSSSync.Presentation.Properties.Resources.BtnDifferences1;
            this.pbDifferences.Location = new System.Drawing.Point(151, 9);
            this.pbDifferences.Name = "pbDifferences";
            this.pbDifferences.Size = new System.Drawing.Size(130, 106);
            this.pbDifferences.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbDifferences.TabIndex = 1;
            this.pbDifferences.TabStop = false;
            this.pbDifferences.Click += new System.EventHandler(this.pbDifferences_Click);
            this.pbTransfer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbTransfer.Image = global::My.Tools.MOSSSync.Presentation.Properties.Resources.BtnTransfer2;
            this.pbTransfer.Location = new System.Drawing.Point(3, 9);
            this.pbTransfer.Name = "pbTransfer";
            this.pbTransfer.Size = new System.Drawing.Size(107, 106);
            this.pbTransfer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTransfer.TabIndex = 0;
            this.pbTransfer.TabStop = false;
            this.pbTransfer.Click += new System.EventHandler(this.pbTransfer_Click);
            this.tsbCheckDifferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCheckDifferences.Image = ((System.Drawing.Image)(resources.GetObject("tsbCheckDifferences.Image")));
            this.tsbCheckDifferences.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCheckDifferences.Name = "tsbCheckDifferences";
            this.tsbCheckDifferences.Size = new System.Drawing.Size(23, 22);
            this.tsbCheckDifferences.Text = "toolStripButton1";
            this.tsbCheckDifferences.ToolTipText = "Check differences";
            this.tsbCheckDifferences.Click += new System.EventHandler(this.tsbCheckDifferences_Click);
            this.tsbTransferSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTransferSelected.Image = ((System.Drawing.Image)(resources.GetObject("tsbTransferSelected.Image")));
            this.tsbTransferSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTransferSelected.Name = "tsbTransferSelected";
            this.tsbTransferSelected.Size = new System.Drawing.Size(23, 22);
            this.tsbTransferSelected.Text = "toolStripButton1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 733);
            this.Controls.Add(this.scExplorer);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MOSS V-Sync - Home";
            this.scExplorer.Panel1.ResumeLayout(false);
            this.scExplorer.Panel2.ResumeLayout(false);
            this.scExplorer.ResumeLayout(false);
            this.pnlBodyA.ResumeLayout(false);
            this.cmsTreeViewA.ResumeLayout(false);
            this.pnlHeaderA.ResumeLayout(false);
            this.pnlHeaderA.PerformLayout();
            this.pnlBodyB.ResumeLayout(false);
            this.cmsTreeViewB.ResumeLayout(false);
            this.pnlHeaderB.ResumeLayout(false);
            this.pnlHeaderB.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDifferences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransfer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
