using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The gdi32 and user32 calls of the grid and its drop-down form. On Windows they go to the
	/// system. Elsewhere (Mono) those libraries do not exist: the clip calls report "no region"
	/// (CreateRectRgn gives IntPtr.Zero, GetClipRgn 0), so the callers take their no-region path
	/// and the GDI+ clip alone limits the painting; the window calls do the managed equivalent,
	/// or nothing where there is none.
	/// </summary>
	internal static class NativeGdi
	{
		private const int SPI_GETCOMBOBOXANIMATION = 0x1004;
		private const int SPI_GETMENUFADE = 0x1012;
		private const int SPI_GETDROPSHADOW = 0x1024;
		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;

		private static readonly bool isWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		internal static IntPtr CreateRectRgn(int left, int top, int right, int bottom)
		{
			if (isWindows)
				return Win32.CreateRectRgn(left, top, right, bottom);
			return IntPtr.Zero;
		}

		/// <summary>
		/// 1 when the device context has a clip region (copied into hrgn), 0 when it has none.
		/// </summary>
		internal static int GetClipRgn(IntPtr hdc, IntPtr hrgn)
		{
			if (isWindows)
				return Win32.GetClipRgn(hdc, hrgn);
			return 0;
		}

		internal static int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom)
		{
			if (isWindows)
				return Win32.IntersectClipRect(hdc, left, top, right, bottom);
			return 0;
		}

		internal static int SelectClipRgn(IntPtr hdc, IntPtr hrgn)
		{
			if (isWindows)
				return Win32.SelectClipRgn(hdc, hrgn);
			return 0;
		}

		internal static bool DeleteObject(IntPtr hObject)
		{
			if (isWindows)
				return Win32.DeleteObject(hObject);
			return false;
		}

		/// <summary>
		/// Only the three SPI_GET flags the drop-down form asks for have a managed equivalent
		/// (SystemInformation); any other action leaves value as it is and returns false.
		/// </summary>
		internal static bool SystemParametersInfo(int action, int param, ref bool value, int winIni)
		{
			if (isWindows)
				return Win32.SystemParametersInfo(action, param, ref value, winIni);
			switch (action)
			{
				case SPI_GETCOMBOBOXANIMATION:
					value = SystemInformation.IsComboBoxAnimationEnabled;
					return true;
				case SPI_GETMENUFADE:
					value = SystemInformation.IsMenuFadeEnabled;
					return true;
				case SPI_GETDROPSHADOW:
					value = SystemInformation.IsDropShadowEnabled;
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns whether the window was visible before. The managed path hides the control for
		/// SW_HIDE and shows it otherwise; only SW_SHOWNORMAL activates a form.
		/// </summary>
		internal static bool ShowWindow(IntPtr hWnd, int cmdShow)
		{
			if (isWindows)
				return Win32.ShowWindow(hWnd, cmdShow);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			bool wasVisible = control.Visible;
			control.Visible = cmdShow != SW_HIDE;
			Form form = control as Form;
			if (cmdShow == SW_SHOWNORMAL && form != null)
				form.Activate();
			return wasVisible;
		}

		/// <summary>
		/// The managed path does not animate: the window is already shown, and false is returned.
		/// </summary>
		internal static bool AnimateWindow(IntPtr hWnd, int time, int flags)
		{
			if (isWindows)
				return Win32.AnimateWindow(hWnd, time, flags);
			return false;
		}

		/// <summary>
		/// The managed path has no way to send a window message and returns IntPtr.Zero.
		/// </summary>
		internal static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			if (isWindows)
				return Win32.SendMessage(hWnd, msg, wParam, lParam);
			return IntPtr.Zero;
		}

		/// <summary>
		/// The system entry points, called only on Windows.
		/// </summary>
		private static class Win32
		{
			[DllImport("gdi32.dll")]
			internal static extern IntPtr CreateRectRgn(int left, int top, int right, int bottom);

			[DllImport("gdi32.dll")]
			internal static extern int GetClipRgn(IntPtr hdc, IntPtr hrgn);

			[DllImport("gdi32.dll")]
			internal static extern int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom);

			[DllImport("gdi32.dll")]
			internal static extern int SelectClipRgn(IntPtr hdc, IntPtr hrgn);

			[DllImport("gdi32.dll")]
			internal static extern bool DeleteObject(IntPtr hObject);

			[DllImport("user32.dll")]
			internal static extern bool SystemParametersInfo(int action, int param, ref bool value, int winIni);

			[DllImport("user32.dll")]
			internal static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

			[DllImport("user32.dll")]
			internal static extern bool AnimateWindow(IntPtr hWnd, int time, int flags);

			[DllImport("user32.dll")]
			internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		}
	}
}
