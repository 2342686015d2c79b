using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGCol
	{
		internal iGCol(iGrid grid, int colIndex)
		{
			throw new NotImplementedException();
		}
	}
}
