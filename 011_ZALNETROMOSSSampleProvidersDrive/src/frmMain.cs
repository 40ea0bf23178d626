/*
 * A Windows Forms driver that runs the same imports as the console path and lists their events in
 * lstOutput. The constructor subscribes the form's handlers to one Common instance, and each
 * button calls an import on it inside a try. Exceptions that escape the import are shown in a
 * message box with their whole inner-exception chain.
 */
using System;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server;
using Microsoft.Office.Server.UserProfiles;
using ZALNETRO.MOSS.CustomTasks;
using ZALNETRO.MOSS.CustomProviders;

namespace ZALNETRO.MOSS.SampleProviders.Driver
{
    public partial class frmMain : Form
    {
        private Int32 numberOfProfiles = 0;
        private Common importer = new Common();
        
        public frmMain()
        {
            InitializeComponent();
            // The handlers are attached right after InitializeComponent, so lstOutput exists
            // before any event can add to it and no import can run without subscribers.
            importer.ImportStarted += new Common.ImportStartedHandler(ImportStartedHandler);
            importer.ImportCompleted += new Common.ImportCompletedHandler(ImportCompletedHandler);
            importer.ImportError += new Common.ImportErrorHandler(ImportErrorHandler);
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            lstOutput.Items.Clear();
        }


        private void cmdAppImportDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // AppImportOneProvider reports its own failures through ImportError, so this catch
                // sees only exceptions thrown by the handlers.
                importer.AppImportOneProvider(urlTxt.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error in ImportDefault: " + Common.UnwindException(ex));
            }

        }

        private void cmdSspImportDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the first site of the web application that GetSspWebApplication picks. When
                // that method returns null, the resulting exception is caught below and shown in
                // the message box.
                importer.AppImportOneProvider(Common.GetSspWebApplication().Sites[0].Url);
            }
            catch (Exception ex)
            {

                MessageBox.Show("Unexpected error in ImportDefault: " + Common.UnwindException(ex));
            }
        }

        private void cmdAppImportAll_Click(object sender, EventArgs e)
        {
            try
            {
                importer.AppImportAllProviders();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error in ImportAll: " + Common.UnwindException(ex));
            }
        }

        /// <summary>
        /// Imports every provider of the Shared Services web application's web.config, through its
        /// first site.
        /// </summary>
        private void cmdSspImportAll_Click(object sender, EventArgs e)
        {
            try
            {
                // AppImportAllProviders opens its own SPSite from this URL; the site taken from
                // the collection is disposed once the import returns.
                using (SPSite sspSite = Common.GetSspWebApplication().Sites[0])
                    importer.AppImportAllProviders(sspSite.Url);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error in ImportAll: " + Common.UnwindException(ex));
            }

        }

        #region ---------- Profile import event handlers ----------

        private void ImportStartedHandler(object o, Common.ImportStartedArgs e)
        {
            this.lstOutput.Items.Add("Processing Application Import Provider: " + e.ProfileName);
        }

        /// <summary>
        /// Only the latest count is kept in numberOfProfiles, while each provider's count is still
        /// added to the list.
        /// </summary>
        private void ImportCompletedHandler(object o, Common.ImportCompletedArgs e)
        {
            this.numberOfProfiles = e.NumberProcessed;
            this.lstOutput.Items.Add("total records processed: " + numberOfProfiles);
        }

        private void ImportErrorHandler(object o, Common.ImportErrorArgs e)
        {
            this.lstOutput.Items.Add("An error occurred processing import provider " + e.ProfileName + ": " + e.ErrorMessage);
        }


        #endregion

        private void frmMain_Load(object sender, EventArgs e)
        {
            this.urlTxt.Text = "http://" + Environment.MachineName;
        }
    }
}
