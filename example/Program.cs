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
	/// A form that holds a grid.
	/// </summary>
	class ExampleForm : Form
	{
		public ExampleForm()
		{
			Text = "iGridLib example";
			Width = 640;
			Height = 480;
		}
	}
}
