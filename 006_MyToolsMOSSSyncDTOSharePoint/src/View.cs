/*
 * Holds the data of one SharePoint view: scalar values such as name, type and URL, plus several
 * parts of its definition kept as XML nodes. The Query property is the only computed member. Each
 * time it is read, it builds a new Query element from the stored GroupBy, OrderBy and Where nodes.
 * The other properties only store and return what callers give them.
 */
using System.Xml;

namespace My.Tools.MOSSSync.DTO.SharePoint
{
    /// <summary>
    /// SharePoint view object
    /// </summary>
    public class View
    {
        #region Properties
        private System.Guid name;
        private string displayName;
        private string type;
        private bool defaultView;
        private string url;
        private string imageUrl;
        /// <summary>
        /// Each XML part is stored as given, with no check of its element name or content, and it
        /// stays null unless a caller assigns it.
        /// </summary>
        private System.Xml.XmlNode groupBy;
        private System.Xml.XmlNode orderBy;
        private System.Xml.XmlNode where;
        private System.Xml.XmlNode fields;
        private System.Xml.XmlNode rowLimit;
        private System.Xml.XmlNode aggregations;
        private System.Xml.XmlNode style;
        private System.Xml.XmlNode formats;
        private System.Xml.XmlNode viewData;
        private System.Xml.XmlNode calendarViewStyles;

        public System.Guid Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool DefaultView
        {
            get { return defaultView; }
            set { defaultView = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        public System.Xml.XmlNode GroupBy
        {
            get { return groupBy; }
            set { groupBy = value; }
        }

        public System.Xml.XmlNode OrderBy
        {
            get { return orderBy; }
            set { orderBy = value; }
        }

        public System.Xml.XmlNode Where
        {
            get { return where; }
            set { where = value; }
        }

        public System.Xml.XmlNode Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public System.Xml.XmlNode RowLimit
        {
            get { return rowLimit; }
            set { rowLimit = value; }
        }

        public System.Xml.XmlNode Aggregations
        {
            get { return aggregations; }
            set { aggregations = value; }
        }

        public System.Xml.XmlNode Style
        {
            get { return style; }
            set { style = value; }
        }

        public System.Xml.XmlNode Formats
        {
            get { return formats; }
            set { formats = value; }
        }

        /// <summary>
        /// Read-only and computed, with no backing field, so it reflects the current GroupBy,
        /// OrderBy and Where values on every read.
        /// </summary>
        public System.Xml.XmlNode Query
        {
            get
            {
                // A new document on each read means the returned node is rebuilt from the stored
                // nodes' markup, so editing it does not change GroupBy, OrderBy or Where.
                XmlDocument doc = new XmlDocument();
                System.Xml.XmlNode node = doc.CreateElement("Query");

                // Each present part is appended by reading the current inner XML, adding the
                // part's outer XML and parsing the result again. The order is always GroupBy,
                // OrderBy, Where, and a null part is skipped; for example, with only GroupBy and
                // Where set, the result holds those two elements in that order.
                if (GroupBy != null)
                    node.InnerXml = node.InnerXml + GroupBy.OuterXml;

                if (OrderBy != null)
                    node.InnerXml = node.InnerXml + OrderBy.OuterXml;

                if (Where != null)
                    node.InnerXml = node.InnerXml + Where.OuterXml;

                // If all three parts are null, the result is an empty Query element rather than
                // null.
                return node;
            }
        }

        public System.Xml.XmlNode ViewData
        {
            get { return viewData; }
            set { viewData = value; }
        }

        public System.Xml.XmlNode CalendarViewStyles
        {
            get { return calendarViewStyles; }
            set { calendarViewStyles = value; }
        }

        #endregion Properties
        
        #region Constructors
        /// <summary>
        /// Sets only the six scalar values; every XML part stays null, so Query gives an empty
        /// element until parts are assigned.
        /// </summary>
        public View(System.Guid name, string displayName, string type, bool defaultView, string url, string imageUrl)
        {
            this.Name = name;
            this.DisplayName = displayName;
            this.Type = type;
            this.DefaultView = defaultView;
            this.Url = url;
            this.ImageUrl = imageUrl;
        }

        /// <summary>
        /// Leaves every value at its default, with Name at Guid.Empty and every string and XML part
        /// null.
        /// </summary>
        public View() { }
        #endregion Constructors
    }
}
