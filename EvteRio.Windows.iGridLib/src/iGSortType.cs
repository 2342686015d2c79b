/*
 * Internal sort kinds, numbered zero through six in declaration order.
 */
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal enum iGSortType
	{
		RowStyle = 0,
		AuxValue = 1,
		DropDownText = 2,
		Value = 3,
		ImageIndex = 4,
		Style = 5,
		Cell = 6
	}
}
