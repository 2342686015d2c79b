/*
 * Value type holding one header row's visibility flag and height.
 */
namespace EvteRio.Windows.iGridLib
{
	internal struct HeaderRowInfo
	{
		public bool Visible;
		public int Height;
	}
}
