/*
 * Writes a bitmap as an indexed GIF whose palette is built from the image's own colours.
 * SaveGIFWithNewColorTable clamps the colour count, takes an empty palette sized by
 * GetColorPalette, and asks getColorNum whether all distinct opaque colours fit beside the
 * transparent slot 0. If they fit, setPalette stores the exact colours; otherwise
 * setReducedPalette groups colours by the top four bits of each channel. Each pixel is then mapped
 * to an index through the returned table, with a nearest-colour search when nothing matches.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace MaDotPaint
{
    class GIFCreator
    {

        /// <summary>
        /// Counts distinct RGB values among pixels with nonzero alpha, using a linear table search.
        /// Alpha is masked off, so one RGB at different partial alphas counts once. Returns -1 as
        /// soon as a colour beyond the first MAX appears; with MAX = 255, a 256th colour gives -1.
        /// </summary>
        public static int getColorNum(Bitmap img, int MAX)
        {
            int[] colors = new int[MAX];
            int colorNum = 0;
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color color = img.GetPixel(x, y);
                    if (color.A == 0) continue;

                    int col = color.ToArgb() & 0xffffff;
                    int i = 0;
                    for (; i < colorNum; i++)
                    {
                        if (colors[i] == col) break;
                    }
                    if (i == colorNum)
                    {
                        if (i == MAX) return -1;

                        colors[i] = col;
                        colorNum++;
                    }
                }
            }
            return colorNum;
        }

        /// <summary>
        /// Fills entries from index 1 in order of first appearance, scanning rows top to bottom,
        /// each stored as opaque. Entry 0 is magenta with alpha 0. The returned table holds each
        /// entry's RGB at the same index, and unused slots stay 0.
        /// </summary>
        public static int[] setPalette(Bitmap img, ColorPalette p, int MAX)
        {
            int[] colors = new int[MAX];
            int colorNum = 1;
            p.Entries[0] = Color.FromArgb(0, 255, 0, 255);
            colors[0] = p.Entries[0].ToArgb() & 0xffffff;
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color color = img.GetPixel(x, y);
                    if (color.A == 0) continue;

                    int col = color.ToArgb() & 0xffffff;
                    int i = 1;
                    for (; i < colorNum; i++)
                    {
                        if (colors[i] == col) break;
                    }
                    if (i == colorNum)
                    {
                        // Palette full: later new colours get no entry and take the nearest one.
                        if (i == MAX) return colors;

                        colors[i] = col;
                        p.Entries[colorNum++] = Color.FromArgb(255, color.R, color.G, color.B);
                    }
                }
            }
            return colors;
        }

        /// <summary>
        /// Works like setPalette, but compares colours under the mask 0xf0f0f0. For example,
        /// 0x123456 and 0x1A3F5E both become 0x103050 and share one entry, which keeps the full
        /// colour of the first such pixel.
        /// </summary>
        public static int[] setReducedPalette(Bitmap img, ColorPalette p, int MAX)
        {
            int[] colors = new int[MAX];
            int colorNum = 1;
            p.Entries[0] = Color.FromArgb(0, 255, 0, 255);
            colors[0] = p.Entries[0].ToArgb() & 0xf0f0f0;
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    Color color = img.GetPixel(x, y);
                    if (color.A == 0) continue;

                    int col = color.ToArgb() & 0xf0f0f0;
                    int i = 1;
                    for (; i < colorNum; i++)
                    {
                        if (colors[i] == col) break;
                    }
                    if (i == colorNum)
                    {
                        if (i == MAX) return colors;

                        colors[i] = col;
                        p.Entries[colorNum++] = Color.FromArgb(255, color.R, color.G, color.B);
                    }
                }
            }
            return colors;
        }

        /// <summary>
        /// Only the palette size follows nColors: 2 gives a 1bpp palette, 3 to 16 a 4bpp one, and
        /// 17 to 256 an 8bpp one, taken from a 1x1 bitmap of that format. img is not read.
        /// </summary>
        public static ColorPalette GetColorPalette(Bitmap img, uint nColors)
        {
            PixelFormat pxf = PixelFormat.Format1bppIndexed;

            if (nColors > 2)
                pxf = PixelFormat.Format4bppIndexed;
            if (nColors > 16)
                pxf = PixelFormat.Format8bppIndexed;

            Bitmap tmp = new Bitmap(1, 1, pxf);
            ColorPalette pal = tmp.Palette;
            tmp.Dispose();
            return pal;
        }

        public static unsafe void SaveGIFWithNewColorTable(Bitmap image, string filename, uint nColors)
        {
            // Clamped to 2..256 so that one of the three indexed formats in GetColorPalette
            // applies.
            if (nColors > 256)
                nColors = 256;
            if (nColors < 2)
                nColors = 2;

            int width = image.Width;
            int height = image.Height;

            Bitmap bm = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette p = GetColorPalette(image, nColors);

            int[] colors;
            bool reduced = false;
            // Slot 0 is taken by transparency, so one colour fewer than the palette holds fits.
            if (getColorNum(image, p.Entries.Length - 1) != -1)
            {
                colors = setPalette(image, p, p.Entries.Length);
            }
            else
            {
                colors = setReducedPalette(image, p, p.Entries.Length);
                reduced = true;
            }
            // Assigning the filled palette back is what stores its entries in bm; editing Entries
            // alone does not.
            bm.Palette = p;

            // Redrawn at its own size into 32bpp ARGB so that GetPixel below reads one pixel
            // format, whatever the input format is.
            Bitmap tmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(tmp))
            {
                gr.PageUnit = GraphicsUnit.Pixel;
                gr.DrawImage(image, 0, 0, width, height);
            }


            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bmpDat = bm.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

            IntPtr ptr = bmpDat.Scan0;
            byte* basePtr;
            if (bmpDat.Stride > 0)
            {
                basePtr = (byte*)ptr.ToPointer();
            }
            else
            {
                basePtr = (byte*)ptr.ToPointer() + (bmpDat.Stride * (height - 1));
            }
            uint stride = (uint)Math.Abs(bmpDat.Stride);
            for (uint y = 0; y < height; y++)
            {
                for (uint x = 0; x < width; x++)
                {
                    byte* pixel = basePtr + (y * stride) + x;
                    Color col = tmp.GetPixel((int)x, (int)y);
                    // Alpha 0 maps to index 0, the transparent entry. Any other alpha is treated
                    // as opaque.
                    if (col.A == 0)
                    {
                        *pixel = 0;
                        continue;
                    }
                    // A colour not found in the table takes the nearest palette colour below.
                    byte code = 0;

                    // Lookup uses the same mask the palette was built with, so each colour is
                    // found in the form it was stored.
                    if (reduced)
                    {
                        int c = col.ToArgb() & 0xf0f0f0;
                        for (int i = 1; i < colors.Length; i++)
                        {
                            if (colors[i] == c)
                            {
                                code = (byte)i;
                                break;
                            }
                        }

                    }
                    else
                    {
                        int c = col.ToArgb() & 0xffffff;
                        for (int i = 1; i < colors.Length; i++)
                        {
                            if (colors[i] == c)
                            {
                                code = (byte)i;
                                break;
                            }
                        }
                    }
                    // Compares squared RGB distance to every entry from 1 upward, and the first
                    // smallest wins. For (250, 0, 0), an entry (255, 0, 0) at distance 25 beats
                    // (240, 0, 0) at 100.
                    if (code == 0)
                    {
                        int best = int.MaxValue;
                        for (int i = 1; i < p.Entries.Length; i++)
                        {
                            Color e = p.Entries[i];
                            int d = (e.R - col.R) * (e.R - col.R) + (e.G - col.G) * (e.G - col.G) + (e.B - col.B) * (e.B - col.B);
                            if (d < best)
                            {
                                best = d;
                                code = (byte)i;
                            }
                        }
                    }
                    *pixel = code;
                }
            }

            bm.UnlockBits(bmpDat);
            // A name not ending in ".gif" in any letter case gets it appended: "icon" becomes
            // "icon.gif", while "a.GIF" is kept.
            if (!filename.EndsWith(".gif", StringComparison.OrdinalIgnoreCase)) filename += ".gif";
            bm.Save(filename, ImageFormat.Gif);

            tmp.Dispose();
            bm.Dispose();

        }
    }
}
