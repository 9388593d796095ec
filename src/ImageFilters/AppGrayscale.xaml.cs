/*
 * Dialog that runs the grayscale-channel scratchpad filter on the image of the item last clicked
 * in the owner window. Three sliders supply red, green and blue channel values, and each one is
 * mirrored into a label as it moves. Apply packs the three values into an
 * AppFilterContainerObject, filters the current image source and swaps the result in. Escape or
 * closing re-activates the owner.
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

namespace ImageFilters
{
    /// <summary>
    /// Interaction logic for AppGrayscale.xaml
    /// </summary>
    public partial class AppGrayscale : Window
    {
        MainWindow parentWindow;
        AppError error;

        public AppGrayscale(MainWindow parentWindowParam)
        {
            this.InitializeComponent();
            this.parentWindow = parentWindowParam;
            // Setting Owner keeps this dialog above the main window and ties its minimizing and
            // closing to it.
            this.Owner = parentWindow;

          
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no clicked item there is no image to filter, so the click does nothing.
                if (parentWindow.LastUcClicked() == null)
                    return;

                AppFilterContainerObject objFilter = new AppFilterContainerObject();
                // Slider values go in unrounded as doubles, in red, green, blue order as Property1
                // to Property3.
                objFilter.Property1 = this.sldCr.Value;
                objFilter.Property2 = this.sldCg.Value;
                objFilter.Property3 = this.sldCb.Value;

                ProjectFilters.AppScratchpadFilters filter = new AppScratchpadFilters();
                AppBitmapOperations ops = new AppBitmapOperations();
                // store so can destroy later 
                ImageSource imgstore = parentWindow.LastUcClicked().Image1.Source;
                parentWindow.LastUcClicked().Image1.Source = (ImageSource)filter.FilterImage(AppFilterDefinitions.INDIVIDUAL_FILTERS.SCRATCHPAD_CHANGE_GRAYSCALE_CHANNELS, parentWindow.LastUcClicked().Image1.Source, objFilter);
                // The previous source is handed to AppBitmapOperations only after the control
                // already shows the filtered one.
                ops.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(imgstore);           
            }
            catch (Exception err)
            {
                // If filtering throws, the failure is reported through AppError with the message
                // and stack trace appended.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS,
                    err.Message + " " + err.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
                error.HandleError();
            }
        }
    
       

        private void sldCr_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ValueChanged can fire while XAML is still loading, before the label field is
            // assigned, hence the null check.
            if(lblCr != null)
                this.lblCr.Content = this.sldCr.Value;
        }

       
        private void sldCg_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (lblCg != null)
                this.lblCg.Content = this.sldCg.Value;
        }

      

        private void sldCb_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (lblCb != null)
                this.lblCb.Content = this.sldCb.Value;
        }

      

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // PreviewKeyDown tunnels from the window down, so Escape is caught even when a
                // slider or button has focus; any exception while closing is ignored.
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
