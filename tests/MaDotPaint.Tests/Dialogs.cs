using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MaDotPaint.Tests
{
	/// <summary>
	/// Answers the modal dialogs that open on the test's thread, as a user clicking a button.
	/// </summary>
	sealed class Dialogs : IDisposable
	{
		readonly Timer timer = new Timer { Interval = 100 };
		public int Answered;

		public Dialogs(DialogResult answer)
		{
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult != answer).ToList())
				{
					Answered++;
					f.DialogResult = answer;
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}

namespace MaDotPaint.Tests
{
	/// <summary>
	/// Reaches a form's private controls and handlers, as the designer wires them.
	/// </summary>
	static class Private
	{
		const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Flags).GetValue(o);
		}

		public static void Click(object o, string handler)
		{
			o.GetType().GetMethod(handler, Flags).Invoke(o, new object[] { null, EventArgs.Empty });
		}
	}
}
