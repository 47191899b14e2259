using System.Drawing;
using Xunit;

namespace MaDotPaint.Tests
{
	public class BitmapUtilTests
	{
		// A 5x1 row: two near-white pixels, a black wall, then white again.
		static Bitmap Row()
		{
			var bmp = new Bitmap(5, 1);
			bmp.SetPixel(0, 0, Color.White);
			bmp.SetPixel(1, 0, Color.FromArgb(255, 250, 255, 255));
			bmp.SetPixel(2, 0, Color.Black);
			bmp.SetPixel(3, 0, Color.White);
			bmp.SetPixel(4, 0, Color.White);
			return bmp;
		}

		[Fact]
		public void FillStopsAtPixelsOutsideTheTolerance()
		{
			var exact = BitmapUtil.FillBitmap(Row(), 0, 0, Color.Red, 0);
			Assert.Equal(Color.Red.ToArgb(), exact.GetPixel(0, 0).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), exact.GetPixel(1, 0).ToArgb());

			var loose = BitmapUtil.FillBitmap(Row(), 0, 0, Color.Red, 5);
			Assert.Equal(Color.Red.ToArgb(), loose.GetPixel(1, 0).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), loose.GetPixel(2, 0).ToArgb());
			Assert.Equal(Color.White.ToArgb(), loose.GetPixel(3, 0).ToArgb());
		}

		[Fact]
		public void ReplaceChangesEveryMatchingPixelConnectedOrNot()
		{
			var bmp = BitmapUtil.ReplaceColor(Row(), Color.White, Color.Red, 0);
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(4, 0).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(1, 0).ToArgb());
		}
	}
}
