/*
 * Static helpers for editing 32bpp ARGB bitmaps and for writing an animated GIF. Most pixel
 * routines lock the whole bitmap, copy it into a managed byte array whose pixels run B, G, R, A,
 * work on the array, copy it back, unlock it, and log the elapsed time to the console. Colour
 * tolerance is the sum of the four absolute channel differences, compared with a capacity value.
 * GetIndexedBitmap builds an 8-bit palette image that keeps index 0 for any pixel that is not
 * fully opaque. SaveAnimatedGif saves each frame as a GIF in memory and splices the blocks into
 * one file, adding a loop extension and a per-frame delay.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.IO;
using System.Diagnostics;

using MaDotPaint.Properties;


namespace MaDotPaint
{
	class BitmapUtil
	{
		/// <summary>
		/// Two digit strips, chosen by DrawNumber's color argument; digit n sits in a 6x9 cell at x
		/// = 6*n.
		/// </summary>
		static Bitmap[] img_nums = new Bitmap[]{ Resources.num, Resources.num2 };
		
		/// <summary>
		/// Paints the connected area around (x, y) whose colour lies within capacity of the seed
		/// pixel's original colour, changing the bitmap in place. x and y must lie inside the
		/// bitmap; they are not checked.
		/// </summary>
		public static Bitmap FillBitmap(Bitmap bitmap, int x, int y, Color newc, int capacity)
		{
			if(bitmap == null) return null;
			
			var sw = new Stopwatch();
			sw.Start();
			
			var bmpData = bitmap.LockBits(
				new Rectangle(0, 0,bitmap.Width, bitmap.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb
			);
			
			
			// At 32bpp each row is exactly Width*4 bytes, so the locked rows form one contiguous
			// block of this size.
			var buf = new byte[bitmap.Width*bitmap.Height*4];
			// One byte per pixel, set to nonzero once that pixel has been used as a scan centre.
			var doneList = new byte[bitmap.Width*bitmap.Height];
			
			Marshal.Copy(bmpData.Scan0, buf, 0, buf.Length);
			
			// This is the byte offset of (x, y); for example, width 10 and (3, 2) give 80 + 12 =
			// 92.
			int pos_x = (bitmap.Width*y*4) + (x*4);
			// The seed colour is read before it is painted, and every later comparison uses it
			// rather than a neighbour's colour.
			Color oldc = Color.FromArgb(buf[pos_x+3], buf[pos_x+2], buf[pos_x+1], buf[pos_x]);
			
			
			buf[pos_x] = newc.B;
			buf[pos_x+1] = newc.G;
			buf[pos_x+2] = newc.R;
			buf[pos_x+3] = newc.A;
			
			// The painted pixels are queued and scanned here one by one, not by recursion, so a
			// large area cannot run out of stack.
			var queue = new Queue<Point>();
			queue.Enqueue(new Point(x, y));
			while(0 < queue.Count){
				Point p = queue.Dequeue();
				// A pixel can be queued many times, but doneList lets only its first dequeue scan,
				// so the loop ends once every reachable centre is done.
				next(buf, doneList, queue, bitmap.Width, bitmap.Height, p.X, p.Y, oldc, newc, capacity);
			}
			
			// The edits must be copied back before UnlockBits, or they are lost.
			Marshal.Copy(buf, 0, bmpData.Scan0, buf.Length);
			bitmap.UnlockBits(bmpData);
			
			sw.Stop();
			Console.WriteLine("[FillBtimap] time = " + sw.ElapsedMilliseconds + "ms");
			
			return bitmap;
		}
		/// <summary>
		/// Each call scans the whole row and column through (x, y) until the first pixel out of
		/// tolerance, and queues every pixel it painted to be scanned from in turn. doneList marks
		/// the centres already scanned so that each centre is handled only once.
		/// </summary>
		static void next(byte[] buf, byte[] doneList, Queue<Point> queue, int width, int height, int x, int y, Color oldc, Color newc, int capacity)
		{
			int xy = y*width + x;
			
			//終わってたらすてる
			if(doneList[xy] != 0) return;
			// Painted pixels are still compared with oldc, so a newc within capacity of oldc lets
			// scans walk over painted pixels; only this mark stops endless rescans.
			doneList[xy] = 1;
			
			//left
			int i;
			for(i=x-1; 0<=i; i--){
				int pos_x = (y*width + i)*4;
				// For example, oldc (255,10,20,30) against a pixel (255,12,20,25) gives 0+2+0+5 =
				// 7. A capacity of 7 paints it, and 6 stops the scan.
				int dist = Math.Abs(oldc.A - buf[pos_x+3])
					+ Math.Abs(oldc.R - buf[pos_x+2])
					+ Math.Abs(oldc.G - buf[pos_x+1])
					+ Math.Abs(oldc.B - buf[pos_x+0]);
				
				// The scan stops at the first pixel out of tolerance, so a fill never jumps across
				// a boundary on the same line.
				if(capacity < dist) break;
				
				buf[pos_x] = newc.B;
				buf[pos_x+1] = newc.G;
				buf[pos_x+2] = newc.R;
				buf[pos_x+3] = newc.A;
				
				queue.Enqueue(new Point(i, y));
			}
			//right
			for(i=x+1; i<width; i++){
				int pos_x = (y*width + i)*4;
				int dist = Math.Abs(oldc.A - buf[pos_x+3])
					+ Math.Abs(oldc.R - buf[pos_x+2])
					+ Math.Abs(oldc.G - buf[pos_x+1])
					+ Math.Abs(oldc.B - buf[pos_x+0]);
				
				if(capacity < dist) break;
				
				buf[pos_x] = newc.B;
				buf[pos_x+1] = newc.G;
				buf[pos_x+2] = newc.R;
				buf[pos_x+3] = newc.A;
				
				queue.Enqueue(new Point(i, y));
			}
			//up
			for(i=y-1; 0<=i; i--){
				// Vertical scans keep column x and step through rows i.
				int pos_x = (i*width + x)*4;
				int dist = Math.Abs(oldc.A - buf[pos_x+3])
					+ Math.Abs(oldc.R - buf[pos_x+2])
					+ Math.Abs(oldc.G - buf[pos_x+1])
					+ Math.Abs(oldc.B - buf[pos_x+0]);
				
				if(capacity < dist) break;
				
				buf[pos_x] = newc.B;
				buf[pos_x+1] = newc.G;
				buf[pos_x+2] = newc.R;
				buf[pos_x+3] = newc.A;
				
				queue.Enqueue(new Point(x, i));
			}
			//down
			for(i=y+1; i<height; i++){
				int pos_x = (i*width + x)*4;
				int dist = Math.Abs(oldc.A - buf[pos_x+3])
					+ Math.Abs(oldc.R - buf[pos_x+2])
					+ Math.Abs(oldc.G - buf[pos_x+1])
					+ Math.Abs(oldc.B - buf[pos_x+0]);
				
				if(capacity < dist) break;
				
				buf[pos_x] = newc.B;
				buf[pos_x+1] = newc.G;
				buf[pos_x+2] = newc.R;
				buf[pos_x+3] = newc.A;
				
				queue.Enqueue(new Point(x, i));
			}
			
			
		}
		
		
		/// <summary>
		/// Draws the digits of st from a strip image. Other characters draw nothing but still take
		/// a 6-pixel slot. When right is true, the text shifts left by Length*6 so that it ends at
		/// posx: "42" at posx 100 draws at 88 and 94.
		/// </summary>
		public static void DrawNumber(Graphics g, int posx, int posy, string st, bool right, int color=0)
		{
			int sigma = 0;
			if(right){
				sigma = st.Length*6;
			}
			for(int i = 0; i < st.Length; i++){
				if(Char.IsNumber(st[i])){
					int n = int.Parse(st[i].ToString());
					var dst = new Rectangle(posx + i*6 - sigma, posy, 6, 9);
					var src = new Rectangle(6*n, 0, 6, 9);
					g.DrawImage( img_nums[color], dst, src, GraphicsUnit.Pixel);
				}
			}
		}
		
		
		/// <summary>
		/// Replaces every pixel whose alpha is below 255, including partly transparent ones, with
		/// col; opaque pixels are left as they are.
		/// </summary>
		public static Bitmap RemoveAlpha(Bitmap bitmap, Color col)
		{
			if(bitmap == null) return null;
			
			var sw = new Stopwatch();
			sw.Start();
			
			var bmpData = bitmap.LockBits(
				new Rectangle(0, 0,bitmap.Width, bitmap.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb
			);
			
			
			var buf = new byte[bitmap.Width*bitmap.Height*4];
			Marshal.Copy(bmpData.Scan0, buf, 0, buf.Length);
			
			for(int i=0; i<buf.Length; i+=4){
				if(buf[i+3] != 255){
					buf[i] = col.B;
					buf[i+1] = col.G;
					buf[i+2] = col.R;
					buf[i+3] = col.A;
				}
			}
			
			Marshal.Copy(buf, 0, bmpData.Scan0, buf.Length);
			bitmap.UnlockBits(bmpData);
			
			sw.Stop();
			Console.WriteLine("[RemoveAlpha] time = " + sw.ElapsedMilliseconds + "ms");
			
			return bitmap;
		}
		/// <summary>
		/// Sets alpha to 0 on every pixel whose RGB equals col, keeping its colour channels; col.A
		/// is ignored.
		/// </summary>
		public static Bitmap AddAlpha(Bitmap bitmap, Color col)
		{
			if(bitmap == null) return null;
			
			var sw = new Stopwatch();
			sw.Start();
			
			var bmpData = bitmap.LockBits(
				new Rectangle(0, 0,bitmap.Width, bitmap.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb
			);
			
			
			var buf = new byte[bitmap.Width*bitmap.Height*4];
			Marshal.Copy(bmpData.Scan0, buf, 0, buf.Length);
			
			for(int i=0; i<buf.Length; i+=4){
				if(buf[i] == col.B
					&& buf[i+1] == col.G
					&& buf[i+2] == col.R
				){
					buf[i+3] = 0;
				}
			}
			
			Marshal.Copy(buf, 0, bmpData.Scan0, buf.Length);
			bitmap.UnlockBits(bmpData);
			
			sw.Stop();
			Console.WriteLine("[AddAlpha] time = " + sw.ElapsedMilliseconds + "ms");
			
			return bitmap;
		}
		/// <summary>
		/// Collects the distinct fully opaque colours in row-major order and stops at 256.
		/// Non-opaque pixels are skipped, and each lookup scans the list.
		/// </summary>
		public static Color[] GetContainColors(Bitmap bitmap)
		{
			if(bitmap == null) return null;
			
			var sw = new Stopwatch();
			sw.Start();
			
			var bmpData = bitmap.LockBits(
				new Rectangle(0, 0,bitmap.Width, bitmap.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb
			);
			
			
			var buf = new byte[bitmap.Width*bitmap.Height*4];
			Marshal.Copy(bmpData.Scan0, buf, 0, buf.Length);
			
			var colors = new List<Color>();
			
			for(int i=0; i<buf.Length; i+=4){
				if(buf[i+3] == 255){
					Color c = Color.FromArgb(255, buf[i+2], buf[i+1], buf[i]);
					if(!colors.Contains(c)){
						colors.Add(c);
						if(colors.Count == 256){
							break;
						}
					}
				}
			}
			
			Marshal.Copy(buf, 0, bmpData.Scan0, buf.Length);
			bitmap.UnlockBits(bmpData);
			
			sw.Stop();
			Console.WriteLine("[GetContainColors] time = " + sw.ElapsedMilliseconds + "ms");
			
			return colors.ToArray();
		}
		
		
		/// <summary>
		/// Replaces every pixel within capacity of cold across the whole image, connected or not.
		/// Capacity 0 means an exact match, and 1020 matches everything.
		/// </summary>
		public static Bitmap ReplaceColor(Bitmap bitmap, Color cold, Color cnew, int capacity)
		{
			if(bitmap == null) return null;
			
			var sw = new Stopwatch();
			sw.Start();
			
			var bmpData = bitmap.LockBits(
				new Rectangle(0, 0,bitmap.Width, bitmap.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb
			);
			
			
			var buf = new byte[bitmap.Width*bitmap.Height*4];
			Marshal.Copy(bmpData.Scan0, buf, 0, buf.Length);
			
			for(int i=0; i<buf.Length; i+=4){
				//abs
				int dist = Math.Abs(cold.A - buf[i+3])
					+ Math.Abs(cold.R - buf[i+2])
					+ Math.Abs(cold.G - buf[i+1])
					+ Math.Abs(cold.B - buf[i]);
				
				if(dist <= capacity){
					buf[i] = cnew.B;
					buf[i+1] = cnew.G;
					buf[i+2] = cnew.R;
					buf[i+3] = cnew.A;
				}
				
			}
			
			Marshal.Copy(buf, 0, bmpData.Scan0, buf.Length);
			bitmap.UnlockBits(bmpData);
			
			sw.Stop();
			Console.WriteLine("[ReplaceColor] time = " + sw.ElapsedMilliseconds + "ms");
			
			return bitmap;
		}
		
		public static Bitmap GetIndexedBitmap(Bitmap orgBmp)
		{
			if(orgBmp == null) return null;
			
			var sw = new Stopwatch();
			sw.Start();
			
			var bmpData = orgBmp.LockBits(
				new Rectangle(0, 0, orgBmp.Width, orgBmp.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb
			);
			var readBuf = new byte[orgBmp.Width*orgBmp.Height*4];
			Marshal.Copy(bmpData.Scan0, readBuf, 0, readBuf.Length);
			
			// The source is unlocked right after reading and is not changed.
			orgBmp.UnlockBits(bmpData);
			
			
			
			var ibmp = new Bitmap(orgBmp.Width, orgBmp.Height, PixelFormat.Format8bppIndexed);
			
			// Palette returns a copy, so entries set below take effect only when the palette is
			// assigned back after the loop.
			var palette = ibmp.Palette;
			int stride = ((ibmp.Width+3)/4)*4; //( (20+3)/4)*4=5*4 = 20, ((21+3)/4)*4=6*4 = 24, ((22+3)/4)*4=6*4 = 24, ((23+3)/4)*4=6*4 = 24, ((24+3)/4)*4=6*4=24
			
			var ibmpData = ibmp.LockBits(
				new Rectangle(0, 0, ibmp.Width, ibmp.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format8bppIndexed
			);
			// Indexed rows are padded to stride bytes, so the indexed offset uses stride while the
			// source offset uses Width*4.
			var readIndexedBuf = new byte[stride*ibmp.Height];
			Marshal.Copy(ibmpData.Scan0, readIndexedBuf, 0, readIndexedBuf.Length);
			
			
			var dict = new Dictionary<Color, int>();
			int n = 1;
			
			// Entry 0 is kept for non-opaque pixels, so new colours start at 1.
			palette.Entries[0] = Color.FromArgb(1,0,0);
			
			for(int y=0; y<ibmp.Height; y++){
				for(int x=0; x<ibmp.Width; x++){
					int pos_4 = (y*ibmp.Width + x)*4;
					int pos_indexed = y*stride + x;
					
					// On a little-endian platform, the B, G, R, A bytes read as one int form the
					// ARGB value.
					var col = Color.FromArgb( BitConverter.ToInt32(readBuf, pos_4) );
					if(col.A < 255){
						readIndexedBuf[pos_indexed] = 0; //透過色
						continue;
					}
					
					if(!dict.ContainsKey(col)){
						dict.Add(col, n);
						palette.Entries[n] = col;
						n++;
						// Entries 1 to 254 hold the first 254 colours. Each colour after that maps
						// to 255 and overwrites entry 255, so all those pixels show the colour
						// added last.
						if(n > 255) n = 255; //255を超えない
					}
					
					int idx = dict[col];
					readIndexedBuf[pos_indexed] = (byte)idx;
				}
			}
			
			ibmp.Palette = palette;
			
			
			Marshal.Copy(readIndexedBuf, 0, ibmpData.Scan0, readIndexedBuf.Length);
			ibmp.UnlockBits(ibmpData);
			
			sw.Stop();
			Console.WriteLine("[GetIndexedBitmap] time = " + sw.ElapsedMilliseconds + "ms");
			
			return ibmp;
		}
		
		
		/// <summary>
		/// Takes the signature and screen descriptor from frame 0, writes a NETSCAPE loop block,
		/// and then writes each frame with its own graphic control extension and a local colour
		/// table. Every frame is assumed to have the same size as the first. delayTime is in
		/// hundredths of a second, and a loopCount of 0 loops forever.
		/// </summary>
		public static void SaveAnimatedGif(string fileName, Bitmap[] baseImages, ushort delayTime, ushort loopCount)
		{
			var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
			var bw = new BinaryWriter(fs);
			MemoryStream ms = new MemoryStream();
			
			bool hasGlobalColorTable = false;
			int globalColorTableSize = 0;
			
			for(int i = 0, baseImagesLength = baseImages.Length; i < baseImagesLength; i++)
			{
				baseImages[i].Save(ms, ImageFormat.Gif);
				ms.Position = 0;
				
				// Read beginning of file
				if(i == 0)
				{
					bw.Write(ReadBytes(ms, 6));
					
					// Width, height, packed flags, background index and aspect ratio; index 4
					// holds the packed byte. Masking it with 0x78 clears the global-table flag and
					// size, so the file has no global table.
					byte[] logicalScreenDescriptor = ReadBytes(ms, 7);
					// Check for global color table presence
					if((logicalScreenDescriptor[4] & 128) != 0) {
						// 0x00000GGG
						// G = byte size of global color table
						globalColorTableSize = (logicalScreenDescriptor[4] & 7);
						hasGlobalColorTable = true;
					}
					else
						hasGlobalColorTable = false;
					// Clear byte size of global color table
					logicalScreenDescriptor[4] = (byte) (logicalScreenDescriptor[4] & 0x78);
					// Write logical screen descriptor
					bw.Write(logicalScreenDescriptor);
					
					// Write application extension block for looping
					bw.Write(GetApplicationExtension(loopCount));
				}
				else
					// We need to skip beginning
					ms.Position += 13;
				
				// Read global color table if there is one
				byte[] globalColorTable = null;
				// Later frames skip their 13 header bytes and reuse the flag found in frame 0. The
				// size can change when a frame carries a local table. With size bits N the table
				// holds 2^(N+1) entries of 3 bytes, for example N = 7 gives 768 bytes.
				if(hasGlobalColorTable){
					globalColorTable = ReadBytes(ms, (int) Math.Pow(2, globalColorTableSize + 1) * 3);
				}
				
				// Write graphic control extension for transparency
				bw.Write(GetGraphicControlExtension(delayTime));
				
				// Check for existing graphic control extension block
				if(ms.GetBuffer()[ms.Position] == 0x21)
					// We don't need it
					ms.Position += 8;
				
				// Read first part of local image descriptor (10 bytes)
				byte[] imageDescriptor = ReadBytes(ms, 10);
				
				// If no global color table, or the frame carries its own (as libgdiplus writes it),
				// use local image color table
				if(!hasGlobalColorTable || (imageDescriptor[9] & 0x80) != 0) {
					// Without a global table, the frame must carry a local one, or the method
					// throws.
					if((imageDescriptor[9] & 0x80) == 0)
						throw new Exception("Not found color table.");
					
					// Local color table size
					globalColorTableSize = (imageDescriptor[9] & 0x07);
					globalColorTable = ReadBytes(ms, (int) Math.Pow(2, globalColorTableSize + 1) * 3);
				}
				
				// Set local color table flag (1) and size of local color table (3)
				imageDescriptor[9] = (byte) (imageDescriptor[9] | 0x80 | globalColorTableSize);
				// Separator, left, top, width and height (two bytes each), then the packed byte at
				// index 9.
				bw.Write(imageDescriptor);
				// The colour table is written as the frame's local table. The frame's remaining
				// data follows, minus its last byte (its own 0x3B trailer), so only the final
				// frame adds the single trailer.
				bw.Write(globalColorTable);
				
				//正直よくわかってない
				bw.Write(ReadBytes(ms, (int) (ms.Length - ms.Position - 1)));
				
				//最後に1バイトを書き込むことで終わりを示す？
				if(i == baseImagesLength - 1)
					bw.Write((byte) 0x3B);
				
				// Empties the stream so that the next frame is saved from offset 0.
				ms.SetLength(0);
			}
			ms.Close();
			// Closing the writer flushes it and also closes fs.
			bw.Close();
			fs.Close();
		}
		/// <summary>
		/// Makes a single Read call; if fewer than count bytes remain, the tail of the array stays
		/// zero.
		/// </summary>
		static byte[] ReadBytes(MemoryStream ms, int count)
		{
			var bytes = new byte[count];
			ms.Read(bytes, 0, count);
			return bytes;
		}
		static byte[] GetApplicationExtension(ushort loopCount)
		{
			byte[] extBlock = {
				0x21,   // 拡張
				0xFF,   // アプリケーション拡張
				0x0B,   // アプリケーション識別子
				0x4E, 0x45, 0x54, 0x53, 0x43, 0x41, 0x50, 0x45,       // NETSCAPE (アプリケーション識別子)
				0x32, 0x2E, 0x30,   // 2.0 (アプリケーション認証コード)
				0x03,   // バイトのデータ長
				0x01,   // 繰り返しの制御データ
				0x00, 0x00,        // 2バイトでループの回数
				0x00    // ブロックの終了
			};
			
			//ループの回数を追加
			var values = BitConverter.GetBytes(loopCount);
			// The loop count goes in little-endian order, which the GIF format requires, on a
			// little-endian platform.
			extBlock[16] = values[0];
			extBlock[17] = values[1];
			extBlock[18] = 0;
			
			return extBlock;
		}
		/// <summary>
		/// 0x09 sets disposal method 2 and the transparency flag, and the transparent index is 0,
		/// the slot GetIndexedBitmap reserves.
		/// </summary>
		static byte[] GetGraphicControlExtension(ushort delayTime)
		{
			byte[] extBlock = {
				0x21, //拡張
				0xF9, //グラフィックコントロール拡張
				0x04, //バイトのデータ長
				0x09, //キャラクタセット1 0 0 0 1 0 0 1 -> 0000 1001 透明色の指定＋復帰
				0x00, 0x00, //delaytime
				0x00, //カラーインデックス
				0x00  //ブロックの終了
			};
			
			//遅延時間を追加
			var values = BitConverter.GetBytes(delayTime);
			// The delay goes into bytes 4 and 5, low byte first on a little-endian platform.
			extBlock[4] = values[0];
			extBlock[5] = values[1];
			extBlock[6] = 0;
			extBlock[7] = 0;
			return extBlock;
		}
		
	}
}
