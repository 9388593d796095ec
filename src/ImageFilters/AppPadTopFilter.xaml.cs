/*
 * Dialog that runs the scratchpad pad-top filter with a slider's pixel count and a color from an
 * Xceed color picker created in code. It targets either the owner window's last clicked item or
 * all non-copy draggable items on that window's canvas. The picker's selection is kept in sync in
 * a System.Drawing.Color field, which Apply reads along with the slider. Apply then builds one
 * AppFilterContainerObject and swaps each target's image source for the filter output. Escape or
 * closing hands activation back to the owner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using AppObjectsAndFunctions;
using WPFProjectFilters;
using ProjectFilters;
using OverlayingAndClickThroughWindows;
using Xceed.Wpf.Toolkit;
using System.Drawing;

namespace ImageFilters
{
    /// <summary>
    /// Interaction logic for AppPadTopFilter.xaml
    /// </summary>
    public partial class AppPadTopFilter : Window
    {
        /// <summary>
        /// Color passed to the filter. It is preset to opaque white because the picker gets White
        /// before SelectedColorChanged is hooked, so the handler never reports that first value.
        /// </summary>
        System.Drawing.Color selectedColor;

        ColorPicker dialogColorPicker;

        MainWindow parentWindow;
        AppError error;

        public AppPadTopFilter(MainWindow parentWindowParam)
        {
            this.InitializeComponent();
            this.parentWindow = parentWindowParam;
            this.Owner = parentWindow;

            selectedColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);

            dialogColorPicker = new ColorPicker();
            dialogColorPicker.ColorMode = ColorMode.ColorCanvas;

            // add color picker to gui
            this.canvas1.Children.Add(dialogColorPicker);
            // Positioned at left 6, top 66 in canvas1 and sized 255 by 24.
            Canvas.SetLeft(dialogColorPicker, 6);
            Canvas.SetTop(dialogColorPicker, 66);
            dialogColorPicker.Width = 255;
            dialogColorPicker.Height = 24;

            dialogColorPicker.SelectedColor = System.Windows.Media.Colors.White;
            dialogColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(dialogColorPicker_SelectedColorChanged);
        }

        void dialogColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
        {
            // Copies the four channels across unchanged, so a picker color of A=128, R=255, G=0,
            // B=0 yields the same A, R, G and B bytes here.
            selectedColor = System.Drawing.Color.FromArgb(dialogColorPicker.SelectedColor.A, dialogColorPicker.SelectedColor.R, 
                dialogColorPicker.SelectedColor.G, dialogColorPicker.SelectedColor.B);
        } 


        private void sldPixels_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The null check covers the slider raising this while XAML is still loading, before
            // the label field is set.
            if (this.lblValue1 != null)
                this.lblValue1.Content = (int)this.sldPixels.Value;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Even with apply-to-all checked, the click does nothing until some item has been
                // clicked.
                if (parentWindow.LastUcClicked() == null)
                    return;

                // check if to apply to clicked image item or to all images in canvas

                List<ucDraggableForApps> ucstoapply = new List<ucDraggableForApps>();

                bool applyToAll = false;
                // A null IsChecked, the indeterminate state, is treated as unchecked.
                if (chkApplyToAllOnCanvas.IsChecked != null)
                    applyToAll = this.chkApplyToAllOnCanvas.IsChecked.Value;

                if (applyToAll)
                {
                    // apply to all items on canvas that are not copies
                    foreach (UIElement uiel in parentWindow.Canvas1FromUcDefineWindows().Children)
                    {
                        if (uiel is ucDraggableForApps)
                        { 
                            ucDraggableForApps uc = (ucDraggableForApps)uiel;
                            // Copy controls are skipped, and only ucDraggableForApps children are
                            // gathered at all.
                            if (uc.IsCopyControl)
                                continue;

                            ucstoapply.Add(uc);
                        }
                    }
                }
                else
                {
                    // apply only to this clicked item
                    ucstoapply.Add(parentWindow.LastUcClicked()); 
                }
       

                // The cast truncates toward zero, so a slider at 30.9 sends 30 pixels, matching
                // the label.
                int pixels = (int)this.sldPixels.Value;

                // now do filter
                        
                AppFilterContainerObject objFilter = new AppFilterContainerObject();
                objFilter.Property1 = pixels;
                objFilter.Property2 = selectedColor;

                ProjectFilters.AppScratchpadFilters filter = new AppScratchpadFilters();
                AppBitmapOperations ops = new AppBitmapOperations();

                // Every target is filtered with the same container, so they all get an identical
                // pixel count and color.
                foreach (ucDraggableForApps uc in ucstoapply)
                {
                    // store so can destroy later 
                    ImageSource imgstore = uc.Image1.Source;

                    uc.Image1.Source = (ImageSource)filter.FilterImage(AppFilterDefinitions.INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_BLACK_BAR_PAD_TOP, uc.Image1.Source, objFilter);

                    // The old source goes to AppBitmapOperations only once the control already
                    // shows the new image.
                    ops.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(imgstore);           
                }
                    
            }
            catch (Exception err)
            {
                // An exception on one item ends the loop, leaving earlier items filtered and the
                // rest unchanged, and is reported through AppError with message and stack trace.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS,
                    err.Message + " " + err.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
                error.HandleError();
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Because PreviewKeyDown tunnels, Escape is seen even when a child control holds
                // focus; exceptions while closing are swallowed.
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
