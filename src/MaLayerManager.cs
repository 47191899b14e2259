/*
 * Keeps the ordered list of layers, drawn from index 0 upward, along with the selected index and a
 * bounded history of undo snapshots. Structural edits snapshot every layer with SaveUndo(true)
 * before changing the list and then raise LayerListChanged, while whole-image transforms raise
 * LayerModified. Files are read and written either as a single flattened image or as a .mdp zip
 * that holds one PNG per layer, named by its five-digit index and unpacked through a timestamped
 * work folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace MaDotPaint
{
	public class MaLayerManager
	{
		List<MaLayer> layerList = new List<MaLayer>();
		int current = 0;
		/// <summary>
		/// Each entry is as long as the layer list was when it was saved, with clones at the saved
		/// positions and null elsewhere; entries are pushed and popped at the front.
		/// </summary>
		Deque<List<MaLayer>> undoStack = new Deque<List<MaLayer>>();
		const int MAX_UNDO = 32;
		/// <summary>
		/// Counts saves minus undos since the last ClearUndo.
		/// </summary>
		public int HistoryDepth;

		public int SelectedIndex
		{
			// Clamps to the range 0 to Count-1: with 3 layers, 5 becomes 2 and -1 becomes 0, and
			// with no layers any value becomes 0.
			set {current = Math.Max(0, Math.Min(this.layerList.Count - 1, value));}
			get {return this.current;}
		}

		public int Width
		{
			get{
				// Returns 1 when there are no layers, so AddNewLayer on an empty manager makes a
				// 1x1 layer.
				if(layerList.Count > 0)
					return layerList[0].Width;
				return 1;
			}
		}

		public int Height
		{
			get{
				if(layerList.Count > 0)
					return layerList[0].Height;
				return 1;
			}
		}
		public int Count
		{
			get {return this.layerList.Count;}
		}
		public delegate void LayerEventHandler(MaLayer layer);

		public event LayerEventHandler LayerListChanged;
		public event LayerEventHandler LayerVisibleChanged;
		public event LayerEventHandler LayerModified;
  		public event LayerEventHandler LayerHistoryChanged;
		
		public void AddLayer(MaLayer l)
		{
			// The back-reference lets the layer's Visible setter reach this manager; no undo is
			// saved here.
			l.layerManager = this;
			layerList.Add(l);
			current = layerList.Count-1;
			if(LayerListChanged != null)
				LayerListChanged(l);
		}
		public void AddNewLayer()
		{
			SaveUndo(true);
			var l = new MaLayer(new Bitmap(Width, Height));
			AddLayer(l);
		}
		/// <summary>
		/// num is the insert position counted in the list before removal: moving A from [A,B,C,D]
		/// to 3 removes it, lowers num to 2, and gives [B,C,A,D].
		/// </summary>
		public void ChangeLayerOrder(MaLayer l, int num)
		{
			var n = this.layerList.IndexOf(l);
			if(n != -1)
			{
				SaveUndo(true);
				this.layerList.Remove(l);
				if(num > n)
					num--;
				this.layerList.Insert(num, l);
				current = layerList.IndexOf(l);
				if(LayerListChanged != null)
					LayerListChanged(l);
			}
		}
		public void RemoveLayer(int i)
		{
			// At least one layer is kept and an index out of range is ignored; afterwards the top
			// layer is selected.
			if(layerList.Count > 1 && i >= 0 && i < layerList.Count)
			{
				SaveUndo(true);
				var l = layerList[i];
				layerList.Remove(l);
				current = layerList.Count-1;
				if(LayerListChanged != null)
					LayerListChanged(l);
			}
		}
		public void RemoveLayer(MaLayer l)
		{
			if(layerList.Count > 1)
			{
				SaveUndo(true);
				layerList.Remove(l);
				current = layerList.Count-1;
				if(LayerListChanged != null)
					LayerListChanged(l);
			}
		}
		public void RemoveLayer()
		{
			RemoveLayer(current);
		}
		public void Select(MaLayer layer)
		{
			this.SelectedIndex = layerList.IndexOf(layer);
		}
		public MaLayer GetSelectedLayer()
		{
			// Returns null when the index is past the end, for example on an empty list.
			if(current < layerList.Count)
				return layerList[current];
			return null;
		}
		public MaLayer GetLayer(int i)
		{
			if(i>=0 && i < layerList.Count)
				return layerList[i];
			return null;
		}
		public void VisbleChange(MaLayer l)
		{
			if(LayerVisibleChanged != null)
				LayerVisibleChanged(l);
		}
		public void Clear()
		{
			// Bitmaps are disposed and the list is emptied, but no event is raised and no undo is
			// saved.
			foreach(var l in layerList)
				l.Dispose();
			layerList.Clear();
		}
		public bool Undo()
		{
			if(undoStack.Count > 0)
			{
				var l = undoStack.PopFront();
				// The list is trimmed or padded to the snapshot's length, then the slots the
				// snapshot holds are replaced, so null slots keep their current layer: [A', null]
				// applied to [A,B,N] gives [A',B].
				while(l.Count < layerList.Count)
					layerList.RemoveAt(layerList.Count - 1);
				while(l.Count > layerList.Count)
					layerList.Add(null);
				for(int i = 0; i < l.Count; i++)
				{
					if(l[i] != null)
						this.layerList[i] = l[i];
				}
				HistoryDepth--;
				// This covers a selection on the last layer when undo removes one layer: with 3
				// layers and current 2, going back to 2 layers leaves current at 1.
				if(current == this.Count)
					current--;
				if(LayerListChanged != null)
					LayerListChanged(null);
				if(LayerHistoryChanged != null)
					LayerHistoryChanged(null);
				l = null;
				GC.Collect();
				return true;
			}
			return false;
		}

		/// <summary>
		/// 現在の状態を遷移前の状態としてUndoStackに蓄積します
		/// </summary>
		/// <param name="all">true: すべてのLayerを保存する false: 変更されるレイヤーのみ保存する(SelectedIndex)</param>
		public void SaveUndo(bool all = false)
		{
			var layerClone = new List<MaLayer>();
			
			for(int i = 0; i < layerList.Count; i++)
			{
				// With all false, only the selected layer is cloned, which is enough to undo
				// drawing on that layer.
				if(i == this.SelectedIndex || all)
					layerClone.Add((MaLayer)layerList[i].Clone());
				else
					layerClone.Add(null);
			}
			undoStack.PushFront(layerClone);
			
			// Past 32 entries the back entries are dropped; List.Clear only empties the list and
			// does not dispose the bitmaps.
			while(undoStack.Count>MAX_UNDO)
				undoStack.PopBack().Clear();
			
			HistoryDepth++;
			if(LayerHistoryChanged != null)
			{
				LayerHistoryChanged(null);
			}
			GC.Collect();
		}
		public void ClearUndo()
		{
			undoStack = new Deque<List<MaLayer>>();
			HistoryDepth = 0;
			if(LayerHistoryChanged != null)
			{
				LayerHistoryChanged(null);
			}
		}
		public Color[] GetContainColors()
		{
			List<Color> colors = new List<Color>();
			foreach(MaLayer l in layerList)
			{
				var c = BitmapUtil.GetContainColors(l.Image);
				for(int i = 0; i < c.Length; i++)
				{
					if(!colors.Contains(c[i]))
						colors.Add(c[i]);
				}
				// A layer's colours are all added before this check, so the result can pass 256:
				// 200 colours, then 100 new ones, gives 300 and stops.
				if(colors.Count >= 256)
					break;
			}
			return colors.ToArray();
		}
		public void Resize(Rectangle rect)
		{
			foreach(MaLayer l in layerList)
			{
				Bitmap bmp = new Bitmap(rect.Width, rect.Height);
				Console.WriteLine("[New Image] w=" + bmp.Width + ", h=" +bmp.Height);
				using(Graphics g = Graphics.FromImage(bmp))
					g.DrawImage(l.Image, -rect.X, -rect.Y);
				l.Image = bmp;
			}
			if(LayerModified != null)
				LayerModified(null);
		}
		public Bitmap GetLayerJoinedBitmap()
		{
			// Sized from layer 0, whose indexer throws when the list is empty; every layer is
			// drawn regardless of Visible.
			Bitmap joinedImage = new Bitmap(layerList[0].Image.Width,layerList[0].Image.Height);

			Graphics g = Graphics.FromImage(joinedImage);
			foreach(MaLayer l in layerList)
			{
				g.DrawImage(l.Image,0,0);
			}
			g.Dispose();
			return joinedImage;
		}
		public void JoinToUnderLayer()
		{
			if(this.SelectedIndex > 0)
			{
				SaveUndo(true);
				// The selected layer is drawn onto the one just below it and then removed, after
				// which the top layer is selected.
				using(Graphics g = Graphics.FromImage(GetLayer(SelectedIndex-1).Image))
					g.DrawImage(GetSelectedLayer().Image, 0,0);
				layerList.Remove(GetSelectedLayer());
				current = layerList.Count-1;
				if(LayerListChanged != null)
					LayerListChanged(null);
			}
		}
		public void Rotate()
		{
			foreach(MaLayer l in layerList)
			{
				// Rotates each layer 90 degrees clockwise in place, which swaps the width and
				// height.
				l.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}
			if(LayerModified != null)
				LayerModified(null);
		}
		public void Flip()
		{
			foreach(MaLayer l in layerList)
			{
				// The clone is flipped instead of the old bitmap, so any other holder of the old
				// bitmap sees it unchanged.
				l.Image = (Bitmap)l.Image.Clone();
				l.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
			}
			if(LayerModified != null)
				LayerModified(null);
		}
		public void ChangeScale(int sw, int sh, bool NearestNeighbor)
		{
			foreach(MaLayer l in layerList)
			{
				Bitmap bmp = new Bitmap(sw, sh);
				Graphics g = Graphics.FromImage(bmp);
				if(NearestNeighbor)
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
				// Half offset aligns pixel centres, so a nearest-neighbour resize from 16 to 32
				// turns each pixel into an even 2x2 block.
				g.PixelOffsetMode = PixelOffsetMode.Half;
				g.DrawImage(l.Image, new Rectangle(0,0,bmp.Width, bmp.Height));
				g.Dispose();
				l.Image = bmp;
			}
			if(LayerModified != null)
				LayerModified(null);
		}
		public void DidDraw()
		{
			if(LayerModified != null)
				LayerModified(null);
		}
		private string GetTimeStamp(){
			// Accurate to the second; this names the work folder, so two saves in the same second
			// share a folder name.
			return DateTime.Now.ToString("yyyyMMddHHmmss");
		}
		public void SaveMDP(string path)
		{
			string tmpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "work", "work_" + GetTimeStamp());
			Directory.CreateDirectory(tmpPath);
			layerList.Select((v, i) => new { v, i }).ToList().ForEach(a => a.v.Image.Save(Path.Combine(tmpPath, a.i.ToString("D5") + ".png")));
			// With no base directory entry, the PNGs sit at the root of the zip, where LoadMDP
			// looks for them.
			ZipFile.CreateFromDirectory(tmpPath, tmpPath + ".zip", CompressionLevel.Fastest, false, Encoding.UTF8);
			// File.Move throws if the target exists, so any old file is deleted first.
			if(File.Exists(path))
				File.Delete(path);
			File.Move(tmpPath + ".zip", path);
			DeleteDirectory(tmpPath);
		}
		public void SavePNG(string path)
		{
			using(Bitmap joined = GetLayerJoinedBitmap())
				joined.Save(path);
		}
		public void Setup(Bitmap bmp)
		{
			layerList.Clear();
			AddLayer(new MaLayer(bmp));
		}
		public void Load(string path)
		{
			// The extension test ignores case; any other file becomes a single layer, and the undo
			// history is left as it is.
			if(path.EndsWith(".mdp", StringComparison.OrdinalIgnoreCase))
				LoadMDP(path);
			else
			{
				Bitmap bmp =  LoadBitmapWithoutLock(path);
				layerList.Clear();
				AddLayer(new MaLayer(bmp));
			}
		}
		public void LoadMDP(string path)
		{
			string tmpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "work", "work_" + GetTimeStamp()) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(tmpPath);
			
			try
			{
				List<MaLayer> layers = new List<MaLayer>();
				ZipFile.ExtractToDirectory(path, tmpPath);
				// Reading stops at the first missing index: files 00000 and 00002 load only one
				// layer.
				for(int i = 0; i < 65535; i++)
				{
					string filename = tmpPath+i.ToString("D5")+".png";
					if(!File.Exists(filename))
						break;
					MaLayer layer = new MaLayer(LoadBitmapWithoutLock(filename));
					layers.Add(layer);
				}
				// The current layers are replaced only after every PNG has loaded. If extraction
				// or decoding throws, the old layers stay and the error goes on to the caller.
				layerList.Clear();
				foreach(MaLayer l in layers)
				{
					AddLayer(l);
				}
				layers.Clear();
				// AddLayer already raised the event once per layer; this call signals that the
				// whole list is done.
				if(LayerListChanged != null)
					LayerListChanged(null);
			}
			catch(Exception e)
			{
				Console.WriteLine("[LoadMDP] exception : " + e);
				throw;
			}
			finally
			{
				// The work folder is removed whether the load succeeds or fails.
				DeleteDirectory(tmpPath);
			}
		}
		/// <summary>
		/// Decodes from a copy of the file in memory, so the file is not held open and the work
		/// folder can be deleted. GDI+ reads the stream for as long as the bitmap lives, so the
		/// copy stays open.
		/// </summary>
		Bitmap LoadBitmapWithoutLock(string path)
		{
			MemoryStream ms = new MemoryStream(File.ReadAllBytes(path));
			Bitmap bmp = (Bitmap)Bitmap.FromStream(ms);
			return bmp;
		}
		public static void DeleteDirectory(string dir)
		{
			DirectoryInfo dInfo = new DirectoryInfo(dir);
			// Read-only flags are cleared first because a recursive Delete throws on read-only
			// files.
			RemoveReadonlyAttribute(dInfo);
			dInfo.Delete(true);
		}
		public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
		{
			// ディレクトリの属性を再帰的に削除
			if((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				// Setting Normal clears every other attribute as well, not only ReadOnly.
				dirInfo.Attributes = FileAttributes.Normal;
			}
			foreach(FileInfo fi in dirInfo.GetFiles())
			{
				if((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					fi.Attributes = FileAttributes.Normal;
				}
			}
			foreach(DirectoryInfo di in dirInfo.GetDirectories())
			{
				RemoveReadonlyAttribute(di);
			}
		}
	}
}
