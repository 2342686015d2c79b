/*
 * Pairs a cell navigator and an active flag, set by the constructor, with bounds and control state
 * fields it leaves at their defaults.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
class CellHitInfo
{
public iGControlState ControlState;
public iGCellNavigator Cell;
public Rectangle Bounds;
public bool IsActive; 
public CellHitInfo(iGCellNavigator cell, bool isActive)
{
	Cell = cell;
	IsActive = isActive;
}
} 
}
