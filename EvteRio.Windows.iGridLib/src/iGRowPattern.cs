using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A copy of one row's data (iGRow.Pattern, the grid's DefaultRow); rows are added from it.
	/// </summary>
	public class iGRowPattern
	{
		private RowInfo row;

		internal iGRowPattern(RowInfo row)
		{
			this.row = row;
		}
		internal RowInfo Row { get { return row; } }
		public int Height
		{
			get { return row.Height; }
			set
			{
				iGrid.ValidateHeight(value);
				row.Height = value;
			}
		}
	}
}
