using AppObjectsAndFunctions;
using OverlayingAndClickThroughWindows;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ImageFilters
{
    public partial class AppInvert : System.Windows.Window
    {
        /**
         * The parent window of this Window.
         */
        private MainWindow parentWindow;

        /** The app error object of the class. */
        private AppError error;

        /**
         * The constructor of the class.
         *
         * @param parentWindowParam The parent windows, of this Window.
         */
        public AppInvert(MainWindow parentWindowParam)
        {
            this.InitializeComponent();


            this.parentWindow = parentWindowParam;
            // As the owner, the main window keeps this dialog in front of it and closes it along
            // with itself.
            this.Owner = this.parentWindow;
        }

        /**
         * The apply button that handles the click event
         * for inverting the last clicked image.
         *
         * @param sender An object of the sender.
         * @param e And object of the EventArgs.
         */
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            
            try
            {
                // With no image selected, Apply does nothing and shows no message.
                if (this.parentWindow.LastUcClicked() != null)
                {
                    ProjectFilters.AppScratchpadFilters appScratchpadFilters = new ProjectFilters.AppScratchpadFilters();
                    AppBitmapOperations appBitmapOperations = new AppBitmapOperations();
                    // Keep the old source so it can be handed to the dispose call only after the
                    // control already shows the filtered image.
                    System.Windows.Media.ImageSource sourceToDispose = parentWindow.LastUcClicked().Image1.Source;

                    // The cast throws if FilterImage returns something other than an ImageSource,
                    // and the catch below reports that.
                    parentWindow.LastUcClicked().Image1.Source = (System.Windows.Media.ImageSource)(appScratchpadFilters.FilterImage(ProjectFilters.AppFilterDefinitions.INDIVIDUAL_FILTERS.FILTER_INVERT, parentWindow.LastUcClicked().Image1.Source, null));
                    appBitmapOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(sourceToDispose);
                    
                }
            }
            catch (Exception ex)
            {
                // The details join the exception message and stack trace.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS, ex.Message + " " + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
                error.HandleError(true, false);
            }
        }
        /**
          * handle on key
          *
          * @param sender An object of the sender.
          * @param e An object of the EventArgs.
          */
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.Escape)
                {
                    this.Close();

                    if (this.parentWindow != null)
                    {
                        parentWindow.Activate();
                    }
                }
            }
            catch
            {
                // nothing 
            }
        }
        /**
         * When the Closing is Complete.
         *
         * @param sender An object of the sender.
         * @param e And object of the EventArgs.
         */
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing fires for every way of closing the dialog, including Escape and the title
            // bar, so focus returns to the main window each time.
            if (this.parentWindow != null)
            {
                parentWindow.Activate();
            }
        }
    }
}
