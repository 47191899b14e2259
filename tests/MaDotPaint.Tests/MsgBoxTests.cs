/*
 * Shows a real message box over a visible owner while Dialogs answers Cancel. It checks that
 * MsgBox.Show returns that answer and that exactly one modal window opened.
 */
using System.Windows.Forms;
using Xunit;

namespace MaDotPaint.Tests
{
	public class MsgBoxTests
	{
		[Fact]
		public void ShowAsksAndReturnsTheAnswer()
		{
			using (var owner = new Form())
			using (var dialogs = new Dialogs(DialogResult.Cancel))
			{
				owner.Show();
				var result = MsgBox.Show(owner, "discard?", "confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				Assert.Equal(DialogResult.Cancel, result);
				Assert.Equal(1, dialogs.Answered);
			}
		}
	}
}
