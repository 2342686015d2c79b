using System;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A handle to one column of a grid, by internal column index. Every property reads or writes
	/// the grid's column data at the time of the call.
	/// </summary>
	public class iGCol
	{
		internal iGrid OwnerGrid;
		/// <summary>The internal column index: the public index plus one.</summary>
		internal int ColIndex;

		internal iGCol(iGrid grid, int colIndex)
		{
			grid.ValidateColIndex(colIndex);
			OwnerGrid = grid;
			ColIndex = colIndex;
		}

		/// <summary>The index of the column in the grid's collection of columns.</summary>
		[Browsable(false)]
		public int Index { get { return ColIndex - 1; } }

		/// <summary>The text shown in the column header.</summary>
		[DefaultValue(null)]
		public object Text
		{
			get { return OwnerGrid.GetColumnHeader(ColIndex).Value; }
			set
			{
				HeaderItem item = OwnerGrid.GetColumnHeader(ColIndex);
				item.Value = value;
				OwnerGrid.SetColumnHeader(ColIndex, item);
			}
		}

		/// <summary>The index of the image shown in the column header; -1 shows none.</summary>
		[DefaultValue(HeaderItem.cDefaultImageIndex)]
		public int ImageIndex
		{
			get { return OwnerGrid.GetColumnHeader(ColIndex).ImageIndex; }
			set
			{
				HeaderItem item = OwnerGrid.GetColumnHeader(ColIndex);
				item.ImageIndex = value;
				OwnerGrid.SetColumnHeader(ColIndex, item);
			}
		}

		/// <summary>The width of the column; it is kept within MinWidth and MaxWidth.</summary>
		public int Width { get { return OwnerGrid.GetColumn(ColIndex).Width; } set { OwnerGrid.ResizeColumn(ColIndex, value); } }

		[DefaultValue(0)]
		public int MinWidth
		{
			get { return OwnerGrid.GetColumn(ColIndex).MinWidth; }
			set
			{
				ColumnInfo col = OwnerGrid.GetColumn(ColIndex);
				col.MinWidth = value;
				OwnerGrid.ReplaceColumn(ColIndex, col);
			}
		}

		/// <summary>The largest width; a negative value is unlimited.</summary>
		[DefaultValue(-1)]
		public int MaxWidth
		{
			get { return OwnerGrid.GetColumn(ColIndex).MaxWidth; }
			set
			{
				ColumnInfo col = OwnerGrid.GetColumn(ColIndex);
				col.MaxWidth = value;
				OwnerGrid.ReplaceColumn(ColIndex, col);
			}
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return OwnerGrid.GetColumn(ColIndex).Visible; }
			set
			{
				ColumnInfo col = OwnerGrid.GetColumn(ColIndex);
				col.Visible = value;
				OwnerGrid.ReplaceColumn(ColIndex, col);
			}
		}

		/// <summary>The string key of the column; keys are unique within the grid.</summary>
		[DefaultValue(null)]
		public string Key { get { return OwnerGrid.GetColumn(ColIndex).Key; } set { OwnerGrid.SetColumnKey(ColIndex, value, true); } }

		/// <summary>The style of the column's cells; it cannot be null.</summary>
		public iGCellStyle CellStyle { get { return OwnerGrid.GetColumn(ColIndex).CellStyle; } set { OwnerGrid.SetColumnStyle(ColIndex, value); } }

		/// <summary>The style of the column header; it cannot be null.</summary>
		public iGColHdrStyle ColHdrStyle { get { return OwnerGrid.GetColumn(ColIndex).HeaderStyle; } set { OwnerGrid.SetColumnHeaderStyle(ColIndex, value); } }
	}
}
