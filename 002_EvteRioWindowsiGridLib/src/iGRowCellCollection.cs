using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGRowCellCollection
	{
		internal iGRowCellCollection(iGRow row)
		{
			throw new NotImplementedException();
		}
	}
}
