/*
 * Dialog that runs the PAD_LEFT filter with a pixel count from sldPixels and a color from a picker
 * built in code. It applies the filter to the main window's last clicked control or, with the
 * apply-to-all box checked, to every non-copy image control on its canvas. The picker's handler
 * keeps selectedColor in step as a System.Drawing color. btnApply_Click collects the target
 * controls, packs the count and the color into one AppFilterContainerObject, and filters each
 * control's image in turn, replacing its source. Escape closes the dialog, and closing makes the
 * owner the active window again.
 */
namespace ImageFilters
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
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
	/// Interaction logic for AppPadLeftFilter.xaml
	/// </summary>
	public partial class AppPadLeftFilter : Window
	{
		/// <summary>
		/// The picker's choice in System.Drawing form, sent as Property2; it starts as opaque white
		/// to match the picker's initial color.
		/// </summary>
		private System.Drawing.Color selectedColor;

		private Xceed.Wpf.Toolkit.ColorPicker dialogColorPicker;

		private MainWindow parentWindow;
		private AppError error;

		public AppPadLeftFilter(MainWindow parentWindowParam)
		{
			this.InitializeComponent();
			this.parentWindow = parentWindowParam;
			this.Owner = this.parentWindow;

			this.selectedColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);

			// The picker is placed at a fixed spot on canvas1; its handler is attached after
			// SelectedColor is set to White, so that first assignment does not raise it.
			this.dialogColorPicker = new Xceed.Wpf.Toolkit.ColorPicker();
			this.dialogColorPicker.ColorMode = ColorMode.ColorCanvas;
			this.canvas1.Children.Add(this.dialogColorPicker);
			Canvas.SetLeft(this.dialogColorPicker, 6);
			Canvas.SetTop(this.dialogColorPicker, 66);
			this.dialogColorPicker.Width = 255;
			this.dialogColorPicker.Height = 24;
			this.dialogColorPicker.SelectedColor = System.Windows.Media.Colors.White;
			this.dialogColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(dialogColorPicker_SelectedColorChanged);
		}

		private void dialogColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
		{
			// The four channels are copied one to one, so a picker color of A=128, R=0, G=0, B=255
			// becomes half-transparent blue.
			this.selectedColor = System.Drawing.Color.FromArgb(
				dialogColorPicker.SelectedColor.A, dialogColorPicker.SelectedColor.R,
				dialogColorPicker.SelectedColor.G, dialogColorPicker.SelectedColor.B);

		}

		private void btnApply_Click(object sender, RoutedEventArgs e)
		{
			try
			{

				// Nothing is filtered unless some control was clicked, even when applying to all.
				if (this.parentWindow.LastUcClicked() != null)
				{
					List<ucDraggableForApps> listOfUc = new List<ucDraggableForApps>();

					bool bCheckboxApplyToAll = false;
					// IsChecked is nullable, and an indeterminate checkbox counts as unchecked.
					if (this.chkApplyToAllOnCanvas.IsChecked.HasValue)
					{
						bCheckboxApplyToAll = this.chkApplyToAllOnCanvas.IsChecked.Value;
					}

					if (!bCheckboxApplyToAll)
					{
						listOfUc.Add(this.parentWindow.LastUcClicked());
					}
					else
					{
						// Of the canvas children, only ucDraggableForApps instances whose
						// IsCopyControl is false are collected.
						foreach (Object childOfCanvas in this.parentWindow.Canvas1FromUcDefineWindows().Children)
						{
							if (childOfCanvas is ucDraggableForApps)
							{
								ucDraggableForApps thisUcOnCanvas = (ucDraggableForApps)childOfCanvas;
								if (!thisUcOnCanvas.IsCopyControl)
								{
									listOfUc.Add(thisUcOnCanvas);
								}
							}
						}
					}

					
					// Filter Var
					AppFilterContainerObject filterContainer = new AppFilterContainerObject();

					// Slider 
					filterContainer.Property1 = (int)this.sldPixels.Value;
					// Property1 holds the slider value truncated to an int, so 12.6 becomes 12, as
					// lblValue1 shows; one container serves every control in the list.
					filterContainer.Property2 = this.selectedColor;
			
					// Set scratchpad filters automatically sets, derives all needed properties
					AppScratchpadFilters scratchpadFilters = new AppScratchpadFilters();
					AppBitmapOperations appBitmapOperations = new AppBitmapOperations();

					ImageSource oldImageSource = null;
					// Each control is filtered from its own current image; the old source is
					// captured before replacement, because afterwards the control no longer refers
					// to it.
					foreach (ucDraggableForApps thisUc in listOfUc)
					{
						oldImageSource = thisUc.Image1.Source;				
						// A result that is not an ImageSource throws here and lands in the catch,
						// leaving the controls earlier in the list already padded.
						thisUc.Image1.Source =
							(ImageSource)scratchpadFilters.FilterImage(
							AppFilterDefinitions.INDIVIDUAL_FILTERS.PAD_LEFT, thisUc.Image1.Source, filterContainer);
						appBitmapOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(oldImageSource);
					}


				}
			}
			catch (Exception excep)
			{
				// The exception message and stack trace are joined into the details given to
				// AppError, which then handles the error.
				this.error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS,
				excep.Message + " " + excep.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);

				this.error.HandleError(true, false);
			}

		}

		/// <summary>
		/// ValueChanged can fire during InitializeComponent, before lblValue1 is set, which is why
		/// the null check is needed.
		/// </summary>
		private void sldPixels_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (this.lblValue1 != null)
			{
				this.lblValue1.Content = (int)this.sldPixels.Value;
			}
		}

		/// <summary>
		/// Escape closes the dialog; exceptions from closing or from activating the main window are
		/// swallowed.
		/// </summary>
		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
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
