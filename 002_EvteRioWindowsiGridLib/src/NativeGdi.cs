using System;

namespace EvteRio.Windows.iGridLib
{
	internal static class NativeGdi
	{
		internal static IntPtr CreateRectRgn(int left, int top, int right, int bottom)
		{
			throw new NotImplementedException();
		}
		internal static int GetClipRgn(IntPtr hdc, IntPtr hrgn)
		{
			throw new NotImplementedException();
		}
		internal static int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom)
		{
			throw new NotImplementedException();
		}
		internal static int SelectClipRgn(IntPtr hdc, IntPtr hrgn)
		{
			throw new NotImplementedException();
		}
		internal static bool DeleteObject(IntPtr hObject)
		{
			throw new NotImplementedException();
		}
		internal static bool SystemParametersInfo(int action, int param, ref bool value, int winIni)
		{
			throw new NotImplementedException();
		}
		internal static bool ShowWindow(IntPtr hWnd, int cmdShow)
		{
			throw new NotImplementedException();
		}
		internal static bool AnimateWindow(IntPtr hWnd, int time, int flags)
		{
			throw new NotImplementedException();
		}
		internal static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			throw new NotImplementedException();
		}
	}
}
