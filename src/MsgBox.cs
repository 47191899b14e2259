/*
 * Shows a standard MessageBox centred over its owner window instead of at the system's default
 * position. Before the box opens, it installs a CBT hook on the current thread. The first time a
 * window activates under that hook, which is the new message box, the hook moves it to the owner's
 * centre and then removes itself. Callers use the static Show with the same arguments as
 * MessageBox.Show.
 */
using System;
using System.Windows.Forms;

namespace MaDotPaint
{
	public class MsgBox
	{
		// 親ウィンドウ
		private IWin32Window m_ownerWindow;

		// メッセージボックスの呼び出し
		// ※System.Windows.Forms.MessageBoxと同じ引数にすれば使える
		public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// A new instance per call keeps each hook handle separate, so nested or repeated boxes
			// do not share hook state.
			MsgBox msgBox = new MsgBox(owner);
			return msgBox.Show(messageBoxText, caption, button, icon);
		}

		// フック用変数
		private IntPtr m_hHook = IntPtr.Zero;

		// コンストラクタ
		private MsgBox(IWin32Window window)
		{
			m_ownerWindow = window;
		}

		// メッセージボックス処理
		private DialogResult Show(string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// 所有者のハンドルを取得
			IntPtr handle = WinAPI.GetWindowLong(m_ownerWindow.Handle, WinAPI.GWL_HWNDPARENT);

			// 現在のスレッドのIDを取得
			IntPtr threadID = WinAPI.GetCurrentThreadId();

			// スレッド固有のメッセージを取得するフックを登録
			WinAPI.HOOKPROC hookProc = new WinAPI.HOOKPROC(HookProc);
			m_hHook = WinAPI.SetWindowsHookEx(WinAPI.WH_CBT, hookProc, handle, threadID);

			// メッセージボックスを表示
			DialogResult result = MessageBox.Show(m_ownerWindow, messageBoxText, caption, button, icon);
			// The hook calls the delegate while the box is open, so it must not be collected before.
			GC.KeepAlive(hookProc);
			return result;
		}

		IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
		{
			// On activation, wParam is the message box's window handle, which is why it is
			// measured and moved here.
			if (nCode == WinAPI.HCBT_ACTIVATE)
			{
				WinAPI.RECT rcOwner, rcMsg;  // 配置する座標計算用

				// 矩形領域を取得し、サイズを取得
				WinAPI.GetWindowRect(m_ownerWindow.Handle, out rcOwner);
				WinAPI.GetWindowRect(wParam, out rcMsg);

				// 座標を決定
				int x = rcOwner.Left + (rcOwner.Right - rcOwner.Left) / 2 - (rcMsg.Right - rcMsg.Left) / 2;
				// Centres the box on the owner: an owner 800 wide at left 100 with a box 300 wide
				// gives x = 100 + 400 - 150 = 350.
				int y = rcOwner.Top + (rcOwner.Bottom - rcOwner.Top) / 2 - (rcMsg.Bottom - rcMsg.Top) / 2;

				// メッセージボックスの座標を変更
				WinAPI.SetWindowPos(wParam, 0, x, y, 0, 0, WinAPI.SWP_NOSIZE | WinAPI.SWP_NOZORDER | WinAPI.SWP_NOACTIVATE);

				IntPtr result = WinAPI.CallNextHookEx(m_hHook, nCode, wParam, lParam);
				// Unhooking after the first activation leaves later windows on this thread
				// unaffected.
				WinAPI.UnhookWindowsHookEx(m_hHook);
				m_hHook = IntPtr.Zero;

				return result;
			}

			return WinAPI.CallNextHookEx(m_hHook, nCode, wParam, lParam);
		}
	}
}
