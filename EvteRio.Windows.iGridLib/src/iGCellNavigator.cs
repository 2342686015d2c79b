namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A cell position: row index and internal column index; -1, -1 is empty.
	/// </summary>
	internal struct iGCellNavigator
	{
		public static readonly iGCellNavigator Empty = new iGCellNavigator(-1, -1);

		public int rowIndex;
		public int colIndex;

		public iGCellNavigator(int row, int col)
		{
			rowIndex = row;
			colIndex = col;
		}

		public bool IsEmpty
		{
			get { return rowIndex < 0 || colIndex < 0; }
		}
	}
}
