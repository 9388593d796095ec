/*
 * Provides a shape details panel that can be hidden and that applies the shared show/hide
 * visibility to the coordinate markers of its parentGrid. ShowHideCanvas reads
 * ShowHideCanvasVisibility from the AppLocalCurrentContext singleton, so that value must be set
 * before the call. The three parent references are public fields for callers to set and are not
 * read here.
 */
using AppObjectsAndFunctions;
using System;
using System.Windows;
using System.Windows.Controls;

namespace OverlayingAndClickThroughWindows.UserControls
{
    public partial class ucShapeDetails : AppObjectsAndFunctions.ucPlusBaseControl
    {
        public MainWindow frmMainParent;
        public ucDefineWindows frmParent;
        public MoveShape moveShapeFormParent;

        private AppObjectsAndFunctions.ucDraggableForApps previousLastUCClicked;
        private AppObjectsAndFunctions.AppError error;

        /// <summary>
        /// These three start null, and the constructor sets them to null again.
        /// </summary>
        string parentFormSourceProperty;
        string parentFormOwnerProperty;
        string parentFormParentGridProperty;

        public ucShapeDetails()
        {
            InitializeComponent();
            try
            {
                parentFormSourceProperty = null;
                parentFormOwnerProperty = null;
                parentFormParentGridProperty = null;

            }
            catch (Exception ex)
            {
                error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW_DETAILS + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Hides the panel instead of removing it, so the same panel can be shown again with its
        /// state kept.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Visibility = Visibility.Hidden;

            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Each element of arrayObjectsForCoordinates is cast to ucDraggableForApps, so any other
        /// element type throws. Elements whose ObjectToStoreFirstValue is null, or one of the four
        /// CENTER_ values, keep their visibility. All others take the shared value, so Hidden hides
        /// every other marker.
        /// </summary>
        public void ShowHideCanvas()
        {
            AppObjectsAndFunctions.AppCanvasOperations canvasOperations = new AppObjectsAndFunctions.AppCanvasOperations();
            AppObjectsAndFunctions.ucDraggableForApps uC;
            for (int i=0;i<parentGrid.arrayObjectsForCoordinates.Length;i++)
            {
                uC = (AppObjectsAndFunctions.ucDraggableForApps)parentGrid.arrayObjectsForCoordinates[i];
                if (uC.ObjectToStoreFirstValue != null)
                {
                    if (!uC.ObjectToStoreFirstValue.ToString().Equals(AppDefs.CENTER_BOTTOM) && !uC.ObjectToStoreFirstValue.ToString().Equals(AppDefs.CENTER_LEFT) && !uC.ObjectToStoreFirstValue.ToString().Equals(AppDefs.CENTER_RIGHT) && !uC.ObjectToStoreFirstValue.ToString().Equals(AppDefs.CENTER_TOP))
                    {
                        uC.Visibility = AppLocalCurrentContext.GetInstance().ShowHideCanvasVisibility;
                    }
                }
            }
        }
    }
}
