using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A copy of one cell's data.
	/// </summary>
	public class iGCellPattern
	{
		internal iGCellPattern(Cell cell)
		{
			Cell = cell;
		}
		internal Cell Cell { get; }
	}
}
