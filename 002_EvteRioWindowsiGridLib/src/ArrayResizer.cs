using System;

namespace EvteRio.Windows.iGridLib
{
	internal static class ArrayResizer
	{
		internal static Array InsertRange(Array array, Type elementType, int index, int count, int length, bool flag)
		{
			throw new NotImplementedException();
		}
		internal static void Move(Array array, int start, int target, int count)
		{
			throw new NotImplementedException();
		}
	}
}
