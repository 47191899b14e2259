/*
 * A zoomable, pannable canvas that draws the visible layers of a layer manager and overlays
 * editing feedback on top of them. Scale and gap tie image pixels to control pixels: SetDrawRect
 * and GetDrawRect map image to screen, and GetPoint and GetPointRound map back. Callers drive
 * three gestures, Move, Select and Resize, each as Start, Doing, End calls; the Doing calls update
 * preview state and repaint, and the End calls commit or clear it. OnPaint draws the checkerboard,
 * the layers, the guide and the grid, then at most one overlay: a resize preview, a selection, or
 * a pasted bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MaDotPaint
{
	class ControlablePictureBox : PictureBox
	{
		private MaLayerManager layerManager = new MaLayerManager();

		private SaveData saveData = new SaveData();

		/// <summary>
		/// Screen pixels per image pixel. SetScale keeps it between SCALE_MIN and SCALE_MAX; Init
		/// sets it directly.
		/// </summary>
		private float scale = 1;
		private const float SCALE_MAX = 64f;
		private const float SCALE_MIN = 0.1f;

		/// <summary>
		/// Control-space rectangle the layer images are stretched into; SetDrawRect recomputes it
		/// from scale and a pan offset.
		/// </summary>
		private Rectangle drawRect = new Rectangle(212, 64, 256, 256);
		/// <summary>
		/// Pan offset in image pixels rather than screen pixels, so it is multiplied by scale when
		/// the image is placed.
		/// </summary>
		private Point gap = new Point(0, 0);

		private Bitmap cursor = Properties.Resources.ペンキの無料アイコン1;

		private Point start = new Point(0, 0);
		public Point selectStartPt = Point.Empty;
		public Point selectEndPt = Point.Empty;
		public bool lineDraw = false;

		/// <summary>
		/// Non-empty only while a selection drag is in progress; SelectEnd resets it, which removes
		/// the yellow overlay.
		/// </summary>
		private Rectangle selectRect = Rectangle.Empty;
		private Bitmap copyBitmap = null;
		private Point copyPt = Point.Empty;

		private bool resizeOn = false;
		/// <summary>
		/// -1 when the left edge was grabbed, 1 for the right edge, 0 for neither; resizeYmode does
		/// the same for top and bottom.
		/// </summary>
		private int resizeXmode = 0;
		private int resizeYmode = 0;
		private Point resizePt = Point.Empty;
		/// <summary>
		/// Screen-space form of resizeOrgRect, which is in image pixels; both are refreshed
		/// together on every resize step.
		/// </summary>
		private Rectangle resizeDrawRect = Rectangle.Empty;
		private Rectangle resizeOrgRect = Rectangle.Empty;

		public ControlablePictureBox()
		{
		}

		public void SetLayerManager(MaLayerManager l)
		{
			layerManager = l;
			// Layer list, visibility and pixel changes all trigger a repaint, so code that edits
			// layers does not need to invalidate the canvas itself.
			layerManager.LayerListChanged += (layer) => {
				this.Invalidate();
			};
			layerManager.LayerVisibleChanged += (layer) => {
				this.Invalidate();
			};
			layerManager.LayerModified += (layer) => {
				this.Invalidate();
			};
		}

		public void Init()
		{
			gap = new Point(0, 0);
			// Integer division picks a whole-number zoom that fits about 256 screen pixels: a
			// 64x64 image gives 256/64 = 4, while a 300x200 image gives 0, which is raised to 1.
			scale = Math.Max(1, 256 / Math.Max(layerManager.Width, layerManager.Height));
			SetDrawRect(gap);
			this.Invalidate();
		}

		public void SetSaveData(SaveData s)
		{
			saveData = s;
			this.Invalidate();
		}

		public void SetScale(float s)
		{
			// After clamping, values above 3.95 snap to whole numbers and smaller ones to tenths,
			// so 5.4 becomes 5, 3.96 becomes 4 and 2.34 becomes 2.3.
			scale = Math.Max(SCALE_MIN, Math.Min(SCALE_MAX, s));
			
			// 4倍以上なら小数なし, それ未満なら小数一桁
			if (scale > 3.95f) scale = (float)Math.Round(scale, MidpointRounding.AwayFromZero);
			else scale = (float)Math.Round(scale * 10, MidpointRounding.AwayFromZero) / 10;

			SetDrawRect(gap);
			this.Invalidate();
		}

		public float GetScale()
		{
			return scale;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			var g = pe.Graphics;

			// NearestNeighbor keeps each image pixel a sharp square when it is enlarged; Half
			// pixel offset aligns those squares with drawRect.
			g.InterpolationMode = interpolation;
			g.PixelOffsetMode = PixelOffsetMode.Half;

			if (saveData.visibleCheckeredPattern) {
				// 市松模様
				for (int i = 0; i * img_ichimatsu.Height < this.Height; i++) {
					for (int j = 0; j * img_ichimatsu.Width < this.Width; j++) {
						// Tiles fill the whole control, not just the image area, so transparent
						// pixels and the surrounding space both show the pattern.
						g.DrawImage(img_ichimatsu, j * img_ichimatsu.Width, i * img_ichimatsu.Height);
					}
				}
			}

			if (layerManager.Count > 0) {
				// Layers are drawn in index order, so a higher index appears on top of a lower
				// one.
				for (int i = 0; i < layerManager.Count; i++) {
					if (layerManager.GetLayer(i).Visible) {
						g.DrawImage(layerManager.GetLayer(i).Image, drawRect);
					}
				}
			}

			// ガイド
			DrawGuide(g, Color.MediumTurquoise, drawRect, layerManager.Width, layerManager.Height, 0);
			// グリッド線
			if (saveData.visibleGridLine && scale >= 8)
				DrawGrid(g, Color.MediumTurquoise, drawRect);

			// Only one overlay is shown: a resize preview takes precedence over a selection drag,
			// which takes precedence over a pasted bitmap.
			if (resizeOn) {
				// 範囲選択
				using (var b = new SolidBrush(Color.FromArgb(80, Color.Aqua))) g.FillRectangle(b, resizeDrawRect);
				// ガイド
				DrawGuide(g, Color.LightYellow, resizeDrawRect, resizeOrgRect.Width, resizeOrgRect.Height, 1);
			}
			else if (selectRect != Rectangle.Empty) {
				// 描画中は半透明の範囲選択を重ねて表示

				// 直線
				if (lineDraw) {
					// The pen grows with the zoom and is offset by half a cell to run through
					// pixel centres; at scale 8, wd is 4, so the pen is 5 wide and is shifted 4
					// pixels into each 8-pixel cell.
					int wd = (int)(scale / 2);
					Rectangle r1 = GetDrawRect(new Rectangle(selectStartPt.X, selectStartPt.Y, 1, 1));
					Rectangle r2 = GetDrawRect(new Rectangle(selectEndPt.X, selectEndPt.Y, 1, 1));
					Pen p = new Pen(Color.FromArgb(128, Color.Yellow), 1 + wd);
					p.StartCap = LineCap.Round;
					p.EndCap = LineCap.Round;
					g.DrawLine(p, new Point(r1.X + wd, r1.Y + wd), new Point(r2.X + wd, r2.Y + wd));
					p.Dispose();
				}
				// 矩形
				else {
					Rectangle rect = GetDrawRect(selectRect);
					using (var b = new SolidBrush(Color.FromArgb(80, Color.Yellow))) g.FillRectangle(b, rect);
				}
				
			}
			else if (copyBitmap != null) {
				// The pasted bitmap is previewed at copyPt in image coordinates, with a yellow
				// tint and border marking it as not yet placed.
				var r = GetDrawRect(new Rectangle(copyPt.X, copyPt.Y, copyBitmap.Width, copyBitmap.Height));

				g.DrawImage(copyBitmap, r);

				using (var b = new SolidBrush(Color.FromArgb(64, Color.Yellow))) g.FillRectangle(b, r);
				g.DrawRectangle(Pens.LightYellow, r);

			}
		}
		
		/// <summary>
		/// Outlines rect and puts a 6-pixel square handle at each corner and at each edge midpoint,
		/// then labels the width past the top-right corner and the height past the bottom-left
		/// corner.
		/// </summary>
		private void DrawGuide(Graphics g, Color c, Rectangle rect, int w, int h, int color)
		{
			int wd = 6;
			Brush b = new SolidBrush(c);
			using (var pen = new Pen(c)) g.DrawRectangle(pen, rect);
			g.FillRectangle(b, rect.X - wd, rect.Y - wd, wd, wd);
			g.FillRectangle(b, rect.X - wd / 2 + rect.Width / 2, rect.Y - wd, wd, wd);
			g.FillRectangle(b, rect.X + rect.Width - 1, rect.Y - wd, wd, wd);
			g.FillRectangle(b, rect.X - wd, rect.Y - wd / 2 + rect.Height / 2, wd, wd);
			g.FillRectangle(b, rect.X + rect.Width - 1, rect.Y - wd / 2 + rect.Height / 2, wd, wd);
			g.FillRectangle(b, rect.X - wd, rect.Y + rect.Height, wd, wd);
			g.FillRectangle(b, rect.X - wd / 2 + rect.Width / 2, rect.Y + rect.Height, wd, wd);
			g.FillRectangle(b, rect.X + rect.Width - 1, rect.Y + rect.Height, wd, wd);
			b.Dispose();
			wd = 8;
			BitmapUtil.DrawNumber(g, rect.X + rect.Width + wd, rect.Y - 9 - wd, w.ToString(), false, color);
			BitmapUtil.DrawNumber(g, rect.X - wd, rect.Y + rect.Height + wd, h.ToString(), true, color);
		}
		
		private void DrawGrid(Graphics g, Color c, Rectangle rect)
		{
			var p = new Pen(c);
			for (int i = 0; i < layerManager.Height; i++) {
				// Each line position is computed from the full rect size, so rounding never builds
				// up: at a height of 100 for 64 rows, row 1 is at 1 and row 63 is at 98.
				int y = rect.Y + rect.Height * i / layerManager.Height;
				if (y >= 0 && y < this.Height) {
					g.DrawLine(p, rect.X, y, rect.X + rect.Width, y);
				}
			}
			for (int i = 0; i < layerManager.Width; i++) {
				int x = rect.X + rect.Width * i / layerManager.Width;
				g.DrawLine(p, x, rect.Y, x, rect.Y + rect.Height);
			}
			p.Dispose();
		}

		public Point GetPoint(int x, int y)
		{
			int w = (int)(layerManager.Width * scale);
			int h = (int)(layerManager.Height * scale);
			// This is the inverse of GetDrawRect: it removes the centring offset, divides by scale
			// and subtracts the pan.
			float tx = (x - Width / 2f + w / 2f) / scale - gap.X;
			float ty = (y - Height / 2f + h / 2f) / scale - gap.Y;

			// A cast truncates toward zero, so -0.4 would become 0 and land on the first column;
			// the floor below turns it into -1 instead.
			int rx = (int)tx;
			int ry = (int)ty;

			// 負の値なら少数を丸める数値を変更
			if (tx < 0) rx = (int)Math.Floor(tx);
			if (ty < 0) ry = (int)Math.Floor(ty);

			return new Point(rx, ry);
		}
		/// <summary>
		/// Rounds to the nearest grid line rather than the containing pixel, which lets resize
		/// handles pick the edge between two pixels.
		/// </summary>
		public Point GetPointRound(int x, int y)
		{
			int w = (int)(layerManager.Width * scale);
			int h = (int)(layerManager.Height * scale);
			float tx = (x - Width / 2f + w / 2f) / scale - gap.X;
			float ty = (y - Height / 2f + h / 2f) / scale - gap.Y;

			return new Point((int)Math.Round(tx, MidpointRounding.AwayFromZero), (int)Math.Round(ty, MidpointRounding.AwayFromZero));
		}

		public void MoveStart(int x, int y)
		{
			this.start = new Point(x, y);
		}

		public void MoveDoing(int x, int y)
		{
			// Previews the pan without storing it, so the offset is always measured from the gap
			// that was in effect at MoveStart.
			var p = new Point((int)(gap.X + (x - start.X) / scale), (int)(gap.Y + (y - start.Y) / scale));
			SetDrawRect(p);
			Invalidate();
		}

		public void MoveEnd(int x, int y)
		{
			// Commits the offset; dividing by scale and truncating means panning moves in whole
			// image pixels.
			this.gap = new Point((int)(gap.X + (x - start.X) / scale), (int)(gap.Y + (y - start.Y) / scale));
			SetDrawRect(gap);
			Invalidate();
		}

		public Point SelectStart(int x, int y)
		{
			this.selectStartPt = GetPoint(x, y);
			return this.selectStartPt;
		}

		public Rectangle SelectDoing(int x, int y, bool lineMode = false)
		{
			var ep = GetPoint(x, y);
			var rx = Math.Min(selectStartPt.X, ep.X);
			var ry = Math.Min(selectStartPt.Y, ep.Y);
			// The rectangle includes both end pixels in either drag direction; a start of (5,2)
			// and an end of (3,4) give (3,2,3,3).
			var rw = Math.Abs(ep.X - selectStartPt.X) + 1;
			var rh = Math.Abs(ep.Y - selectStartPt.Y) + 1;

			this.selectRect = new Rectangle(rx, ry, rw, rh);
			this.lineDraw = lineMode;
			this.selectEndPt = ep;

			Invalidate();
			return this.selectRect;
		}

		public Rectangle SelectEnd(int x, int y, bool lineMode = false)
		{
			var r = SelectDoing(x, y, lineMode);
			// Clears the preview but keeps selectStartPt, selectEndPt and lineDraw, so callers can
			// read the final line endpoints afterward.
			this.selectRect = Rectangle.Empty;
			this.selectEndPt = GetPoint(x, y);
			this.lineDraw = lineMode;
			Invalidate();
			return r;
		}

		public void SetCopyBitmap(Bitmap bmp, Point pt, bool force = false)
		{
			// Repaints only when the bitmap reference or its position changes; force covers a
			// bitmap whose pixels were edited in place.
			if ((this.copyBitmap != bmp || copyPt != pt) || force) Invalidate();
			this.copyBitmap = bmp;
			this.copyPt = pt;
		}

		public Rectangle ResizeStart(int x, int y)
		{
			resizeOn = true;
			resizePt = GetPointRound(x, y);

			// Each axis is checked separately, so a corner grab sets both modes, and a grab away
			// from every edge leaves the rectangle unchanged.
			if (resizePt.X <= 0) {
				resizeXmode = -1;
			}
			else if (resizePt.X >= layerManager.Width - 1) {
				resizeXmode = 1;
			}
			else {
				resizeXmode = 0;
			}

			if (resizePt.Y <= 0) {
				resizeYmode = -1;
			}
			else if (resizePt.Y >= layerManager.Height - 1) {
				resizeYmode = 1;
			}
			else {
				resizeYmode = 0;
			}

			this.Invalidate();

			resizeOrgRect = GetResizeRectangle(resizePt);
			resizeDrawRect = GetDrawRect(resizeOrgRect);

			return resizeOrgRect;
		}

		public Rectangle ResizeDoing(int x, int y)
		{
			resizePt = GetPointRound(x, y);

			this.Invalidate();

			resizeOrgRect = GetResizeRectangle(resizePt);
			resizeDrawRect = GetDrawRect(resizeOrgRect);

			return resizeOrgRect;
		}

		public Rectangle ResizeEnd(int x, int y)
		{
			resizePt = GetPointRound(x, y);

			resizeOn = false;
			this.Invalidate();

			// 値処理
			resizeOrgRect = GetResizeRectangle(resizePt);
			resizeDrawRect = GetDrawRect(resizeOrgRect);

			return resizeOrgRect;
		}

		/// <summary>
		/// The edge opposite the grabbed one stays fixed and at least one pixel always remains:
		/// with width 64, dragging the left edge to 70 gives x1 = 63 and width 1, and dragging it
		/// to -3 gives x1 = -3 and width 67. Callers set resizePt before calling.
		/// </summary>
		private Rectangle GetResizeRectangle(Point pt)
		{
			int x1 = 0;
			int x2 = layerManager.Width;
			int y1 = 0;
			int y2 = layerManager.Height;

			if (resizeXmode == -1) {
				x1 = Math.Min(resizePt.X, x2 - 1);
			}
			else if (resizeXmode == 1) {
				x2 = Math.Max(resizePt.X, x1 + 1);
			}

			if (resizeYmode == -1) {
				y1 = Math.Min(resizePt.Y, y2 - 1);
			}
			else if (resizeYmode == 1) {
				y2 = Math.Max(resizePt.Y, y1 + 1);
			}

			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}

		public void SetDrawRect()
		{
			this.SetDrawRect(gap);
		}
		public void SetDrawRect(Point gap)
		{
			int w = (int)(layerManager.Width * scale);
			int h = (int)(layerManager.Height * scale);

			// This centres the scaled image in the control and shifts it by the pan; a 64x64 image
			// at scale 4 in a 680x384 control with no pan gives (212, 64, 256, 256).
			this.drawRect = new Rectangle((int)(this.Width / 2 - w / 2 + gap.X * scale), (int)(this.Height / 2 - h / 2 + gap.Y * scale), w, h);
		}

		public Rectangle GetDrawRect(Rectangle rect)
		{
			int w = (int)(layerManager.Width * scale);
			int h = (int)(layerManager.Height * scale);

			// Uses the same centring as SetDrawRect, so an image-space rectangle lines up exactly
			// with the drawn layers.
			var rx = (int)(this.Width / 2 + (gap.X + rect.X) * scale - w / 2);
			var ry = (int)(this.Height / 2 + (gap.Y + rect.Y) * scale - h / 2);
			var rw = (int)(rect.Width * scale);
			var rh = (int)(rect.Height * scale);

			return new Rectangle(rx, ry, rw, rh);
		}

		private Bitmap img_ichimatsu = global::MaDotPaint.Properties.Resources.ichimatsu16x;

		private InterpolationMode interpolation = InterpolationMode.NearestNeighbor;

		[DefaultValue(typeof(InterpolationMode), "NearestNeighbor"),
		Description("The interpolation used to render the image.")]
		public InterpolationMode Interpolation
		{
			get
			{
				return interpolation;
			}
			set
			{
				// The value is applied to the Graphics object on every paint, so an unusable mode
				// is rejected here instead.
				if (value == InterpolationMode.Invalid)
				{
					throw new ArgumentException(@"""Invalid"" is not a valid value.");
				}
				interpolation = value;
				Invalidate();  // repaint with new interpolation
			}
		}
	}
}
