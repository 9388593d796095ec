/*
 * Dialog that rebuilds the colour channels of the image on the item last clicked in the main
 * window, using one of 27 three-channel combinations picked with radio buttons. On apply, the
 * checked button is mapped to a REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS value, and
 * AppScratchpadFilters.FilterImage makes a new image from the current Image1 source. The new image
 * takes the place of the old source, and the old source is then passed to AppBitmapOperations.
 * Errors from this path are reported through AppError. Pressing Escape or closing the window in
 * any other way gives focus back to the main window, which is also this dialog's owner.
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
    public partial class AppReplaceChannels : Window
    {
        /// <summary>
        /// The main window this dialog works on; it supplies LastUcClicked and gets focus back when
        /// the dialog closes.
        /// </summary>
        private MainWindow parentWindow;
        AppError error;

        public AppReplaceChannels(MainWindow parentWindowParam)
        {
            InitializeComponent();

            parentWindow = parentWindowParam;

            // Owner keeps this dialog in front of the main window and closes it when that window
            // closes.
            Owner = parentWindow;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // LastUcClicked is called again at each step below and is not stored in a
                // variable, so every step reads whatever the main window returns at that moment.
                if (parentWindow.LastUcClicked() != null)
                {
                    // new on an enum gives its zero value, which stays the choice if none of the
                    // 27 buttons is checked.
                    REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS channels = new REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS();

                    // Each button name has three letters that match the enum member's three colour
                    // words in the same order, for example rdoGBR gives GREEN_BLUE_RED. The chain
                    // is checked from top to bottom, so the first checked button in this order
                    // wins.
                    if (rdoRRR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_RED_RED;
                    }
                    else if (rdoRRG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_RED_GREEN;
                    }
                    else if (rdoRRB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_RED_BLUE;
                    }
                    else if (rdoRGR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_GREEN_RED;
                    }
                    else if (rdoRGG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_GREEN_GREEN;
                    }
                    else if (rdoRGB.IsChecked == true)
                    {
                        // RED_GREEN_BLUE is the combination whose words follow the usual red,
                        // green, blue order.
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_GREEN_BLUE;
                    }
                    else if (rdoRBR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_BLUE_RED;
                    }
                    else if (rdoRBG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_BLUE_GREEN;
                    }
                    else if (rdoRBB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_BLUE_BLUE;
                    }
                    else if (rdoGRR.IsChecked == true)
                    {
                        // The nine combinations that start with green follow, in the same order as
                        // the red ones.
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_RED_RED;
                    }
                    else if (rdoGRG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_RED_GREEN;
                    }
                    else if (rdoGRB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_RED_BLUE;
                    }
                    else if (rdoGGR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_GREEN_RED;
                    }
                    else if (rdoGGG.IsChecked == true)
                    {
                        // GREEN_GREEN_GREEN, like RED_RED_RED and BLUE_BLUE_BLUE, names a single
                        // channel three times.
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_GREEN_GREEN;
                    }
                    else if (rdoGGB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_GREEN_BLUE;
                    }
                    else if (rdoGBR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_BLUE_RED;
                    }
                    else if (rdoGBG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_BLUE_GREEN;
                    }
                    else if (rdoGBB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_BLUE_BLUE;
                    }
                    else if (rdoBRR.IsChecked == true)
                    {
                        // The last nine combinations start with blue and follow the same order,
                        // ending with BLUE_BLUE_BLUE.
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_RED_RED;
                    }
                    else if (rdoBRG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_RED_GREEN;
                    }
                    else if (rdoBRB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_RED_BLUE;
                    }
                    else if (rdoBGR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_GREEN_RED;
                    }
                    else if (rdoBGG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_GREEN_GREEN;
                    }
                    else if (rdoBGB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_GREEN_BLUE;
                    }
                    else if (rdoBBR.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_BLUE_RED;
                    }
                    else if (rdoBBG.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_BLUE_GREEN;
                    }
                    else if (rdoBBB.IsChecked == true)
                    {
                        channels = REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_BLUE_BLUE;
                    }

                    AppScratchpadFilters sFilter = new AppScratchpadFilters();
                    AppBitmapOperations bOperations = new AppBitmapOperations();

                    // The current source is saved before the new image is assigned, because after
                    // that Image1.Source returns the new image and the old one can no longer be
                    // passed on.
                    ImageSource oldImageSource = parentWindow.LastUcClicked().Image1.Source;

                    // FilterImage returns an object, so the result is cast to ImageSource; if it
                    // is of another type, the cast throws and the catch below handles it.
                    parentWindow.LastUcClicked().Image1.Source = (ImageSource)sFilter.FilterImage(channels, parentWindow.LastUcClicked().Image1.Source, null);

                    // The old source is passed on only after Image1 holds the new image, so the
                    // control no longer refers to it at that point.
                    bOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(oldImageSource);
                }
            }
            catch (Exception ex)
            {
                // The AppDefs constants give the title, summary and text; the exception message
                // and stack trace are joined by a space to form the details.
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
                    // Close raises Closing, which already activates the parent, so the parent is
                    // activated again here; the empty catch drops any exception.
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
            // Focus goes back to the main window however the dialog is closed, whether by Escape
            // or by the window's own close button.
            if (parentWindow != null)
            {
                parentWindow.Activate();
            }
        }
    }
}
