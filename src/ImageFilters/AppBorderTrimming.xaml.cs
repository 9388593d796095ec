/*
 * Dialog that runs the BORDER_TRIMMING filter on the main window's last clicked image control or,
 * with the apply-to-all box checked, on every non-copy image control on its canvas. The
 * constructor builds a color picker in code, and its handler keeps selectedColor in step as a
 * System.Drawing color. btnApply_Click reads the radio buttons into a mode string, packs the mode
 * and the color into an AppFilterContainerObject, and filters each chosen control's image in turn,
 * replacing its source. Escape closes the dialog, and closing makes the owner the active window
 * again.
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
	/// Interaction logic for AppBorderTrimming.xaml
	/// </summary>
	public partial class AppBorderTrimming : Window
	{
		/// <summary>
		/// The picker's choice in System.Drawing form, sent as Property2 on every apply whatever
		/// mode is chosen; it starts as opaque white to match the picker's initial color.
		/// </summary>
		private System.Drawing.Color selectedColor;

		private Xceed.Wpf.Toolkit.ColorPicker dialogColorPicker;

		private MainWindow parentWindow;
		private AppError error;

		public AppBorderTrimming(MainWindow parentWindowParam)
		{
			this.InitializeComponent();
			this.parentWindow = parentWindowParam;
			// Owner keeps the dialog above the main window and closes it along with the main
			// window.
			this.Owner = this.parentWindow;

			this.selectedColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);

			// The picker is built in code and placed at a fixed spot on canvas1; its handler is
			// attached last, so setting SelectedColor to White here does not raise it.
			this.dialogColorPicker = new Xceed.Wpf.Toolkit.ColorPicker();
			this.dialogColorPicker.ColorMode = ColorMode.ColorCanvas;
			this.canvas1.Children.Add(this.dialogColorPicker);
			Canvas.SetLeft(this.dialogColorPicker, 0);
			Canvas.SetTop(this.dialogColorPicker, 148);
			this.dialogColorPicker.Width = 255;
			this.dialogColorPicker.Height = 24;
			this.dialogColorPicker.SelectedColor = System.Windows.Media.Colors.White;
			this.dialogColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(dialogColorPicker_SelectedColorChanged);
		}

		private void dialogColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
		{
			// The four channels are copied one to one, so a picker color of A=255, R=255, G=0, B=0
			// becomes opaque red in selectedColor.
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

					// IsChecked is nullable, and an indeterminate checkbox counts as unchecked.
					bool bCheckboxApplyToAll = false;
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
						// If the canvas is missing, the list stays empty and the loop below
						// filters nothing; of the canvas children, only ucDraggableForApps
						// instances whose IsCopyControl is false are collected.
						if (this.parentWindow.Canvas1FromUcDefineWindows() != null)
						{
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
					}

					AppFilterContainerObject filterContainer = new AppFilterContainerObject();

					// bRadioButton is reused for every radio test and is changed only when
					// IsChecked has a value; each later test that comes out true overwrites
					// Property1, and when no option is checked Property1 is left unassigned.
					bool bRadioButton = false;
					// radio button 1 checked
					if (this.rdoTransparentSides.IsChecked.HasValue)
					{
						bRadioButton = this.rdoTransparentSides.IsChecked.Value ;
					}
					if (bRadioButton)
					{
						filterContainer.Property1 = "TRANSPARENT_SIDES";
					}

					// radio button 2 checked
					if (this.rdoColorAtPosition00.IsChecked.HasValue)
					{
						bRadioButton = this.rdoColorAtPosition00.IsChecked.Value;
					}
					// The four corner buttons are read only when the color-at-position mode is
					// selected; the checked corner picks the string, so rdoPosMax0 checked gives
					// COLOR_AT_POSITION_MAX0.
					if (bRadioButton)
					{
						if (this.rdoPos00.IsChecked.HasValue)
						{
							bRadioButton = this.rdoPos00.IsChecked.Value;
						}
						if (bRadioButton)
						{
							filterContainer.Property1 = "COLOR_AT_POSITION_00";
						}

						if (this.rdoPos0Max.IsChecked.HasValue)
						{
							bRadioButton = this.rdoPos0Max.IsChecked.Value;
						}
						if (bRadioButton)
						{
							filterContainer.Property1 = "COLOR_AT_POSITION_0MAX";
						}

						if (this.rdoPosMax0.IsChecked.HasValue)
						{
							bRadioButton = this.rdoPosMax0.IsChecked.Value;
						}
						if (bRadioButton)
						{
							filterContainer.Property1 = "COLOR_AT_POSITION_MAX0";
						}

						if (this.rdoPosMaxMax.IsChecked.HasValue)
						{
							bRadioButton = this.rdoPosMaxMax.IsChecked.Value;
						}
						if (bRadioButton)
						{
							filterContainer.Property1 = "COLOR_AT_POSITION_MAXMAX";
						}
					}

					if (this.rdoSelectedColor.IsChecked.HasValue)
					{
						bRadioButton = this.rdoSelectedColor.IsChecked.Value;
					}
					if (bRadioButton)
					{
						filterContainer.Property1 = "SELECTED_COLOR";
					}
					

					filterContainer.Property2 = this.selectedColor;

					// Set scratchpad filters automatically sets, derives all needed properties
					AppScratchpadFilters scratchpadFilters = new AppScratchpadFilters();
					AppBitmapOperations appBitmapOperations = new AppBitmapOperations();

					ImageSource oldImageSource = null;
					foreach (ucDraggableForApps thisUc in listOfUc)
					{
						// The old source is captured before reassignment, because afterwards the
						// control no longer refers to it; it is handed on for disposal once the
						// control shows the filtered image.
						oldImageSource = thisUc.Image1.Source;				
						// FilterImage returns an object; a result that is not an ImageSource
						// throws here and lands in the catch, leaving the controls earlier in the
						// list already filtered.
						thisUc.Image1.Source =
							(ImageSource)scratchpadFilters.FilterImage(
							AppFilterDefinitions.INDIVIDUAL_FILTERS.BORDER_TRIMMING, thisUc.Image1.Source, filterContainer);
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
		/// Escape closes the dialog; any exception from closing or from activating the main window
		/// is swallowed.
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
		/// This runs on every close, including the one Escape triggers, so the main window becomes
		/// active again however the dialog ends.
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
