/*
 * Signature of handlers told of added rows by start and count.
 */
namespace EvteRio.Windows.iGridLib
{
	public delegate void iGRowsAddedEventHandler(object sender, iGRowsAddedEventArgs e);
}
