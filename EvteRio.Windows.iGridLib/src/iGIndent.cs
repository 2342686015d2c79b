/*
 * Four distances from the sides of a box, where -1 marks a side as not set; equality, both
 * operators and the hash code all compare the four sides field by field.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Distances from the four sides of a box. A side of -1 is not set.
	/// </summary>
	public struct iGIndent : IEquatable<iGIndent>
	{
		/// <summary>All four sides not set.</summary>
		public static readonly iGIndent NotSet = new iGIndent(-1, -1, -1, -1);

		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public iGIndent(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public bool Equals(iGIndent other)
		{
			return Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;
		}

		public override bool Equals(object obj)
		{
			// A boxed iGIndent with equal sides is equal; null or any other type gives false.
			return obj is iGIndent && Equals((iGIndent)obj);
		}

		public override int GetHashCode()
		{
			// Folds the sides in base 31, so (1, 2, 3, 4) gives ((1*31+2)*31+3)*31+4 = 31810.
			return ((Left * 31 + Top) * 31 + Right) * 31 + Bottom;
		}

		public static bool operator ==(iGIndent a, iGIndent b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(iGIndent a, iGIndent b)
		{
			return !a.Equals(b);
		}

		public override string ToString()
		{
			return Left + "; " + Top + "; " + Right + "; " + Bottom;
		}
	}
}
