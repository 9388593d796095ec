using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPFProjectFilters
{
    /// <summary>
    /// Converts the images the program shows to 32-bit BGRA pixel arrays and back.
    /// </summary>
    public static class AppImagePixels
    {
        /// <summary>
        /// The pixels of a BitmapSource (BitmapImage, BitmapFrame, an earlier filter's result) as
        /// BGRA, with its pixel width and height. Any other ImageSource (a DrawingImage, null)
        /// throws an ArgumentException: the program only shows bitmaps.
        /// </summary>
        public static byte[] ToPixels(ImageSource source, out int width, out int height)
        {
            BitmapSource bitmap = source as BitmapSource;
            if (bitmap == null)
            {
                throw new ArgumentException("The filters work on bitmap images only.");
            }
            FormatConvertedBitmap converted = new FormatConvertedBitmap(bitmap, PixelFormats.Bgra32, null, 0);
            width = converted.PixelWidth;
            height = converted.PixelHeight;
            byte[] pixels = new byte[width * height * 4];
            converted.CopyPixels(pixels, width * 4, 0);
            return pixels;
        }

        /// <summary>
        /// A new frozen Bgra32 bitmap of the pixels, with the DPI of dpiSource when that is a
        /// bitmap, otherwise 96.
        /// </summary>
        public static BitmapSource ToBitmap(byte[] pixels, int width, int height, ImageSource dpiSource)
        {
            BitmapSource source = dpiSource as BitmapSource;
            double dpiX = source != null && source.DpiX > 0 ? source.DpiX : 96;
            double dpiY = source != null && source.DpiY > 0 ? source.DpiY : 96;
            BitmapSource bitmap = BitmapSource.Create(width, height, dpiX, dpiY, PixelFormats.Bgra32, null, pixels, width * 4);
            bitmap.Freeze();
            return bitmap;
        }
    }
}
