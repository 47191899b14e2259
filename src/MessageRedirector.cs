/*
 * Forwards chosen window messages, mouse wheel by default, to a control under the pointer that
 * does not have focus. Each instance subclasses one control's handle and, as an application
 * message filter, catches those messages before their normal dispatch. It rewrites the target
 * handle, runs the message through the subclassed window procedure, and swallows the original. The
 * filter stays registered only while the control has a parent, and setRedirect attaches one
 * redirector to every descendant of a container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MaDotPaint
{
	class MessageRedirector : NativeWindow, IMessageFilter
	{
		private const int MSG_WHEEL_SCROLL = 0x020A;

		private Control _Control;
		private Control _PreviousParent;
		private HashSet<int> _Messages;
		private bool _IsMouseOverControl;
		
		public MessageRedirector(Control control) : this(control, MSG_WHEEL_SCROLL) { }
		public MessageRedirector(Control control, int message) : this(control, new[] { message }) { }
		public MessageRedirector(Control control, IEnumerable<int> messages)
		{
			_Control = control;
			// Reading Handle here creates the window handle if it doesn't exist yet, so the
			// control is subclassed immediately.
			AssignHandle(control.Handle);
			_Messages = new HashSet<int>(messages);
			_PreviousParent = control.Parent;
			_IsMouseOverControl = false;

			control.ParentChanged += control_ParentChanged;
			control.MouseEnter += control_MouseEnter;
			control.MouseLeave += control_MouseLeave;
			control.Leave += control_Leave;

			if (control.Parent != null) Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			// The focus test leaves the focused control to receive the message the usual way; the
			// hover flag makes sure only the control under the pointer claims it.
			if (_Messages.Contains(m.Msg) && _Control.CanFocus && !_Control.Focused && _IsMouseOverControl)
			{
				m.HWnd = _Control.Handle;
				// NativeWindow.WndProc passes the message to the control's own window procedure,
				// so the control handles it as if it had focus.
				WndProc(ref m);
				return true;
			}
			return false;
		}

		void control_ParentChanged(object sender, EventArgs e)
		{
			// This adds or removes the filter as the control gains or loses a parent, matching the
			// registration rule in the constructor.
			if (_Control.Parent == null) Application.RemoveMessageFilter(this);
			else if (_PreviousParent == null) Application.AddMessageFilter(this);
			_PreviousParent = _Control.Parent;
		}
		void control_MouseEnter(object sender, EventArgs e)
		{
			_IsMouseOverControl = true;
		}
		void control_MouseLeave(object sender, EventArgs e)
		{
			_IsMouseOverControl = false;
		}
		void control_Leave(object sender, EventArgs e)
		{
			_IsMouseOverControl = false;
		}

		public static void setRedirect(Control target, int message = MSG_WHEEL_SCROLL)
		{
			// The target itself is not included, only its nested children.
			foreach (Control c in GetAllControls(target)) new MessageRedirector(c, message);
		}

		public static Control[] GetAllControls(Control top)
		{
			var controls = new System.Collections.ArrayList();
			// Collects controls depth-first, each control followed by all of its descendants.
			foreach (Control control in top.Controls) {
				controls.Add(control);
				controls.AddRange(GetAllControls(control));
			}
			return (Control[])controls.ToArray(typeof(Control));
		}
	}
}
