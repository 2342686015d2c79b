using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGColPattern
	{
		internal iGColPattern(iGrid grid)
		{
			throw new NotImplementedException();
		}
	}
}
