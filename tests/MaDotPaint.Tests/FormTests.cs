/*
 * Drives the application's forms directly. Private reaches their designer fields and calls their
 * handlers without real clicks, while Dialogs answers any modal windows they open. The last test
 * starts the built program under mono in a separate process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MaDotPaint.Tests
{
	public class FormTests
	{
		[Fact]
		public void ConfigOkWritesTheSettingsAndKeepsValuesThatDoNotParse()
		{
			// With no settings file, load returns defaults, which the unparsed height and the
			// untouched back colour then keep.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.xml"));
			using (var config = new Config())
			{
				Private.Field<TextBox>(config, "textBox_width").Text = "100";
				Private.Field<TextBox>(config, "textBox_height").Text = "abc";
				Private.Field<TextBox>(config, "textBox_fillCapacity").Text = "12";
				Private.Field<CheckBox>(config, "checkBox_zoom").Checked = true;
				Private.Field<ComboBox>(config, "comboBox_palette").Text = "default.pal";
				Private.Click(config, "button_ok_Click");
				Assert.Equal(DialogResult.OK, config.DialogResult);
			}

			var saved = SaveDataManager.load();
			Assert.Equal(100, saved.defaultImageSizeX);
			// 64 is the default height, kept because "abc" does not parse.
			Assert.Equal(64, saved.defaultImageSizeY);
			Assert.Equal(12, saved.fillCapacity);
			Assert.True(saved.visibleZoomTrackbar);
			Assert.Equal("default.pal", saved.defaultPalette);
			Assert.Equal(Color.FromArgb(255, 1, 255).ToArgb(), saved.defaultBackColor.ToArgb());

			// A fresh dialog reloads the file, so this shows the value was written and read back.
			using (var config = new Config())
				Assert.Equal("100", Private.Field<TextBox>(config, "textBox_width").Text);
		}

		[Fact]
		public void LayerWindowAddsUpTo32AndNeverRemovesTheLast()
		{
			var m = new MaLayerManager();
			m.Setup(new Bitmap(4, 4));
			using (var form = new LayerForm(m))
			{
				form.Show();
				// Kept to show that adding layers rebuilds the rows instead of reusing them.
				var firstRow = form.panel_itemList.Controls[0];
				for (int i = 0; i < 40; i++)
					Private.Click(form, "button_plus_Click");
				Assert.True(firstRow.IsDisposed);
				// Forty clicks stop at 32 layers; the panel holds one more control than there are
				// rows.
				Assert.Equal(32, m.Count);
				Assert.Equal(32, form.panel_itemList.Controls.Count - 1);

				for (int i = 0; i < 40; i++)
					Private.Click(form, "button_minus_Click");
				// Forty removals stop at one layer.
				Assert.Equal(1, m.Count);
			}
		}

		[Fact]
		public void CutImageWritesEachCellAndAnAnimatedGif()
		{
			string cut = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cut");
			if (Directory.Exists(cut))
				Directory.Delete(cut, true);
			var m = new MaLayerManager();
			m.Setup(new Bitmap(40, 16));
			// A red pixel at x = 17 shows up at x = 1 of the second frame, which places the second
			// cell's left edge at x = 16.
			m.GetLayer(0).Image.SetPixel(17, 0, Color.Red);

			using (var form = new AnimationForm(m))
			using (var dialogs = new Dialogs(DialogResult.OK))
			{
				Private.Click(form, "button_cut_Click");
				// Two modal dialogs open during the cut and each is answered with OK.
				Assert.Equal(2, dialogs.Answered);
			}

			var files = Array.ConvertAll(Directory.GetFiles(cut), Path.GetFileName);
			Array.Sort(files);
			Assert.Equal(new[] { "output_000.png", "output_001.png", "output_anm.gif" }, files);
			using (var frame = new Bitmap(Path.Combine(cut, "output_001.png")))
				Assert.Equal(Color.Red.ToArgb(), frame.GetPixel(1, 0).ToArgb());
			using (var gif = new Bitmap(Path.Combine(cut, "output_anm.gif")))
			{
				Assert.Equal(2, gif.GetFrameCount(FrameDimension.Time));
				gif.SelectActiveFrame(FrameDimension.Time, 1);
				Assert.Equal(Color.Red.ToArgb(), gif.GetPixel(1, 0).ToArgb());
				// Pixels left blank in the layer stay transparent in the GIF frame.
				Assert.Equal(0, gif.GetPixel(0, 0).A);
			}
		}

		[Fact]
		public void AnimationWindowKeepsRunningWithoutAView()
		{
			var m = new MaLayerManager();
			m.Setup(new Bitmap(16, 16));
			using (var form = new AnimationForm(m))
			{
				form.Show();
				// Minimized on Windows, the docked view has no size when Resize runs.
				var view = Private.Field<PictureBox>(form, "pictureBox");
				view.Dock = DockStyle.None;
				view.Size = Size.Empty;
				Private.Click(form, "AnimationForm_Resize");
			}
		}

		[Fact]
		public void PreviewPaintsPixelsSharp()
		{
			var image = new Bitmap(2, 1);
			image.SetPixel(0, 0, Color.Black);
			image.SetPixel(1, 0, Color.White);
			using (var box = new InterpolatedPictureBox { Size = new Size(40, 20), SizeMode = PictureBoxSizeMode.Zoom, Image = image })
			using (var shot = new Bitmap(40, 20))
			{
				box.DrawToBitmap(shot, new Rectangle(0, 0, 40, 20));
				// The 2x1 image is zoomed into 40x20, so the colour boundary falls at x = 20;
				// sharp scaling gives pure black at 18 and pure white at 21.
				Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(18, 10).ToArgb());
				Assert.Equal(Color.White.ToArgb(), shot.GetPixel(21, 10).ToArgb());
			}
		}

		[Fact]
		public void ProgramStartsWithALayeredFile()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			var m = new MaLayerManager();
			m.Setup(new Bitmap(8, 8));
			m.AddNewLayer();
			string path = Path.Combine(Path.GetTempPath(), "start.mdp");
			m.SaveMDP(path);

			// The program must still be running after six seconds; an early exit fails the test
			// and reports its exit code.
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "MaDotPaint.exe") + "\" \"" + path + "\"");
			info.UseShellExecute = false;
			using (var app = Process.Start(info))
			{
				bool exited = app.WaitForExit(6000);
				if (!exited)
					app.Kill();
				Assert.False(exited, "the program ended with exit code " + (exited ? app.ExitCode : 0));
			}
		}
	}
}
