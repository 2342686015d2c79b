/*
 * Four cell kinds, Active, Disabled, Frozen and Hidden, numbered 0 to 3.
 */
namespace EvteRio.Windows.iGridLib
{
	internal enum CellKind
	{
		Active = 0,
		Disabled = 1,
		Frozen = 2,
		Hidden = 3
	}
}
