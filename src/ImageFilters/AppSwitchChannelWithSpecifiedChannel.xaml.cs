/*
 * Dialog that swaps one pair of colour channels in the image on the item last clicked in the main
 * window. The apply handler turns the checked radio button into a
 * SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL value. AppScratchpadFilters then filters the current
 * Image1 source, the result replaces that source, and the old one is passed to
 * AppBitmapOperations. Escape and every other close give focus back to the owning main window.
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
    public partial class AppSwitchChannelWithSpecifiedChannel : Window
    {
        private MainWindow parentWindow;
        AppError error;

        public AppSwitchChannelWithSpecifiedChannel(MainWindow parentWindowParam)
        {
            InitializeComponent();

            parentWindow = parentWindowParam;

            // Owner keeps the dialog in front of the main window and closes it when that window
            // closes.
            Owner = parentWindow;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (parentWindow.LastUcClicked() != null)
                {
                    // new on an enum gives its zero value, which is used if none of the three
                    // buttons is checked.
                    SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL channels = new SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL();

                    // Only three pairs are offered: red and green, red and blue, and green and
                    // blue. The first checked button in this order decides.
                    if (rdoRedGreen.IsChecked == true)
                    {
                        channels = SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_GREEN;
                    }
                    else if (rdoRedBlue.IsChecked == true)
                    {
                        channels = SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_BLUE;
                    }
                    else if (rdoGreenBlue.IsChecked == true)
                    {
                        channels = SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_BLUE;
                    }

                    AppScratchpadFilters sFilter = new AppScratchpadFilters();
                    AppBitmapOperations bOperations = new AppBitmapOperations();

                    // The old source is saved first, because once Image1.Source is set it returns
                    // the filtered image.
                    ImageSource oldImageSource = parentWindow.LastUcClicked().Image1.Source;

                    parentWindow.LastUcClicked().Image1.Source = (ImageSource)sFilter.FilterImage(channels, parentWindow.LastUcClicked().Image1.Source, null);

                    bOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(oldImageSource);
                }
            }
            catch (Exception ex)
            {
                // Any failure while filtering or swapping is reported here, with the exception
                // message and stack trace joined by a space.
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
                    // Closing raises Window_Closing, which also activates the parent, and the
                    // empty catch drops any exception.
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
