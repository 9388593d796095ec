/*
 * Dialog that runs the scratchpad rounded-corners filter on the image of the owner window's last
 * clicked item. A slider gives the radius and an Xceed color picker, added to the canvas in code,
 * gives the color. Picker changes are copied into a System.Drawing.Color field, and Apply sends
 * that field with the radius in one AppFilterContainerObject. The filtered result replaces the
 * item's image source. Escape or closing re-activates the owner window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AppObjectsAndFunctions;
using WPFProjectFilters;
using ProjectFilters;
using OverlayingAndClickThroughWindows;
using System.Drawing;
using Xceed.Wpf.Toolkit;


namespace ImageFilters
{
    /// <summary>
    /// Interaction logic for AppRoundedCornersFilter.xaml
    /// </summary>
    public partial class AppRoundedCornersFilter : Window
    {
        /// <summary>
        /// Starts as opaque white to match the picker's initial White, which is set before the
        /// change handler is attached and so never reaches the handler.
        /// </summary>
        System.Drawing.Color selectedColor;
        ColorPicker dialogColorPicker;


        MainWindow parentWindow;
        AppError error;

        public AppRoundedCornersFilter(MainWindow parentWindowParam)
        {
            this.InitializeComponent();
            this.parentWindow = parentWindowParam;
            this.Owner = parentWindow;

            selectedColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);

            dialogColorPicker = new ColorPicker();
            dialogColorPicker.ColorMode = ColorMode.ColorCanvas;

            // add color picker to gui
            this.canvas1.Children.Add(dialogColorPicker);
            // Placed at left 6, top 66 in canvas1, 255 wide and 24 high.
            Canvas.SetLeft(dialogColorPicker, 6);
            Canvas.SetTop(dialogColorPicker, 66);
            dialogColorPicker.Width = 255;
            dialogColorPicker.Height = 24;

            dialogColorPicker.SelectedColor = System.Windows.Media.Colors.White;
            dialogColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(dialogColorPicker_SelectedColorChanged);
                
        }

        void dialogColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
        {
            // Converts the picker's WPF color into System.Drawing.Color by copying A, R, G and B
            // one for one.
            selectedColor = System.Drawing.Color.FromArgb(dialogColorPicker.SelectedColor.A, dialogColorPicker.SelectedColor.R,
                dialogColorPicker.SelectedColor.G, dialogColorPicker.SelectedColor.B);
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a clicked item there is no image to filter, so nothing happens.
                if (parentWindow.LastUcClicked() == null)
                    return;

                AppFilterContainerObject objFilter = new AppFilterContainerObject();
                // The radius keeps its fraction as a float, while the label shows it truncated: a
                // slider at 7.9 sends 7.9f but displays 7.
                objFilter.Property1 = (float)this.sldRadius.Value;
                objFilter.Property2 = selectedColor;

                ProjectFilters.AppScratchpadFilters filter = new AppScratchpadFilters();
                AppBitmapOperations ops = new AppBitmapOperations();
                // store so can destroy later 
                ImageSource imgstore = parentWindow.LastUcClicked().Image1.Source;
                parentWindow.LastUcClicked().Image1.Source = (ImageSource)filter.FilterImage(AppFilterDefinitions.INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_ROUNDED_CORNERS, parentWindow.LastUcClicked().Image1.Source, objFilter);
                // The old source reaches AppBitmapOperations only after the control shows the
                // filtered image.
                ops.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(imgstore);
            }
            catch (Exception err)
            {
                // If filtering fails, the error is reported through AppError with the exception
                // message and stack trace appended.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS,
                    err.Message + " " + err.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
                error.HandleError();
            }
        }

        private void sldRadius_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The label may still be null when the slider fires during XAML loading.
            if (this.lblValue1 != null)
                this.lblValue1.Content = (int)this.sldRadius.Value;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // PreviewKeyDown tunnels, so Escape is caught whatever child has focus; any
                // exception while closing is ignored.
                if (e.Key == Key.Escape)
                {
                    this.Close();
                    if (parentWindow != null)
                        parentWindow.Activate();
                }
            }
            catch { }
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (parentWindow != null)
                parentWindow.Activate();
        }
    }
}
