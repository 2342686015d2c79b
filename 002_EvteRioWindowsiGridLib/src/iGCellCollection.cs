using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGCellCollection
	{
		internal iGCellCollection(iGrid grid)
		{
			throw new NotImplementedException();
		}
	}
}
