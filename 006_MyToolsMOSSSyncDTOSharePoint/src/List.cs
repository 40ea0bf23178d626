/*
 * Holds the data of one SharePoint list as a plain object that callers fill either through its
 * properties or in one step through the parameterized constructor. The list's views are kept as a
 * collection of View objects beside its scalar values, and nothing in this class checks or derives
 * any value.
 */
using System.Collections.Generic;

namespace My.Tools.MOSSSync.DTO.SharePoint
{

    /// <summary>
    /// SharePoint list object
    /// </summary>
    public class List
    {
        #region Properties
        private System.Guid id;
        private System.Guid name;
        private string title;
        private string description;
        private string defaultViewUrl;
        private string imageUrl;
        /// <summary>
        /// Refers to the generic collection, since this class is non-generic; neither constructor
        /// sets it, so it stays null until a caller assigns a collection.
        /// </summary>
        private List<View> views;
        private int itemCount;
        private int serverTemplate;

        public System.Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public System.Guid Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string DefaultViewUrl
        {
            get { return defaultViewUrl; }
            set { defaultViewUrl = value; }
        }

        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        public List<View> Views
        {
            get { return views; }
            set { views = value; }
        }

        public int ItemCount
        {
            get { return itemCount; }
            set { itemCount = value; }
        }

        public int ServerTemplate
        {
            get { return serverTemplate; }
            set { serverTemplate = value; }
        }

        #endregion Properties

        #region Constructors
        
        /// <summary>
        /// Leaves both Guids at Guid.Empty, the strings null and the counts at zero, so that a
        /// caller can set each property later.
        /// </summary>
        public List() { }

        /// <summary>
        /// Copies the eight scalar values through the property setters; Views is not a parameter,
        /// so a list built here still has no view collection.
        /// </summary>
        public List(System.Guid id, System.Guid name, string title, string description, string defaultViewUrl, string imageUrl, int itemCount, int serverTemplate)
        {
            this.Id = id;
            this.Name = name;
            this.Title = title;
            this.Description = description;
            this.DefaultViewUrl = defaultViewUrl;
            this.ImageUrl = imageUrl;
            this.ItemCount = itemCount;
            this.ServerTemplate = serverTemplate;
        }
        #endregion Constructors
    }
}
