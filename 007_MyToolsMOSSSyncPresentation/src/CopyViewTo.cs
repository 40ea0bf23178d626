/*
 * The constructor keeps the offered lists in targets in the same order as the checked list box, so
 * a checked index maps straight to a target list. A Copy click passes the picked lists, the
 * overwrite flag and the shared Program.credential to the business View.Copy, then reports one
 * line per returned entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using My.Tools.MOSSSync.DTO.SharePoint;
using BusinessView = My.Tools.MOSSSync.Business.SharePoint.View;
using View = My.Tools.MOSSSync.DTO.SharePoint.View;

namespace My.Tools.MOSSSync.Presentation
{
    /// <summary>
    /// Copies a view to other lists of the same site: the user ticks the target lists (the view's
    /// own list is not offered) and whether existing views of the same name are overwritten.
    /// Closes with OK when at least one copy was made.
    /// </summary>
    public class CopyViewTo : Form
    {
        private readonly Site site;
        private readonly View view;
        /// <summary>
        /// Items are added here and to clbLists together, so index i in one is index i in the
        /// other.
        /// </summary>
        private readonly List<List> targets = new List<List>();

        public CopyViewTo(Site site, List<List> lists, List list, View view)
        {
            InitializeComponent();

            this.site = site;
            this.view = view;

            lblView.Text = "Copy the view " + view.DisplayName + " of the list " + list.Title + " to:";

            foreach (var target in lists)
            {
                // Lists are compared by Id, so another list with the same title is still offered.
                if (target.Id != list.Id)
                {
                    targets.Add(target);
                    clbLists.Items.Add(target.Title);
                }
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            var selected = new List<List>();

            // Example: lists A, B and C, with B the view's own, give targets [A, C]; ticking the
            // second item picks C.
            foreach (int index in clbLists.CheckedIndices)
                selected.Add(targets[index]);

            // Copy is not called on an empty selection, and the dialog stays open.
            if (selected.Count == 0)
            {
                MessageBox.Show("Please, select at least one list.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            var copies = new BusinessView().Copy(site, view, selected, chkOverwrite.Checked, Program.credential);

            var results = new StringBuilder();
            var copied = false;

            foreach (var copy in copies)
            {
                // An entry whose value equals true reads as copied, false as already existing,
                // anything else as an error; key "Tasks" with false gives "* Tasks: already
                // exists".
                results.Append("* " + copy.Key + ": " + (copy.Value == true ? "copied" : copy.Value == false ? "already exists" : "a error occured") + "\n");
                copied |= copy.Value == true;
            }

            MessageBox.Show(results.ToString(), "Results", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // When nothing was copied the dialog stays open, so the user can tick overwrite and
            // retry.
            if (copied)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #region Windows Form Designer generated code

        private Label lblView;
        private CheckedListBox clbLists;
        private CheckBox chkOverwrite;
        private Button btnCopy;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblView = new System.Windows.Forms.Label();
            this.clbLists = new System.Windows.Forms.CheckedListBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblView.AutoSize = true;
            this.lblView.Location = new System.Drawing.Point(12, 12);
            this.lblView.Name = "lblView";
            this.clbLists.CheckOnClick = true;
            this.clbLists.Location = new System.Drawing.Point(15, 35);
            this.clbLists.Name = "clbLists";
            this.clbLists.Size = new System.Drawing.Size(360, 169);
            this.clbLists.TabIndex = 0;
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.Location = new System.Drawing.Point(15, 215);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.TabIndex = 1;
            this.chkOverwrite.Text = "Overwrite views that already exist";
            this.btnCopy.Location = new System.Drawing.Point(219, 245);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(300, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnCopy;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 280);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblView, this.clbLists, this.chkOverwrite, this.btnCopy, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyViewTo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MOSS V-Sync - Copy view to";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
