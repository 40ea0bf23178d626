namespace CheckAllItemsSiteDirectory
{
    public partial class CheckSites
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckSites));
            this.textBoxPortalURL = new System.Windows.Forms.TextBox();
            this.labelPortalURL = new System.Windows.Forms.Label();
            this.ButtonGetAllLists = new System.Windows.Forms.Button();
            this.textBoxPortalLogin = new System.Windows.Forms.TextBox();
            this.labelPortalLogin = new System.Windows.Forms.Label();
            this.labelPortalPassword = new System.Windows.Forms.Label();
            this.textBoxPortalPassword = new System.Windows.Forms.TextBox();
            this.comboBoxLists = new System.Windows.Forms.ComboBox();
            this.labelAlert = new System.Windows.Forms.Label();
            this.labelDomain = new System.Windows.Forms.Label();
            this.textBoxPortalDomain = new System.Windows.Forms.TextBox();
            this.dataGridViewTeamSites = new System.Windows.Forms.DataGridView();
            this.TeamSiteURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TeamSiteTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExistingSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonGetAllSites = new System.Windows.Forms.Button();
            this.buttoncheckSites = new System.Windows.Forms.Button();
            this.progressBarTestExistence = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.buttonExportXML = new System.Windows.Forms.Button();
            this.buttonCancelCheck = new System.Windows.Forms.Button();
            this.comboBoxVersion = new System.Windows.Forms.ComboBox();
            this.labelVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTeamSites)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxPortalURL
            // 
            this.textBoxPortalURL.Location = new System.Drawing.Point(79, 12);
            this.textBoxPortalURL.Name = "textBoxPortalURL";
            this.textBoxPortalURL.Size = new System.Drawing.Size(172, 20);
            this.textBoxPortalURL.TabIndex = 0;
            this.textBoxPortalURL.Text = "http://";
            // 
            // labelPortalURL
            // 
            this.labelPortalURL.AutoSize = true;
            this.labelPortalURL.Location = new System.Drawing.Point(13, 16);
            this.labelPortalURL.Name = "labelPortalURL";
            this.labelPortalURL.Size = new System.Drawing.Size(65, 13);
            this.labelPortalURL.TabIndex = 1;
            this.labelPortalURL.Text = "Portal URL :";
            // 
            // ButtonGetAllLists
            // 
            this.ButtonGetAllLists.Location = new System.Drawing.Point(12, 38);
            this.ButtonGetAllLists.Name = "ButtonGetAllLists";
            this.ButtonGetAllLists.Size = new System.Drawing.Size(87, 25);
            this.ButtonGetAllLists.TabIndex = 4;
            this.ButtonGetAllLists.Text = "Get All Lists";
            this.ButtonGetAllLists.UseVisualStyleBackColor = true;
            this.ButtonGetAllLists.Click += new System.EventHandler(this.ButtonGetAllLists_Click);
            // 
            // textBoxPortalLogin
            // 
            this.textBoxPortalLogin.Location = new System.Drawing.Point(415, 12);
            this.textBoxPortalLogin.Name = "textBoxPortalLogin";
            this.textBoxPortalLogin.Size = new System.Drawing.Size(100, 20);
            this.textBoxPortalLogin.TabIndex = 2;
            // 
            // labelPortalLogin
            // 
            this.labelPortalLogin.AutoSize = true;
            this.labelPortalLogin.Location = new System.Drawing.Point(373, 16);
            this.labelPortalLogin.Name = "labelPortalLogin";
            this.labelPortalLogin.Size = new System.Drawing.Size(39, 13);
            this.labelPortalLogin.TabIndex = 4;
            this.labelPortalLogin.Text = "Login :";
            // 
            // labelPortalPassword
            // 
            this.labelPortalPassword.AutoSize = true;
            this.labelPortalPassword.Location = new System.Drawing.Point(520, 16);
            this.labelPortalPassword.Name = "labelPortalPassword";
            this.labelPortalPassword.Size = new System.Drawing.Size(59, 13);
            this.labelPortalPassword.TabIndex = 5;
            this.labelPortalPassword.Text = "Password :";
            // 
            // textBoxPortalPassword
            // 
            this.textBoxPortalPassword.Location = new System.Drawing.Point(580, 12);
            this.textBoxPortalPassword.Name = "textBoxPortalPassword";
            this.textBoxPortalPassword.PasswordChar = '*';
            this.textBoxPortalPassword.Size = new System.Drawing.Size(100, 20);
            this.textBoxPortalPassword.TabIndex = 3;
            this.textBoxPortalPassword.UseSystemPasswordChar = true;
            // 
            // comboBoxLists
            // 
            this.comboBoxLists.Enabled = false;
            this.comboBoxLists.FormattingEnabled = true;
            this.comboBoxLists.Location = new System.Drawing.Point(102, 42);
            this.comboBoxLists.Name = "comboBoxLists";
            this.comboBoxLists.Size = new System.Drawing.Size(149, 21);
            this.comboBoxLists.TabIndex = 5;
            // 
            // labelAlert
            // 
            this.labelAlert.AutoSize = true;
            this.labelAlert.ForeColor = System.Drawing.Color.Red;
            this.labelAlert.Location = new System.Drawing.Point(16, 70);
            this.labelAlert.Name = "labelAlert";
            this.labelAlert.Size = new System.Drawing.Size(50, 13);
            this.labelAlert.TabIndex = 8;
            this.labelAlert.Text = "labelAlert";
            this.labelAlert.Visible = false;
            // 
            // labelDomain
            // 
            this.labelDomain.AutoSize = true;
            this.labelDomain.Location = new System.Drawing.Point(251, 16);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.Size = new System.Drawing.Size(49, 13);
            this.labelDomain.TabIndex = 9;
            this.labelDomain.Text = "Domain :";
            // 
            // textBoxPortalDomain
            // 
            this.textBoxPortalDomain.Location = new System.Drawing.Point(303, 12);
            this.textBoxPortalDomain.Name = "textBoxPortalDomain";
            this.textBoxPortalDomain.Size = new System.Drawing.Size(63, 20);
            this.textBoxPortalDomain.TabIndex = 1;
            // 
            // dataGridViewTeamSites
            // 
            this.dataGridViewTeamSites.AllowUserToAddRows = false;
            this.dataGridViewTeamSites.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTeamSites.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTeamSites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTeamSites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TeamSiteURL,
            this.TeamSiteTitle,
            this.ExistingSite});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTeamSites.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTeamSites.Location = new System.Drawing.Point(11, 98);
            this.dataGridViewTeamSites.Name = "dataGridViewTeamSites";
            this.dataGridViewTeamSites.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTeamSites.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTeamSites.Size = new System.Drawing.Size(669, 239);
            this.dataGridViewTeamSites.TabIndex = 11;
            this.dataGridViewTeamSites.Visible = false;
            // 
            // TeamSiteURL
            // 
            this.TeamSiteURL.DataPropertyName = "ows_SiteURL";
            this.TeamSiteURL.HeaderText = "Team Site URL";
            this.TeamSiteURL.Name = "TeamSiteURL";
            this.TeamSiteURL.ReadOnly = true;
            this.TeamSiteURL.ToolTipText = "Team site URL";
            this.TeamSiteURL.Width = 150;
            // 
            // TeamSiteTitle
            // 
            this.TeamSiteTitle.DataPropertyName = "ows_siteTitle";
            this.TeamSiteTitle.HeaderText = "Team Site Title";
            this.TeamSiteTitle.Name = "TeamSiteTitle";
            this.TeamSiteTitle.ReadOnly = true;
            this.TeamSiteTitle.ToolTipText = "Team Site Title";
            this.TeamSiteTitle.Width = 200;
            // 
            // ExistingSite
            // 
            this.ExistingSite.DataPropertyName = "ExistingSite";
            this.ExistingSite.HeaderText = "Existing Site";
            this.ExistingSite.Name = "ExistingSite";
            this.ExistingSite.ReadOnly = true;
            this.ExistingSite.ToolTipText = "Existing Site";
            // 
            // buttonGetAllSites
            // 
            this.buttonGetAllSites.Location = new System.Drawing.Point(409, 39);
            this.buttonGetAllSites.Name = "buttonGetAllSites";
            this.buttonGetAllSites.Size = new System.Drawing.Size(126, 23);
            this.buttonGetAllSites.TabIndex = 7;
            this.buttonGetAllSites.Text = "Get All Sites";
            this.buttonGetAllSites.UseVisualStyleBackColor = true;
            this.buttonGetAllSites.Visible = false;
            this.buttonGetAllSites.Click += new System.EventHandler(this.buttonGetAllSites_Click);
            // 
            // buttoncheckSites
            // 
            this.buttoncheckSites.Location = new System.Drawing.Point(546, 39);
            this.buttoncheckSites.Name = "buttoncheckSites";
            this.buttoncheckSites.Size = new System.Drawing.Size(134, 23);
            this.buttoncheckSites.TabIndex = 8;
            this.buttoncheckSites.Text = "Check each site";
            this.buttoncheckSites.UseVisualStyleBackColor = true;
            this.buttoncheckSites.Visible = false;
            this.buttoncheckSites.Click += new System.EventHandler(this.buttoncheckSites_Click);
            // 
            // progressBarTestExistence
            // 
            this.progressBarTestExistence.Location = new System.Drawing.Point(11, 344);
            this.progressBarTestExistence.Name = "progressBarTestExistence";
            this.progressBarTestExistence.Size = new System.Drawing.Size(669, 19);
            this.progressBarTestExistence.TabIndex = 12;
            this.progressBarTestExistence.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // buttonExportXML
            // 
            this.buttonExportXML.Location = new System.Drawing.Point(409, 70);
            this.buttonExportXML.Name = "buttonExportXML";
            this.buttonExportXML.Size = new System.Drawing.Size(127, 23);
            this.buttonExportXML.TabIndex = 10;
            this.buttonExportXML.Text = "Export in XML";
            this.buttonExportXML.UseVisualStyleBackColor = true;
            this.buttonExportXML.Visible = false;
            this.buttonExportXML.Click += new System.EventHandler(this.buttonExportXML_Click);
            // 
            // buttonCancelCheck
            // 
            this.buttonCancelCheck.Location = new System.Drawing.Point(546, 69);
            this.buttonCancelCheck.Name = "buttonCancelCheck";
            this.buttonCancelCheck.Size = new System.Drawing.Size(134, 23);
            this.buttonCancelCheck.TabIndex = 9;
            this.buttonCancelCheck.Text = "Cancel";
            this.buttonCancelCheck.UseVisualStyleBackColor = true;
            this.buttonCancelCheck.Visible = false;
            this.buttonCancelCheck.Click += new System.EventHandler(this.buttonCancelCheck_Click);
            // 
            // comboBoxVersion
            // 
            this.comboBoxVersion.Enabled = false;
            this.comboBoxVersion.FormattingEnabled = true;
            this.comboBoxVersion.Items.AddRange(new object[] {
            "2003",
            "2007"});
            this.comboBoxVersion.Location = new System.Drawing.Point(303, 41);
            this.comboBoxVersion.Name = "comboBoxVersion";
            this.comboBoxVersion.Size = new System.Drawing.Size(63, 21);
            this.comboBoxVersion.TabIndex = 6;
            this.comboBoxVersion.Text = "2007";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(258, 48);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(42, 13);
            this.labelVersion.TabIndex = 16;
            this.labelVersion.Text = "Version";
            // 
            // CheckSites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 366);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.comboBoxVersion);
            this.Controls.Add(this.buttonCancelCheck);
            this.Controls.Add(this.buttonExportXML);
            this.Controls.Add(this.progressBarTestExistence);
            this.Controls.Add(this.buttoncheckSites);
            this.Controls.Add(this.buttonGetAllSites);
            this.Controls.Add(this.dataGridViewTeamSites);
            this.Controls.Add(this.textBoxPortalDomain);
            this.Controls.Add(this.labelDomain);
            this.Controls.Add(this.labelAlert);
            this.Controls.Add(this.comboBoxLists);
            this.Controls.Add(this.textBoxPortalPassword);
            this.Controls.Add(this.labelPortalPassword);
            this.Controls.Add(this.labelPortalLogin);
            this.Controls.Add(this.textBoxPortalLogin);
            this.Controls.Add(this.ButtonGetAllLists);
            this.Controls.Add(this.labelPortalURL);
            this.Controls.Add(this.textBoxPortalURL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 400);
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "CheckSites";
            this.Text = "Check All sites in the Site Directory";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTeamSites)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxPortalURL;
        private System.Windows.Forms.Label labelPortalURL;
        private System.Windows.Forms.Button ButtonGetAllLists;
        private System.Windows.Forms.TextBox textBoxPortalLogin;
        private System.Windows.Forms.Label labelPortalLogin;
        private System.Windows.Forms.Label labelPortalPassword;
        private System.Windows.Forms.TextBox textBoxPortalPassword;
        private System.Windows.Forms.ComboBox comboBoxLists;
        private System.Windows.Forms.Label labelAlert;
        private System.Windows.Forms.Label labelDomain;
        private System.Windows.Forms.TextBox textBoxPortalDomain;
        private System.Windows.Forms.DataGridView dataGridViewTeamSites;
        private System.Windows.Forms.Button buttonGetAllSites;
        private System.Windows.Forms.Button buttoncheckSites;
        private System.Windows.Forms.ProgressBar progressBarTestExistence;
        private System.Windows.Forms.Button buttonExportXML;
        private System.Windows.Forms.DataGridViewTextBoxColumn TeamSiteURL;
        private System.Windows.Forms.DataGridViewTextBoxColumn TeamSiteTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExistingSite;
        private System.Windows.Forms.Button buttonCancelCheck;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ComboBox comboBoxVersion;
        private System.Windows.Forms.Label labelVersion;
    }
}
