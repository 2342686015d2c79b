using System;

namespace EvteRio.Windows.iGridLib
{
	internal static class iGInternalInfrastructure
	{
		internal static iGCellStyle GetDefaultGroupRowStyle()
		{
			throw new NotImplementedException();
		}
		internal static class iGSerializeManager
		{
			internal static bool ShouldSerialize(object value)
			{
				throw new NotImplementedException();
			}
			internal static void Reset(object value)
			{
				throw new NotImplementedException();
			}
		}
	}
}
