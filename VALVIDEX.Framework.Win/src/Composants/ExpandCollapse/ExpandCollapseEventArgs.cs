using System;

namespace VALVIDEX.Framework.Win.Composants.ExpandCollapse
{
    /// <summary>
    /// Defines the <see cref="ExpandCollapseEventArgs" />
    /// </summary>
    public class ExpandCollapseEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating whether this instance is title expanded.
        /// </summary>
        /// <value><c>true</c> if this instance is title expanded; otherwise, <c>false</c>.</value>
        public bool IsExpanded { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpandCollapseEventArgs"/> class.
        /// </summary>
        /// <param name="isExpanded">if set to <c>true</c> [is title expanded].</param>
        public ExpandCollapseEventArgs(bool isExpanded)
        {
            // The value is fixed at construction and exposed read-only, so handlers see the state
            // that applied when the event was raised.
            IsExpanded = isExpanded;
        }
    }
}
