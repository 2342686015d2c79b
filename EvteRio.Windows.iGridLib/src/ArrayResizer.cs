using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Gap and move operations on arrays whose first elements are in use.
	/// </summary>
	internal static class ArrayResizer
	{
		/// <summary>
		/// Opens a gap of count cleared elements at index among the first length elements of array
		/// and returns the array, or a larger copy when it has no room. A larger copy is exactly as
		/// large as needed when exactSize is set; otherwise it at least doubles.
		/// </summary>
		internal static Array InsertRange(Array array, Type elementType, int index, int count, int length, bool exactSize)
		{
			Array result = array;
			if (length + count > array.Length)
			{
				int capacity = length + count;
				if (!exactSize && capacity < 2 * array.Length)
					capacity = 2 * array.Length;
				result = Array.CreateInstance(elementType, capacity);
				Array.Copy(array, 0, result, 0, index);
			}
			Array.Copy(array, index, result, index + count, length - index);
			Array.Clear(result, index, count);
			return result;
		}

		/// <summary>
		/// Moves count elements from start so that they begin at target; the elements between
		/// close up behind them.
		/// </summary>
		internal static void Move(Array array, int start, int target, int count)
		{
			if (start == target || count == 0)
				return;
			Array block = Array.CreateInstance(array.GetType().GetElementType(), count);
			Array.Copy(array, start, block, 0, count);
			if (target > start)
				Array.Copy(array, start + count, array, start, target - start);
			else
				Array.Copy(array, target, array, target + count, start - target);
			Array.Copy(block, 0, array, target, count);
		}
	}
}
