/*
 * Signature of handlers told of removed rows by start and count.
 */
namespace EvteRio.Windows.iGridLib
{
	public delegate void iGRowsRemovedEventHandler(object sender, iGRowsRemovedEventArgs e);
}
