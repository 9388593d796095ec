/*
 * Dialog that runs the GRAYSCALE_2 filter on the image of the main window's last clicked control.
 * btnApply_Click turns the rdoBrighter radio button into a boolean in an AppFilterContainerObject
 * and filters the current image source with it. It then installs the result and hands the old
 * source on for disposal. Escape closes the dialog, and closing makes the owner the active window
 * again.
 */
namespace ImageFilters
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing.Imaging;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using OverlayingAndClickThroughWindows;

	using WPFProjectFilters;
	using ProjectFilters;
	using AppObjectsAndFunctions;
	using System.IO.IsolatedStorage;
	using System.Windows.Resources;

	/// <summary>
	/// Interaction logic for AppGrayscale2Filter.xaml
	/// </summary>
	public partial class AppGrayscale2Filter : Window
	{
		MainWindow parentWindow;
		AppError error;

		public AppGrayscale2Filter(MainWindow parentWindowParam)
		{
			this.InitializeComponent();
			this.parentWindow = parentWindowParam;
			this.Owner = this.parentWindow;
		}

		private void btnApply_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// With no clicked control, nothing is filtered.
				if (this.parentWindow.LastUcClicked() != null)
				{
					AppFilterContainerObject filterContainer = new AppFilterContainerObject();
					// Property1 is true when rdoBrighter is checked and false when it is
					// unchecked; when IsChecked is null, Property1 is left unassigned.
					if (this.rdoBrighter.IsChecked == true && this.rdoBrighter.IsChecked != null)
					{
						filterContainer.Property1 = true;
					}
					else if (this.rdoBrighter.IsChecked == false && this.rdoBrighter.IsChecked != null)
					{
						filterContainer.Property1 = false;
					}
				
					// Set scratchpad filters automatically sets, derives all needed properties
					AppScratchpadFilters scratchpadFilters = new AppScratchpadFilters();
					AppBitmapOperations appBitmapOperations = new AppBitmapOperations();
					// The old source is captured before the control gets the filtered image,
					// because afterwards the control no longer refers to it.
					ImageSource oldImageSource = this.parentWindow.LastUcClicked().Image1.Source;
                		
					this.parentWindow.LastUcClicked().Image1.Source =
						(ImageSource)scratchpadFilters.FilterImage(
						AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_2, this.parentWindow.LastUcClicked().Image1.Source, filterContainer);

					appBitmapOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(oldImageSource);
				}
			}
			catch (Exception excep)
			{
				// A failing filter or a result that is not an ImageSource ends here, and the
				// control keeps its old image.
				this.error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS,
				excep.Message + " " + excep.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);

				this.error.HandleError(true, false);
			}

		}

		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Exceptions from closing or from activating the main window are swallowed.
			try
			{
				if (e.Key == System.Windows.Input.Key.Escape)
				{
					this.Close();
					if (this.parentWindow != null)
					{
						this.parentWindow.Activate();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This also runs after Escape, so every way of closing makes the main window active again.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (this.parentWindow != null)
			{
				this.parentWindow.Activate();
			}
		}
	}
}
