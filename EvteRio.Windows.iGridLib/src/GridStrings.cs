/*
 * Holder of grid strings, with a single field, NoGroupsText.
 */
namespace EvteRio.Windows.iGridLib
{
	internal class GridStrings
	{
		internal string NoGroupsText;
	}
}
