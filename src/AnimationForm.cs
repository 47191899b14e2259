/*
 * Previews a layered sprite sheet as an animation and cuts it into tile images. The sheet is split
 * into a grid of tiles of the size typed into the panel. A timer draws one tile per tick, scaled
 * into a back buffer that the picture box shows, going left to right and then down. Cutting saves
 * each tile of the flattened layers as a numbered PNG in a folder beside the executable, then
 * builds an animated GIF from those files using the preview interval.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Media;
using System.Windows.Forms;

namespace MaDotPaint
{
	public class AnimationForm : System.Windows.Forms.Form
	{
		MaLayerManager layerManager;

		/// <summary>
		/// Back buffer the size of the picture box; each tick redraws it and shows it, and a resize
		/// replaces it.
		/// </summary>
		Bitmap img_buff;
		/// <summary>
		/// Zero-based index of the tile the next tick draws; tile k sits at column k % columns, row
		/// k / columns.
		/// </summary>
		int animCount;
		int animWidth = 16, animHeight = 16;

		Bitmap img_ichimatsu = Properties.Resources.ichimatsu16x;

		/// <summary>
		/// Pixels left free on every side of the preview when the tile is scaled up.
		/// </summary>
		const int DRAW_MARGIN = 32;

		private System.Windows.Forms.Panel panel1;
		private MaDotPaint.InterpolatedPictureBox pictureBox;
		private System.Windows.Forms.Timer timer_anim;
		private System.Windows.Forms.Button button_cut;
		private System.Windows.Forms.Button button_set;
		private System.Windows.Forms.TextBox textBox_status;
		private System.Windows.Forms.TextBox textBox_interval;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_h;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_w;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;

		public AnimationForm(MaLayerManager m)
		{
			this.layerManager = m;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Created after InitializeComponent, because only then does the picture box exist with
			// its docked size.
			img_buff = new Bitmap(this.pictureBox.Width, this.pictureBox.Height);
		}
		private void AnimationForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stops the ticks so no frame is drawn into a form that is closing.
			timer_anim.Stop();
		}

		private void button_set_Click(object sender, System.EventArgs e)
		{
			// Restarts from the top-left tile, since the new size may give a different grid.
			animCount = 0;
			readComponentsValue();
			timer_anim.Start();
		}
		private void readComponentsValue()
		{
			int parsed;
			// Text that does not parse falls back to the default, and small values are raised to
			// the minimum: "abc" gives 16, "2" gives 4, and an interval of "5" gives 10 ms.
			animWidth = Math.Max(int.TryParse(textBox_w.Text, out parsed) ? parsed : 16, 4);
			animHeight = Math.Max(int.TryParse(textBox_h.Text, out parsed) ? parsed : 16, 4);
			timer_anim.Interval = Math.Max(int.TryParse(textBox_interval.Text, out parsed) ? parsed : 100, 10);
		}
		private void button_cut_Click(object sender, System.EventArgs e)
		{
			string tmp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cut") + Path.DirectorySeparatorChar;
			if(!Directory.Exists(tmp))
				Directory.CreateDirectory(tmp);
			readComponentsValue();
			if(MessageBox.Show(animWidth + "x" + animHeight + "pxで画像を分割して保存します。", "確認", MessageBoxButtons.OKCancel) == DialogResult.OK)
				try
				{
					List<string>pngList = new List<string>();
					Bitmap bmp = layerManager.GetLayerJoinedBitmap();
					if(bmp == null)
						return;
					// Partial tiles at the right and bottom edges are dropped: a 40x20 sheet cut
					// into 16x16 tiles gives 2 columns, 1 row and 2 files.
					int rangeX = bmp.Width/animWidth;
					int rangeY = bmp.Height/animHeight;
					int max = rangeX*rangeY;
					Bitmap unit = new Bitmap(animWidth, animHeight);
					Graphics g = Graphics.FromImage(unit);
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					g.PixelOffsetMode = PixelOffsetMode.Half;
					for(int i = 0; i < max; i++)
					{
						// DrawImage blends, so without this clear a transparent pixel in a tile
						// would keep the previous tile's pixel.
						g.Clear(Color.Transparent);
						g.DrawImage(bmp, new Rectangle(0, 0, animWidth, animHeight), new Rectangle(i%rangeX*animWidth, i/rangeX * animHeight, animWidth, animHeight), GraphicsUnit.Pixel);
						// D3 pads to three digits, as in output_007.png, so names sort in tile
						// order up to 1000 tiles.
						string fileName = tmp + "output_" + i.ToString("D3") + ".png";
						pngList.Add(fileName);
						unit.Save(fileName, ImageFormat.Png);
					}
					g.Dispose();
					unit.Dispose();
					bmp.Dispose();
					// The GIF is built from the PNG files just written, so it holds the same
					// frames in the same order.
					CreateGifAnimation(tmp, pngList);
					SystemSounds.Asterisk.Play();
					MessageBox.Show(tmp + "に保存しました。", "結果", MessageBoxButtons.OK);
				}
				catch(Exception exc)
				{
					Console.WriteLine(exc.StackTrace);
					SystemSounds.Hand.Play();
					MessageBox.Show(exc.StackTrace, "結果", MessageBoxButtons.OK);
				}
		}

		void CreateGifAnimation(string path, List<string> fileNames)
		{
			GC.Collect();
			Bitmap[] srcImages = new Bitmap[fileNames.Count];
			for(int i = 0; i < srcImages.Length; i++)
			{
				// Each PNG is reloaded and converted by BitmapUtil.GetIndexedBitmap, and the
				// loaded copy is disposed once it is converted.
				Bitmap bmptmp = new Bitmap(fileNames[i]);
				srcImages[i] = BitmapUtil.GetIndexedBitmap(bmptmp);
				bmptmp.Dispose();
			}
			// The delay argument is the interval in milliseconds divided by 10, so 150 ms gives
			// 15.
			BitmapUtil.SaveAnimatedGif(path + "output_anm.gif", srcImages, (ushort)(timer_anim.Interval/10), 0);
			foreach(Bitmap b in srcImages)
				b.Dispose();
		}
		private void AnimationForm_Shown(object sender, System.EventArgs e)
		{
			animCount = 0;
		}
		void NextAnimation()
		{
			if(layerManager == null || layerManager.Count == 0)
				return;
			// The grid comes from the size of the bottom layer alone, and every visible layer is
			// cut with the same source rectangle.
			Bitmap img_tmp = layerManager.GetLayer(0).Image;
			int rangeX = img_tmp.Width/animWidth;
			int rangeY = img_tmp.Height/animHeight;
			int max = rangeX*rangeY;
			int pwidth = pictureBox.Width-DRAW_MARGIN*2;
			int pheight = pictureBox.Height-DRAW_MARGIN*2;
			// Fits the tile inside the box minus the margins and keeps its aspect: in a 191x190
			// box a 16x16 tile gets min(127/16, 126/16) = 7.875 and is drawn 126x126.
			double scale = Math.Min((double)pwidth/animWidth, (double)pheight/animHeight);
			// If the box is smaller than the margins, the scale goes negative and the Max keeps
			// the tile at its own size.
			int w = Math.Max((int)(animWidth*scale), animWidth);
			int h = Math.Max((int)(animHeight*scale), animHeight);
			
			// The sheet is smaller than one tile, so nothing is shown; returning here also avoids
			// the modulo by zero below.
			if(rangeX == 0 || rangeY == 0)
			{
				animCount = 0;
				pictureBox.Image = null;
				return;
			}
			Graphics g = Graphics.FromImage(img_buff);

			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;

			g.Clear(Color.Transparent);

			for(int i = 0; i < layerManager.Count; i++)
			{
				MaLayer l = layerManager.GetLayer(i);
				if(!l.Visible)
					continue;

				img_tmp = l.Image;

				// The destination rectangle centres the scaled tile in the buffer, and higher
				// layer indexes are drawn over lower ones.
				g.DrawImage(img_tmp,
				                                 new Rectangle((this.img_buff.Width - w)/2, (this.img_buff.Height - h)/2, w, h),
				                                     new Rectangle(animCount%rangeX*animWidth, animCount/rangeX*animHeight, animWidth, animHeight),
				                                     GraphicsUnit.Pixel);
			}
			g.Dispose();
			
			pictureBox.Image = img_buff;
			
			animCount = (animCount+1)%max;

		}
		void timer_anim_Tick(object sender, System.EventArgs e)
		{
			NextAnimation();
			// This is shown after the advance, so it is the 1-based number of the tile the next
			// tick draws; after the last of 8 tiles it reads 1.
			textBox_status.Text = (animCount+1).ToString();
		}

		void AnimationForm_Resize(object sender, System.EventArgs e)
		{
			// The buffer is rebuilt to the new picture box size; the old bitmap is not disposed.
			// A minimized window leaves the picture box no size, so the old buffer is kept.
			if(pictureBox.Width > 0 && pictureBox.Height > 0)
				this.img_buff = new Bitmap(pictureBox.Width, pictureBox.Height);
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_cut = new System.Windows.Forms.Button();
			this.button_set = new System.Windows.Forms.Button();
			this.textBox_status = new System.Windows.Forms.TextBox();
			this.textBox_interval = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_h = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_w = new System.Windows.Forms.TextBox();
			this.timer_anim = new System.Windows.Forms.Timer(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pictureBox = new MaDotPaint.InterpolatedPictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button_cut);
			this.panel1.Controls.Add(this.button_set);
			this.panel1.Controls.Add(this.textBox_status);
			this.panel1.Controls.Add(this.textBox_interval);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.textBox_h);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox_w);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(139, 190);
			this.panel1.TabIndex = 0;
			// 
			// button_cut
			// 
			this.button_cut.Image = global::MaDotPaint.Properties.Resources.データ修復アイコン;
			this.button_cut.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_cut.Location = new System.Drawing.Point(39, 151);
			this.button_cut.Name = "button_cut";
			this.button_cut.Size = new System.Drawing.Size(92, 27);
			this.button_cut.TabIndex = 8;
			this.button_cut.Text = "　Cut Image";
			this.button_cut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_cut, "画像を指定したサイズで分割保存します。\r\nついでにGIFアニメを生成します。");
			this.button_cut.UseVisualStyleBackColor = true;
			this.button_cut.Click += new System.EventHandler(this.button_cut_Click);
			// 
			// button_set
			// 
			this.button_set.Image = global::MaDotPaint.Properties.Resources.動画の再生マークのアイコン素材;
			this.button_set.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_set.Location = new System.Drawing.Point(39, 81);
			this.button_set.Name = "button_set";
			this.button_set.Size = new System.Drawing.Size(92, 27);
			this.button_set.TabIndex = 7;
			this.button_set.Text = "　Start";
			this.button_set.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_set, "指定したサイズで画像を区切り、左上からZ字順で表示します。");
			this.button_set.UseVisualStyleBackColor = true;
			this.button_set.Click += new System.EventHandler(this.button_set_Click);
			// 
			// textBox_status
			// 
			this.textBox_status.Location = new System.Drawing.Point(14, 114);
			this.textBox_status.Multiline = true;
			this.textBox_status.Name = "textBox_status";
			this.textBox_status.ReadOnly = true;
			this.textBox_status.Size = new System.Drawing.Size(117, 22);
			this.textBox_status.TabIndex = 6;
			this.textBox_status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBox_interval
			// 
			this.textBox_interval.Location = new System.Drawing.Point(88, 56);
			this.textBox_interval.Name = "textBox_interval";
			this.textBox_interval.Size = new System.Drawing.Size(43, 19);
			this.textBox_interval.TabIndex = 5;
			this.textBox_interval.Text = "150";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "Interval (ms)";
			// 
			// textBox_h
			// 
			this.textBox_h.Location = new System.Drawing.Point(88, 31);
			this.textBox_h.Name = "textBox_h";
			this.textBox_h.Size = new System.Drawing.Size(43, 19);
			this.textBox_h.TabIndex = 3;
			this.textBox_h.Text = "16";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "Height (px)";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "Width (px)";
			// 
			// textBox_w
			// 
			this.textBox_w.Location = new System.Drawing.Point(88, 6);
			this.textBox_w.Name = "textBox_w";
			this.textBox_w.Size = new System.Drawing.Size(43, 19);
			this.textBox_w.TabIndex = 0;
			this.textBox_w.Text = "16";
			// 
			// timer_anim
			// 
			this.timer_anim.Tick += new System.EventHandler(this.timer_anim_Tick);
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pictureBox.BackgroundImage = global::MaDotPaint.Properties.Resources.ichimatsu16x;
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Location = new System.Drawing.Point(139, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(191, 190);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			// 
			// AnimationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(330, 190);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(185, 70);
			this.Name = "AnimationForm";
			this.Text = "Animation Viewer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnimationForm_FormClosing);
			this.Shown += new System.EventHandler(this.AnimationForm_Shown);
			this.Resize += new System.EventHandler(this.AnimationForm_Resize);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
