using System;

namespace EvteRio.Windows.iGridLib
{
	internal struct ViewportState
	{
		public int[] Indexes;
		public int StartRow;
		public int EndRow;
		public int RowCount;
		public int Top;
		public int Left;
		public int Right;
		public int X;
		public int Flags;
		public ViewportState(int[] indexes, int startRow, int endRow, int rowCount, int top, int left, int right, int x, int flags)
		{
			throw new NotImplementedException();
		}
	}
}
