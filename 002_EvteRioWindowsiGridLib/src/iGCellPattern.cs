using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGCellPattern
	{
		internal iGCellPattern(Cell cell)
		{
			throw new NotImplementedException();
		}
		internal Cell Cell { get; }
	}
}
