/*
 * Tests MaLayerManager's undo history, layer order, MDP saving and whole-canvas edits. Each test
 * builds a manager from a blank bitmap through WithImage and then checks pixels through GetLayer.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace MaDotPaint.Tests
{
	public class LayerManagerTests
	{
		static MaLayerManager WithImage(int w, int h)
		{
			var m = new MaLayerManager();
			m.Setup(new Bitmap(w, h));
			return m;
		}

		[Fact]
		public void UndoRestoresTheLayerBeforeTheEdit()
		{
			var m = WithImage(4, 4);
			// A snapshot is taken before the edit, so Undo restores the transparent pixel and
			// returns false once the history is empty.
			m.SaveUndo(false);
			m.GetSelectedLayer().Image.SetPixel(1, 1, Color.Red);

			Assert.Equal(1, m.HistoryDepth);
			Assert.True(m.Undo());
			Assert.Equal(0, m.GetSelectedLayer().Image.GetPixel(1, 1).ToArgb());
			Assert.Equal(0, m.HistoryDepth);
			Assert.False(m.Undo());
		}

		[Fact]
		public void UndoKeepsTheNewest32Steps()
		{
			var m = WithImage(2, 2);
			for (int i = 0; i < 40; i++)
			{
				// Snapshot i holds the red value set by edit i - 1. Only the newest 32 are kept, i
				// = 8 to 39, so the oldest one restores red 7.
				m.SaveUndo(true);
				m.GetSelectedLayer().Image.SetPixel(0, 0, Color.FromArgb(255, i, 0, 0));
			}
			int undone = 0;
			while (m.Undo())
				undone++;

			Assert.Equal(32, undone);
			// The oldest kept snapshot is the one taken before edit 8.
			Assert.Equal(7, m.GetSelectedLayer().Image.GetPixel(0, 0).R);
		}

		[Fact]
		public void UndoOfAddedLayerDropsIt()
		{
			var m = WithImage(2, 2);
			m.AddNewLayer();
			Assert.Equal(2, m.Count);
			// AddNewLayer records its own undo step, so Undo removes the layer and moves the
			// selection back to the first layer.
			m.Undo();
			Assert.Equal(1, m.Count);
			Assert.Equal(0, m.SelectedIndex);
		}

		[Fact]
		public void MdpRoundTripKeepsLayersInOrder()
		{
			var m = WithImage(3, 2);
			m.GetLayer(0).Image.SetPixel(0, 0, Color.Red);
			m.AddNewLayer();
			m.GetLayer(1).Image.SetPixel(2, 1, Color.Blue);
			string path = Path.Combine(Path.GetTempPath(), "roundtrip.mdp");
			m.SaveMDP(path);

			var loaded = new MaLayerManager();
			loaded.Load(path);

			Assert.Equal(2, loaded.Count);
			Assert.Equal(Color.Red.ToArgb(), loaded.GetLayer(0).Image.GetPixel(0, 0).ToArgb());
			// Layers are saved separately, so the first layer stays transparent where only the
			// second one was drawn.
			Assert.Equal(0, loaded.GetLayer(0).Image.GetPixel(2, 1).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), loaded.GetLayer(1).Image.GetPixel(2, 1).ToArgb());
			Assert.Equal(new Size(3, 2), loaded.GetLayer(1).Image.Size);
		}

		[Fact]
		public void ReorderCountsTheTargetSlotBeforeRemoval()
		{
			var m = WithImage(1, 1);
			m.AddNewLayer();
			m.AddNewLayer();
			var bottom = m.GetLayer(0);

			// With three layers, slot 3 is counted before the bottom layer is removed, so the
			// layer ends at index 2, on top, and stays selected.
			m.ChangeLayerOrder(bottom, 3);

			Assert.Same(bottom, m.GetLayer(2));
			Assert.Equal(2, m.SelectedIndex);
		}

		[Fact]
		public void FlipMirrorsEveryLayerAfterItWasDrawn()
		{
			var m = WithImage(3, 1);
			m.AddNewLayer();
			for (int i = 0; i < 2; i++)
			{
				m.GetLayer(i).Image.SetPixel(0, 0, Color.Red);
				// Drawing through Graphics after SetPixel makes the flip run on an image that has
				// already been drawn with GDI+.
				using (var g = Graphics.FromImage(m.GetLayer(i).Image))
					g.DrawImage(new Bitmap(1, 1), 0, 0);
			}

			// In a 3-pixel row, the flip moves x = 0 to x = 2 on every layer.
			m.Flip();

			for (int i = 0; i < 2; i++)
			{
				Assert.Equal(0, m.GetLayer(i).Image.GetPixel(0, 0).A);
				Assert.Equal(Color.Red.ToArgb(), m.GetLayer(i).Image.GetPixel(2, 0).ToArgb());
			}
		}

		[Fact]
		public void MergeDownDrawsTheSelectedLayerOntoTheOneBelow()
		{
			var m = WithImage(2, 1);
			m.GetLayer(0).Image.SetPixel(0, 0, Color.Red);
			m.AddNewLayer();
			m.GetLayer(1).Image.SetPixel(1, 0, Color.Blue);

			// Here the layer added last is the selected one, so it merges onto layer 0, and both
			// pixels survive in a single layer.
			m.JoinToUnderLayer();

			Assert.Equal(1, m.Count);
			Assert.Equal(Color.Red.ToArgb(), m.GetLayer(0).Image.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), m.GetLayer(0).Image.GetPixel(1, 0).ToArgb());
		}
	}
}
