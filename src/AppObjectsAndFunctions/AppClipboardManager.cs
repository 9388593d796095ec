using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Reads pictures from the clipboard.
    /// </summary>
    public class AppClipboardManager
    {
        /// <summary>
        /// The clipboard picture as a frozen BitmapImage. A "PNG" stream is preferred, since it
        /// keeps transparency; otherwise the plain clipboard image is used. Null when the
        /// clipboard holds no picture.
        /// </summary>
        public BitmapImage GetImageFromClipboard()
        {
            try
            {
                AppBitmapOperations bitmapOperations = new AppBitmapOperations();
                IDataObject data = Clipboard.GetDataObject();
                Stream png = (data != null && data.GetDataPresent("PNG")) ? data.GetData("PNG") as Stream : null;
                if (png != null)
                {
                    return bitmapOperations.GetBitmapImageFromBitmapSource(BitmapFrame.Create(png, BitmapCreateOptions.None, BitmapCacheOption.OnLoad));
                }

                BitmapSource image = Clipboard.GetImage();
                if (image != null)
                {
                    return bitmapOperations.GetBitmapImageFromBitmapSource(image);
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }

            return null;
        }
    }
}
