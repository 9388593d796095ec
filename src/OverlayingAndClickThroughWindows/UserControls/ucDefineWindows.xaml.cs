using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using AppObjectsAndFunctions;
using System.Windows.Threading;
using OverlayingAndClickThroughWindows.UserControls;

namespace OverlayingAndClickThroughWindows.UserControls
{
    /// <summary>
    /// Interaction logic for ucDefineWindows.xaml
    /// </summary>
    public partial class ucDefineWindows : UserControl
    {
        /// <summary>
        /// Holds the most recent AppError; each failure path builds a new one here and immediately
        /// calls HandleError(true, false) on it.
        /// </summary>
        AppError error = null;
        /// <summary>
        /// Running creation counter stored on each new draggable as ObjectToStoreValue; RedrawLines
        /// pairs points of one group by comparing these numbers, so only their relative order
        /// matters. It increases for images too and is reset to 0 only by btnClearPoints_Click.
        /// </summary>
        int orderOfPoint = 0;
        /// <summary>
        /// Must be assigned through ParentForm before points are added:
        /// AddNewPointWithThisSpecification reads NewPointOpacity from it first, and a null here
        /// throws before the control is put on any canvas, so the catch reports it and returns a
        /// control that is not on any canvas.
        /// </summary>
        MainWindow parentForm = null;
        AppTools tools = null;
        /// <summary>
        /// The tab that hosts this control; btnClose_Click passes it to parentForm.CloseThisTab.
        /// </summary>
        TabItem hostedInThisTabItem = null;
        AppBitmapOperations bitmapOps = null;
        /// <summary>
        /// The settings panel shared with floating windows; LaunchWindow reads its background
        /// colour picker, size sliders and topmost and taskbar check boxes, and hands the panel
        /// itself to the new window.
        /// </summary>
        public SideControlUC sideControlUC = null;
        /// <summary>
        /// Gives the floating-window outline a fresh Path and an empty PathGeometry. RedrawLines
        /// calls this at its start, so the geometry holds only the figures of the latest redraw,
        /// and LaunchWindow adds the Path to another canvas, which needs an element without a
        /// parent.
        /// </summary>
        public void ResetThePathAndPathGeometryForFloatingWindow()
        {
            pathToAddToFloatingWindow = new Path();
            // On the first call from the constructor pathFill is still null, because the brush is
            // created a few lines later; later resets use whatever brush PathFill currently holds.
            pathToAddToFloatingWindow.Fill = pathFill;
            pathGeometryToAddToFloatingWindow = new PathGeometry();
        }

        /// <summary>
        /// Drives dispatcherTimer_Tick, which refreshes the text path even when points change
        /// without raising ControlMovedEvent.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        /// <summary>
        /// Last draggable the user clicked or duplicated; DeleteTheseUCDraggables sets it to null
        /// when that control is removed, and Call_putImageInClipboard acts on it.
        /// </summary>
        ucDraggableForApps lastUcClicked = null;

        /// <summary>
        /// Uppercase type names that mark a draggable as a shape point; the membership checks
        /// upper-case the stored type first, and anything not in the list (including the empty
        /// string used for images) is not a point.
        /// </summary>
        List<String> listOfShapes = null;

        /// <summary>
        /// Builds the fill brush, side panel, shape list, register button and the path text, then
        /// starts the refresh timer; the text size and wording depend on registration state at
        /// construction time.
        /// </summary>
        public ucDefineWindows()
        {
            this.InitializeComponent();

            // Runs before pathFill exists, so this first Path gets a null Fill; RedrawLines
            // replaces it with one using the real brush.
            ResetThePathAndPathGeometryForFloatingWindow();

            System.Windows.Media.Color color = new System.Windows.Media.Color();
            color = System.Windows.Media.Colors.AliceBlue;
            // Alpha 204 of 255 makes the fill about 80% opaque (204 / 255 = 0.8), so content under
            // shapes stays visible.
            color.A = 204;
            pathFill = new SolidColorBrush(color);

            tools = new AppTools();
            bitmapOps = new AppBitmapOperations();

            isPinned = false;
            openingSideControl = false;

            // The side panel lives on this canvas but is parked at x = -1000, outside the visible
            // area, until OpenSideControl moves it in.
            sideControlUC = new SideControlUC(this, null, null, null);
            this.canvas1.Children.Add(sideControlUC);
            // Uses the designed Height at construction; UserControl_SizeChanged later sets it to
            // ActualHeight on every resize.
            sideControlUC.Height = this.Height;
            sideControlUC.Visibility = Visibility.Visible;
            Canvas.SetLeft(sideControlUC, -1000);
            Canvas.SetTop(sideControlUC, -5);

            // Starts the panel's fill picker at the same translucent colour as pathFill so the two
            // agree.
            sideControlUC.ShapeFillColorPicker.SelectedColor = color;

            listOfShapes = new List<string>();
            listOfShapes.Add("LINE");
            listOfShapes.Add("ARC");
            listOfShapes.Add("BEZIER");
            listOfShapes.Add("ELLIPSE");
            listOfShapes.Add("CIRCLE");
            listOfShapes.Add("RECTANGLE");

            tools.SetUpButtonWithImage(btnRegister, "OverlayingAndClickThroughWindows", "img/register.png", "   Register", System.Windows.Media.Colors.Red, Orientation.Vertical, 80);

            ToolTip tooltip = new System.Windows.Controls.ToolTip();
            tooltip.Width = 650;
            tooltip.Height = 300;
            tooltip.Content = AppLocalDefs.PLEASEREGISTERTOBEABLETOUSE;
            lblRegister.ToolTip = tooltip;

            // Registration is treated as present only when both values are non-empty; in that case
            // the register button and its label are hidden.
            if ((!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)) && (!AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)))
            {
                this.btnRegister.Visibility = Visibility.Hidden;
                lblRegister.Visibility = Visibility.Hidden;
            }

            // Unregistered tabs start with 40-point text and registered ones with 62; the side
            // panel slider is set to match so it shows the real size.
            this.textOnAPath1.FontSize = 40;
            sideControlUC.sldTextSize.Value = 40;

            if ((!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)) && (!AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)))
            {
                this.textOnAPath1.FontSize = 62;
                sideControlUC.sldTextSize.Value = 62;
            }
            // Opaque dark green for the path text.
            this.textOnAPath1.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 019, 105, 003));
            Canvas.SetLeft(this.textOnAPath1, 0);
            Canvas.SetTop(this.textOnAPath1, 0);

            // The two branches are complementary, so exactly one of the two texts is always
            // assigned.
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                this.textOnAPath1.Text = AppLocalDefs.TEXT_ON_PATH_TEXT_WHEN_NO_REGISTERED;
            }
            else if ((!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)) && (!AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)))
            {
                this.textOnAPath1.Text = AppLocalDefs.TEXT_ON_PATH_TEXT_WHEN_REGISTERED;
            }
            this.textOnAPath1.Width = 0;
            this.textOnAPath1.Height = 0;

            // Started last, after textOnAPath1 and the shape list exist, because the first tick
            // calls GetPathFromShape.
            StartTimer();
        }

        /// <summary>
        /// When false, DrawLineBetweenTwoPoints draws nothing; this file never sets it to false.
        /// </summary>
        private bool uniteConsecutivePointsWithLines = true;
        /// <summary>
        /// Defaults exposed through DefaultArcSizeX/Y;
        /// GetAllLineSegmentsBetweenUcDraggablesInThisCanvas also uses both as out targets of
        /// int.TryParse, so an arc point with size data overwrites them, and a failed parse sets
        /// the target to 0.
        /// </summary>
        private int defaultArcSizeX = 100;
        private int defaultArcSizeY = 100;

        /// <summary>
        /// Subscribes the tick handler and starts a 500 ms interval, so the path text is re-laid
        /// out twice a second; it is called once, from the constructor, so the handler is attached
        /// once.
        /// </summary>
        private void StartTimer()
        {
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            dispatcherTimer.Start();
        }

        int timerTickCount = 0;
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            timerTickCount++;
            // GetPathFromShape returns null when there are fewer than two shape points, which
            // leaves the text with no path.
            this.textOnAPath1.TextPath = GetPathFromShape();

        }

        /// <summary>
        /// Gates the coordinate label refresh in OnControlMoved; nothing in this file sets it to
        /// false.
        /// </summary>
        bool tmpBoolShowCoordinates = true;
        /// <summary>
        /// Shared scratch fields: guid is overwritten by every method that creates a point group,
        /// and add10PointsCurrent holds the last point placed by the two preset methods.
        /// </summary>
        ucDraggableForApps add10PointsCurrent = null; string guid;

        /// <summary>
        /// Places five LINE points, each with its own GUID, at (120,0), (950,0), (950,140), (0,140)
        /// and (950,500), passing true so the four-point trial limit does not stop them; each
        /// CopyControl is moved to the same spot as its point.
        /// </summary>
        public void Add10PointsBecauseUnregistered()
        {
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 120); Canvas.SetTop(add10PointsCurrent, 0); Canvas.SetLeft(add10PointsCurrent.CopyControl, 120); Canvas.SetTop(add10PointsCurrent.CopyControl, 0);


            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 950); Canvas.SetTop(add10PointsCurrent, 0); Canvas.SetLeft(add10PointsCurrent.CopyControl, 950); Canvas.SetTop(add10PointsCurrent.CopyControl, 0);
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 950); Canvas.SetTop(add10PointsCurrent, 140); Canvas.SetLeft(add10PointsCurrent.CopyControl, 950); Canvas.SetTop(add10PointsCurrent.CopyControl, 140);
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 0); Canvas.SetTop(add10PointsCurrent, 140); Canvas.SetLeft(add10PointsCurrent.CopyControl, 0); Canvas.SetTop(add10PointsCurrent.CopyControl, 140);
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 950); Canvas.SetTop(add10PointsCurrent, 500); Canvas.SetLeft(add10PointsCurrent.CopyControl, 950); Canvas.SetTop(add10PointsCurrent.CopyControl, 500);

            // Reassigns the text, rebuilds the path from the new points and forces layout so the
            // text follows them at once instead of waiting for the next timer tick.
            textOnAPath1.Text = textOnAPath1.Text;
            textOnAPath1.TextPath = GetPathFromShape();
            textOnAPath1.UpdateLayout();
        }

        /// <summary>
        /// Places three LINE points at (0,480), (70,70) and (950,0), each with its own GUID,
        /// bypassing the trial point limit, then refreshes the path text the same way as the
        /// five-point preset.
        /// </summary>
        public void Add3PointsBecauseRegistered()
        {
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 0); Canvas.SetTop(add10PointsCurrent, 480); Canvas.SetLeft(add10PointsCurrent.CopyControl, 0); Canvas.SetTop(add10PointsCurrent.CopyControl, 480);
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 70); Canvas.SetTop(add10PointsCurrent, 70); Canvas.SetLeft(add10PointsCurrent.CopyControl, 70); Canvas.SetTop(add10PointsCurrent.CopyControl, 70);
            guid = Guid.NewGuid().ToString(); add10PointsCurrent = AddNewPointWithThisSpecification("LINE", guid, null, null, true); Canvas.SetLeft(add10PointsCurrent, 950); Canvas.SetTop(add10PointsCurrent, 0); Canvas.SetLeft(add10PointsCurrent.CopyControl, 950); Canvas.SetTop(add10PointsCurrent.CopyControl, 0);

            textOnAPath1.Text = textOnAPath1.Text;
            textOnAPath1.TextPath = GetPathFromShape();
            textOnAPath1.UpdateLayout();
        }

        /// <summary>
        /// Convenience overload that passes a null target canvas, so the control goes into canvas1.
        /// </summary>
        public ucDraggableForApps AddNewPointWithThisSpecification(string pointType, string pointGUID, int? positionX, int? positionY, bool specialCaseOverrideUnregistered)
        {
            return AddNewPointWithThisSpecification(pointType, pointGUID, positionX, positionY, null, specialCaseOverrideUnregistered);
        }

        /// <summary>
        /// Creates one draggable, wires its four events, stamps it with order, type and GUID,
        /// places it, and picks its image and label. Returns null only when the trial point limit
        /// refuses it; on any other failure the error is reported and the partly set up control is
        /// still returned.
        /// </summary>
        public ucDraggableForApps AddNewPointWithThisSpecification(string pointType, string pointGUID, int? positionX, int? positionY, Canvas parentCanvasWhereToAddThisControl, bool specialCaseOverrideUnregistered)
        {
            // The trial check applies only to shape points: an empty pointType (images, finished
            // shapes) is never refused. Example: with three points already present, adding an
            // ELLIPSE group places the first of its three points (count becomes 4) and refuses the
            // next two, so the group ends up incomplete.
            if (!specialCaseOverrideUnregistered)
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    if ((GetDraggableControlsWhichArePointsOnMainCanvas() >= 4) && (!pointType.Equals(string.Empty)))
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return null;
                    }
                }
            }

            // The control is always constructed against canvas1, even when
            // parentCanvasWhereToAddThisControl puts it on another canvas.
            ucDraggableForApps newControl = new ucDraggableForApps(canvas1);

            try
            {
                // NewPointOpacity is a percentage: SavedOpacity keeps it as given and Opacity gets
                // it divided by 100, so 80 becomes 0.8.
                newControl.SavedOpacity = parentForm.NewPointOpacity;
                newControl.Opacity = parentForm.NewPointOpacity / 100d;
                // These four handlers are removed again in DeleteTheseUCDraggables and
                // CallCommand; removing a new delegate works because delegates compare equal when
                // target and method match.
                newControl.ControlMovedEvent += new EventHandler<EventArgs>(OnControlMoved);

                newControl.ControlDeletedEvent += new System.EventHandler<System.EventArgs>(OnControlDeleted);

                newControl.ControlWasClickedEvent += new System.EventHandler<System.EventArgs>(OnControlWasClicked);

                newControl.ControlWasDuplicatedEvent += new System.EventHandler<System.EventArgs>(OnControlWasDuplicatedEvent);

                // Incremented before use, so the first control after a clear gets order 1.
                orderOfPoint++;
                newControl.ObjectToStoreValue = orderOfPoint;
                newControl.ObjectToStoreSecondValue = pointType;
                newControl.ObjectToStoreThirdValue = pointGUID;
                if (null != parentCanvasWhereToAddThisControl)
                {
                    parentCanvasWhereToAddThisControl.Children.Add(newControl);
                }
                else
                {
                    this.canvas1.Children.Add(newControl);
                }
                newControl.ReferenceToMainWindow = parentForm;

                // A missing coordinate puts the control at the middle of this control; before the
                // first layout ActualWidth and ActualHeight are 0, so it lands at 0.
                if (positionX == null)
                {
                    Canvas.SetLeft(newControl, this.ActualWidth / 2);
                }
                else
                {
                    Canvas.SetLeft(newControl, positionX.Value);
                }
                if (positionY == null)
                {
                    Canvas.SetTop(newControl, this.ActualHeight / 2);
                }
                else
                {
                    Canvas.SetTop(newControl, positionY.Value);
                }
                // Default 100×100; callers that add images resize the control afterwards.
                newControl.Width = 100;
                newControl.Height = 100;

                // Shape points cannot be duplicated by double-click; images keep the control's own
                // default.
                if (!pointType.Equals(string.Empty))
                {
                    newControl.CanBeDuplicatedWhenDoubleClicked = false;
                }

                // The type is upper-cased here, so this image choice ignores case, while
                // RedrawLines compares types exactly.
                if (listOfShapes.Contains(pointType.ToUpper()))
                {
                    // The default hand image is written back to the main window, so later points
                    // reuse the same value.
                    if (this.parentForm.NewHandImage.Equals(string.Empty))
                    {
                        this.parentForm.NewHandImage = "img/index-finger-top-left.png";
                    }
                    newControl.ImagePathResources = this.parentForm.NewHandImage;
                }
                else
                {
                    newControl.ImagePathResources = this.parentForm.EditMeImage;
                }

                if (!pointType.Equals(string.Empty))
                {
                    // ObjectToStoreFourthValue caches the order-and-type text, for example "3" and
                    // "LINE" on two lines, which OnControlMoved appends below fresh coordinates.
                    newControl.TextBlock1.Text = orderOfPoint + AppDefs.NEWLINE + pointType;
                    newControl.ObjectToStoreFourthValue = newControl.TextBlock1.Text;
                }
                if (!pointType.Equals(string.Empty))
                {
                    // Immediately replaces the label with coordinates plus the cached text, e.g.
                    // "x=480", "y=300", "3", "LINE" on four lines for a centred point.
                    newControl.TextBlock1.Text = "x=" + Canvas.GetLeft(newControl) + AppDefs.NEWLINE + "y=" + Canvas.GetTop(newControl) + AppDefs.NEWLINE + orderOfPoint + AppDefs.NEWLINE + pointType;
                    // Label visibility follows the showInfoOnPoints toggle so new points match
                    // existing ones.
                    if (this.showDataOnPoints)
                    {
                        newControl.TextBlock1.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        newControl.TextBlock1.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                newControl.TextBlock1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                newControl.TextBlock1.FontWeight = System.Windows.FontWeights.Normal;

                // Creates the companion CopyControl that GetShape, LaunchWindow and CallCommand
                // move or remove together with this control.
                newControl.CreateCopyControlAfterLoadingProject();
                newControl.UpdateImageRotationBasedOnAngle();
                newControl.ShowHideBorderForImage(false);
                // Refreshes the path text so the new point shapes it right away.
                this.textOnAPath1.TextPath = this.GetPathFromShape();
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM, AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_TEXT);
                error.HandleError(true, false);
            }

            return newControl;
        }



        /// <summary>
        /// Public entry so other classes can trigger the same redraw and label refresh as a drag.
        /// </summary>
        public void Call_OnControlMoved(object source, EventArgs args)
        {
            OnControlMoved(source, args);
        }
        /// <summary>
        /// Runs after every drag: rebuilds all previews and the text path, then refreshes the moved
        /// control's coordinate label.
        /// </summary>
        private void OnControlMoved(object source, EventArgs args)
        {
            RedrawLines();
            textOnAPath1.TextPath = GetPathFromShape();

            if (tmpBoolShowCoordinates)
            {
                forOnControlMoved = (ucDraggableForApps)source;
                // Only shape points get a coordinate label; images have an empty type and keep
                // their text.
                if (!forOnControlMoved.ObjectToStoreSecondValue.Equals(string.Empty))
                {
                    forOnControlMoved.TextBlock1.Text = "x=" + Canvas.GetLeft(forOnControlMoved) + AppDefs.NEWLINE + "y=" + Canvas.GetTop(forOnControlMoved) + AppDefs.NEWLINE + forOnControlMoved.ObjectToStoreFourthValue;
                }
            }
        }

        ucDraggableForApps forOnControlMoved = null;

        /// <summary>
        /// Removes the one control that raised the delete event through DeleteTheseUCDraggables,
        /// then rebuilds the previews and the text path without it.
        /// </summary>
        void OnControlDeleted(object source, EventArgs args)
        {

            ucDraggableForApps uc = (ucDraggableForApps)source;

            List<ucDraggableForApps> list = GetListOfUcDraggablesInThisCanvas(canvas1);

            List<ucDraggableForApps> deleteThisUC = new List<ucDraggableForApps>();
            deleteThisUC.Add(uc);

            DeleteTheseUCDraggables(deleteThisUC);

            RedrawLines();
            textOnAPath1.TextPath = GetPathFromShape();
            textOnAPath1.TextPath = textOnAPath1.TextPath;
        }

        /// <summary>
        /// Returns every draggable on the given canvas except copy controls, in child order;
        /// GetShape, LaunchWindow and GetAllLineSegmentsBetweenUcDraggablesInThisCanvas depend on
        /// that order.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesInThisCanvas(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            foreach (UIElement element in canvasToLookInto.Children)
            {
                if (element is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)element).IsCopyControl)
                    {
                        list.Add((ucDraggableForApps)element);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// A draggable counts as a finished shape when its UcDraggablePath is visible, which
        /// GetShape sets; GetShape uses this count for the two-shape trial limit.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesWhichAreShapesInThisCanvas(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            ucDraggableForApps ucDraggable;
            foreach (UIElement element in canvasToLookInto.Children)
            {
                if (element is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)element).IsCopyControl)
                    {
                        ucDraggable = (ucDraggableForApps)element;
                        if (ucDraggable.UcDraggablePath.Visibility == Visibility.Visible)
                        {
                            list.Add(ucDraggable);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Unsubscribes the four handlers and removes each control from canvas1 only; it does not
        /// touch CopyControl or other canvases.
        /// </summary>
        public void DeleteTheseUCDraggables(List<ucDraggableForApps> listToDelete)
        {
            foreach (ucDraggableForApps uc in listToDelete)
            {
                uc.ControlMovedEvent -= new EventHandler<EventArgs>(OnControlMoved);
                uc.ControlDeletedEvent -= new System.EventHandler<System.EventArgs>(OnControlDeleted);
                uc.ControlWasClickedEvent -= new System.EventHandler<System.EventArgs>(OnControlWasClicked);
                uc.ControlWasDuplicatedEvent -= new System.EventHandler<System.EventArgs>(OnControlWasDuplicatedEvent);
                canvas1.Children.Remove(uc);

                // Drops the reference so clipboard and click commands never act on a removed
                // control.
                if (uc.Equals(lastUcClicked))
                {
                    lastUcClicked = null;
                }
            }
        }

        /// <summary>
        /// Moves focus to the main window so its keyboard commands apply, and records the clicked
        /// control both here and in AppCurrentContext.
        /// </summary>
        void OnControlWasClicked(object source, EventArgs args)
        {
            if (!this.parentForm.IsFocused)
            {
                this.parentForm.Focus();
            }
            this.lastUcClicked = (ucDraggableForApps)source;
            AppCurrentContext.GetInstance().LastUcClicked = lastUcClicked;
        }

        /// <summary>
        /// The duplicate only gets click and duplicate handlers here, not move or delete, so
        /// dragging it does not trigger RedrawLines through this control.
        /// </summary>
        void OnControlWasDuplicatedEvent(object source, EventArgs args)
        {
            lastUcClicked = (ucDraggableForApps)source;
            lastUcClicked.ControlWasClickedEvent += new System.EventHandler<System.EventArgs>(OnControlWasClicked);
            lastUcClicked.ControlWasDuplicatedEvent += new System.EventHandler<System.EventArgs>(OnControlWasDuplicatedEvent);
        }

        public ucDraggableForApps LastUcClicked
        {
            get
            {
                return lastUcClicked;
            }
            set
            {
                lastUcClicked = value;
            }
        }

        /// <summary>
        /// Gives a control created elsewhere the same four handlers that
        /// AddNewPointWithThisSpecification attaches to its own controls.
        /// </summary>
        public void RegisterToTheEventsOfThisUc(ucDraggableForApps registerToEventsOfThisUC)
        {
            registerToEventsOfThisUC.ControlMovedEvent += new EventHandler<EventArgs>(OnControlMoved);
            registerToEventsOfThisUC.ControlDeletedEvent += new System.EventHandler<System.EventArgs>(OnControlDeleted);
            registerToEventsOfThisUC.ControlWasClickedEvent += new System.EventHandler<System.EventArgs>(OnControlWasClicked);
            registerToEventsOfThisUC.ControlWasDuplicatedEvent += new System.EventHandler<System.EventArgs>(OnControlWasDuplicatedEvent);
        }

        public MainWindow ParentForm
        {
            get
            {
                return this.parentForm;
            }
            set
            {
                this.parentForm = value;
            }
        }

        /// <summary>
        /// When true, UserControl_SizeChanged keeps the side panel flush with the right edge;
        /// RemoveSideControl clears it and other classes can set it through OpeningSideControl.
        /// </summary>
        bool openingSideControl = false;
        public bool OpeningSideControl
        {
            get
            {
                return this.openingSideControl;
            }
            set
            {
                this.openingSideControl = value;
            }
        }


        bool isPinned = false;
        public bool IsPinned
        {
            get
            {
                return this.isPinned;
            }
            set
            {
                this.isPinned = value;
            }
        }

        /// <summary>
        /// Each pass moves the panel 8 pixels left (+2 then -10), repeated Width + 1 times: with
        /// Width 300 the panel ends 2408 pixels further left. All passes run in one call, so only
        /// the final position is rendered. If Width is NaN the loop condition is false from the
        /// start and the panel is only hidden.
        /// </summary>
        public void RemoveSideControl()
        {
            try
            {
                for (int i = 0; i <= sideControlUC.Width; i++)
                {
                    Canvas.SetLeft(sideControlUC, Canvas.GetLeft(sideControlUC) + 2 - 10);
                }
                openingSideControl = false;
                sideControlUC.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Starts the panel just past the right edge and steps it 2 pixels left Width + 1 times,
        /// ending at ActualWidth - Width - 12. Example: ActualWidth 1000 and Width 300 start at
        /// 1290 and end at 688.
        /// </summary>
        public void OpenSideControl()
        {
            try
            {
                sideControlUC.Visibility = Visibility.Visible;
                Canvas.SetLeft(sideControlUC, this.ActualWidth + sideControlUC.Width - 10);

                for (int i = 0; i <= sideControlUC.Width; i++)
                {
                    Canvas.SetLeft(sideControlUC, Canvas.GetLeft(sideControlUC) - 2);
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the inner canvas filling this control, the side panel at full height (and docked
        /// right while opening), and the close button 18 pixels inside the right edge.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (openingSideControl)
                {
                    Canvas.SetLeft(sideControlUC, this.ActualWidth - sideControlUC.ActualWidth);
                }
                sideControlUC.Height = this.ActualHeight;

                Canvas.SetLeft(canvas1, 0);
                Canvas.SetTop(canvas1, 0);
                canvas1.Width = this.ActualWidth;
                canvas1.Height = this.ActualHeight;

                Canvas.SetLeft(btnClose, this.ActualWidth - btnClose.ActualWidth - 18);
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Turns each dropped file into an image draggable sized to its bitmap.
        /// </summary>
        private void Grid_Drop(object sender, DragEventArgs e)
        {
            try
            {
                // For unregistered use, ten draggables of any kind (points, images, shapes) block
                // the drop; the count is checked once before the loop, not again for each file.
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    if (GetDraggableControlsOnMainCanvas() >= 10)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Note that you can have more than one file.
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    if (files.Length > 0)
                    {

                        foreach (var item in files)
                        {

                            guid = Guid.NewGuid().ToString();


                            // tools loads the file with the arguments 400 and true;
                            // AddNewPointWithThisSpecification is then called with an empty type,
                            // so the point limit never refuses an image.
                            BitmapImage img = tools.GetBitmapImageFromDiskUsingFileStream(item, 400, true);

                            ucDraggableForApps c = AddNewPointWithThisSpecification(string.Empty, guid, null, null, false);
                            c.Image1.Source = img;

                            // Clamps each side to at least 30 pixels so tiny images stay
                            // grabbable; for example 12×200 becomes 30×200.
                            System.Drawing.Size size = bitmapOps.GetSizeOfBitmapInsideUcDraggable(c);

                            if (size.Width < 30)
                            {
                                size.Width = 30;
                            }
                            if (size.Height < 30)
                            {
                                size.Height = 30;
                            }
                            c.Width = size.Width;
                            c.Height = size.Height;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE, AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_DETAILS, ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Counts every non-copy draggable, whether point, image or finished shape; the trial limit
        /// of ten uses this count.
        /// </summary>
        public int GetDraggableControlsOnMainCanvas()
        {
            int noOfShapes = 0;
            foreach (var item in canvas1.Children)
            {
                if (item is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)item).IsCopyControl)
                    {
                        noOfShapes++;
                    }
                }
            }

            return noOfShapes;
        }

        /// <summary>
        /// Counts only non-copy draggables with a non-empty type, that is shape points; images and
        /// GetShape's finished shapes have an empty type and are excluded.
        /// </summary>
        public int GetDraggableControlsWhichArePointsOnMainCanvas()
        {
            int noOfShapes = 0;
            ucDraggableForApps c;
            foreach (var item in canvas1.Children)
            {
                if (item is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)item).IsCopyControl)
                    {
                        c = (ucDraggableForApps)item;
                        if (!c.ObjectToStoreSecondValue.Equals(string.Empty))
                        {
                            noOfShapes++;
                        }
                    }
                }
            }

            return noOfShapes;
        }

        /// <summary>
        /// Clamps only the lower end: anything below 0.2 becomes 0.2 (0.05 -&gt; 0.2), so this
        /// control never becomes fully invisible; values above 1 pass through.
        /// </summary>
        public void SetOpacity(double opacity)
        {
            if (opacity < 0.2)
            {
                this.Opacity = 0.2;
            }
            else
            {
                this.Opacity = opacity;
            }
        }

        /// <summary>
        /// Opens a new floating window that mirrors this tab: it checks the trial limits, copies
        /// settings and text, moves duplicates of every draggable into the window, attaches the
        /// outline geometry, then shows it. Nothing here catches exceptions, so they reach the
        /// caller.
        /// </summary>
        public void LaunchWindow()
        {
            // Trial spacing rule: shape points are compared in canvas child order, each with the
            // previous one, and any step longer than 200 by tools' distance aborts. Example:
            // (0,0), (150,0), (400,0) passes the first step of 150 and fails on 250.
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                ucDraggableForApps uc1 = null;

                bool bIsError = false;
                List<ucDraggableForApps> points = GetListOfUcDraggablesInThisCanvas(canvas1);
                foreach (var item in points)
                {
                    if (!item.ObjectToStoreSecondValue.Equals(string.Empty))
                    {
                        if (uc1 == null)
                        {
                            uc1 = item;
                        }
                        else
                        {
                            if (tools.GetDistanceBetweenTwoPoints(Canvas.GetLeft(uc1), Canvas.GetTop(uc1), Canvas.GetLeft(item), Canvas.GetTop(item)) > 200)
                            {
                                bIsError = true;
                                break;
                            }
                            uc1 = item;
                        }
                    }
                }

                if (bIsError)
                {
                    error = new AppError(AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_DETAILS, AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_DETAILS, AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_TEXT);
                    error.HandleError(true, false);
                    return;
                }
            }

            FloatingWindow w = new FloatingWindow();
            w.ParentForm = this.parentForm;

            // The window gets a generated name, which also becomes its title.
            w.WindowName = AppRandomNameGeneratorOperations.GetNewName();
            w.Title = w.WindowName;

            // Assumes the main window's second tab holds a ucActiveWindows; the cast throws
            // otherwise.
            ucActiveWindows ucAW = (ucActiveWindows)parentForm.SecondTabItem.Content;

            List<FloatingWindow> activeWindows = ucAW.GetAllActiveWindows();
            // Unregistered use allows at most two active windows; registered use has no limit
            // here.
            if (activeWindows.Count >= 2)
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    error = new AppError(AppDefs.ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS, AppPrimaryDefs.ERROR_TYPE_INFO, AppDefs.ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS_DETAILS, AppDefs.ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS_DETAILS, AppDefs.ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS_TEXT);
                    error.HandleError(true, false);
                    return;
                }
            }
            
            // The window joins the active list before it is shown, so an exception later in this
            // method leaves it listed but not shown.
            ucAW.AddThisWindowToTheListOfActiveWindows(w);

            w.canvas1.Background = new SolidColorBrush(sideControlUC.BackgroundColorPicker.SelectedColor);
            w.BorderBrush = new SolidColorBrush(sideControlUC.BackgroundColorPicker.SelectedColor);

                

            // The shared side panel moves to the window, and its sliders give the window's width
            // and height.
            w.AddSideControl(sideControlUC);
            w.Width = sideControlUC.slider1.Value;
            w.Height = sideControlUC.slider2.Value;

            w.textOnAPath1.Text = this.textOnAPath1.Text;
            w.textOnAPath1.FontSize = this.textOnAPath1.FontSize;
            w.Call_GetPathFromShapeToUpdateTextPath();
            // Clone gives the window its own foreground brush, so later colour changes on one side
            // do not affect the other.
            w.textOnAPath1.Foreground = this.textOnAPath1.Foreground.Clone();
            w.textOnAPath1.FontFamily = this.textOnAPath1.FontFamily;
            // IsChecked is a nullable bool; null is treated the same as unchecked.
            if ((null != sideControlUC.chkWindowIsTopMost.IsChecked) && (sideControlUC.chkWindowIsTopMost.IsChecked == true))
            {
                w.Topmost = true;
            }
            else
            {
                w.Topmost = false;
            }

            // Both branches set and clear Owner the same way; they differ only in ShowInTaskbar
            // and in notifying the window's side panel for the taskbar case.
            if (sideControlUC.chkWindowShowsUpInTaskbar.IsChecked == true)
            {
                w.Owner = parentForm;
                w.InvalidateVisual();
                w.Owner = null;

                w.ShowInTaskbar = true;
                w.SideControlUC.Call_chkWindowShowsUpInTaskbar_Checked(parentForm);
            }
            else
            {
                w.Owner = parentForm;
                w.InvalidateVisual();
                w.Owner = null;


                w.ShowInTaskbar = false;
            }

            // The draggables are collected first because CallDuplicate adds new children to
            // canvas1, and changing Children while iterating it with foreach throws.
            List<ucDraggableForApps> draggablesInMainCanvas = new List<ucDraggableForApps>();

            foreach (UIElement item in canvas1.Children)
            {
                if (item is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)item).IsCopyControl)
                    {
                        draggablesInMainCanvas.Add((ucDraggableForApps)item);
                    }
                }
            }

            foreach (var item in draggablesInMainCanvas)
            {
                ucDraggableForApps ucAfterDuplicate = null;
                // Shape points refuse duplication, so the flag is switched on just for this call,
                // and the duplicate is switched off again so it keeps the point behaviour.
                if ((item.ObjectToStoreSecondValue != null) && (listOfShapes.Contains(item.ObjectToStoreSecondValue.ToString())))
                {
                    item.CanBeDuplicatedWhenDoubleClicked = true;
                    ucAfterDuplicate = item.CallDuplicate();
                    ucAfterDuplicate.CanBeDuplicatedWhenDoubleClicked = false;
                }
                else
                {
                    ucAfterDuplicate = item.CallDuplicate();
                }
                // The duplicate and its CopyControl are removed from this canvas before being
                // added to the window's canvas, because an element can have only one parent.
                canvas1.Children.Remove(ucAfterDuplicate);
                canvas1.Children.Remove(ucAfterDuplicate.CopyControl);
                w.canvas1.Children.Add(ucAfterDuplicate);
                w.canvas1.Children.Add(ucAfterDuplicate.CopyControl);

                // Points the duplicate at the window and its canvas, lets the window subscribe to
                // it, and copies the original's position.
                ucAfterDuplicate.OverridenParentFormInSpecialCases = w;
                ucAfterDuplicate.CanvasFromForm_WhereToAddThis = w.canvas1;
                w.RegisterEventsFor(ucAfterDuplicate);
                ucAfterDuplicate.Focusable = true;
                Canvas.SetLeft(ucAfterDuplicate, Canvas.GetLeft(item));
                Canvas.SetTop(ucAfterDuplicate, Canvas.GetTop(item));

                parentForm.LastActiveFloatingWindow = w;
            }

            // RedrawLines rebuilds pathGeometryToAddToFloatingWindow from the originals still on
            // canvas1 and also creates a fresh Path, so the Path added below has no parent yet.
            RedrawLines();

            this.pathToAddToFloatingWindow.Data = this.pathGeometryToAddToFloatingWindow;
            w.canvas1.Children.Add(this.pathToAddToFloatingWindow);

            // A canvas background replaces the colour set from the picker earlier; with no
            // background the picked colour stays.
            if (this.canvas1.Background != null)
            {
                w.canvas1.Background = this.canvas1.Background.Clone();
            }

            w.Show();
            // Runs after Show so the window already exists on screen when it adjusts its size.
            w.ResizeIfUnregistered();
        }

        /// <summary>
        /// Turns the current shape points into one finished shape: it checks trial and
        /// minimum-point rules, computes the outline relative to the points' top-left corner, then
        /// adds a draggable whose visible path holds that outline.
        /// </summary>
        public void GetShape()
        {
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    // Unregistered use allows two finished shapes and ten draggables in total
                    // before refusing.
                    if (GetListOfUcDraggablesWhichAreShapesInThisCanvas(this.canvas1).Count >= 2)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                    if (GetDraggableControlsOnMainCanvas() >= 10)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }

                List<ucDraggableForApps> list = GetListOfUcDraggablesInThisCanvas(canvas1);

                // An empty canvas and a canvas with fewer than two shape points show the same
                // message; counting stops at two since that is all the check needs.
                if (list.Count == 0)
                {
                    error = new AppError(AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_INFO, AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_TEXT);
                    error.HandleError(true, false);
                    return;
                }

                int noOfPoints = 0;
                foreach (var item in list)
                {
                    if (!item.ObjectToStoreSecondValue.Equals(string.Empty))
                    {
                        noOfPoints++;
                        if (noOfPoints >= 2)
                        {
                            break;
                        }
                    }
                }

                if (noOfPoints < 2)
                {
                    error = new AppError(AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_INFO, AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_TEXT);
                    error.HandleError(true, false);
                    return;
                }

                ucDraggableForApps uc1 = null;

                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    bool bIsError = false;
                    foreach (var item in list)
                    {
                        if (!item.ObjectToStoreSecondValue.Equals(string.Empty))
                        {
                            if (uc1 == null)
                            {
                                uc1 = item;
                            }
                            else
                            {
                                if (tools.GetDistanceBetweenTwoPoints(Canvas.GetLeft(uc1), Canvas.GetTop(uc1), Canvas.GetLeft(item), Canvas.GetTop(item)) > 200)
                                {
                                    bIsError = true;
                                    break;
                                }
                                uc1 = item;
                            }
                        }
                    }

                    if (bIsError)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_DETAILS, AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_DETAILS, AppDefs.ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }

                // Each point's position is saved in its Tag; the smallest X and Y are truncated to
                // int and floored at 0, so shapes partly left of or above the origin are not
                // shifted. Example: points at (300,200) and (450,260) give an offset of (300,200)
                // and are moved to (0,0) and (150,60).
                int minOfX = Int32.MaxValue;
                int minOfY = Int32.MaxValue;


                foreach (var item in list)
                {
                    if (!item.ObjectToStoreSecondValue.Equals(string.Empty))
                    {
                        item.Tag = new Point(Canvas.GetLeft(item), Canvas.GetTop(item));
                        if (Canvas.GetLeft(item) < minOfX)
                        {
                            minOfX = (int)Canvas.GetLeft(item);
                        }
                        if (Canvas.GetTop(item) < minOfY)
                        {
                            minOfY = (int)Canvas.GetTop(item);
                        }
                    }
                }

                if (minOfX < 0)
                {
                    minOfX = 0;
                }
                if (minOfY < 0)
                {
                    minOfY = 0;
                }

                foreach (var item in list)
                {
                    if (!item.ObjectToStoreSecondValue.Equals(string.Empty))
                    {
                        Canvas.SetLeft(item, Canvas.GetLeft(item) - minOfX);
                        Canvas.SetTop(item, Canvas.GetTop(item) - minOfY);

                        Canvas.SetLeft(item.CopyControl, Canvas.GetLeft(item) - minOfX);
                        Canvas.SetTop(item.CopyControl, Canvas.GetTop(item) - minOfY);
                    }
                }

                // Redrawing while the points are shifted makes pathGeometryToAddToFloatingWindow
                // use coordinates relative to the shape's top-left corner, which the finished
                // shape draggable needs.
                RedrawLines();

                // Puts every point and CopyControl back where the Tag recorded them.
                foreach (var item in list)
                {
                    if (!item.ObjectToStoreSecondValue.Equals(string.Empty))
                    {
                        Point p = (Point)item.Tag;
                        Canvas.SetLeft(item, p.X);
                        Canvas.SetTop(item, p.Y);

                        Canvas.SetLeft(item.CopyControl, p.X);
                        Canvas.SetTop(item.CopyControl, p.Y);
                    }
                }

                // The holder has an empty type and GUID and bypasses the trial check, so it counts
                // as an image rather than a point and lands at the middle of this control.
                ucDraggableForApps ucDraggablePointToAdd = AddNewPointWithThisSpecification(string.Empty, string.Empty, null, null, true);
                // Shares the geometry object itself; the next RedrawLines assigns a new
                // PathGeometry to the field, so this shape keeps its outline when points move
                // later.
                ucDraggablePointToAdd.UcDraggablePath.Data = pathGeometryToAddToFloatingWindow;
                ucDraggablePointToAdd.UcDraggablePath.Visibility = Visibility.Visible;

                if (parentForm.ShowImageAutomaticallyWhenAddingNewShape == false)
                {
                    ucDraggablePointToAdd.Image1.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucDraggablePointToAdd.Image1.Visibility = Visibility.Visible;
                }

                // Shares the same brush as the previews, so a brush later assigned to PathFill is
                // not applied to this shape.
                ucDraggablePointToAdd.UcDraggablePath.Fill = pathFill;

                // Redraws at the points' real positions, replacing the previews drawn at shifted
                // coordinates above.
                RedrawLines();
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Public entry for the add-point action, used from other classes and menus.
        /// </summary>
        public void Call_btnAddNewPoint_Click()
        {
            btnAddNewPoint_Click(null, null);
        }

        /// <summary>
        /// The first click on an empty canvas adds two LINE points so a segment appears at once;
        /// later clicks add one. Each point gets its own GUID, and both start at the middle of this
        /// control, on top of each other until dragged.
        /// </summary>
        private void btnAddNewPoint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = Guid.NewGuid().ToString();
                List<ucDraggableForApps> ucDraggables = GetListOfUcDraggablesInThisCanvasWhichAreShapes(this.canvas1);
                if (ucDraggables.Count == 0)
                {
                    AddNewPointWithThisSpecification("LINE", guid, null, null, false);
                }
                guid = Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("LINE", guid, null, null, false);

                RedrawLines();
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// A shape point is a non-copy draggable with a non-null type whose upper-cased text is in
        /// listOfShapes; RedrawLines and GetPathFromShape both start from this list.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesInThisCanvasWhichAreShapes(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            ucDraggableForApps ucDraggable;
            foreach (UIElement element in canvasToLookInto.Children)
            {
                if (element is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)element).IsCopyControl)
                    {
                        ucDraggable = (ucDraggableForApps)element;
                        if ((ucDraggable.ObjectToStoreSecondValue != null) && listOfShapes.Contains(ucDraggable.ObjectToStoreSecondValue.ToString().ToUpper()))
                        {
                            list.Add(ucDraggable);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Lines and Paths are gathered first and removed afterwards because removing children
        /// during the foreach over Children would throw; only direct children are removed, so paths
        /// inside draggables stay.
        /// </summary>
        public void DeleteLinesInThisCanvas(Canvas canvas)
        {
            try
            {
                List<Line> list = new List<Line>();
                List<Path> pathList = new List<Path>();
                foreach (var item in canvas.Children)
                {
                    if (item is Line)
                    {
                        list.Add((Line)item);
                    }
                    else if (item is Path)
                    {
                        pathList.Add((Path)item);
                    }
                }
                foreach (Line line in list)
                {
                    canvas.Children.Remove(line);
                }
                foreach (Path path in pathList)
                {
                    canvas.Children.Remove(path);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS, AppDefs.ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Rebuilds everything drawn between points in three passes: group previews (arcs, circles,
        /// ellipses, Beziers, rectangles), black connecting lines, and the combined PathGeometry
        /// used by floating windows and GetShape.
        /// </summary>
        public void RedrawLines()
        {
            try
            {
                DeleteLinesInThisCanvas(this.canvas1);

                ucDraggableForApps uc1 = null;

                List<ucDraggableForApps> beziers = new List<ucDraggableForApps>();
                List<ucDraggableForApps> ellipses = new List<ucDraggableForApps>();
                List<ucDraggableForApps> rectangle = new List<ucDraggableForApps>();
                List<ucDraggableForApps> circle = new List<ucDraggableForApps>();

                List<ucDraggableForApps> shapes = GetListOfUcDraggablesInThisCanvasWhichAreShapes(this.canvas1);
                // Reset before building so the geometry contains only figures from this redraw.
                ResetThePathAndPathGeometryForFloatingWindow();

                #region draw arcs, circles, elipses, bezier and consecutive lines between ucs in this canvas

                // Groups are matched by shared GUID and rising creation order: a point draws only
                // with partners created after it, so each group is drawn once, from its earliest
                // point.
                if (shapes.Count > 0)
                {
                    foreach (var item in shapes)
                    {
                        if (uc1 == null)
                        {
                            uc1 = item;
                        }

                        // Types are compared exactly here, unlike the case-insensitive shape list
                        // check.
                        if (item.ObjectToStoreSecondValue.Equals("ARC"))
                        {
                            // Example: ARC points with orders 5 and 6 in one group: point 5 finds
                            // 6 and draws the arc; point 6 finds no later partner.
                            foreach (var item2 in shapes)
                            {
                                if ((int)item.ObjectToStoreValue < (int)item2.ObjectToStoreValue && item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue)
                                {
                                    DrawArc(item, item2);
                                }
                            }
                        }
                        else if (item.ObjectToStoreSecondValue.Equals("CIRCLE"))
                        {
                            foreach (var item2 in shapes)
                            {
                                // The first circle point is the centre and the later one sets the
                                // radius.
                                if ((int)item.ObjectToStoreValue < (int)item2.ObjectToStoreValue && item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue)
                                {
                                    circle.Add(item);
                                    circle.Add(item2);
                                    DrawCircle(circle);
                                    circle.Clear();
                                }
                            }
                        }
                        else if (item.ObjectToStoreSecondValue.Equals("ELLIPSE"))
                        {
                            // The three ellipse points are collected starting from this one.
                            // Example, orders 7, 8 and 9: point 7 collects 7, 8, 9 and draws;
                            // point 8 collects only 8 and 9, so nothing more is drawn.
                            int indexCurrent = (int)item.ObjectToStoreValue;
                            ellipses.Add(item);
                            foreach (var item2 in shapes)
                            {
                                if ((indexCurrent < (int)item2.ObjectToStoreValue) && (item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue))
                                {
                                    ellipses.Add(item2);
                                    if (ellipses.Count == 3)
                                    {
                                        DrawEllipse(ellipses);
                                        ellipses.Clear();
                                    }
                                }
                            }
                            // Cleared so a partial set from one point is not mixed into the next
                            // point's set.
                            ellipses.Clear();
                        }
                        else if (item.ObjectToStoreSecondValue.Equals("BEZIER"))
                        {
                            // Same three-point collection as ellipses: only the earliest point of
                            // a Bezier group reaches three and draws.
                            int indexCurrent = (int)item.ObjectToStoreValue;
                            beziers.Add(item);
                            foreach (var item2 in shapes)
                            {
                                if ((indexCurrent < (int)item2.ObjectToStoreValue) && (item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue))
                                {
                                    beziers.Add(item2);
                                    if (beziers.Count == 3)
                                    {
                                        DrawBezier(beziers);
                                        beziers.Clear();
                                    }
                                }
                            }
                            beziers.Clear();
                        }
                        else if (item.ObjectToStoreSecondValue.Equals("RECTANGLE"))
                        {
                            // Same three-point collection: corner, then the width point, then the
                            // height point.
                            int indexCurrent = (int)item.ObjectToStoreValue;
                            rectangle.Add(item);
                            foreach (var item2 in shapes)
                            {
                                if ((indexCurrent < (int)item2.ObjectToStoreValue) && (item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue))
                                {
                                    rectangle.Add(item2);
                                    if (rectangle.Count == 3)
                                    {
                                        DrawRectangles(rectangle);
                                        rectangle.Clear();
                                    }
                                }
                            }
                            rectangle.Clear();
                        }
                        uc1 = item;
                    }
                }

                // Second pass: consecutive shape points in child order are joined with thin black
                // lines, across groups and types.
                uc1 = null;

                foreach (var item in shapes)
                {
                    if (uc1 == null)
                    {
                        uc1 = item;
                    }
                    else if (uc1.ObjectToStoreSecondValue.Equals("LINE") ||
                        item.ObjectToStoreSecondValue.Equals("LINE") ||
                        ((!uc1.ObjectToStoreSecondValue.Equals("LINE")) && (!item.ObjectToStoreSecondValue.Equals("LINE"))) ||
                        ((!uc1.ObjectToStoreSecondValue.Equals("ARC")) && (!item.ObjectToStoreSecondValue.Equals("ARC"))))
                    {
                        DrawLineBetweenTwoPoints(new Point(Canvas.GetLeft(uc1), Canvas.GetTop(uc1)),
                            new Point(Canvas.GetLeft(item), Canvas.GetTop(item)));
                    }
                    uc1 = item;
                }
                #endregion

                #region draw path geometry on canvas to be added as a shape to floating window
                // Third pass: builds one open figure from lines, arcs and Beziers, while circles,
                // rectangles and ellipses are added to the geometry as figures of their own.
                PathFigure pathFigureForPathGeometry = new PathFigure();

                uc1 = null;

                // The loop keeps overwriting the start point, so the last LINE, ARC or BEZIER
                // point in child order becomes the figure's start. Example: LINE points A, B and C
                // give start C and segments to A, B and C.
                foreach (var item in shapes)
                {
                    if (item.ObjectToStoreSecondValue.Equals("LINE") || item.ObjectToStoreSecondValue.Equals("ARC") || item.ObjectToStoreSecondValue.Equals("BEZIER"))
                    {
                        pathFigureForPathGeometry.StartPoint = new Point(Canvas.GetLeft(item), Canvas.GetTop(item));
                    }
                }

                foreach (var item in shapes)
                {
                    if (item.ObjectToStoreSecondValue.Equals("LINE"))
                    {
                        pathFigureForPathGeometry.Segments.Add(CreateLineSegment(item));
                    }
                    else if (item.ObjectToStoreSecondValue.Equals("ARC"))
                    {
                        foreach (var item2 in shapes)
                        {
                            if ((int)item.ObjectToStoreValue < (int)item2.ObjectToStoreValue && item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue)
                            {
                                pathFigureForPathGeometry.Segments.Add(CreateLineSegment(item));
                                pathFigureForPathGeometry.Segments.Add(CreateArcSegment(item2));
                            }
                        }
                    }
                    else if (item.ObjectToStoreSecondValue.Equals("CIRCLE"))
                    {
                        foreach (var item2 in shapes)
                        {
                            if ((int)item.ObjectToStoreValue < (int)item2.ObjectToStoreValue && item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue)
                            {
                                // Each circle group becomes a separate closed figure in the
                                // geometry.
                                this.pathGeometryToAddToFloatingWindow.Figures.Add(CreateCircleGeometryAndGetTheFirstFigure(item, item2));
                            }
                        }
                    }
                    else if (item.ObjectToStoreSecondValue.Equals("RECTANGLE"))
                    {
                        int indexCurrent = (int)item.ObjectToStoreValue;
                        rectangle.Add(item);
                        foreach (var item2 in shapes)
                        {
                            if ((indexCurrent < (int)item2.ObjectToStoreValue) && (item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue))
                            {
                                rectangle.Add(item2);
                                if (rectangle.Count == 3)
                                {
                                    // Rectangle groups use the same three-point collection as the
                                    // preview.
                                    this.pathGeometryToAddToFloatingWindow.Figures.Add(CreateRectangleGeometryAndGetTheFirstFigure(rectangle));
                                    rectangle.Clear();
                                }
                            }
                        }
                        rectangle.Clear();
                    }
                    else if (item.ObjectToStoreSecondValue.Equals("ELLIPSE"))
                    {
                        int indexCurrent = (int)item.ObjectToStoreValue;
                        ellipses.Add(item);
                        foreach (var item2 in shapes)
                        {
                            if ((indexCurrent < (int)item2.ObjectToStoreValue) && (item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue))
                            {
                                ellipses.Add(item2);
                                if (ellipses.Count == 3)
                                {
                                    this.pathGeometryToAddToFloatingWindow.Figures.Add(CreateEllipseGeometryAndGetTheFirstFigure(ellipses));
                                    ellipses.Clear();
                                }
                            }
                        }
                        ellipses.Clear();
                    }
                    else if (item.ObjectToStoreSecondValue.Equals("BEZIER"))
                    {
                        int indexCurrent = (int)item.ObjectToStoreValue;
                        beziers.Add(item);
                        foreach (var item2 in shapes)
                        {
                            if ((indexCurrent < (int)item2.ObjectToStoreValue) && (item.ObjectToStoreThirdValue == item2.ObjectToStoreThirdValue))
                            {
                                beziers.Add(item2);
                                if (beziers.Count == 3)
                                {
                                    // A line to the group's first point comes first, then the
                                    // cubic curve whose three points are the group's points in
                                    // order.
                                    pathFigureForPathGeometry.Segments.Add(CreateLineSegment(item));
                                    pathFigureForPathGeometry.Segments.Add(CreateBezierSegment(beziers));
                                    beziers.Clear();
                                }
                            }
                        }
                        beziers.Clear();
                    }
                    uc1 = item;
                }

                // The open figure is added last, after any separate closed figures.
                this.pathGeometryToAddToFloatingWindow.Figures.Add(pathFigureForPathGeometry);
                #endregion
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_REDRAW_LINES, AppDefs.ERROR_GUI_COULD_NOT_REDRAW_LINES_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_REDRAW_LINES_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_REDRAW_LINES_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Straight segment to the control's top-left canvas position.
        /// </summary>
        public LineSegment CreateLineSegment(ucDraggableForApps uc)
        {
            LineSegment lineSegment = new LineSegment();
            lineSegment.Point = new Point(Canvas.GetLeft(uc), Canvas.GetTop(uc));

            return lineSegment;
        }

        /// <summary>
        /// Builds an arc ending at the second point. Size comes from the fifth and sixth stored
        /// values, which must be boxed ints for the cast, else 150×150; rotation from the ninth,
        /// else 0; the eighth decides large-arc and the seventh the sweep. An unrecognised string
        /// leaves ArcSegment's default, which matches the null case.
        /// </summary>
        public ArcSegment CreateArcSegment(ucDraggableForApps secondUC)
        {
            ArcSegment arcSegment = new ArcSegment();
            arcSegment.Point = new Point(Canvas.GetLeft(secondUC), Canvas.GetTop(secondUC));

            if ((secondUC.ObjectToStoreFifthValue != null) && (secondUC.ObjectToStoreSixthValue != null))
            {
                arcSegment.Size = new Size((int)secondUC.ObjectToStoreFifthValue, (int)secondUC.ObjectToStoreSixthValue);
            }
            else
            {
                arcSegment.Size = new Size(150, 150);
            }

            if (secondUC.ObjectToStoreNinethValue != null)
            {
                arcSegment.RotationAngle = (int)secondUC.ObjectToStoreNinethValue;
            }
            else
            {
                arcSegment.RotationAngle = 0;
            }

            if (secondUC.ObjectToStoreEighthValue != null)
            {
                if (secondUC.ObjectToStoreEighthValue.Equals("ISLARGEARC"))
                {
                    arcSegment.IsLargeArc = true;
                }
                else if (secondUC.ObjectToStoreEighthValue.Equals("NOTLARGEARC"))
                {
                    arcSegment.IsLargeArc = false;
                }
            }
            else
            {
                arcSegment.IsLargeArc = false;
            }

            if (secondUC.ObjectToStoreSeventhValue != null)
            {
                if (secondUC.ObjectToStoreSeventhValue.Equals("COUNTERCLOCKWISE"))
                {
                    arcSegment.SweepDirection = SweepDirection.Counterclockwise;
                }
                else if (secondUC.ObjectToStoreSeventhValue.Equals("CLOCKWISE"))
                {
                    arcSegment.SweepDirection = SweepDirection.Clockwise;
                }
            }
            else
            {
                arcSegment.SweepDirection = SweepDirection.Counterclockwise;
            }

            return arcSegment;
        }

        /// <summary>
        /// Cubic Bezier whose three points are the group's controls in order; the figure already
        /// stands on the first of them.
        /// </summary>
        public BezierSegment CreateBezierSegment(List<ucDraggableForApps> bezierUcs)
        {
            BezierSegment bezierSegment = new BezierSegment()
            {
                Point1 = GetPointOfThisControl(bezierUcs[0]),
                Point2 = GetPointOfThisControl(bezierUcs[1]),
                Point3 = GetPointOfThisControl(bezierUcs[2]),
                IsStroked = true
            };

            return bezierSegment;
        }

        /// <summary>
        /// The centre is the first point moved 15 pixels right and down, and the radius is tools'
        /// distance from that shifted centre to the second point in both directions. Example: first
        /// point (100,100) gives centre (115,115). PathGeometry.AddGeometry converts the ellipse
        /// into path figures and the first one is returned.
        /// </summary>
        public PathFigure CreateCircleGeometryAndGetTheFirstFigure(ucDraggableForApps uc, ucDraggableForApps secondUC)
        {
            EllipseGeometry ellipseGeometry = new EllipseGeometry();
            Point p = GetPointOfThisControl(uc);
            p.X = p.X + 15;
            p.Y = p.Y + 15;
            ellipseGeometry.Center = p;
            Point p2 = GetPointOfThisControl(secondUC);

            ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p2.X, p2.Y);
            ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p2.X, p2.Y);

            GeometryGroup group = new GeometryGroup();
            group.Children.Add(ellipseGeometry);

            PathGeometry myPathGeometryCircle = new PathGeometry();
            myPathGeometryCircle.AddGeometry(ellipseGeometry);

            return myPathGeometryCircle.Figures[0];
        }

        /// <summary>
        /// Axis-aligned rectangle with its top-left at the first point, width equal to the distance
        /// from the first to the second point and height the distance from the first to the third;
        /// unlike circles and ellipses there is no 15-pixel offset.
        /// </summary>
        public PathFigure CreateRectangleGeometryAndGetTheFirstFigure(List<ucDraggableForApps> rectangleUcs)
        {
            RectangleGeometry rectangleGeometry = new RectangleGeometry();
            Point p1 = GetPointOfThisControl(rectangleUcs[0]);
            Point p2 = GetPointOfThisControl(rectangleUcs[1]);
            Point p3 = GetPointOfThisControl(rectangleUcs[2]);

            rectangleGeometry.Rect =
                new Rect(p1, new Size(tools.GetDistanceBetweenTwoPoints(p1.X, p1.Y, p2.X, p2.Y),
                    tools.GetDistanceBetweenTwoPoints(p1.X, p1.Y, p3.X, p3.Y)));
            GeometryGroup group = new GeometryGroup();
            group.Children.Add(rectangleGeometry);

            PathGeometry myPathGeometryRectangle = new PathGeometry();
            myPathGeometryRectangle.AddGeometry(group);

            return myPathGeometryRectangle.Figures[0];
        }

        /// <summary>
        /// Like the circle figure, with the centre offset by 15 pixels, the X radius measured to
        /// the second point and the Y radius to the third.
        /// </summary>
        public PathFigure CreateEllipseGeometryAndGetTheFirstFigure(List<ucDraggableForApps> ellipseUcs)
        {
            EllipseGeometry ellipseGeometry = new EllipseGeometry();
            Point p = GetPointOfThisControl(ellipseUcs[0]);
            p.X = p.X + 15;
            p.Y = p.Y + 15;
            ellipseGeometry.Center = p;
            Point p2 = GetPointOfThisControl(ellipseUcs[1]);
            Point p3 = GetPointOfThisControl(ellipseUcs[2]);

            ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p2.X, p2.Y);
            ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p3.X, p3.Y);

            GeometryGroup group = new GeometryGroup();
            group.Children.Add(ellipseGeometry);

            PathGeometry myPathGeometryEllipse = new PathGeometry();
            myPathGeometryEllipse.AddGeometry(ellipseGeometry);

            return myPathGeometryEllipse.Figures[0];
        }

        /// <summary>
        /// Preview of one Bezier group: the figure starts on the first control, which is also the
        /// curve's first control point. Z-index int.MinValue keeps the path below every draggable.
        /// </summary>
        public void DrawBezier(List<ucDraggableForApps> bezierUcs)
        {
            BezierSegment bezierSegment = new BezierSegment()
            {
                Point1 = GetPointOfThisControl(bezierUcs[0]),
                Point2 = GetPointOfThisControl(bezierUcs[1]),
                Point3 = GetPointOfThisControl(bezierUcs[2]),
                IsStroked = true
            };

            PathFigure pathFigure = new PathFigure()
            {
                StartPoint = GetPointOfThisControl(bezierUcs[0])
            };

            pathFigure.Segments.Add(bezierSegment);

            Path p = new Path() { Stroke = Brushes.Blue, Fill = pathFill };

            p.Data = new PathGeometry(new PathFigure[] { pathFigure });

            Panel.SetZIndex(p, int.MinValue);
            canvas1.Children.Add(p);
        }

        /// <summary>
        /// Preview of one arc from uc1 to uc2, using the same size, large-arc, angle and sweep
        /// rules as CreateArcSegment.
        /// </summary>
        public void DrawArc(ucDraggableForApps uc1, ucDraggableForApps uc2)
        {
            ArcSegment arcSegment = new ArcSegment()
            {
                Point = new Point(Canvas.GetLeft(uc2), Canvas.GetTop(uc2))
            };

            if ((uc2.ObjectToStoreFifthValue != null) && (uc2.ObjectToStoreSixthValue != null))
            {
                arcSegment.Size = new Size((int)uc2.ObjectToStoreFifthValue, (int)uc2.ObjectToStoreSixthValue);
            }
            else
            {
                arcSegment.Size = new Size(150, 150);
            }

            if (uc2.ObjectToStoreEighthValue != null)
            {
                if (uc2.ObjectToStoreEighthValue.Equals("ISLARGEARC"))
                {
                    arcSegment.IsLargeArc = true;
                }
                else if (uc2.ObjectToStoreEighthValue.Equals("NOTLARGEARC"))
                {
                    arcSegment.IsLargeArc = false;
                }
            }
            else
            {
                arcSegment.IsLargeArc = false;
            }

            if (uc2.ObjectToStoreNinethValue != null)
            {
                arcSegment.RotationAngle = (int)uc2.ObjectToStoreNinethValue;
            }
            else
            {
                arcSegment.RotationAngle = 0;
            }

            if (uc2.ObjectToStoreSeventhValue != null)
            {
                if (uc2.ObjectToStoreSeventhValue.Equals("COUNTERCLOCKWISE"))
                {
                    arcSegment.SweepDirection = SweepDirection.Counterclockwise;
                }
                else if (uc2.ObjectToStoreSeventhValue.Equals("CLOCKWISE"))
                {
                    arcSegment.SweepDirection = SweepDirection.Clockwise;
                }
            }
            else
            {
                arcSegment.SweepDirection = SweepDirection.Counterclockwise;
            }

            PathFigure pathFigure = new PathFigure()
            {
                StartPoint = new Point(Canvas.GetLeft(uc1), Canvas.GetTop(uc1))
            };

            pathFigure.Segments.Add(arcSegment);

            Path p = new Path() { Stroke = Brushes.Blue, Fill = pathFill };

            p.Data = new PathGeometry(new PathFigure[] { pathFigure });

            Panel.SetZIndex(p, int.MinValue);
            canvas1.Children.Add(p);
        }

        /// <summary>
        /// Preview circle drawn with the same offset centre and radius as
        /// CreateCircleGeometryAndGetTheFirstFigure, placed at the lowest z-index.
        /// </summary>
        public void DrawCircle(List<ucDraggableForApps> circleUcs)
        {
            EllipseGeometry ellipseGeometry = new EllipseGeometry();
            Point p = GetPointOfThisControl(circleUcs[0]);
            p.X = p.X + 15;
            p.Y = p.Y + 15;
            ellipseGeometry.Center = p;
            Point p2 = GetPointOfThisControl(circleUcs[1]);

            ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p2.X, p2.Y);
            ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p2.X, p2.Y);

            GeometryGroup group = new GeometryGroup();
            group.Children.Add(ellipseGeometry);

            Path path = new Path() { Stroke = Brushes.Blue, Fill = pathFill };
            path.Data = group;
            Panel.SetZIndex(path, int.MinValue);
            canvas1.Children.Add(path);
        }

        /// <summary>
        /// Preview ellipse: offset centre from the first point, X radius to the second and Y radius
        /// to the third.
        /// </summary>
        public void DrawEllipse(List<ucDraggableForApps> ellipseUcs)
        {
            EllipseGeometry ellipseGeometry = new EllipseGeometry();
            Point p = GetPointOfThisControl(ellipseUcs[0]);
            p.X = p.X + 15;
            p.Y = p.Y + 15;
            ellipseGeometry.Center = p;
            Point p2 = GetPointOfThisControl(ellipseUcs[1]);
            Point p3 = GetPointOfThisControl(ellipseUcs[2]);

            ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p2.X, p2.Y);
            ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(p.X, p.Y, p3.X, p3.Y);

            GeometryGroup group = new GeometryGroup();
            group.Children.Add(ellipseGeometry);

            Path path = new Path() { Stroke = Brushes.Blue, Fill = pathFill };
            path.Data = group;
            Panel.SetZIndex(path, int.MinValue);
            canvas1.Children.Add(path);
        }

        /// <summary>
        /// Preview rectangle: top-left at the first point, width and height as distances to the
        /// second and third points.
        /// </summary>
        public void DrawRectangles(List<ucDraggableForApps> rectangleUcs)
        {
            RectangleGeometry rectangleGeometry = new RectangleGeometry();
            Point p1 = GetPointOfThisControl(rectangleUcs[0]);
            Point p2 = GetPointOfThisControl(rectangleUcs[1]);
            Point p3 = GetPointOfThisControl(rectangleUcs[2]);

            rectangleGeometry.Rect =
                new Rect(p1, new Size(tools.GetDistanceBetweenTwoPoints(p1.X, p1.Y, p2.X, p2.Y),
                    tools.GetDistanceBetweenTwoPoints(p1.X, p1.Y, p3.X, p3.Y)));
            GeometryGroup group = new GeometryGroup();
            group.Children.Add(rectangleGeometry);

            Path path = new Path() { Stroke = Brushes.Blue, Fill = pathFill };
            path.Data = group;
            Panel.SetZIndex(path, int.MinValue);
            canvas1.Children.Add(path);
        }

        /// <summary>
        /// Thin black connector between two top-left positions; RedrawLines removes these again
        /// through DeleteLinesInThisCanvas.
        /// </summary>
        public void DrawLineBetweenTwoPoints(Point p1, Point p2)
        {
            if (!uniteConsecutivePointsWithLines)
            {
                return;
            }

            Line line = new Line();
            line.Visibility = Visibility.Visible;
            line.StrokeThickness = 1;

            line.Stroke = Brushes.Black;
            line.X1 = p1.X;
            line.Y1 = p1.Y;
            line.X2 = p2.X;
            line.Y2 = p2.Y;

            canvas1.Children.Add(line);
        }

        /// <summary>
        /// The control's top-left canvas coordinates; Canvas.GetLeft and GetTop return NaN for
        /// elements that were never positioned.
        /// </summary>
        Point GetPointOfThisControl(UIElement uiElement)
        {
            Point p = new Point(Canvas.GetLeft(uiElement), Canvas.GetTop(uiElement));

            return p;
        }

        /// <summary>
        /// Public entry for the add-arc action.
        /// </summary>
        public void Call_btnAddNewArc_Click()
        {
            btnAddArc_Click(null, null);
        }

        /// <summary>
        /// Adds the two points of one arc group with a shared GUID, so RedrawLines pairs them.
        /// </summary>
        private void btnAddArc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = Guid.NewGuid().ToString();
                List<ucDraggableForApps> ucDraggables = GetListOfUcDraggablesInThisCanvasWhichAreShapes(this.canvas1);

                guid = Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("ARC", guid, null, null, false);
                AddNewPointWithThisSpecification("ARC", guid, null, null, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Public entry for the add-circle action.
        /// </summary>
        public void Call_btnAddCircle_Click()
        {
            btnAddCircle_Click(null, null);
        }

        /// <summary>
        /// Adds two CIRCLE points with one GUID: the first created is the centre, the second sets
        /// the radius.
        /// </summary>
        private void btnAddCircle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("CIRCLE", guid, null, null, false);
                AddNewPointWithThisSpecification("CIRCLE", guid, null, null, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        public void Call_btnAddEllipse_Click()
        {
            btnAddEllipse_Click(null, null);
        }

        /// <summary>
        /// Three ELLIPSE points with one GUID: centre, X radius point, Y radius point, in creation
        /// order.
        /// </summary>
        private void btnAddEllipse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("ELLIPSE", guid, null, null, false);
                AddNewPointWithThisSpecification("ELLIPSE", guid, null, null, false);
                AddNewPointWithThisSpecification("ELLIPSE", guid, null, null, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        public void Call_btnBezzier()
        {
            btnBezzier_Click(null, null);
        }

        /// <summary>
        /// Three BEZIER points with one GUID, taken in creation order as the curve's control
        /// points.
        /// </summary>
        private void btnBezzier_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("BEZIER", guid, null, null, false);
                AddNewPointWithThisSpecification("BEZIER", guid, null, null, false);
                AddNewPointWithThisSpecification("BEZIER", guid, null, null, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        public void Call_btnAddRectangle_Click()
        {
            btnAddRectangle_Click(null, null);
        }

        /// <summary>
        /// Three RECTANGLE points with one GUID: corner, width point, height point.
        /// </summary>
        private void btnAddRectangle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("RECTANGLE", guid, null, null, false);
                AddNewPointWithThisSpecification("RECTANGLE", guid, null, null, false);
                AddNewPointWithThisSpecification("RECTANGLE", guid, null, null, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }

        public void Call_btnClearPoints_Click()
        {
            btnClearPoints_Click(null, null);
        }

        /// <summary>
        /// Removes every shape point and restarts the order counter at 0; images and finished
        /// shapes (empty type) stay.
        /// </summary>
        private void btnClearPoints_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                orderOfPoint = 0;
                List<ucDraggableForApps> points = new List<ucDraggableForApps>();


                ucDraggableForApps c;
                // Points are collected first and deleted after the loop because removing from
                // Children while iterating it would throw.
                foreach (var item in canvas1.Children)
                {
                    if (item is ucDraggableForApps)
                    {
                        c = (ucDraggableForApps)item;
                        if (c.ObjectToStoreSecondValue != null && listOfShapes.Contains(c.ObjectToStoreSecondValue.ToString().ToUpper()))
                        {
                            points.Add(c);
                        }
                    }
                }

                this.DeleteTheseUCDraggables(points);
                try
                {
                    // A forced collection after the removal, with any failure only logged.
                    GC.Collect();
                }
                catch (Exception ex)
                {
                    AppCurrentContext.GetInstance().LogError(ex);
                }

                // Redraws so the previews and connectors of the removed points disappear.
                RedrawLines();
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS, AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Brush shared by every preview path and finished shape; assigning PathFill affects only
        /// paths built afterwards, which for previews means the next RedrawLines.
        /// </summary>
        Brush pathFill = null;
        Path pathToAddToFloatingWindow = null;
        PathGeometry pathGeometryToAddToFloatingWindow = null;

        public Brush PathFill
        {
            get
            {
                return this.pathFill;
            }
            set
            {
                this.pathFill = value;
            }
        }

        /// <summary>
        /// Returns the non-copy draggables whose GUID text equals the argument; a draggable with a
        /// null third value makes ToString throw.
        /// </summary>
        public List<ucDraggableForApps> LookForAllUcDraggablesWithTheSameGUID(string guid)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            foreach (UIElement element in this.canvas1.Children)
            {
                if (element is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)element).IsCopyControl)
                    {
                        if (((ucDraggableForApps)element).ObjectToStoreThirdValue.ToString().Equals(guid))
                        {
                            list.Add((ucDraggableForApps)element);
                        }
                    }
                }
            }
            return list;
        }

        public Canvas Canvas1 { get { return this.canvas1; } }

        #region Show info on points
        /// <summary>
        /// Starts false, so point labels are hidden until the menu toggles them.
        /// </summary>
        bool showDataOnPoints = false;
        private void showInfoOnPoints_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                showDataOnPoints = !showDataOnPoints;
                UpdateDataOnPointsVisibility();
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + ex.Message + " " + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Applies the current toggle to every non-copy draggable, images included.
        /// </summary>
        public void UpdateDataOnPointsVisibility()
        {
            List<ucDraggableForApps> list = GetListOfUcDraggablesInThisCanvas(canvas1);
            foreach (var item in list)
            {
                if (showDataOnPoints)
                {
                    item.TextBlock1.Visibility = Visibility.Visible;
                }
                else
                {
                    item.TextBlock1.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Handles only the DELETE command, in any letter case; other commands do nothing.
        /// </summary>
        public void CallCommand(string command, object obj)
        {
            try
            {
                if (command.ToUpper().Equals("DELETE"))
                {
                    if (obj is ucDraggableForApps)
                    {
                        ucDraggableForApps userControl = (ucDraggableForApps)obj;

                        // Handlers are removed even when the control is part of a menu, though
                        // such a control stays on the canvas.
                        userControl.ControlMovedEvent -= new EventHandler<EventArgs>(OnControlMoved);
                        userControl.ControlDeletedEvent -= new System.EventHandler<System.EventArgs>(OnControlDeleted);
                        userControl.ControlWasClickedEvent -= new System.EventHandler<System.EventArgs>(OnControlWasClicked);
                        userControl.ControlWasDuplicatedEvent -= new System.EventHandler<System.EventArgs>(OnControlWasDuplicatedEvent);

                        if (userControl.IsPartOfMenu == false)
                        {
                            // The coordinates image and CopyControl are removed along with the
                            // control so no companion stays behind.
                            if (null != userControl.CoordinatesImageControl)
                            {
                                canvas1.Children.Remove(userControl.CoordinatesImageControl);
                            }

                            if (null != userControl.CopyControl)
                            {
                                canvas1.Children.Remove(userControl.CopyControl);
                            }

                            canvas1.Children.Remove(userControl);

                            // The control is also taken out of both queues in AppCurrentContext.
                            if (AppCurrentContext.GetInstance().BackgroundQueue.Contains(userControl))
                            {
                                AppCurrentContext.GetInstance().BackgroundQueue.Remove(userControl);
                            }

                            if (AppCurrentContext.GetInstance().NormalImageQueue.Contains(userControl))
                            {
                                AppCurrentContext.GetInstance().NormalImageQueue.Remove(userControl);
                            }

                            // Both the shown image and the saved copy are released through
                            // bitmapOps when they are BitmapImages.
                            if ((null != userControl.Image1.Source) && (userControl.Image1.Source is BitmapImage))
                            {
                                BitmapImage bi = (BitmapImage)userControl.Image1.Source;
                                bitmapOps.DisposeBitmapImage(bi);
                            }

                            if ((null != userControl.CopyOfImageSource) && (userControl.CopyOfImageSource is BitmapImage))
                            {
                                BitmapImage bi = (BitmapImage)userControl.CopyOfImageSource;
                                bitmapOps.DisposeBitmapImage(bi);
                            }
                        }
                    }
                    // Runs for every DELETE, even when obj is not a draggable.
                    RedrawLines();
                }
            }
            catch (Exception)
            {
                // The exception details are dropped; only the fixed message is shown.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Finds non-copy draggables that have a type and whose GUID text matches; a null third
        /// value makes ToString throw.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesInThisCanvasWhichHaveThisValueInObjectToStoreThirdValue(Canvas canvasToLookInto, string guidToLookFor)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            ucDraggableForApps ucDraggable;
            foreach (UIElement element in canvasToLookInto.Children)
            {
                if (element is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)element).IsCopyControl)
                    {
                        ucDraggable = (ucDraggableForApps)element;
                        if ((ucDraggable.ObjectToStoreSecondValue != null) && (guidToLookFor.Equals(ucDraggable.ObjectToStoreThirdValue.ToString())))
                        {
                            list.Add(ucDraggable);
                        }
                    }
                }
            }

            return list;
        }
        #endregion

        #region Create image from control

        /// <summary>
        /// Public entry for pasting an image from the clipboard.
        /// </summary>
        public void Call_getImageFromClipboard_Click()
        {
            getImageFromClipboard_Click(null, null);
        }

        /// <summary>
        /// Adds the clipboard image as a new image draggable, sized to the image, subject to the
        /// ten-draggable trial limit.
        /// </summary>
        private void getImageFromClipboard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    if (GetDraggableControlsOnMainCanvas() >= 10)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }

                if (System.Windows.Clipboard.ContainsImage())
                {
                    // The bitmap read here only proves the clipboard has a usable image; the image
                    // actually used is fetched again through AppClipboardManager.
                    BitmapSource bitmapSource = System.Windows.Clipboard.GetImage();
                    if (null != bitmapSource)
                    {
                        AppClipboardManager clipboardManager = new AppClipboardManager();
                        BitmapImage bitmapImage = clipboardManager.GetImageFromClipboard();

                        guid = Guid.NewGuid().ToString();
                        ucDraggableForApps c = AddNewPointWithThisSpecification(string.Empty, guid, null, null, false);
                        // Flips the border state the new control starts with.
                        c.ShowHideBorderForImage(!c.IsImageBorderVisible);
                        c.Image1.Source = bitmapImage;
                        AppCanvasOperations canvasOps = new AppCanvasOperations();
                        canvasOps.SetUcDraggableToImageWidthAndHeight(c);
                    }
                    else
                    {
                        error = new AppError(AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT);
                        error.HandleError(true, false);
                    }
                }
                else
                {
                    error = new AppError(AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT);
                    error.HandleError(true, false);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE, AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_DETAILS, ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Asks the last clicked control to copy its own image to the clipboard; does nothing when
        /// no control has been clicked.
        /// </summary>
        public void Call_putImageInClipboard()
        {
            if (lastUcClicked != null)
            {
                lastUcClicked.CallCommand("SAVE_IMAGE_TO_CLIPBOARD", lastUcClicked);
            }
        }
        #endregion

        #region Hosted in tabcontrol and close button

        /// <summary>
        /// Hides the close button, so the tab cannot be closed from inside this control.
        /// </summary>
        public void HideCloseButton()
        {
            this.btnClose.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Public wrapper that passes the caller's arguments through to the close handler.
        /// </summary>
        public void Call_btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.btnClose_Click(sender, e);
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The timer is stopped so that the closed tab's control can be collected.
            this.dispatcherTimer.Stop();
            // Closing goes through the main window using the stored tab, followed by a forced
            // collection whose failure is only logged.
            parentForm.CloseThisTab(hostedInThisTabItem);
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }

        }

        public TabItem HostedInThisTabItem
        {
            get
            {
                return this.hostedInThisTabItem;
            }
            set
            {
                this.hostedInThisTabItem = value;
            }
        }
        #endregion

        /// <summary>
        /// Shows the license dialog modally; once both registration values are non-empty
        /// afterwards, the main window hides the register button on every open tab.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnterLicense window = new EnterLicense(this.parentForm);
                window.ParentWindow = this.parentForm;
                window.Owner = this.parentForm;
                window.ShowDialog();

                if ((!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)) && (!AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)))
                {
                    parentForm.GoThroughAllOpenedTabItemsAndUpdateRegisterButtonVisibility(false);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW, AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_DETAILS, ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Loading a background is refused for unregistered use; otherwise the chosen file is
        /// loaded through tools with 400 and true and set as an ImageBrush on the canvas, which
        /// LaunchWindow clones into new windows.
        /// </summary>
        private void loadBackgroundImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    error = new AppError(AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_DETAILS, AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_DETAILS, AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_TEXT);
                    error.HandleError(true, false);
                    return;
                }

                Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
                ofd.Title = "Select the image to be loaded as the background image for the canvas!";
                // Any file can be picked; a file that cannot be decoded fails in the loader and is
                // reported by the catch.
                ofd.Filter = "All Files (*.*)|*.*";
                ofd.FilterIndex = 0;
                bool? result = ofd.ShowDialog();

                if ((result != null) && (result == true))
                {
                    string currentFileName = ofd.FileName;

                    BitmapImage bi = tools.GetBitmapImageFromDiskUsingFileStream(currentFileName, 400, true);

                    ImageBrush imageBrushForScreenBraneRia = new ImageBrush();
                    imageBrushForScreenBraneRia.ImageSource = bi;

                    canvas1.Background = new ImageBrush(imageBrushForScreenBraneRia.ImageSource);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL, AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Removes the background; LaunchWindow then keeps the colour chosen in the side panel.
        /// </summary>
        private void clearBackgroundImage_Click(object sender, RoutedEventArgs e)
        {
            canvas1.Background = null;
        }

        /// <summary>
        /// Shuts down the whole application, not just this tab.
        /// </summary>
        private void exitApplication_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Returns non-copy draggables with an empty type: dropped or pasted images and also
        /// GetShape's finished shapes.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesWhichAreImagesInThisCanvas(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            ucDraggableForApps ucDraggable;
            foreach (UIElement element in canvasToLookInto.Children)
            {
                if (element is ucDraggableForApps)
                {
                    if (!((ucDraggableForApps)element).IsCopyControl)
                    {
                        ucDraggable = (ucDraggableForApps)element;
                        if (ucDraggable.ObjectToStoreSecondValue.Equals(string.Empty))
                        {
                            list.Add(ucDraggable);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Removes every image and finished shape from canvas1 and leaves shape points.
        /// </summary>
        private void clearAllUCDraggables_Click(object sender, RoutedEventArgs e)
        {
            List<ucDraggableForApps> list = GetListOfUcDraggablesWhichAreImagesInThisCanvas(canvas1);
            foreach (var item in list)
            {
                this.canvas1.Children.Remove(item);
            }
        }

        /// <summary>
        /// Menu entry that reuses the clear-points action.
        /// </summary>
        private void clearAllPoints_Click(object sender, RoutedEventArgs e)
        {
            this.Call_btnClearPoints_Click();
        }

        private void registerApplication_Click(object sender, RoutedEventArgs e)
        {
            btnRegister_Click(sender, e);
        }

        /// <summary>
        /// Menu entry for GetShape.
        /// </summary>
        private void getShapeMenu_Click(object sender, RoutedEventArgs e)
        {
            this.GetShape();
        }

        /// <summary>
        /// Shows help only when a main window is attached.
        /// </summary>
        private void helpApplication_Click(object sender, RoutedEventArgs e)
        {
            if (null != parentForm)
            {
                parentForm.ShowHelp();
            }
        }

        private void showImageFiltersWindow_Click(object sender, RoutedEventArgs e)
        {
            AllImageFilters window = new AllImageFilters(parentForm);
            window.Show();
        }

        /// <summary>
        /// Returns the geometry the path text follows, chosen by the type of the first shape point
        /// in child order: an ellipse, rectangle or circle from its leading points, null with fewer
        /// than two points, and otherwise an open path through all points.
        /// </summary>
        public Geometry GetPathFromShape()
        {
            List<ucDraggableForApps> shapes = GetListOfUcDraggablesInThisCanvasWhichAreShapes(canvas1);

            // Unlike the previews, the centre here is the first point itself, with no 15-pixel
            // offset. With only two points and ELLIPSE first, the count check fails and the
            // generic branch below is used.
            if ((shapes.Count >= 3) && (shapes[0].ObjectToStoreSecondValue).Equals("ELLIPSE"))
            {
                Geometry geo = null;

                Path p = new Path();

                EllipseGeometry ellipseGeometry = new EllipseGeometry();
                Point center = GetPointOfThisControl(shapes[0]);
                ellipseGeometry.Center = center;
                Point p1 = GetPointOfThisControl(shapes[1]);
                Point p2 = GetPointOfThisControl(shapes[2]);

                ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(center.X, center.Y, p1.X, p1.Y);
                ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(center.X, center.Y, p2.X, p2.Y);

                GeometryGroup group = new GeometryGroup();
                group.Children.Add(ellipseGeometry);

                p.Data = group;
                geo = p.Data;

                return geo;
            }
            else if ((shapes.Count >= 3) && (shapes[0].ObjectToStoreSecondValue).Equals("RECTANGLE"))
            {
                Geometry geo = null;

                Path p = new Path();

                RectangleGeometry rectangleGeometry = new RectangleGeometry();
                Point p1 = GetPointOfThisControl(shapes[0]);
                Point p2 = GetPointOfThisControl(shapes[1]);
                Point p3 = GetPointOfThisControl(shapes[2]);

                rectangleGeometry.Rect =
                    new Rect(p1, new Size(tools.GetDistanceBetweenTwoPoints(p1.X, p1.Y, p2.X, p2.Y),
                        tools.GetDistanceBetweenTwoPoints(p1.X, p1.Y, p3.X, p3.Y)));
                GeometryGroup group = new GeometryGroup();
                group.Children.Add(rectangleGeometry);

                p.Data = group;
                geo = p.Data;

                return geo;
            }
            else if ((shapes.Count >= 2) && (shapes[0].ObjectToStoreSecondValue).Equals("CIRCLE"))
            {
                Geometry geo = null;

                Path p = new Path();

                EllipseGeometry ellipseGeometry = new EllipseGeometry();
                Point center = GetPointOfThisControl(shapes[0]);
                ellipseGeometry.Center = center;
                Point p2 = GetPointOfThisControl(shapes[1]);

                ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(center.X, center.Y, p2.X, p2.Y);
                ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(center.X, center.Y, p2.X, p2.Y);

                GeometryGroup group = new GeometryGroup();
                group.Children.Add(ellipseGeometry);

                p.Data = group;
                geo = p.Data;

                return geo;
            }
            else if (shapes.Count < 2)
            {
                return null; // there is no valid shape, therefore no text needs to be written on path
            }
            else // no specific shape, connect the points on the canvas with segments
            {
                // The figure starts at the first shape point and follows the segments built from
                // every draggable in child order.
                PathFigure pathFigureForPathGeometry = new PathFigure();

                if (shapes[0] != null)
                {
                    pathFigureForPathGeometry.StartPoint = GetPointOfThisControl(shapes[0]);
                }
                else
                {
                    return null;
                }

                List<PathSegment> segments = GetAllLineSegmentsBetweenUcDraggablesInThisCanvas(canvas1);
                foreach (var item in segments)
                {
                    pathFigureForPathGeometry.Segments.Add(item);
                }

                PathGeometry myPathGeometry = new PathGeometry(new List<PathFigure> { pathFigureForPathGeometry });

                return myPathGeometry;
            }
        }

        /// <summary>
        /// Walks all non-copy draggables of canvas1 in child order and turns each LINE, ARC and
        /// BEZIER point into a segment; images have an empty type and add nothing.
        /// </summary>
        public List<PathSegment> GetAllLineSegmentsBetweenUcDraggablesInThisCanvas(Canvas canvasToLookInto)
        {
            List<PathSegment> list = new List<PathSegment>();

            int counterForElements = 0;
            int counterForBeziers = 0;
            List<ucDraggableForApps> beziers = new List<ucDraggableForApps>();

            List<ucDraggableForApps> draggables = GetListOfUcDraggablesInThisCanvas(canvas1);

            foreach (ucDraggableForApps item in draggables)
            {
                counterForElements++;
                // The first draggable adds a line to its own point (the figure already starts
                // there when it is the first shape point) or starts a Bezier set; an ARC in first
                // place adds nothing.
                if (counterForElements == 1)
                {
                    if (item.ObjectToStoreSecondValue != null)
                    {
                        if (item.ObjectToStoreSecondValue.ToString().Equals("LINE"))
                        {
                            list.Add(new LineSegment(GetPointOfThisControl(item), true));
                        }
                        else if (item.ObjectToStoreSecondValue.ToString().Equals("BEZIER"))
                        {
                            beziers.Add(item);
                            counterForBeziers++;
                        }
                    }
                }
                else
                {
                    if (item.ObjectToStoreSecondValue != null)
                    {
                        if (item.ObjectToStoreSecondValue.ToString().Equals("LINE"))
                        {
                            list.Add(new LineSegment(GetPointOfThisControl(item), true));
                        }
                        else if (item.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                        {
                            // The sweep is stored in defaultArcDirection, so a direction set by
                            // one arc carries over to later arcs without a direction, here and in
                            // later calls.
                            if (item.ObjectToStoreSeventhValue != null)
                            {
                                if (item.ObjectToStoreSeventhValue.ToString().Equals("CLOCKWISE"))
                                {
                                    defaultArcDirection = SweepDirection.Clockwise;
                                }
                                else if (item.ObjectToStoreSeventhValue.ToString().Equals("COUNTERCLOCKWISE"))
                                {
                                    defaultArcDirection = SweepDirection.Counterclockwise;
                                }
                            }

                            // Sizes are parsed from text here, unlike CreateArcSegment's int cast;
                            // without both values the arc is 160×160. These arcs are always large
                            // arcs with rotation 0.
                            if ((item.ObjectToStoreFifthValue != null) && (item.ObjectToStoreSixthValue != null) && int.TryParse(item.ObjectToStoreFifthValue.ToString(), out defaultArcSizeX) && int.TryParse(item.ObjectToStoreSixthValue.ToString(), out defaultArcSizeY))
                            {
                                list.Add(new ArcSegment(GetPointOfThisControl(item), new Size(defaultArcSizeX, defaultArcSizeY), 0, true, defaultArcDirection, true));
                            }
                            else
                            {
                                list.Add(new ArcSegment(GetPointOfThisControl(item), new Size(160, 160), 0, true, defaultArcDirection, true));
                            }
                        }
                        else if (item.ObjectToStoreSecondValue.ToString().Equals("BEZIER"))
                        {
                            // Every third Bezier point yields one curve from the three collected
                            // points, which is added unstroked.
                            beziers.Add(item);
                            counterForBeziers++;
                            if (counterForBeziers == 3)
                            {
                                counterForBeziers = 0;
                                list.Add(new BezierSegment(GetPointOfThisControl(beziers[0]), GetPointOfThisControl(beziers[1]), GetPointOfThisControl(beziers[2]), false));
                                beziers.Clear();
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Arc size defaults that the arc parsing above can overwrite.
        /// </summary>
        public int DefaultArcSizeX
        {
            get
            {
                return this.defaultArcSizeX;
            }
            set
            {
                this.defaultArcSizeX = value;
            }
        }

        public int DefaultArcSizeY
        {
            get
            {
                return this.defaultArcSizeY;
            }
            set
            {
                this.defaultArcSizeY = value;
            }
        }

        /// <summary>
        /// Starts at SweepDirection's default value, Counterclockwise, until an arc point or the
        /// property sets it.
        /// </summary>
        SweepDirection defaultArcDirection;
        public SweepDirection DefaultArcDirection
        {
            get
            {
                return this.defaultArcDirection;
            }
            set
            {
                this.defaultArcDirection = value;
            }
        }

        /// <summary>
        /// Public entry for editing the path text.
        /// </summary>
        public void Call_editTextForCurrentTab_Click()
        {
            editText_Click(null, null);
        }

        /// <summary>
        /// Opens the text editor modally with the current text, giving it this control as
        /// ParentForm.
        /// </summary>
        private void editText_Click(object sender, RoutedEventArgs e)
        {
            EditTextWindow window = new EditTextWindow();
            window.ParentForm = this;
            window.SetTextForTextBox(this.textOnAPath1.Text);
            window.ShowDialog();
        }

        /// <summary>
        /// Menu entry for the same editor.
        /// </summary>
        private void editTextMenuOption_Click(object sender, RoutedEventArgs e)
        {
            Call_editTextForCurrentTab_Click();
        }

        /// <summary>
        /// Removes the close button and every other child that is not a TextOnAPath, a draggable or
        /// a Shape, recording each one with its visibility. The returned list must be passed to
        /// AddControlsFromCanvasAfterSaving to put them back.
        /// </summary>
        public ArrayList RemoveControlsFromCanvasBeforeSaving()
        {
            this.canvas1.Children.Remove(btnClose);

            ArrayList list = new ArrayList();
            foreach (var item in canvas1.Children)
            {
                if ((!(item is TextOnAPath.TextOnAPath)) && (item is UIElement) && (!(item is ucDraggableForApps)) && (!(item is System.Windows.Shapes.Shape)))
                {
                    AppGenericObject ago = new AppGenericObject();
                    ago.GenericObject1 = item;
                    ago.GenericObject2 = ((UIElement)item).Visibility;
                    list.Add(ago);
                }
            }

            // Hidden as well as removed, so the elements stay invisible until their saved
            // visibility is restored.
            foreach (AppGenericObject item in list)
            {
                if (item.GenericObject1 is UIElement)
                {
                    ((UIElement)item.GenericObject1).Visibility = System.Windows.Visibility.Hidden;
                }
                canvas1.Children.Remove((UIElement)item.GenericObject1);
            }

            return list;
        }

        /// <summary>
        /// Re-adds the close button and each saved child at the end of Children, which changes
        /// their order relative to the others, then restores each saved visibility.
        /// </summary>
        public void AddControlsFromCanvasAfterSaving(ArrayList savedList)
        {
            if (!canvas1.Children.Contains(btnClose))
            {
                canvas1.Children.Add(btnClose);
            }
            foreach (AppGenericObject item in savedList)
            {
                if (!canvas1.Children.Contains((UIElement)item.GenericObject1))
                {
                    canvas1.Children.Add((UIElement)item.GenericObject1);
                }
                if ((item.GenericObject1 is UIElement) && (item.GenericObject2 is Visibility))
                {
                    ((UIElement)item.GenericObject1).Visibility = (Visibility)item.GenericObject2;
                }
            }
        }

        /// <summary>
        /// Menu entry that turns the current path text into an image draggable.
        /// </summary>
        private void createImageFromCurrentTabText_Click(object sender, RoutedEventArgs e)
        {
            GetImageOfTextFromCanvasIntoUC();
        }

        /// <summary>
        /// Renders textOnAPath1 to a bitmap while the extra canvas children are removed, restores
        /// them, then adds the bitmap as a new image draggable sized to it; focus goes back to the
        /// main window in every case.
        /// </summary>
        public void GetImageOfTextFromCanvasIntoUC()
        {
            try
            {
                ArrayList savedList = RemoveControlsFromCanvasBeforeSaving();
                BitmapSource bitmapSource = bitmapOps.GetBitmapSourceBitmapFromVisual(this.textOnAPath1);
                AddControlsFromCanvasAfterSaving(savedList);


                if (null != bitmapSource)
                {
                    guid = Guid.NewGuid().ToString();
                    // The control is created with an empty type, so it counts as an image and is
                    // not limited by the point rule.
                    ucDraggableForApps c = AddNewPointWithThisSpecification(string.Empty, guid, null, null, false);
                    c.ControlWasClickedEvent += new System.EventHandler<System.EventArgs>(OnControlWasClicked);

                    BitmapImage bitmapImage = bitmapOps.GetBitmapImageFromBitmapSource(bitmapSource);
                    c.Image1.Source = bitmapImage;
                    // The control takes the bitmap's Width and Height so it fits the rendered text
                    // exactly.
                    c.Width = bitmapImage.Width;
                    c.Height = bitmapImage.Height;
                    c.ShowHideBorderForImage(!c.IsImageBorderVisible);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
            finally
            {
                parentForm.Focus();
            }
        }
    }
}
