using System.Collections.Generic;

namespace My.Tools.MOSSSync.DTO.SharePoint
{
    /// <summary>
    /// SharePoint site object
    /// </summary>
    public class Site
    {
        #region Properties
        private string url;
        private List<List> lists;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Stays null until the site's lists are loaded.
        /// </summary>
        public List<List> Lists
        {
            get { return lists; }
            set { lists = value; }
        }
        #endregion Properties

        #region Constructors
        public Site(string url)
        {
            this.Url = url;
        }
        #endregion Constructors
    }
}
