/*
 * Carries what a background custom-draw handler gets: the drawing surface, the client area and the
 * clip area.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCustomDrawBackgroundEventArgs : EventArgs
	{
		public iGCustomDrawBackgroundEventArgs(Graphics g, Rectangle clientRectangle, Rectangle clipRectangle)
		{
			Graphics = g;
			ClientRectangle = clientRectangle;
			ClipRectangle = clipRectangle;
		}
		/// <summary>
		/// The setters are private, so handlers can draw through these objects but cannot swap
		/// them.
		/// </summary>
		public Graphics Graphics { get; private set; }
		public Rectangle ClientRectangle { get; private set; }
		public Rectangle ClipRectangle { get; private set; }
	}
}
