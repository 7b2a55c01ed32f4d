// Stand-in for OpenCvSharp.Extensions (the BitmapConverter of the OpenCvSharp project; not served by the
// package registry for this OpenCvSharp version). Only what 011 calls: Mat.ToBitmap() and Bitmap.ToMat(),
// real pixel copies between an 8-bit Mat (1, 3 or 4 channels, BGR/BGRA order) and a System.Drawing.Bitmap.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(this Mat src)
        {
            if (src == null) throw new ArgumentNullException(nameof(src));
            if (src.Depth() != MatType.CV_8U) throw new ArgumentException("Only 8-bit images are supported", nameof(src));

            PixelFormat format;
            switch (src.Channels())
            {
                case 1: format = PixelFormat.Format8bppIndexed; break;
                case 3: format = PixelFormat.Format24bppRgb; break;
                case 4: format = PixelFormat.Format32bppArgb; break;
                default: throw new ArgumentException("Unsupported number of channels", nameof(src));
            }

            var bitmap = new Bitmap(src.Width, src.Height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256; i++)
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                bitmap.Palette = palette;
            }

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.WriteOnly, format);
            try
            {
                CopyRows(src.Data, (int)src.Step(), data.Scan0, data.Stride, src.Width * src.Channels(), src.Height);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        public static Mat ToMat(this Bitmap src)
        {
            if (src == null) throw new ArgumentNullException(nameof(src));

            PixelFormat format = src.PixelFormat;
            MatType type;
            if (format == PixelFormat.Format8bppIndexed) type = MatType.CV_8UC1;
            else if (format == PixelFormat.Format24bppRgb) type = MatType.CV_8UC3;
            else
            {
                format = PixelFormat.Format32bppArgb;
                type = MatType.CV_8UC4;
            }

            var dst = new Mat(src.Height, src.Width, type);
            BitmapData data = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, format);
            try
            {
                CopyRows(data.Scan0, data.Stride, dst.Data, (int)dst.Step(), src.Width * dst.Channels(), src.Height);
            }
            finally
            {
                src.UnlockBits(data);
            }
            return dst;
        }

        private static void CopyRows(IntPtr from, int fromStride, IntPtr to, int toStride, int rowBytes, int rows)
        {
            var row = new byte[rowBytes];
            for (int y = 0; y < rows; y++)
            {
                Marshal.Copy(from + y * fromStride, row, 0, rowBytes);
                Marshal.Copy(row, 0, to + y * toStride, rowBytes);
            }
        }
    }
}
