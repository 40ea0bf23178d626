using System;
using System.Xml;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Web;

namespace CheckAllItemsSiteDirectory
{
    public partial class CheckSites : Form
    {
        #region fields
        /// <summary>
        /// The three counters are raised by TestExistingTeamSite on the worker thread and read in
        /// ProgressChanged to build the status text; they are reset when a list is loaded and when
        /// a check starts.
        /// </summary>
        public int _NbOKSite;
        public int _NbTotalSite;
        public int _NbNONOKSite;
        #endregion // fields

        #region properties
        public DataTable _MyTable = new DataTable();
        public string _PortalURL = string.Empty;
        public string _PortalDomain = string.Empty;
        public string _PortalLogin = string.Empty;
        public string _PortalPassword = string.Empty;
        public string _PortalVersion = "2007";
        #endregion // properties

        #region constructors
        public CheckSites()
        {
            InitializeComponent();
        }
        #endregion // constructors

        #region button events
        private void ButtonGetAllLists_Click(object sender, EventArgs e)
        {
            labelAlert.Visible = false;
            dataGridViewTeamSites.Visible = false;
            buttonExportXML.Visible = false;
            buttonGetAllSites.Visible = false;
            buttonCancelCheck.Visible = false;
            buttoncheckSites.Visible = false;
            progressBarTestExistence.Visible = false;

            try
            {
                if (textBoxPortalURL.Text != "http://" && textBoxPortalURL.Text != "")
                {
                    _PortalURL = textBoxPortalURL.Text.Trim().ToLower();

                    if (_PortalURL[_PortalURL.Length - 1].ToString() == "/")
                    {
                        _PortalURL = _PortalURL.Substring(0, _PortalURL.Length - 1);
                    }

                    textBoxPortalURL.Text = _PortalURL;
                    GetAllPortalLists();
                }
                else
                {
                    labelAlert.Visible = true;
                    labelAlert.Text = "You have to give an URL for the Portal Site Directory";
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }

        }

        private void GetAllPortalLists()
        {
            _PortalLogin = textBoxPortalLogin.Text.Trim();
            _PortalPassword = textBoxPortalPassword.Text.Trim();
            _PortalDomain = textBoxPortalDomain.Text.Trim();

            comboBoxLists.Items.Clear();

            GetAllLists.SiteData MySiteData = new GetAllLists.SiteData();

            // define URL to webservice
            MySiteData.Url = _PortalURL + "/_vti_bin/SiteData.asmx";

            // Set credentials
            MySiteData.Credentials = GetMyCredential();

            // Enable some controls
            comboBoxLists.Enabled = true;
            comboBoxVersion.Enabled = true;


            GetAllLists._sList[] mySList;


            try
            {
                MySiteData.GetListCollection(out mySList);
                // The placeholder sits at index 0. Loading sites while it is selected sends it as
                // a list name, and the failure goes to ShowException.
                comboBoxLists.Items.Add("[-- Choose the list --]");

                foreach (GetAllLists._sList sList in mySList)
                {
                    comboBoxLists.Items.Add(sList.Title);
                }
                comboBoxLists.SelectedItem = "[-- Choose the list --]";
                buttonGetAllSites.Visible = true;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                mySList = null;
                MySiteData.Dispose();
                MySiteData = null;
            }
        }


        private void buttonGetAllSites_Click(object sender, EventArgs e)
        {

            GetTheListItems.Lists myLists = new GetTheListItems.Lists();
            XmlNode xNode;
            DataSet myDataSet = new DataSet();
            XmlTextReader xmlReader;
            XmlDocument myXMLDoc = new XmlDocument();
            XmlElement resultElement;
            resultElement = myXMLDoc.CreateElement("ViewFields");
           

            try
            {

                // Disabled some controls
                comboBoxVersion.Enabled = false;

                // Set Site Directory version
                _PortalVersion = comboBoxVersion.SelectedItem.ToString();
                // 2007 rows carry ows_URL and ows_Title, 2003 rows the designer's ows_SiteURL and
                // ows_siteTitle.
                if (_PortalVersion == "2007")
                {
                    dataGridViewTeamSites.Columns["TeamSiteURL"].DataPropertyName = "ows_URL";
                    dataGridViewTeamSites.Columns["TeamSiteTitle"].DataPropertyName = "ows_Title";
                }
                else
                {
                    dataGridViewTeamSites.Columns["TeamSiteURL"].DataPropertyName = "ows_SiteURL";
                    dataGridViewTeamSites.Columns["TeamSiteTitle"].DataPropertyName = "ows_siteTitle";
                }

                // define the Table where to store Datas from Lists.asmx
                _MyTable = new DataTable();

                // define the SharePoint Lists.asmx to get Items from a list
                myLists.Url = _PortalURL + "/_vti_bin/Lists.asmx";

                // set the credentials
                myLists.Credentials = GetMyCredential();

                // Attribute an XML element to the selected view
                resultElement.InnerXml = "<FieldRef Name=\"Title\" />";

                // Get the selected list
                xNode = (myLists.GetListItems(comboBoxLists.SelectedItem.ToString(), string.Empty, null, resultElement, "10000", null));

                // store whole result as XML text stream
                xmlReader = new XmlTextReader(xNode.OuterXml, XmlNodeType.Element, null);

                // store the XML text into the DataSet
                myDataSet.ReadXml(xmlReader);

                // store rows datas into our _MyTable
                _MyTable = myDataSet.Tables["row"];

                // Add a new column to the stored dates table
                _MyTable.Columns.Add(new DataColumn("ExistingSite", System.Type.GetType("System.String")));

                _NbTotalSite = _MyTable.Rows.Count;
                _NbNONOKSite = 0;
                _NbOKSite = 0;
                labelAlert.Visible = true;
                labelAlert.Text = _NbTotalSite + " Team Sites in the list";

                // Display datas into the datagridview
                dataGridViewTeamSites.Visible = true;
                dataGridViewTeamSites.DataSource = _MyTable;

                // Display the "Check each site" button
                buttoncheckSites.Visible = true;
            }

            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                myDataSet.Dispose();
                resultElement = null;
                myXMLDoc = null;
                xmlReader = null;
                myDataSet = null;
                xNode = null;
                myLists.Dispose();
                myLists = null;

            }
        }
        #endregion // button events

        #region public procedure
        /// <summary>
        /// This returns the form to its state before the lists were loaded and shows the full
        /// exception text, stack trace included.
        /// </summary>
        private void ShowException(Exception ex)
        {
            comboBoxLists.Items.Clear();
            comboBoxLists.Enabled = false;
            labelAlert.Visible = true;
            dataGridViewTeamSites.Visible = false;
            progressBarTestExistence.Visible = false;
            buttonGetAllSites.Visible = false;
            buttoncheckSites.Visible = false;
            buttonExportXML.Visible = false;
            labelAlert.Text = "Error: " + ex.ToString();
        }

        private NetworkCredential GetMyCredential()
        {
            NetworkCredential myNetCred;

            // Both login and password are needed for explicit credentials, and the domain may be
            // empty; otherwise the current Windows user's credentials are sent.
            if (_PortalLogin != "" && _PortalPassword != "")
            {
                myNetCred = new NetworkCredential(_PortalLogin,
                      _PortalPassword, _PortalDomain);
            }
            else
            {
                myNetCred = CredentialCache.DefaultNetworkCredentials;
            }

            return myNetCred;
        }

        #endregion

        #region backgroundWorker1
        private void buttoncheckSites_Click(object sender, EventArgs e)
        {
            // A check already running goes on alone.
            if (backgroundWorker1.IsBusy)
            {
                return;
            }
            _NbNONOKSite = 0;
            _NbOKSite = 0;

            // Make the countbar visible
            progressBarTestExistence.Visible = true;
            // Minimum 1 matches the lowest percent ModifyTable reports.
            progressBarTestExistence.Minimum = 1;
            progressBarTestExistence.Maximum = 100;
            progressBarTestExistence.Value = 1;
            progressBarTestExistence.Step = 1;

            backgroundWorker1.RunWorkerAsync(_MyTable.Rows.Count);

            // reload datagrid
            dataGridViewTeamSites.DataSource = _MyTable;

            // Display Cancel button
            buttonCancelCheck.Visible = true;

        }

        private string TestExistingTeamSite(string URL)
        {
            // We have to test each site exists

            string title = string.Empty;

            // set the web reference
            GetWebs.Webs myWebs = new GetWebs.Webs();

            //set the xml node to store the GetWeb request
            XmlNode xNodeOut;

            try
            {
                // Si l'adresse récupérée par le programme se termine par aspx, on ne garde que la racine du site, pas la page d'accueil
                if (URL.EndsWith(".aspx"))
                {
                    URL = URL.Substring(0, URL.LastIndexOf("/"));
                }

                // remove "/" at the end of the url
                if (URL[URL.Length - 1].ToString() == "/")
                {
                URL = URL.Substring(0, URL.Length - 1);
                }
                // define the URL to Webs.asmx
                myWebs.Url = URL + "/_vti_bin/Webs.asmx";

                // set the credentials
                myWebs.Credentials = GetMyCredential();

                // GetWeb will return the title of the Team Siter
                xNodeOut = myWebs.GetWeb(URL);

                // Store the title
                title = xNodeOut.Attributes["Title"].Value;

                // increment the Number of OK found sites
                _NbOKSite++;


            }
            catch (Exception ex)
            {
                // If an exception is catched, the team site cannot be reached
                title = "NOT OK: " + ex.Message;
                // incremente the Number of KO found sites
                _NbNONOKSite++;
            }
            finally
            {
                myWebs.Dispose();
                myWebs = null;
                xNodeOut = null;

            }

            return title;
        }

        #region DoWork
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            ModifyTable(worker, e);


        }
        #endregion // DoWork

        #region ProgressChanged
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Display % on the form
            progressBarTestExistence.Value = e.ProgressPercentage;
            labelAlert.Text = e.ProgressPercentage + " percent of the " + _NbTotalSite + " team sites: " + _NbOKSite + " OK / " + _NbNONOKSite + " NON OK";



            // Refresh the form in order to display the progression
            progressBarTestExistence.Refresh();
            dataGridViewTeamSites.Refresh();

            // Progress events come between blocking site calls, so an explicit repaint keeps the
            // bar and grid current.
            this.Refresh();
            
        }
        #endregion // ProgressChanged

        #region modifytable

        private void ModifyTable(BackgroundWorker worker, DoWorkEventArgs e)
        {
            int i = 1;
            string localTitle = string.Empty;
            int percent;
            foreach (DataRow Row in _MyTable.Rows)
            {

                // if process cancelled
                if (worker.CancellationPending)
                {
                    // Controls belong to the form's thread.
                    BeginInvoke(new MethodInvoker(delegate { buttonCancelCheck.Visible = false; }));
                    // Cancellation is checked only between rows, so a site call already running
                    // finishes first. Setting e.Cancel lets RunWorkerCompleted see the run as
                    // cancelled.
                    e.Cancel = true;
                    e.Result = 0;
                    return;
                }

                if (_PortalVersion == "2007")
                {
                    localTitle = HttpUtility.UrlDecode(Row["ows_URL"].ToString());
                    // "url, description"; a value without a description is the URL alone.
                    localTitle = localTitle.Split(',')[0].Trim();
                    localTitle = TestExistingTeamSite(localTitle);
                }
                else
                {


                    localTitle = TestExistingTeamSite(HttpUtility.UrlDecode(Row["ows_siteURL"].ToString()));
                }

                // The grid is bound to the table, so the row changes on the form's thread.
                Invoke(new MethodInvoker(delegate { Row["ExistingSite"] = localTitle; }));

                // Set a count for every item handled
                percent = (int)(((double)i / (double)(_MyTable.Rows.Count)) * 100);
                // With more than 100 rows the first steps round down to 0, for example 1 of 250
                // gives 0; the bar's Minimum is 1 and a Value below it throws, so the percent is
                // raised to 1.
                if (percent < 1)
                {
                    percent = 1;
                }

                // Increment the progression bar
                i++;

                //Report progression
                worker.ReportProgress(percent);
            }
        }
        #endregion // modifytable

        #region RunWorkerCompleted
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonCancelCheck.Visible = false;
            // A failure inside the check is shown, and its partial results are not offered.
            if (e.Error != null)
            {
                ShowException(e.Error);
            }
            else
            {
                buttonExportXML.Visible = true;
            }



        }
        #endregion // RunWorkerCompleted
        #endregion // backgroundWorker1

        #region XML export
        private void buttonExportXML_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // This writes the whole DataSet that ReadXml filled, every table it created and
                // not only the rows, including the ExistingSite values filled in so far.
                _MyTable.DataSet.WriteXml(saveFileDialog1.FileName);
                MessageBox.Show(this,"Save Completed");
            }

        }

        #endregion // XML export

        #region button cancel
        private void buttonCancelCheck_Click(object sender, EventArgs e)
        {
            backgroundWorker1.CancelAsync();
            // The site call under way still ends first; RunWorkerCompleted offers the export then.
            buttonExportXML.Visible = !backgroundWorker1.IsBusy;
        }
        #endregion // button cancel
    }
}
