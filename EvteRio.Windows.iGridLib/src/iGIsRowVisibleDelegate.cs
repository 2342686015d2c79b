/*
 * Callback that takes a row index and returns a true or false answer.
 */
namespace EvteRio.Windows.iGridLib
{
	public delegate bool iGIsRowVisibleDelegate(int rowIndex);
}
