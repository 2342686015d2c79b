using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGColCollection
	{
		internal iGColCollection(iGrid grid)
		{
			throw new NotImplementedException();
		}
	}
}
