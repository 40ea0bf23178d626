using System.Collections.Generic;
using My.Tools.MOSSSync.DTO.SharePoint;

namespace My.Tools.MOSSSync.DTO.Version
{
    /// <summary>
    /// A list that differs from the same-titled list of the other site, or exists on one site only.
    /// </summary>
    public class ListDifference
    {
        #region Properties
        private List list;
        private List<ListDifferenceType> differences;
        private List<ViewDifference> views;

        public List List
        {
            get { return list; }
            set { list = value; }
        }

        public List<ListDifferenceType> Differences
        {
            get { return differences; }
            set { differences = value; }
        }

        /// <summary>
        /// Null when the list exists on one site only.
        /// </summary>
        public List<ViewDifference> Views
        {
            get { return views; }
            set { views = value; }
        }
        #endregion Properties

        #region Constructors
        public ListDifference(List list, List<ListDifferenceType> differences)
        {
            this.List = list;
            this.Differences = differences;
        }

        public ListDifference(List list, List<ListDifferenceType> differences, List<ViewDifference> views)
            : this(list, differences)
        {
            this.Views = views;
        }
        #endregion Constructors
    }
}
