/*
 * Lets the user pick one of three mirror filters and applies it to the image of the item last
 * clicked in the main window. The apply handler turns the checked radio button into a filter
 * value, runs the current image through AppScratchpadFilters, puts the result into that item's
 * Image1, and then passes the replaced source to AppBitmapOperations. Escape closes the dialog,
 * and every close gives focus back to the main window.
 */
using System;
using System.Xml.Xsl;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using AppObjectsAndFunctions;
using ProjectFilters;
using ProjectFilters.AppFilterDefinitions;
using OverlayingAndClickThroughWindows;

namespace ImageFilters
{
    public partial class AppMirrorFilter : Window
    {
        private MainWindow parentWindow;
        AppError error;

        public AppMirrorFilter(MainWindow parentWindowParam)
        {
            InitializeComponent();

            parentWindow = parentWindowParam;

            // Setting Owner keeps this dialog in front of the main window and closes it along with
            // that window.
            Owner = parentWindow;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If no item has been clicked, the click does nothing and shows no message.
                if (parentWindow.LastUcClicked() != null)
                {
                    // The horizontal mirror is set first, so it is also the filter used when no
                    // radio button is checked.
                    INDIVIDUAL_FILTERS mirrorFilter = INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL;

                    if (rdoMirrorHorizontal.IsChecked == true)
                    {
                        mirrorFilter = INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL;
                    }
                    else if (rdoMirrorVertical.IsChecked == true)
                    {
                        mirrorFilter = INDIVIDUAL_FILTERS.MIRROR_VERTICAL;
                    }
                    else if (rdoMirrorHorizontalVertical.IsChecked == true)
                    {
                        mirrorFilter = INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL_VERTICAL;
                    }

                    AppScratchpadFilters sFilter = new AppScratchpadFilters();
                    AppBitmapOperations bOperations = new AppBitmapOperations();

                    // The old source must be saved before the assignment, because after it
                    // Image1.Source returns the filtered image.
                    ImageSource oldImageSource = parentWindow.LastUcClicked().Image1.Source;

                    parentWindow.LastUcClicked().Image1.Source = (ImageSource)sFilter.FilterImage(mirrorFilter, parentWindow.LastUcClicked().Image1.Source, null);

                    bOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(oldImageSource);
                }
            }
            catch (Exception ex)
            {
                // Any failure while filtering or swapping the image ends up here, and the details
                // text is the exception message and stack trace joined by a space.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS, ex.Message + " " + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
                error.HandleError(true, false);
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    // Close raises Closing, which also activates the parent, so on Escape the
                    // parent is activated twice; any exception in this handler is dropped by the
                    // empty catch.
                    this.Close();

                    if (parentWindow != null)
                    {
                        parentWindow.Activate();
                    }
                }
            }
            catch
            {
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (parentWindow != null)
            {
                parentWindow.Activate();
            }
        }
    }
}
