/*
 * Dialog that pads images on the right by a chosen number of pixels, filled with a chosen color.
 * The color picker is built in code, not in the markup, and every change to it is copied into a
 * System.Drawing color field that Apply later reads. Apply filters either the control last clicked
 * in the main window or, when the checkbox is ticked, every draggable control on the main canvas
 * that is not a copy control. Each image is filtered, replaced and its old source is passed to the
 * dispose helper in turn.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFProjectFilters;
using ProjectFilters;
using OverlayingAndClickThroughWindows;
using Xceed.Wpf.Toolkit;
using System.Collections.Generic;
using AppObjectsAndFunctions;

namespace ImageFilters
{
	public partial class AppPadRightFilter : Window
	{
		//selected color
		private System.Drawing.Color selectedColor;
		
		//colorpicker
		private ColorPicker dialogColorPicker;
		
		//parent window
		private MainWindow parentWindow;
		
		//error
		private AppError error;
		
		//canvas1
		
		//btnApply
		
		//label1
		//lblValue1
		
		//sldPixels
		
		//chkApplyToAllOnCanvas
		
		public AppPadRightFilter(MainWindow parentWindowParam)
		{
			this.InitializeComponent();
			
			parentWindow = parentWindowParam;
			this.Owner = parentWindow;
			
			// Opaque white (A, R, G, B all 255), so Apply pads with white even if the picker is
			// never touched.
			selectedColor=System.Drawing.Color.FromArgb(255, 255, 255, 255);
			
			dialogColorPicker=new ColorPicker();
			dialogColorPicker.ColorMode=ColorMode.ColorCanvas;
			// The picker is placed on canvas1 at (6, 66) and sized 255 by 24.
			this.canvas1.Children.Add(dialogColorPicker);
			Canvas.SetLeft(dialogColorPicker, 6);
			Canvas.SetTop(dialogColorPicker, 66);
			dialogColorPicker.Width=255;
			dialogColorPicker.Height=24;
			dialogColorPicker.SelectedColor=System.Windows.Media.Colors.White;//default dropper color
			dialogColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(dialogColorPicker_SelectedColorChanged);
		}
		
		//color changed
		private void dialogColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e){
			// This converts the WPF color to the System.Drawing color, keeping alpha, so a
			// semi-transparent pick also gives a semi-transparent padding.
			selectedColor=System.Drawing.Color.FromArgb(dialogColorPicker.SelectedColor.A, dialogColorPicker.SelectedColor.R, dialogColorPicker.SelectedColor.G, dialogColorPicker.SelectedColor.B);
		}

		//event handlers 

		//events=>
		private void btnApply_Click(object sender, RoutedEventArgs e){

			try{

				// The clicked control is required even in whole-canvas mode; without one, nothing
				// is filtered.
				if(parentWindow.LastUcClicked() != null){

					List<AppObjectsAndFunctions.ucDraggableForApps> listOfUc = new List<AppObjectsAndFunctions.ucDraggableForApps>();
										
					//everything or just one image
					Boolean applyToWholeCanvas=false;
					// IsChecked is nullable; a null (indeterminate) state leaves
					// applyToWholeCanvas false, so only the clicked control is used.
					if(this.chkApplyToAllOnCanvas.IsChecked.HasValue){
						applyToWholeCanvas=this.chkApplyToAllOnCanvas.IsChecked.Value;
					}
					
					if(applyToWholeCanvas==false){
						listOfUc.Add(parentWindow.LastUcClicked());
					}else{
						AppObjectsAndFunctions.ucDraggableForApps thisUcOnCanvas;
						// Only ucDraggableForApps children are taken, and copy controls are
						// skipped, so other canvas elements are left as they are.
						foreach (UIElement childOfCanvas in parentWindow.Canvas1FromUcDefineWindows().Children){
							//get instance
							if ((childOfCanvas as AppObjectsAndFunctions.ucDraggableForApps) != null){
								//cast it
								thisUcOnCanvas = (childOfCanvas as AppObjectsAndFunctions.ucDraggableForApps);
								if(thisUcOnCanvas.IsCopyControl==false){
									listOfUc.Add(thisUcOnCanvas);
								}
							}
						}
					}

					AppFilterContainerObject objAppFilterContainerObject=new AppFilterContainerObject();
					objAppFilterContainerObject.Property1=(int)sldPixels.Value;
					// The same container, with the same pixel count and color, is reused for every
					// control in the list.
					objAppFilterContainerObject.Property2= selectedColor;

					AppScratchpadFilters objAppScratchpadFilters=new AppScratchpadFilters();
					AppBitmapOperations objAppBitmapOperations=new AppBitmapOperations();

					System.Windows.Media.ImageSource tempImageSource;
					// The controls are replaced one at a time, so if one filter call throws, the
					// controls already done stay padded and the rest keep their original images.
					foreach (AppObjectsAndFunctions.ucDraggableForApps thisUc in listOfUc){
						tempImageSource =thisUc.Image1.Source;
						thisUc.Image1.Source=(System.Windows.Media.ImageSource)objAppScratchpadFilters.FilterImage(AppFilterDefinitions.INDIVIDUAL_FILTERS.PAD_RIGHT,thisUc.Image1.Source, objAppFilterContainerObject);
						objAppBitmapOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(tempImageSource);
					}

				}
			}catch(System.Exception ex){
				//if error =>
				error=new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS, ex.Message+" "+ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
				error.HandleError(true, false);
			}
		}

		//events=>
		private void sldPixels_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e){
			// The slider may raise ValueChanged before InitializeComponent has created the label.
			if(lblValue1 != null){
				lblValue1.Content=(int)sldPixels.Value;
			}
		}
		
		//events=>
		private void Window_PreviewKeyDown(object sender, KeyEventArgs e){
		
			try{
				if(e.Key == Key.Escape){
					this.Close();

					if(parentWindow != null){
						parentWindow.Activate();
					}
				}
			}catch{
			}
		}
		//events=>
		private void Window_Closing(object sender, CancelEventArgs e){
			if(parentWindow != null){
				parentWindow.Activate();
			}
		}
	}
}
