using System;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A handle to one cell of a grid. A setter can move the row in stay-sorted mode; the handle
	/// then takes the row's new index, so it keeps referring to the same cell.
	/// </summary>
	public class iGCell
	{
		internal iGrid OwnerGrid;
		internal int RowIndex;
		/// <summary>The internal column index: the public index plus one.</summary>
		internal int ColIndex;

		internal iGCell(iGrid grid, int rowIndex, int colIndex)
		{
			grid.ValidateCell(rowIndex, colIndex);
			OwnerGrid = grid;
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}

		/// <summary>The value of the cell.</summary>
		[DefaultValue(null)]
		public object Value { get { return OwnerGrid.EnsureCell(RowIndex, ColIndex).Value; } set { RowIndex = OwnerGrid.UpdateCellValue(RowIndex, ColIndex, value, true, true); } }

		/// <summary>The drop-down list item of the cell.</summary>
		[DefaultValue(null)]
		public object AuxValue { get { return OwnerGrid.EnsureCell(RowIndex, ColIndex).AuxValue; } set { RowIndex = OwnerGrid.UpdateCellAuxValue(RowIndex, ColIndex, value, true); } }

		/// <summary>The index of the image shown in the cell; -1 shows none.</summary>
		[DefaultValue(-1)]
		public int ImageIndex { get { return OwnerGrid.EnsureCell(RowIndex, ColIndex).ImageIndex; } set { RowIndex = OwnerGrid.UpdateCellImageIndex(RowIndex, ColIndex, value, true); } }

		/// <summary>The style of the cell; null uses the row and column styles.</summary>
		[DefaultValue(null)]
		public iGCellStyle Style { get { return OwnerGrid.EnsureCell(RowIndex, ColIndex).Style; } set { RowIndex = OwnerGrid.UpdateCellStyle(RowIndex, ColIndex, value, true); } }

		[Browsable(false)]
		public iGRow Row { get { return new iGRow(OwnerGrid, RowIndex); } }

		[Browsable(false)]
		public iGCol Col { get { return new iGCol(OwnerGrid, ColIndex); } }
	}
}
