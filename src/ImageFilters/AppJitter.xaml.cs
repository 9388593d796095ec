/*
 * Dialog that runs the JITTER filter on the image of the main window's last clicked control,
 * taking the sldRadius value as its only parameter. btnApply_Click puts the slider value,
 * truncated to an int, into an AppFilterContainerObject and filters the current image source with
 * it. It then installs the result and hands the old source on for disposal. sldRadius_ValueChanged
 * keeps lblRadius showing the same integer, and Escape closes the dialog.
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

	using Xceed.Wpf.Toolkit;

	using WPFProjectFilters;
	using ProjectFilters;
	using AppObjectsAndFunctions;
	using System.IO.IsolatedStorage;
	using System.Windows.Resources;

	/// <summary>
	/// Interaction logic for AppJitter.xaml
	/// </summary>
	public partial class AppJitter : Window
	{
		MainWindow parentWindow;
		AppError error;

		public AppJitter(MainWindow parentWindowParam)
		{
			this.InitializeComponent();
			this.parentWindow = parentWindowParam;
			this.Owner = this.parentWindow;
		}

		private void btnApply_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (this.parentWindow.LastUcClicked() != null)
				{
					AppFilterContainerObject filterContainer = new AppFilterContainerObject();
					// The cast truncates toward zero, so a slider at 4.8 sends 4, the same number
					// lblRadius shows.
					filterContainer.Property1 = (int)this.sldRadius.Value;

					// Set scratchpad filters automatically sets, derives all needed properties
					AppScratchpadFilters scratchpadFilters = new AppScratchpadFilters();

					AppBitmapOperations appBitmapOperations = new AppBitmapOperations();
					// The old source is captured before reassignment, because afterwards the
					// control no longer refers to it.
					ImageSource oldImageSource = this.parentWindow.LastUcClicked().Image1.Source;
            
					this.parentWindow.LastUcClicked().Image1.Source =
						(ImageSource)scratchpadFilters.FilterImage(
						AppFilterDefinitions.INDIVIDUAL_FILTERS.JITTER, this.parentWindow.LastUcClicked().Image1.Source, filterContainer);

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

		/// <summary>
		/// The slider can raise ValueChanged while InitializeComponent is still building the
		/// window, before lblRadius is set, which is why the null check is needed.
		/// </summary>
		private void sldRadius_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (this.lblRadius != null)
			{
				this.lblRadius.Content = (int)this.sldRadius.Value;

			}
		}

		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Escape closes the dialog; exceptions from closing or from activating the main window
			// are swallowed.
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
