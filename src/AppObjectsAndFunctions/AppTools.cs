using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Helpers shared by the windows: button set-up, dispatcher waits, image loading and geometry.
    /// </summary>
    public class AppTools
    {
        /// <summary>
        /// Makes the button show the image imagePath, a resource of the assembly assemblyName, next
        /// to toolTipText in imageTintColor, stacked in the given orientation. The tool tip gets the
        /// same text (none when it is blank) and the button's border is rounded with the radius.
        /// </summary>
        public void SetUpButtonWithImage(Button button, string assemblyName, string imagePath, string toolTipText, Color imageTintColor, Orientation imageStackPanelOrientation, int radiusOfRoundedCorners)
        {
            try
            {
                Image image = new Image();
                image.Source = new BitmapImage(new Uri("pack://application:,,,/" + assemblyName + ";component/" + imagePath));

                TextBlock textBlock = new TextBlock();
                textBlock.Text = toolTipText;
                textBlock.Foreground = new SolidColorBrush(imageTintColor);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;

                StackPanel stackPanel = new StackPanel();
                stackPanel.Orientation = imageStackPanelOrientation;
                stackPanel.Children.Add(image);
                stackPanel.Children.Add(textBlock);

                button.Content = stackPanel;
                button.ToolTip = string.IsNullOrWhiteSpace(toolTipText) ? null : toolTipText.Trim();

                // The button's default template draws its frame with a Border, which takes this style.
                Style borderStyle = new Style(typeof(Border));
                borderStyle.Setters.Add(new Setter(Border.CornerRadiusProperty, new CornerRadius(radiusOfRoundedCorners)));
                button.Resources[typeof(Border)] = borderStyle;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the dispatcher of the calling thread running, so the window redraws and handles
        /// input, for the given number of milliseconds, then returns.
        /// </summary>
        public void DoEvents(int milliseconds)
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
            timer.Tick += delegate
            {
                timer.Stop();
                frame.Continue = false;
            };
            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Loads the image file through a FileStream that is closed again before returning, so the
        /// file is not kept open. An image wider than maxPixelWidth pixels (callers pass 400) is
        /// decoded to that width, keeping its aspect ratio; a narrower one keeps its own size;
        /// 0 or less means no limit. When freeze is true the image is frozen, so it can be shared
        /// between threads. Throws when the file cannot be read or is not an image.
        /// </summary>
        public BitmapImage GetBitmapImageFromDiskUsingFileStream(string filePath, int maxPixelWidth, bool freeze)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int pixelWidth = BitmapFrame.Create(stream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None).PixelWidth;
                stream.Position = 0;

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = stream;
                if (maxPixelWidth > 0 && pixelWidth > maxPixelWidth)
                {
                    bitmapImage.DecodePixelWidth = maxPixelWidth;
                }
                bitmapImage.EndInit();

                if (freeze)
                {
                    bitmapImage.Freeze();
                }

                return bitmapImage;
            }
        }

        /// <summary>
        /// The Euclidean distance between the points (x1, y1) and (x2, y2).
        /// </summary>
        public double GetDistanceBetweenTwoPoints(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
