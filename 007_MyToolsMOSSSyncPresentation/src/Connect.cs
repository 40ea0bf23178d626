/*
 * The constructor reads the remembered credential through the business Authentication and fills
 * the fields. A Connect click builds a NetworkCredential, remembers or clears it, and puts it in
 * the static Program.credential that later web service calls share. Only then does it load the
 * site's lists through the business List.
 */
using System;
using System.Net;
using System.Windows.Forms;
using My.Tools.MOSSSync.Business.Security;
using My.Tools.MOSSSync.DTO.SharePoint;
using BusinessList = My.Tools.MOSSSync.Business.SharePoint.List;

namespace My.Tools.MOSSSync.Presentation
{
    /// <summary>
    /// Asks for a site URL and the credential to reach it, loads the site's lists and closes with
    /// OK; SiteObject is the loaded site. The remembered credential prefills the fields.
    /// </summary>
    public class Connect : Form
    {
        /// <summary>
        /// Null until a load succeeds; read it only after ShowDialog returns OK.
        /// </summary>
        private Site siteObject;

        public Site SiteObject
        {
            get { return siteObject; }
        }

        public Connect()
        {
            InitializeComponent();

            var credential = new Authentication().GetCredential();

            // GetCredential gives null when nothing is remembered; the fields then keep their
            // designer defaults and the box stays unticked.
            if (credential != null)
            {
                txtUser.Text = credential.UserName;
                txtPassword.Text = credential.Password;
                txtDomain.Text = credential.Domain;
                chkRemember.Checked = true;
            }
        }

        /// <summary>
        /// Without a user name the current user's default credentials are used. On an error the
        /// message is shown and the dialog stays open.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                var authentication = new Authentication();
                // User and domain are trimmed, but the password is kept as typed, so spaces in it
                // survive.
                var credential = new NetworkCredential(txtUser.Text.Trim(), txtPassword.Text, txtDomain.Text.Trim());

                // Runs before the load, so the credential is remembered or cleared even when
                // connecting then fails.
                if (chkRemember.Checked)
                    authentication.SaveCredential(credential);
                else
                    authentication.Truncate();

                // A blank user such as "  " trims to empty and selects the default credentials;
                // the value stays set even if Load throws.
                Program.credential = credential.UserName.Length > 0 ? credential : CredentialCache.DefaultCredentials;

                var site = new Site(txtUrl.Text.Trim().TrimEnd('/'));

                new BusinessList().Load(site, Program.credential);

                // Assigned only after Load returns, so a failed attempt never exposes a
                // half-loaded site.
                siteObject = site;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while trying to connect to site " + txtUrl.Text + "." + Environment.NewLine + Environment.NewLine + "Error details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region Windows Form Designer generated code

        private Label lblUrl;
        private TextBox txtUrl;
        private Label lblUser;
        private TextBox txtUser;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblDomain;
        private TextBox txtDomain;
        private CheckBox chkRemember;
        private Button btnConnect;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblUrl = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.chkRemember = new System.Windows.Forms.CheckBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(12, 15);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Text = "Site URL:";
            this.txtUrl.Location = new System.Drawing.Point(90, 12);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(330, 20);
            this.txtUrl.TabIndex = 0;
            this.txtUrl.Text = "http://";
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(12, 45);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "User:";
            this.txtUser.Location = new System.Drawing.Point(90, 42);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(200, 20);
            this.txtUser.TabIndex = 1;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 75);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            this.txtPassword.Location = new System.Drawing.Point(90, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.TabIndex = 2;
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(12, 105);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Text = "Domain:";
            this.txtDomain.Location = new System.Drawing.Point(90, 102);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(200, 20);
            this.txtDomain.TabIndex = 3;
            this.chkRemember.AutoSize = true;
            this.chkRemember.Location = new System.Drawing.Point(90, 132);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.TabIndex = 4;
            this.chkRemember.Text = "Remember my credential";
            this.btnConnect.Location = new System.Drawing.Point(264, 165);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 5;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnConnect;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 200);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblUrl, this.txtUrl, this.lblUser, this.txtUser, this.lblPassword, this.txtPassword,
            this.lblDomain, this.txtDomain, this.chkRemember, this.btnConnect, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Connect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MOSS V-Sync - Connect to a site";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
