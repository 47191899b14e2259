using System.Drawing;
using Xunit;

namespace MaDotPaint.Tests
{
	public class ClipboardTests
	{
		[Fact]
		public void CopiedRegionPastesBackWithItsPixelsAndTransparency()
		{
			Color back = Color.FromArgb(255, 1, 255);
			var region = new Bitmap(3, 2);
			region.SetPixel(0, 0, Color.Red);
			region.SetPixel(2, 1, Color.FromArgb(255, 0, 0, 200));

			// As MainForm's right-drag copy writes it and its Paste from Clipboard reads it.
			ClipboardBitmapUtil.SetImage(BitmapUtil.RemoveAlpha((Bitmap)region.Clone(), back));
			var stamp = BitmapUtil.AddAlpha(new Bitmap(ClipboardBitmapUtil.GetImage()), back);
			Assert.Equal(region.Size, stamp.Size);
			for (int y = 0; y < 2; y++)
				for (int x = 0; x < 3; x++)
					Assert.Equal(region.GetPixel(x, y).A, stamp.GetPixel(x, y).A);
			Assert.Equal(Color.Red.ToArgb(), stamp.GetPixel(0, 0).ToArgb());
			Assert.Equal(200, stamp.GetPixel(2, 1).B);

			// The text stamp goes on the clipboard with its alpha.
			ClipboardBitmapUtil.SetImage(region);
			Assert.Equal(0, ClipboardBitmapUtil.GetImage().GetPixel(1, 0).A);
		}
	}
}
