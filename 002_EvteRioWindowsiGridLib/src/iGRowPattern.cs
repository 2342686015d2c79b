using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGRowPattern
	{
		internal iGRowPattern(RowInfo row)
		{
			throw new NotImplementedException();
		}
		internal RowInfo Row { get; }
		public int Height { get; set; }
	}
}
