using System;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The column data new columns are made from (the grid's DefaultCol). A null CellStyle or
	/// ColHdrStyle gives each new column a style object of its own.
	/// </summary>
	public class iGColPattern
	{
		private ColumnInfo col;

		internal iGColPattern(iGrid grid)
		{
			col = iGrid.CreateDefaultColumnInfo();
			col.CellStyle = null;
			col.HeaderStyle = null;
		}

		internal ColumnInfo CreateColumnInfo()
		{
			ColumnInfo result = col;
			if (result.CellStyle == null)
				result.CellStyle = new iGCellStyle();
			if (result.HeaderStyle == null)
				result.HeaderStyle = new iGColHdrStyle();
			return result;
		}

		[DefaultValue(iGrid.cDefaultColWidth)]
		public int Width { get { return col.Width; } set { col.Width = value; } }
		[DefaultValue(0)]
		public int MinWidth { get { return col.MinWidth; } set { col.MinWidth = value; } }
		/// <summary>The largest width; a negative value is unlimited.</summary>
		[DefaultValue(-1)]
		public int MaxWidth { get { return col.MaxWidth; } set { col.MaxWidth = value; } }
		[DefaultValue(true)]
		public bool Visible { get { return col.Visible; } set { col.Visible = value; } }
		[DefaultValue(null)]
		public iGCellStyle CellStyle { get { return col.CellStyle; } set { col.CellStyle = value; } }
		[DefaultValue(null)]
		public iGColHdrStyle ColHdrStyle { get { return col.HeaderStyle; } set { col.HeaderStyle = value; } }
	}
}
