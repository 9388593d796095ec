/*
 * Dialog that applies an oil-painting filter to the image of the control last clicked in the
 * owning main window, using a radius taken from a slider. Apply builds a filter container, filters
 * the current image source, assigns the result back, and then passes the replaced source to the
 * dispose helper. Escape or closing the dialog activates the main window again.
 */
using WPFProjectFilters;
using ProjectFilters;
using OverlayingAndClickThroughWindows;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppObjectsAndFunctions;

namespace ImageFilters
{
	public partial class AppOilPainting : Window
	{
		//parent window
		private MainWindow parentWindow;
		
		//error
		private AppError error;
		//canvas1
		
		//btnApply
		
		//sldRadius
		
		//label1
		//lblValue1
		
		public AppOilPainting(MainWindow parentWindowParam)
		{
			InitializeComponent();
			parentWindow = parentWindowParam;
			this.Owner = parentWindow;
		}

		//event handlers 

		//events=>
		private void btnApply_Click(object sender, RoutedEventArgs e){

			try{

				// Apply is a no-op when the main window reports no clicked control.
				if(parentWindow.LastUcClicked() != null){

					AppFilterContainerObject objAppFilterContainerObject=new AppFilterContainerObject();
					// The radius is truncated to an int, so a slider value of 3.7 is passed as 3;
					// the label uses the same cast, so it shows 3 as well.
					objAppFilterContainerObject.Property1=(int)sldRadius.Value;

					AppScratchpadFilters objAppScratchpadFilters=new AppScratchpadFilters();
					AppBitmapOperations objAppBitmapOperations=new AppBitmapOperations();

					// The previous source is disposed only after the new one is assigned, so the
					// control always has a source to show.
					System.Windows.Media.ImageSource tempImageSource =parentWindow.LastUcClicked().Image1.Source;
				parentWindow.LastUcClicked().Image1.Source=(System.Windows.Media.ImageSource)objAppScratchpadFilters.FilterImage(AppFilterDefinitions.INDIVIDUAL_FILTERS.OIL_PAINTING, parentWindow.LastUcClicked().Image1.Source, objAppFilterContainerObject);
					objAppBitmapOperations.CheckIfImageSourceIsBitmapImageAndIfItIsDisposeIt(tempImageSource);

				}
			}catch(System.Exception ex){
				//if error =>
				error=new AppError(AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS, ex.Message+" "+ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT);
				// Any failure while filtering is reported through AppError, and the image keeps
				// whatever source it had at that point.
				error.HandleError(true, false);
			}
		}

		//events=>
		private void sldRadius_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e){
		
			// This handler can fire during InitializeComponent, before the label has been created,
			// which is why the label is null-checked.
			if(lblValue1 != null){
				lblValue1.Content=(int)sldRadius.Value;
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
