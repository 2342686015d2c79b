using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGRowCollection
	{
		internal iGRowCollection(iGrid grid)
		{
			throw new NotImplementedException();
		}
	}
}
