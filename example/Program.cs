using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Example
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new ExampleForm());
		}
	}

	/// <summary>
	/// A form that holds a grid filled with columns and rows.
	/// </summary>
	class ExampleForm : Form
	{
		readonly iGrid grid = new iGrid();

		public ExampleForm()
		{
			Text = "iGridLib example";
			Width = 640;
			Height = 480;

			grid.Dock = DockStyle.Fill;
			grid.BeginInit();
			grid.Cols.Add("Name");
			grid.Cols.Add("Size");
			grid.Cols.Add("Modified");
			grid.Rows.AddRange(1000);
			DateTime start = new DateTime(2026, 1, 1);
			for (int r = 0; r < grid.Rows.Count; r++)
			{
				grid.Cells[r, 0].Value = "File " + r;
				grid.Cells[r, 1].Value = r * 1024;
				grid.Cells[r, 2].Value = start.AddDays(r);
				grid.Rows[r].Key = "file" + r;
			}
			grid.EndInit();
			Controls.Add(grid);
		}
	}
}
