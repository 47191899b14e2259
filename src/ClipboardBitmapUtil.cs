/*
 * Moves images between the Windows Forms clipboard and 32-bit ARGB bitmaps. Reading tries a "PNG"
 * entry first because it can carry alpha, then falls back to the standard bitmap format. Writing
 * places both forms. Every image read is redrawn by CopyToArgb into a new bitmap, so the caller's
 * result does not depend on clipboard objects or streams.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace MaDotPaint
{
    internal static class ClipboardBitmapUtil
    {
        private const string PngFormat = "PNG";

        /// <summary>
        /// Returns null when the clipboard is empty, or when no PNG entry decodes and no bitmap
        /// entry exists. autoConvert false means only data stored under the exact name "PNG" is
        /// tried.
        /// </summary>
        public static Bitmap GetImage()
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data == null)
                return null;

            if (data.GetDataPresent(PngFormat, false))
            {
                Bitmap png = ReadPng(data.GetData(PngFormat, false));
                if (png != null)
                    return png;
            }

            if (!data.GetDataPresent(DataFormats.Bitmap, true))
                return null;

            using (Image image = data.GetData(DataFormats.Bitmap, true) as Image)
            {
                return image == null ? null : CopyToArgb(image);
            }
        }

        public static Bitmap GetImage(Color transparentColor)
        {
            Bitmap bitmap = GetImage();
            // A bitmap with any pixel whose alpha is below 255 already has transparency and is
            // returned unchanged. Only fully opaque images are passed to AddAlpha with the colour.
            if (bitmap == null || HasTransparency(bitmap))
                return bitmap;

            return BitmapUtil.AddAlpha(bitmap, transparentColor);
        }

        public static void SetImage(Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            // The clipboard gets both PNG, which keeps alpha, and a plain bitmap for programs that
            // read only that format.
            // Neither is disposed here: under Mono the clipboard reads them only when it is asked.
            Bitmap src = CopyToArgb(bitmap);
            MemoryStream stream = new MemoryStream();
            src.Save(stream, ImageFormat.Png);
            // Rewound so that a reader of the PNG entry starts at the first byte and not at the
            // end left by Save.
            stream.Position = 0;

            DataObject data = new DataObject();
            data.SetData(PngFormat, false, stream);
            data.SetData(DataFormats.Bitmap, true, src);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Accepts the entry as a Stream or a byte array. Any other type, or data that
        /// Image.FromStream rejects with ArgumentException, yields null, so GetImage falls back to
        /// the bitmap entry.
        /// </summary>
        private static Bitmap ReadPng(object value)
        {
            try
            {
                Stream stream = value as Stream;
                if (stream != null)
                {
                    if (stream.CanSeek)
                        stream.Position = 0;

                    // GDI+ needs the source stream for the image's lifetime, so the image is
                    // copied before being disposed.
                    using (Image image = Image.FromStream(stream, true, true))
                    {
                        return CopyToArgb(image);
                    }
                }

                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    using (MemoryStream memory = new MemoryStream(bytes, false))
                    using (Image image = Image.FromStream(memory, true, true))
                    {
                        return CopyToArgb(image);
                    }
                }
            }
            catch (ArgumentException)
            {
            }

            return null;
        }

        private static Bitmap CopyToArgb(Image image)
        {
            Bitmap copy = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(copy))
            {
                // SourceCopy writes each source pixel, alpha included, instead of blending it, so
                // partly transparent pixels keep their exact alpha.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.DrawImageUnscaled(image, 0, 0);
            }

            return copy;
        }

        private static bool HasTransparency(Bitmap bitmap)
        {
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int length = Math.Abs(data.Stride) * data.Height;
                byte[] bytes = new byte[length];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, length);

                for (int y = 0; y < data.Height; y++)
                {
                    int row = y * Math.Abs(data.Stride);
                    for (int x = 0; x < data.Width; x++)
                    {
                        // In Format32bppArgb the bytes of each pixel are B, G, R, A, so alpha is
                        // the fourth byte; for x = 2 it sits at row + 11. The first alpha below
                        // 255 returns true.
                        byte alpha = bytes[row + x * 4 + 3];
                        if (alpha != 255)
                            return true;
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }

            return false;
        }
    }
}
