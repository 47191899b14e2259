/*
 * Declares the Win32 pieces a caller needs to move a window as it appears. The caller installs a
 * WH_CBT hook for its own thread id, waits for HCBT_ACTIVATE, reads the owner with GWL_HWNDPARENT
 * and both rectangles, moves the window with SetWindowPos, then chains with CallNextHookEx and
 * removes the hook.
 */
using System;
using System.Runtime.InteropServices;

namespace MaDotPaint
{
	/// <summary>
	/// Windows declarations used by MsgBox to centre a message box on its owner.
	/// </summary>
	public static class WinAPI
	{
		public const int GWL_HWNDPARENT = -8;
		public const int WH_CBT = 5;
		public const int HCBT_ACTIVATE = 5;
		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOZORDER = 0x0004;
		/// <summary>
		/// The three SWP flags combined change only the position and leave size, Z order and
		/// activation as they are.
		/// </summary>
		public const int SWP_NOACTIVATE = 0x0010;

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		/// <summary>
		/// The delegate passed to SetWindowsHookEx must stay referenced until UnhookWindowsHookEx,
		/// or the garbage collector can free it while Windows still calls it.
		/// </summary>
		public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GetCurrentThreadId();

		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId);

		[DllImport("user32.dll")]
		public static extern IntPtr CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool UnhookWindowsHookEx(IntPtr hHook);

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);
	}
}
