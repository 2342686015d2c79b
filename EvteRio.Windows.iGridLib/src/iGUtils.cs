/*
 * An internal class that declares no fields, properties or methods.
 */
namespace EvteRio.Windows.iGridLib
{
	internal class iGUtils
	{
	}
}
