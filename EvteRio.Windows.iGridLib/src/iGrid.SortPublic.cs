using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		/// <summary>
		/// Shows the group box above the column headers. Dragging a column header into it groups
		/// the rows by that column. Hiding it ends the grouping.
		/// </summary>
		[DefaultValue(false)]
		[Category("Appearance"), Description("Determines whether the group box is shown.")]
		public bool GroupBoxVisible
		{
			get { return hasTreeLayout; }
			set
			{
				if (hasTreeLayout == value)
					return;
				if (!value && IsGrouped())
				{
					startSorting();
					sortObject.ClearGroups();
					finishSorting(true);
				}
				hasTreeLayout = value;
				if (isVisualReady)
				{
					RecalculateLayout();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Keeps the rows sorted: an added row goes to its sorted place and a row whose sorted
		/// value changes moves there. Rows cannot be moved and group rows cannot be added in this
		/// mode, so it cannot be turned on while the rows are grouped or there are group rows.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior"), Description("Determines whether the rows stay sorted when they are added or changed.")]
		public bool StaySorted
		{
			get { return staySorted; }
			set
			{
				if (staySorted == value)
					return;
				if (value && (IsGrouped() || groupRowCount > 0))
					throw new InvalidOperationException("Cannot turn on stay sorted mode while there are group rows");
				if (value && sortObject != null && sortObject.KeyCount > 0)
				{
					startSorting();
					finishSorting(true);
				}
				staySorted = value;
			}
		}

		/// <summary>
		/// The default action of a click on a column header or group box band (ColHdrClick with
		/// DoDefault set); colIndex is the internal column index (public index + 1). A grouped
		/// column reverses its order. Otherwise the column becomes the only key after the grouped
		/// ones, or with Control held it is added as the last key; a column that is a key already
		/// reverses its order.
		/// </summary>
		internal void SortByHeaderClick(int colIndex, Keys modifierKeys)
		{
			ValidateColIndex(colIndex);
			startSorting();
			iGSortOrder order = sortObject.GetSortOrder(colIndex);
			iGSortOrder reversed = order == iGSortOrder.Ascending ? iGSortOrder.Descending : iGSortOrder.Ascending;
			bool addKey = (modifierKeys & Keys.Control) == Keys.Control;
			if (sortObject.IsGroupKey(colIndex))
				sortObject.SetSortOrderAt(sortObject.entries[colIndex].Position, reversed);
			else if (addKey && order != iGSortOrder.None)
				sortObject.SetSortKeyOrder(colIndex, reversed);
			else
			{
				if (!addKey)
					sortObject.ClearSortKeys();
				sortObject.AddSortKey(colIndex, reversed);
			}
			finishSorting(true);
		}
	}
}
