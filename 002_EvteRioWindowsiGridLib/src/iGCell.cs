using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGCell
	{
		internal iGCell(iGrid grid, int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
	}
}
