/*
 * Minimal read-only collection contract: a Count and an object indexer.
 */
namespace EvteRio.Windows.iGridLib
{
	internal interface IiGEnumerableCollection
	{
		int Count { get; }
		object this[int index] { get; }
	}
}
