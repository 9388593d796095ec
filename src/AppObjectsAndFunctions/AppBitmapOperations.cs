using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Conversions and clean-up of the pictures shown by the image controls.
    /// </summary>
    public class AppBitmapOperations
    {
        /// <summary>
        /// Releases imageSource as DisposeBitmapImage does when it is a BitmapImage.
        /// </summary>
        public void CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(ImageSource imageSource)
        {
            if (imageSource is BitmapImage)
            {
                this.DisposeBitmapImage((BitmapImage)imageSource);
            }
        }

        /// <summary>
        /// A WPF BitmapImage cannot be disposed: its pixels are freed by the garbage collector once
        /// nothing refers to it. This closes the stream it was loaded from when it was loaded with
        /// BitmapCacheOption.OnLoad (its pixels are then already decoded, so it still shows), which
        /// is all that can be released.
        /// </summary>
        public void DisposeBitmapImage(BitmapImage bitmapImage)
        {
            try
            {
                if (bitmapImage != null && bitmapImage.CacheOption == BitmapCacheOption.OnLoad && bitmapImage.StreamSource != null)
                {
                    bitmapImage.StreamSource.Dispose();
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Renders what the visual draws, cut to the bounds of its drawing (or to its ActualWidth
        /// and ActualHeight when it draws nothing), at 96 dpi. A TextOnAPath of size 0 still draws
        /// its text, so the drawing's bounds are used. Null when there is nothing to render.
        /// </summary>
        public BitmapSource GetBitmapSourceBitmapFromVisual(Visual visual)
        {
            try
            {
                Rect bounds = VisualTreeHelper.GetDescendantBounds(visual);
                FrameworkElement element = visual as FrameworkElement;
                if (bounds.IsEmpty && element != null)
                {
                    bounds = new Rect(0, 0, element.ActualWidth, element.ActualHeight);
                }

                if (bounds.IsEmpty || bounds.Width < 1 || bounds.Height < 1)
                {
                    return null;
                }

                VisualBrush brush = new VisualBrush(visual);
                brush.ViewboxUnits = BrushMappingMode.Absolute;
                brush.Viewbox = bounds;
                DrawingVisual drawing = new DrawingVisual();
                using (DrawingContext context = drawing.RenderOpen())
                {
                    context.DrawRectangle(brush, null, new Rect(0, 0, bounds.Width, bounds.Height));
                }

                RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(bounds.Width), (int)Math.Ceiling(bounds.Height), 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(drawing);
                bitmap.Freeze();
                return bitmap;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
                return null;
            }
        }

        /// <summary>
        /// The picture as a frozen BitmapImage, through a PNG in memory (transparency kept).
        /// </summary>
        public BitmapImage GetBitmapImageFromBitmapSource(BitmapSource source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(source));
                encoder.Save(stream);
                stream.Position = 0;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }

        /// <summary>
        /// The size in pixels of the picture shown by uc (its rounded size when the picture is not
        /// a bitmap); 0 x 0 when there is no picture.
        /// </summary>
        public System.Drawing.Size GetSizeOfBitmapInsideUcDraggable(ucDraggableForApps uc)
        {
            ImageSource source = uc == null ? null : uc.Image1.Source;
            if (source is BitmapSource)
            {
                return new System.Drawing.Size(((BitmapSource)source).PixelWidth, ((BitmapSource)source).PixelHeight);
            }

            if (source != null)
            {
                return new System.Drawing.Size((int)Math.Round(source.Width), (int)Math.Round(source.Height));
            }

            return new System.Drawing.Size(0, 0);
        }
    }
}
