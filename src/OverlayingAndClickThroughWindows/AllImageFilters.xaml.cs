using AppObjectsAndFunctions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace OverlayingAndClickThroughWindows
{
    /// <summary>
    /// Lists the image filters. A double click on one opens that filter's window, which filters the
    /// last clicked image of the main window.
    /// </summary>
    public partial class AllImageFilters : Window
    {
        private MainWindow parentWindow;

        private AppError error;

        /// <summary>
        /// Creates the list for the given main window, which each filter window works on.
        /// </summary>
        public AllImageFilters(MainWindow parentWindowParam)
        {
            this.InitializeComponent();

            this.parentWindow = parentWindowParam;
            this.Owner = this.parentWindow;
            this.Icon = AppPrimaryDefs.ICON;
        }

        /// <summary>
        /// Opens the window of the double clicked filter; the Tag of each item is its window type.
        /// </summary>
        private void lstFilters_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ListBoxItem item = this.lstFilters.SelectedItem as ListBoxItem;
                if (item != null)
                {
                    Window filterWindow = (Window)Activator.CreateInstance((Type)item.Tag, this.parentWindow);
                    filterWindow.Show();
                }
            }
            catch (Exception ex)
            {
                this.error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                this.error.HandleError(true, false);
            }
        }
    }
}
