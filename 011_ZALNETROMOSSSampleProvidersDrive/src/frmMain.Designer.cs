namespace ZALNETRO.MOSS.SampleProviders.Driver
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmdAppImportDefault = new System.Windows.Forms.Button();
            this.lstOutput = new System.Windows.Forms.ListBox();
            this.cmdAppImportAll = new System.Windows.Forms.Button();
            this.cmdClear = new System.Windows.Forms.Button();
            this.cmdSspImportDefault = new System.Windows.Forms.Button();
            this.cmdSspImportAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.urlTxt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdAppImportDefault
            // 
            this.cmdAppImportDefault.Location = new System.Drawing.Point(562, 18);
            this.cmdAppImportDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmdAppImportDefault.Name = "cmdAppImportDefault";
            this.cmdAppImportDefault.Size = new System.Drawing.Size(156, 58);
            this.cmdAppImportDefault.TabIndex = 0;
            this.cmdAppImportDefault.Text = " Import Default Provider (via App.config)";
            this.cmdAppImportDefault.UseVisualStyleBackColor = true;
            this.cmdAppImportDefault.Click += new System.EventHandler(this.cmdAppImportDefault_Click);
            // 
            // lstOutput
            // 
            this.lstOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstOutput.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstOutput.FormattingEnabled = true;
            this.lstOutput.HorizontalScrollbar = true;
            this.lstOutput.ItemHeight = 16;
            this.lstOutput.Location = new System.Drawing.Point(10, 17);
            this.lstOutput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lstOutput.Name = "lstOutput";
            this.lstOutput.ScrollAlwaysVisible = true;
            this.lstOutput.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstOutput.Size = new System.Drawing.Size(525, 644);
            this.lstOutput.TabIndex = 1;
            // 
            // cmdAppImportAll
            // 
            this.cmdAppImportAll.Location = new System.Drawing.Point(736, 18);
            this.cmdAppImportAll.Name = "cmdAppImportAll";
            this.cmdAppImportAll.Size = new System.Drawing.Size(143, 58);
            this.cmdAppImportAll.TabIndex = 2;
            this.cmdAppImportAll.Text = "Import All Providers (via App.config)";
            this.cmdAppImportAll.UseVisualStyleBackColor = true;
            this.cmdAppImportAll.Click += new System.EventHandler(this.cmdAppImportAll_Click);
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(562, 633);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(118, 28);
            this.cmdClear.TabIndex = 3;
            this.cmdClear.Text = "Clear Output";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdSspImportDefault
            // 
            this.cmdSspImportDefault.Location = new System.Drawing.Point(562, 155);
            this.cmdSspImportDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmdSspImportDefault.Name = "cmdSspImportDefault";
            this.cmdSspImportDefault.Size = new System.Drawing.Size(156, 58);
            this.cmdSspImportDefault.TabIndex = 4;
            this.cmdSspImportDefault.Text = " Import Default Provider (via web.config)";
            this.cmdSspImportDefault.UseVisualStyleBackColor = true;
            this.cmdSspImportDefault.Click += new System.EventHandler(this.cmdSspImportDefault_Click);
            // 
            // cmdSspImportAll
            // 
            this.cmdSspImportAll.Location = new System.Drawing.Point(736, 155);
            this.cmdSspImportAll.Name = "cmdSspImportAll";
            this.cmdSspImportAll.Size = new System.Drawing.Size(143, 58);
            this.cmdSspImportAll.TabIndex = 5;
            this.cmdSspImportAll.Text = "Import All Providers (via web.config)";
            this.cmdSspImportAll.UseVisualStyleBackColor = true;
            this.cmdSspImportAll.Click += new System.EventHandler(this.cmdSspImportAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(559, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Site Url:";
            // 
            // urlTxt
            // 
            this.urlTxt.Location = new System.Drawing.Point(609, 104);
            this.urlTxt.Name = "urlTxt";
            this.urlTxt.Size = new System.Drawing.Size(270, 23);
            this.urlTxt.TabIndex = 7;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 690);
            this.Controls.Add(this.urlTxt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdSspImportAll);
            this.Controls.Add(this.cmdSspImportDefault);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.cmdAppImportAll);
            this.Controls.Add(this.lstOutput);
            this.Controls.Add(this.cmdAppImportDefault);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "Import Driver";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstOutput;
        private System.Windows.Forms.Button cmdAppImportDefault;
        private System.Windows.Forms.Button cmdAppImportAll;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Button cmdSspImportDefault;
        private System.Windows.Forms.Button cmdSspImportAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox urlTxt;
    }
}
