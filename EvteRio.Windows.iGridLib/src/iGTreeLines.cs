/*
 * Forwards tree-line settings to the owning grid, so two instances made for one grid always read
 * the same values. The DefaultValue attributes are what iGSerializeManager's ShouldSerialize
 * compares against and what its Reset writes back through the setters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// How the tree lines are drawn (iGrid.TreeLines); every property is stored by the grid.
	/// </summary>
	public class iGTreeLines
	{
		/// <summary>
		/// The constructor does not check for null, so a null grid fails on the first property
		/// access.
		/// </summary>
		private iGrid grid;

		/// <summary>
		/// The constructor is internal, so only library code creates these objects.
		/// </summary>
		internal iGTreeLines(iGrid grid)
		{
			this.grid = grid;
		}
		internal static readonly Color DefaultColor = SystemColors.ControlDark;

		[DefaultValue(true)]
		[Description("Determines whether the tree lines are drawn.")]
		public bool Visible { get { return grid.TreeLinesVisible; } set { grid.TreeLinesVisible = value; } }

		[DefaultValue(true)]
		[Description("Determines whether lines are drawn between the rows of the top level.")]
		public bool ShowRootLines { get { return grid.TreeLinesShowRootLines; } set { grid.TreeLinesShowRootLines = value; } }

		/// <summary>
		/// The Color type converter turns the string into the system color ControlDark, the same
		/// value as DefaultColor; keep the two in step, or a reset and the default will disagree.
		/// </summary>
		[DefaultValue(typeof(Color), "ControlDark")]
		[Description("The color of the tree lines.")]
		public Color Color { get { return grid.TreeLineColor; } set { grid.TreeLineColor = value; } }

		[DefaultValue(DashStyle.Dot)]
		[Description("The dash style of the tree lines.")]
		public DashStyle DashStyle { get { return grid.TreeLineDashStyle; } set { grid.TreeLineDashStyle = value; } }
	}
}
