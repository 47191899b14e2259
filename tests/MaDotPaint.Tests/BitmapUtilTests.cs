/*
 * Tests BitmapUtil's flood fill, its colour replacement and GIFCreator's palette output. Each test
 * works on small bitmaps built in code. The fill and replace tests share the Row helper, so each
 * call starts from a fresh copy.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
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
			// With tolerance 0 the fill stops at pixel 1, whose red is 5 below white; with
			// tolerance 5 it takes pixel 1 too, and the black wall still keeps pixel 3 white.
			var exact = BitmapUtil.FillBitmap(Row(), 0, 0, Color.Red, 0);
			Assert.Equal(Color.Red.ToArgb(), exact.GetPixel(0, 0).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), exact.GetPixel(1, 0).ToArgb());

			var loose = BitmapUtil.FillBitmap(Row(), 0, 0, Color.Red, 5);
			Assert.Equal(Color.Red.ToArgb(), loose.GetPixel(1, 0).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), loose.GetPixel(2, 0).ToArgb());
			Assert.Equal(Color.White.ToArgb(), loose.GetPixel(3, 0).ToArgb());
		}

		[Fact]
		public void FillCoversALargeCanvasOnAWindowsSizedStack()
		{
			// A Windows UI thread has 1 MB of stack.
			var bmp = new Bitmap(2048, 2048);
			// A 2048 by 2048 fill covers 4,194,304 connected pixels, so this test passes only if
			// the fill's stack use does not grow with the area.
			var thread = new Thread(() => BitmapUtil.FillBitmap(bmp, 1024, 1024, Color.Red, 0), 1024 * 1024);
			thread.Start();
			thread.Join();
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(2047, 2047).ToArgb());
		}

		[Fact]
		public void ReplaceChangesEveryMatchingPixelConnectedOrNot()
		{
			// Unlike the fill, pixel 4 beyond the black wall changes too, while the near-white
			// pixel 1 stays outside tolerance 0.
			var bmp = BitmapUtil.ReplaceColor(Row(), Color.White, Color.Red, 0);
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(4, 0).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(1, 0).ToArgb());
		}

		// Saves through GIFCreator and checks that no opaque pixel got index 0, the transparent slot.
		static void AssertOpaquePixelsKeepAColour(Bitmap bmp, uint nColors)
		{
			// A fixed temp file name, overwritten by each call.
			string path = Path.Combine(Path.GetTempPath(), "colours.gif");
			GIFCreator.SaveGIFWithNewColorTable(bmp, path, nColors);
			using (var gif = new Bitmap(path))
			{
				// Locking as 8bpp indexed exposes the raw palette index of each pixel.
				var data = gif.LockBits(new Rectangle(0, 0, gif.Width, gif.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
				var row = new byte[data.Stride];
				for (int y = 0; y < gif.Height; y++)
				{
					// Each row is copied on its own because Stride can include padding past the
					// last pixel.
					System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
					for (int x = 0; x < gif.Width; x++)
						Assert.True(row[x] != 0, "pixel " + x + "," + y + " became transparent");
				}
				gif.UnlockBits(data);
			}
		}

		[Fact]
		public void ColourTableGifKeepsEveryOpaquePixel()
		{
			// 4096 colour groups, more than the palette holds.
			var groups = new Bitmap(64, 64);
			for (int i = 0; i < 4096; i++)
				groups.SetPixel(i % 64, i / 64, Color.FromArgb(i % 16 * 16, i / 16 % 16 * 16, i / 256 * 16));
			AssertOpaquePixelsKeepAColour(groups, 256);

			// The same check with a 16-colour table forces many colours into each entry.
			AssertOpaquePixelsKeepAColour(groups, 16);
		}
	}
}
