/*
 * Holds the string constants that name the groups grid members fall under in the designer, as the
 * summary says. Each value is plain display text, and the inline comments sort the constants by
 * the grid type they mainly serve.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Category names used to group iGrid members in the designer.
    /// </summary>
    internal class CategoryNames {
		// Action Category
		public const string ActionCategory = "Action";

		// iGrid Namespace Category
		public const string IGridAreasCategory = "iGrid Areas";
        public const string AppearanceCategory = "Appearance";
		public const string BehaviorCategory = "Behavior";
        /// <summary>
        /// A group of its own, separate from Appearance and Behavior, for members that belong to
        /// both.
        /// </summary>
        public const string AppearanceAndBehaviorCategory = "Appearance and Behavior";
		public const string DataCategory = "Data";
		public const string DefaultSettingsCategory = "Default Settings";
		public const string ScrollBarsCategory = "Scroll Bars";

        // CellStyle Category
        public const string CellMouseCategory = "Cell Mouse";
        /// <summary>
        /// The cell groups parallel the grid-wide Appearance ones, with a prefix so they stay
        /// apart.
        /// </summary>
        public const string CellAppearanceCategory = "Cell Appearance";
        /// <summary>
        /// Cell counterpart of the combined grid-wide group above.
        /// </summary>
        public const string CellAppearanceAndBehaviorCategory = "Cell Appearance and Behavior";

		// ColHdr Category
		public const string HeaderCategory = "Header";
		/// <summary>
		/// These four names carry no header prefix although they are filed under ColHdr.
		/// </summary>
		public const string EditingCategory = "Editing";
		public const string SortingAndGroupingCategory = "Sorting and Grouping";
		public const string LayoutCategory = "Layout";
        public const string DragDropCategory = "Drag Drop";

		// ColHdrStyle Category
        public const string MiscCategory = "Misc";
		
        // RowHdrMouse Category
        public const string RowHeaderMouseCategory = "Row Header Mouse";

        // RowHdrSizing Category
        public const string RowResizeCategory = "Row Resize";

		// RowHdrStyle Category
        public const string RowHeaderAppearanceCategory = "Row Header Appearance";
    }
}
