/*
 * Delegate type for handlers taking a sender and HandleDestroyedEventArgs.
 */
namespace EvteRio.Windows.iGridLib
{
	internal delegate void HandleDestroyedEventHandler(object sender, HandleDestroyedEventArgs e);
}
