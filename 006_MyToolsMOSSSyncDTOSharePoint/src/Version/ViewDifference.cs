using System.Collections.Generic;
using My.Tools.MOSSSync.DTO.SharePoint;

namespace My.Tools.MOSSSync.DTO.Version
{
    /// <summary>
    /// A view that differs from the same-named view of the other site's list, or exists in one
    /// list only.
    /// </summary>
    public class ViewDifference
    {
        #region Properties
        private View view;
        private List<ViewDifferenceType> differences;
        private View comparedView;

        public View View
        {
            get { return view; }
            set { view = value; }
        }

        public List<ViewDifferenceType> Differences
        {
            get { return differences; }
            set { differences = value; }
        }

        /// <summary>
        /// The other site's view it was compared with; null when the view exists on one site only.
        /// </summary>
        public View ComparedView
        {
            get { return comparedView; }
            set { comparedView = value; }
        }
        #endregion Properties

        #region Constructors
        public ViewDifference(View view, List<ViewDifferenceType> differences)
        {
            this.View = view;
            this.Differences = differences;
        }

        public ViewDifference(View view, List<ViewDifferenceType> differences, View comparedView)
            : this(view, differences)
        {
            this.ComparedView = comparedView;
        }
        #endregion Constructors
    }
}
