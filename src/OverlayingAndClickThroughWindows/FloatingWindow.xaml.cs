/*
 * Hosts a movable, resizable and rotatable overlay window whose canvas holds draggable controls.
 * Controls with an empty point type act as images, while controls typed LINE, ARC, BEZIER,
 * ELLIPSE, CIRCLE or RECTANGLE act as points. GetPathFromShape and
 * GetAllLineSegmentsBetweenUcDraggablesInThisCanvas turn the points into a WPF Geometry, which
 * becomes the TextPath of textOnAPath1 when a point is added, moved or deleted and again on every
 * 800 ms timer tick. The mouse handlers share the dragging and resizing fields, and the nested
 * WindowsServices class toggles the Win32 WS_EX_TRANSPARENT style on the handle captured in
 * OnSourceInitialized so that clicks can pass through. Many features check
 * AppPrimaryCurrentContext.PrimaryA and AppCurrentContext.ActiveLicenseKey; when either is empty
 * they show register prompts, cap counts and angles, or refuse the action.
 */
namespace OverlayingAndClickThroughWindows
{
    using System;
    using System.Windows;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Runtime.InteropServices;
    using System.Windows.Interop;
    using Xceed.Wpf.Toolkit;
    using AppObjectsAndFunctions;
    using System.Windows.Resources;
    using System.Windows.Media.Imaging;
    using System.Windows.Media;
    using UserControls;
    using System.IO;
    
    public partial class FloatingWindow : Window
    {
        #region Variables

        #region Public

        /// <summary>
        /// Set to true by Window_MouseDown when no Ctrl key is held, read by Window_MouseMove and
        /// cleared by Window_MouseUp. While it is true and allowDraggingWindow is set, every mouse
        /// move repositions the window.
        /// </summary>
        public bool _isDragging;

        /// <summary>
        /// Cursor X inside the window, in window coordinates, at the moment the drag started.
        /// Window_MouseMove subtracts it from the live screen X so the grabbed spot stays under the
        /// cursor.
        /// </summary>
        public int _startDraggingX;
        /// <summary>
        /// Y counterpart of _startDraggingX, subtracted when Window_MouseMove computes the new Top.
        /// </summary>
        public int _startDraggingY;

        #endregion Public

        #region Private

        /// <summary>
        /// These are the out targets of the int.TryParse calls that read ARC sizes. A failed parse
        /// leaves 0 here, and the fallback arc then uses a literal 160 by 160 rather than these
        /// fields.
        /// </summary>
        private int defaultArcSizeX = 100;
        private int defaultArcSizeY = 100;
        /// <summary>
        /// Smallest Width and Height, in device-independent units, that a Ctrl-drag resize can
        /// produce; Window_MouseMove clamps both dimensions to these limits.
        /// </summary>
        private int _lowerWidthLimit = 16;
        private int _lowerHeightLimit = 16;
        /// <summary>
        /// Created by AddSideControl and null until then. Window_SizeChanged and showSideBar_Click
        /// check for null before using it, and other handlers here use it directly.
        /// </summary>
        private SideControlUC sideControlUC;
        /// <summary>
        /// Started by StartTimer from the constructor and stopped in Window_Closing. Each tick
        /// rebuilds the text path from the current point controls.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        
        /// <summary>
        /// Holds the most recent message object. Handlers replace it before each HandleError call,
        /// and the click-through and shape handlers read IsOkOrCancel from it after that call
        /// returns.
        /// </summary>
        private AppError error;
        
        /// <summary>
        /// Flipped by allowDragging_Click and set through AllowDraggingWindow. Window_MouseMove
        /// moves the window only while this is true.
        /// </summary>
        private bool allowDraggingWindow = true;
        /// <summary>
        /// Read by canvas1_MouseDown; when false, the Ctrl+Shift clicks leave the rotation angle
        /// untouched.
        /// </summary>
        private bool allowRotatingWindow = true;
        /// <summary>
        /// Decides whether a new typed point shows its coordinate text. It starts false, so
        /// AddNewPointWithThisSpecification hides the text block by default.
        /// </summary>
        private bool showDataOnPoints;

        /// <summary>
        /// Cursor position at the last resize step. Each mouse move adds only the movement since
        /// this point and then replaces it, so the size follows the cursor without accumulating the
        /// same offset twice.
        /// </summary>
        private Point startResizePoint;
        private System.Windows.Size startResizeSize;
        /// <summary>
        /// True from a Ctrl mouse-down until the next mouse-up.
        /// </summary>
        private bool _resizingStarted = false;
        /// <summary>
        /// When false, a Ctrl mouse-down returns without starting a resize.
        /// </summary>
        private bool canBeResized = true;
        private bool registerMessageDecreasingWidth = true;
        private string windowName;
        private MainWindow parentForm;
        /// <summary>
        /// Rotation of windowBorder in degrees, applied as a RotateTransform about the window
        /// centre. canvas1_MouseDown steps it and ResetWindowRotationAngle puts it back to 0.
        /// </summary>
        private int windowAngle;
        /// <summary>
        /// Scratch holder for newly generated GUID strings. Each add handler overwrites it and
        /// passes it as the new control's third stored value, so points created by one click share
        /// it.
        /// </summary>
        private string guid;
        /// <summary>
        /// Starts true and is read by OnControlMoved. While it is true, moving a typed point
        /// rewrites that point's coordinate text.
        /// </summary>
        private bool tmpBoolShowCoordinates = true;
        
        /// <summary>
        /// The control last reported through ControlWasClickedEvent or ControlWasDuplicatedEvent.
        /// DeleteTheseUCDraggables clears it when that control is removed, and
        /// Call_putImageInClipboard does nothing while it is null.
        /// </summary>
        private ucDraggableForApps lastUcClicked;
        private AppTools tools;
        /// <summary>
        /// Running counter stamped into each new control's ObjectToStoreValue and text. It is only
        /// incremented, so numbers stay unique within this window and deleting a point leaves a
        /// gap.
        /// </summary>
        private int orderOfPoint;
        private AppBitmapOperations bitmapOps;
        /// <summary>
        /// Primary screen height, read once in the constructor. Window_SizeChanged gives
        /// canvasBorderProperties this height.
        /// </summary>
        private int heightOfScreen;
        /// <summary>
        /// The six uppercase point types that count as shape points. The filters compare against it
        /// after ToUpper, while GetPathFromShape and the segment builder match the stored type
        /// exactly; every point added in this file uses an uppercase type.
        /// </summary>
        private List<string> listOfShapes;
        /// <summary>
        /// Sweep direction for ARC segments, kept between calls. An arc whose seventh value is
        /// neither CLOCKWISE nor COUNTERCLOCKWISE reuses the last direction set, starting from
        /// Counterclockwise, which is the enum's default value.
        /// </summary>
        private System.Windows.Media.SweepDirection defaultArcDirection;
        private int timerTickCount;
        /// <summary>
        /// Native window handle captured in OnSourceInitialized. It stays IntPtr.Zero until then,
        /// and both click-through handlers pass it to WindowsServices.
        /// </summary>
        private IntPtr hwndOnSourceInitialized = IntPtr.Zero;
        /// <summary>
        /// Alpha of the background colour just before makeWindowBackgroundInvisible_Click set it to
        /// 0.
        /// </summary>
        private byte rememberAlphaBeforeMakingBackgroundInvisible;
        /// <summary>
        /// Re-entry guard for ShowActionLabel: 1 means no label is fading and a new one may start;
        /// 0 means one is in progress.
        /// </summary>
        private int enterShowActionLabel = 1;
        /// <summary>
        /// The point most recently passed to OnControlMoved, whose text that handler rewrites.
        /// </summary>
        private ucDraggableForApps forOnControlMoved;

        #endregion Private

        #region Public WindowsService Variables

        /// <summary>
        /// Helper class containing Win32 window style related methods.
        /// </summary>
        public static class WindowsServices
        {
            /// <summary>
            /// The WS_EX_TRANSPARENT flag.
            /// </summary>
            const int WS_EX_TRANSPARENT = 0x20;

            /// <summary>
            /// The GWL_EXSTYLE flag.
            /// </summary>
            const int GWL_EXSTYLE = (-20);

            /// <summary>
            /// The extended window style saved before the window was made click-through.
            /// </summary>
            public static int InitialWindowLong;

            /// <summary>
            /// The GetWindowLong function retrieves information about the specified window.
            /// The function also retrieves the 32-bit (DWORD) value at the specified offset into 
            /// the extra window memory.
            /// </summary>
            /// <param name="hwnd">A handle to the window and, indirectly, the 
            /// class to which the window belongs..</param>
            /// <param name="index">The zero-based offset to the value to be retrieved.</param>
            /// <returns>If the function succeeds, the return value is the requested value.
            /// If the function fails, the return value is zero.</returns>
            [DllImport("user32.dll")]
            private static extern int GetWindowLong(IntPtr hwnd, int index);

            /// <summary>
            /// The SetWindowLong function changes an attribute of the specified window.
            /// The function also sets a 32-bit (LONG) value at a specified offset 
            /// into the extra window memory.
            /// </summary>
            /// <param name="hwnd">A handle to the window and, 
            /// indirectly, the class to which the window belongs.</param>
            /// <param name="index">The zero-based offset to the value to be set.</param>
            /// <param name="newStyle">The replacement value.</param>
            /// <returns>If the function succeeds, the return value is the 
            /// previous value of the specified 32-bit integer.
            /// If the function fails, the return value is zero.</returns>
            [DllImport("user32.dll")]
            private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

            /// <summary>
            /// Adds the WS_EX_TRANSPARENT extended style so that mouse clicks pass through the window.
            /// </summary>
            /// <param name="hwnd">The handle of the window to make click-through.</param>
            public static void SetWindowExTransparent(IntPtr hwnd)
            {
                // The current extended style is read first so that the OR below keeps every bit
                // already set. For example, 0x80000 becomes 0x80020.
                int extendedStyle = WindowsServices.GetWindowLong(hwnd, GWL_EXSTYLE);
                // The value is saved before the change. The field is static, so one value serves
                // every FloatingWindow and each call here overwrites it.
                WindowsServices.InitialWindowLong = extendedStyle;
                // Calling this twice leaves the style unchanged, but the second call stores the
                // already-transparent value in InitialWindowLong.
                WindowsServices.SetWindowLong(hwnd, GWL_EXSTYLE, extendedStyle | WS_EX_TRANSPARENT);
            }

            /// <summary>
            /// Removes the WS_EX_TRANSPARENT extended style so that the window takes mouse clicks again.
            /// </summary>
            /// <param name="hwnd">The handle of the window to make clickable again.</param>
            public static void SetWindowNonTransparent(IntPtr hwnd)
            {
                // Only 0x20 is cleared from the current style, so WS_EX_LAYERED and every other
                // bit stay. For example, a style of 0x80020 becomes 0x80000.
                WindowsServices.SetWindowLong(hwnd, GWL_EXSTYLE, WindowsServices.GetWindowLong(hwnd, GWL_EXSTYLE) & ~WS_EX_TRANSPARENT);
            }
        }

        #endregion Public WindowsService Variables

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Builds the XAML tree, sets the icon and the starting state, fills listOfShapes, prepares
        /// the register controls and textOnAPath1, and starts the path timer. Any exception is
        /// reported through AppError instead of escaping the constructor.
        /// </summary>
        public FloatingWindow()
        {
            // Must run before the try block, since every named element used below (lblRegister1,
            // canvas1, btnRegister, lblRegister, textOnAPath1) is created by it.
            InitializeComponent();

            try
            {
                // Set up the icon.
                Icon = AppPrimaryDefs.ICON;

                //Set up the size limits.
                _resizingStarted = false;
                // These repeat the field initialisers, so a newly built window always starts with
                // dragging and resizing idle and both of them allowed.
                canBeResized = true;
                _isDragging = false;
                _startDraggingX = 0;
                _startDraggingY = 0;
                _lowerWidthLimit = 16;
                _lowerHeightLimit = 16;
                // Read once here; a later change of screen height is not picked up by
                // Window_SizeChanged.
                heightOfScreen = (int)SystemParameters.PrimaryScreenHeight;
                allowDraggingWindow = true;
                allowRotatingWindow = true;
                // When either value is empty, lblRegister1 is centred on canvas1 at half the
                // canvas width minus half the label width. A 400-wide canvas and a 100-wide label
                // give a left of 150. Window_SizeChanged repeats the same centering on every size
                // change.
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                    AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    Canvas.SetLeft(lblRegister1, canvas1.ActualWidth / 2 - lblRegister1.ActualWidth / 2);
                    Canvas.SetTop(lblRegister1, canvas1.ActualHeight / 2 - lblRegister1.ActualHeight / 2);
                }

                // tools and bitmapOps are created here and reused by the drop, clipboard,
                // background and path methods below; they are not rebuilt later.
                tools = new AppTools();
                bitmapOps = new AppBitmapOperations();
                windowAngle = 0;

                // Only Contains is ever used on this list, so the order of the names does not
                // matter.
                listOfShapes = new List<string>();
                listOfShapes.Add("LINE");
                listOfShapes.Add("ARC");
                listOfShapes.Add("BEZIER");
                listOfShapes.Add("ELLIPSE");
                listOfShapes.Add("CIRCLE");
                listOfShapes.Add("RECTANGLE");

                // Builds btnRegister from the embedded register.png with a red caption. The check
                // below hides it together with both register labels when both values are set.
                tools.SetUpButtonWithImage(btnRegister, "OverlayingAndClickThroughWindows", "img/register.png", "   Register",
                    System.Windows.Media.Colors.Red, System.Windows.Controls.Orientation.Vertical, 80);

                // One ToolTip instance of 650 by 300 is shared by both register labels.
                System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
                toolTip.Width = 650;
                toolTip.Height = 300;
                toolTip.Content = AppLocalDefs.PLEASEREGISTERTOBEABLETOUSE;
                lblRegister.ToolTip = toolTip;
                lblRegister1.ToolTip = toolTip;
                // This condition is the exact negation of the one above: both values are set, so
                // all three register controls are hidden.
                if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) &&
                    !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    btnRegister.Visibility = Visibility.Hidden;
                    lblRegister.Visibility = Visibility.Hidden;
                    lblRegister1.Visibility = Visibility.Hidden;
                }

                // textOnAPath1 starts at the canvas origin with a zero Width and Height and a
                // fixed caption. Its TextPath is filled later by the timer and by the point
                // handlers.
                textOnAPath1.FontSize = 40;
                textOnAPath1.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                Canvas.SetLeft(textOnAPath1, 0);
                Canvas.SetTop(textOnAPath1, 0);
                textOnAPath1.Text = "Overlaying Shaped And Clickthrough Windows";
                textOnAPath1.Width = 0;
                textOnAPath1.Height = 0;

                // StartTimer adds the tick handler with +=, so it must run only once per window; a
                // second call would attach the handler a second time.
                StartTimer();
            }
            catch (Exception ex)
            {
                // Because the failure is handled here, the caller still receives a window object,
                // possibly only partly set up.
                this.error = new AppError(AppDefs.ERROR_GUI_INITIALIZATION_ERROR, AppDefs.ERROR_GUI_INITIALIZATION_ERROR_DETAILS, 
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_INITIALIZATION_ERROR_TEXT);
                error.HandleError(true, false);
            }
        }//FloatingWindow

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Creates a SideControlUC linked to this window and to the given one, then adds it to
        /// canvas1 hidden and parked at left -1000, with its pin check box and copy-positions
        /// button hidden. Window_SizeChanged later moves it to the right edge, and
        /// showSideBar_Click shows it.
        /// </summary>
        public void AddSideControl(SideControlUC sideControlOfucDefineWindows)
        {
            sideControlUC = new SideControlUC(null, this, sideControlOfucDefineWindows, null);
            canvas1.Children.Add(sideControlUC);

            // The starting height is the whole window height; Window_SizeChanged recomputes it
            // from the border thickness.
            sideControlUC.Height = ActualHeight;
            sideControlUC.Visibility = Visibility.Hidden;
            sideControlUC.chkPinIt.Visibility = Visibility.Hidden;
            Canvas.SetLeft(sideControlUC, -1000);
            Canvas.SetTop(sideControlUC, -5);
            sideControlUC.btnCopyPointPositionsToClipboard.Visibility = Visibility.Hidden;
        }//AddSideControl

        private void StartTimer()
        {
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // TimeSpan(days, hours, minutes, seconds, milliseconds) gives 800 ms. Any change to
            // the point controls therefore reaches the text path within 800 ms, even when no
            // handler rebuilt it.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 800);
            dispatcherTimer.Start();
        }//StartTimer

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // timerTickCount is only counted here; the tick's work is the path rebuild below.
            this.timerTickCount++;

            // Rebuilds the text path from the point controls currently on canvas1.
            this.Call_GetPathFromShapeToUpdateTextPath();
        }//dispatcherTimer_Tick

        /// <summary>
        /// Holding either Ctrl key starts a resize; any other press starts a drag. Window_MouseMove
        /// acts on whichever flag this sets, and Window_MouseUp clears both.
        /// </summary>
        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
                // A resize request is ignored while canBeResized is false, and in that case no
                // drag starts either.
                if (!this.canBeResized)
                {
                    return;
                }

                // Both the flag and the starting point must be set before the next mouse move,
                // because Window_MouseMove measures the movement from startResizePoint.
                this._resizingStarted = true;
                // Save the starting information.
                this.startResizePoint = new Point(e.GetPosition(this).X, e.GetPosition(this).Y);
                this.startResizeSize = new System.Windows.Size(this.Width, this.Height);
            }
            else//do the drags
            {
                // The position is relative to this window. Window_MouseMove adds the window's Left
                // and Top to the live position to get screen coordinates.
                _startDraggingX = (int)e.GetPosition(this).X;
                _startDraggingY = (int)e.GetPosition(this).Y;
                _isDragging = true;
            }
        }//Window_MouseDown

        private void Window_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clearing both flags leaves later mouse moves with no effect until the next
            // mouse-down.
            _isDragging = false;
            this._resizingStarted = false;

            ResizeIfUnregistered();
        }//Window_MouseUp

        public void ResizeIfUnregistered()
        {
        }//ResizeIfUnregistered

        
        /// <summary>
        /// Applies a resize while _resizingStarted is set and a move while _isDragging and
        /// allowDraggingWindow are both set. Window_MouseDown sets only one of the two flags per
        /// press.
        /// </summary>
        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            int adequateWidth, adequateHeight;
            
            // The new size is the old size plus the cursor movement since the last event. With
            // Width 200, a last X of 50 and a current X of 70, the width becomes 220; a result
            // below 16 is raised to 16.
            if (_resizingStarted)
            {
                //resize
                adequateWidth = (int)this.Width + (int)e.GetPosition(this).X - (int)startResizePoint.X;
                adequateHeight = (int)this.Height + (int)e.GetPosition(this).Y - (int)startResizePoint.Y;

                if (adequateWidth < _lowerWidthLimit)
                {
                    adequateWidth = _lowerWidthLimit;
                }
                if (adequateHeight < _lowerHeightLimit)
                {
                    adequateHeight = _lowerHeightLimit;
                }

                // The window's top-left corner stays where it is while Width and Height change, so
                // window-relative cursor positions stay comparable with startResizePoint from one
                // event to the next.
                this.Width = adequateWidth;
                this.Height = adequateHeight;

                // Save the new starting information.
                startResizePoint = new Point(e.GetPosition(this).X, e.GetPosition(this).Y);
                startResizeSize = new System.Windows.Size(this.Width, this.Height);

                // Marking the event handled stops the routed event from reaching later handlers
                // that do not ask for handled events.
                e.Handled = true;
            }//if

            // Moving needs both the drag flag and the allow flag. Clearing allowDraggingWindow in
            // the middle of a drag freezes the window at once, even though _isDragging stays true
            // until mouse-up.
            if (_isDragging && allowDraggingWindow)
            {
                //move
                Point tmpPoint;
                int currentX;
                int currentY;

                tmpPoint = e.GetPosition(this);
                // Adding Left turns the window-relative cursor X into a screen X. With Left 100, a
                // grab at X 30 and a cursor now at window X 40, currentX is 140 and the new Left
                // is 110, so the grabbed spot stays 30 units into the window.
                currentX = (int)tmpPoint.X + (int)this.Left;
                currentY = (int)e.GetPosition(this).Y + (int)this.Top;
                
                this.Top = currentY - _startDraggingY;
                this.Left = currentX - _startDraggingX;
            }
        }//Window_MouseMove

        /// <summary>
        /// Public entry point that reuses the private click handler; it passes null because
        /// exitWindow_Click reads neither argument.
        /// </summary>
        public void ExitWindow_Click()
        {
            exitWindow_Click(null, null);
        }//ExitWindow_Click

        private void exitWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }//exitWindow_Click

        /// <summary>
        /// Layout is refreshed first so the side control sits at the right edge before it appears.
        /// A Hidden side control becomes Visible, a Visible one becomes Hidden, and a Collapsed one
        /// is left unchanged.
        /// </summary>
        private void showSideBar_Click(object sender, RoutedEventArgs e)
        {
            this.Call_Window_SizeChanged(null, null);

            if (sideControlUC != null)
            {
                if (sideControlUC.Visibility == Visibility.Hidden)
                {
                    this.Call_Window_SizeChanged(null, null);
                    sideControlUC.Visibility = Visibility.Visible;
                }
                else
                {
                    if (sideControlUC.Visibility == Visibility.Visible)
                    {
                        sideControlUC.Visibility = Visibility.Hidden;
                    }
                }//else
            }//if
        }//showSideBar_Click

        /// <summary>
        /// Window_SizeChanged reads neither argument, so callers such as showSideBar_Click pass
        /// null.
        /// </summary>
        public void Call_Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Window_SizeChanged(sender, e);
        }//Call_Window_SizeChanged

        /// <summary>
        /// Mirrors the window size into the side control's sliders, places the side control against
        /// the right edge, sizes its inner parts and recentres the register label. Errors are only
        /// logged. The finally block turns the slider flag back on even if an assignment throws,
        /// because otherwise it would stay false after a failure.
        /// </summary>
        void Window_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            try
            {
                if (sideControlUC != null)
                {
                    // SelectionChangedEventResponsive is false only while the two sliders take
                    // this window's Width and Height.
                    sideControlUC.SelectionChangedEventResponsive = false;
                    sideControlUC.slider1.Value = this.Width;
                    sideControlUC.slider2.Value = this.Height;
                    sideControlUC.SelectionChangedEventResponsive = true;

                    sideControlUC.Height = this.ActualHeight - windowBorder.BorderThickness.Top - windowBorder.BorderThickness.Bottom - windowBorder.BorderThickness.Top - windowBorder.BorderThickness.Bottom;
                    // The left edge is ActualWidth minus the side control's width, minus 2, minus
                    // the left and right border thicknesses and the left and right padding. An
                    // 800-wide window, a 200-wide side control, 1-unit borders and no padding give
                    // 596.
                    Canvas.SetLeft(sideControlUC, this.ActualWidth - sideControlUC.ActualWidth - 2 - windowBorder.BorderThickness.Left - windowBorder.BorderThickness.Right - windowBorder.Padding.Left - windowBorder.Padding.Right);
                    Canvas.SetTop(sideControlUC, 0);
                    // The tab control gets the side height minus 30 and the scroll viewer the side
                    // height minus 85, each only when the result is positive. With a side height
                    // of 80, the tab control becomes 50 and the scroll viewer keeps its previous
                    // height.
                    if (sideControlUC.Height - 30 > 0)
                    {
                        sideControlUC.tabControl1.Height = sideControlUC.Height - 30;
                    }
                    sideControlUC.canvasBorderProperties.Height = heightOfScreen;

                    if (sideControlUC.Height - 85 > 0)
                    {
                        sideControlUC.scrollViewer1.Height = sideControlUC.Height - 85;
                    }
                }//if

                // Repeats the constructor's centering, now using the current canvas and label
                // sizes.
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                    AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    Canvas.SetLeft(lblRegister1, canvas1.ActualWidth / 2 - lblRegister1.ActualWidth / 2);
                    Canvas.SetTop(lblRegister1, canvas1.ActualHeight / 2 - lblRegister1.ActualHeight / 2);
                }
            }
            catch (Exception ex)
            {
                // A failure here is written to the log and no message is shown.
                AppCurrentContext.GetInstance().LogError(ex);
            }
            finally
            {
                if (sideControlUC != null)
                {
                    sideControlUC.SelectionChangedEventResponsive = true;
                }//if
            }
        }//Window_SizeChanged

        /// <summary>
        /// Flips the drag permission and mirrors it into the side control's check box. It uses
        /// sideControlUC without a null check, so AddSideControl must have run first.
        /// </summary>
        private void allowDragging_Click(object sender, RoutedEventArgs e)
        {
            this.allowDraggingWindow = !this.allowDraggingWindow;
            sideControlUC.chkWindowCanBeDragged.IsChecked = this.allowDraggingWindow;
        }//allowDragging_Click

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The native handle exists only from this point on, so it is captured here for the
            // WindowsServices calls.
            this.hwndOnSourceInitialized = new WindowInteropHelper(this).Handle;
        }//OnSourceInitialized

        /// <summary>
        /// Public entry point; it passes null because makeWindowClickThroughable_Click reads
        /// neither argument.
        /// </summary>
        public void Call_makeWindowClickThroughable_Click(object sender, RoutedEventArgs e)
        {
            makeWindowClickThroughable_Click(null, null);
        }//Call_makeWindowClickThroughable_Click

        /// <summary>
        /// When both values are set, a solid background that is almost opaque on an almost opaque
        /// window triggers a question first. For example, alpha 255 with Opacity 1.0 asks, while
        /// alpha 128 applies the style at once. An image background or no background applies the
        /// style without asking. When either value is empty, only an info message is shown.
        /// </summary>
        private void makeWindowClickThroughable_Click(object sender, RoutedEventArgs e)
        {
            if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) &&
                    !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (!(canvas1.Background is ImageBrush) && canvas1.Background != null)
                {
                    // Any background that is neither an ImageBrush nor null is read as a
                    // SolidColorBrush here.
                    System.Windows.Media.SolidColorBrush mySolidColorBrush = (System.Windows.Media.SolidColorBrush)canvas1.Background;
                    if (mySolidColorBrush.Color.A > 250 && this.Opacity > 0.95)
                    {
                        this.error = new AppError(AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH, 
                            AppPrimaryDefs.ERROR_TYPE_QUESTION, AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS, 
                            AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS,
                            AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_TEXT);
                        error.HandleError(true, false);
                        // The style is applied only when IsOkOrCancel is true after the question;
                        // otherwise the window keeps receiving clicks.
                        if (error.IsOkOrCancel)
                        {
                            FloatingWindow.WindowsServices.SetWindowExTransparent(this.hwndOnSourceInitialized);
                        }
                    }
                    else
                    {
                        FloatingWindow.WindowsServices.SetWindowExTransparent(this.hwndOnSourceInitialized);
                    }

                    // Returning here keeps the unconditional call below from applying the style a
                    // second time.
                    return;
                }//if (!(canvas1.Background is ImageBrush))

                // Reached only for an ImageBrush background or no background at all.
                FloatingWindow.WindowsServices.SetWindowExTransparent(this.hwndOnSourceInitialized);
            }
            else if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                    AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                this.error = new AppError(AppDefs.ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY,
                    AppPrimaryDefs.ERROR_TYPE_INFO, AppDefs.ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
        }//makeWindowClickThroughable_Click

        /// <summary>
        /// Forwards sender and e unchanged; makeWindowClickableAgain_Click ignores both.
        /// </summary>
        public void Call_makeWindowClickableAgain_Click(object sender, RoutedEventArgs e)
        {
            makeWindowClickableAgain_Click(sender, e);
        }//Call_makeWindowClickableAgain_Click

        /// <summary>
        /// Replaces windowBorder's transform with a zero-degree RotateTransform about the window
        /// centre, undoing every rotation step from canvas1_MouseDown. Only windowBorder's
        /// rendering turns; the window frame itself is not rotated.
        /// </summary>
        public void ResetWindowRotationAngle(object sender, RoutedEventArgs e)
        {
            this.windowAngle = 0;
            RotateTransform myRotateTransform = new RotateTransform(this.windowAngle, 
                this.ActualWidth / 2, this.ActualHeight / 2);
            this.windowBorder.RenderTransform = myRotateTransform;
        }//ResetWindowRotationAngle

        private void makeWindowClickableAgain_Click(object sender, RoutedEventArgs e)
        {
            // Clears only the transparent bit, so calling this on a window that was never made
            // click-through changes nothing.
            FloatingWindow.WindowsServices.SetWindowNonTransparent(this.hwndOnSourceInitialized);
        }//makeWindowClickableAgain_Click

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // parentForm is used without a null check, so ParentForm must be set before the window
            // closes.
            this.parentForm.RemoveThisFormFromActiveWindows(this);
            // A running timer would keep the closed window alive and keep rebuilding its text path.
            this.dispatcherTimer.Stop();
        }//Window_Closing

        /// <summary>
        /// Only stored; whatIsMyName_Click shows it.
        /// </summary>
        public string WindowName
        {
            get { return windowName; }
            set { windowName = value; }
        }//WindowName

        private void whatIsMyName_Click(object sender, RoutedEventArgs e)
        {
            // The window name is appended to the details and text strings of an info message.
            error = new AppError(AppDefs.ERROR_GUI_THIS_WINDOW_NAME_IS, AppPrimaryDefs.ERROR_TYPE_INFO, 
                AppDefs.ERROR_GUI_THIS_WINDOW_NAME_IS_DETAILS + windowName, 
                AppDefs.ERROR_GUI_THIS_WINDOW_NAME_IS_DETAILS + windowName, 
                AppDefs.ERROR_GUI_THIS_WINDOW_NAME_IS_TEXT + windowName);
            error.HandleError(true, false);
        }//whatIsMyName_Click

        /// <summary>
        /// Opacity is floored at 0.02. An argument of 0 or any negative value gives 0.02, 0.5 stays
        /// 0.5, and values above 1 are passed through unchanged.
        /// </summary>
        public void SetOpacity(double opacity)
        {
            if (opacity < 0.02)
            {
                this.Opacity = 0.02;
            }
            else
            {
                this.Opacity = opacity;
            }//else
        }//SetOpacity

        /// <summary>
        /// Window_Closing, AddNewPointWithThisSpecification, btnRegister_Click and
        /// GetImageOfTextFromCanvasIntoUC use the parent directly, so it must be set before any of
        /// them runs.
        /// </summary>
        public MainWindow ParentForm
        {
            get
            {
                return parentForm;
            }
            set
            {
                parentForm = value;
            }
        }//ParentForm

        /// <summary>
        /// Left Shift with Left Ctrl lowers the angle by RotateImageBy, and Right Shift with Right
        /// Ctrl raises it. In WPF a positive angle turns clockwise, so the left pair turns
        /// windowBorder counterclockwise. The angle is read again on every click, so changing
        /// RotateImageBy takes effect at once.
        /// </summary>
        private void canvas1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) &&
                    System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
                {
                    if (allowRotatingWindow)
                    {
                        //rotate window
                        if (windowAngle <= -360)
                        {
                            // The wrap happens before the step. With a step of 10, the angle runs
                            // -350, -360 and then -10, because -360 is first lifted to 0.
                            windowAngle += 360;
                        }//if
                        // When either value is empty, turning stops once the angle is -15 or
                        // lower. A step of 5 gives 0, -5, -10, -15, and the next click returns
                        // without turning.
                        if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                            AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                        {
                            if (windowAngle <= -15)
                            {
                                return;
                            }//if
                        }//if
                        // Each click adds one more step, and the transform is rebuilt about the
                        // window centre using the current ActualWidth and ActualHeight.
                        windowAngle -= AppCurrentContext.GetInstance().RotateImageBy;
                        RotateTransform myRotateTransform = new RotateTransform(windowAngle, this.ActualWidth / 2, this.ActualHeight / 2);
                        windowBorder.RenderTransform = myRotateTransform;
                    }//if
                }
                else if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift) &&
                    System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                {
                    if (allowRotatingWindow)
                    {
                        //rotate window
                        if (windowAngle >= 360)
                        {
                            // The mirror of the wrap above: 360 or more is lowered by 360 before
                            // the step.
                            windowAngle -= 360;
                        }//if
                        if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                            AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                        {
                            // Here the test is strictly greater than 15 and runs before the step.
                            // A step of 5 therefore gives 0, 5, 10, 15, 20 and then stops, one
                            // step further than the left-hand side.
                            if (windowAngle > 15)
                            {
                                return;
                            }//if
                        }
                        windowAngle += AppCurrentContext.GetInstance().RotateImageBy;
                        RotateTransform myRotateTransform = new RotateTransform(this.windowAngle, this.ActualWidth / 2, this.ActualHeight / 2);
                        windowBorder.RenderTransform = myRotateTransform;
                    }//if
                }
            }
            catch (Exception ex)
            {
                // Rotation errors are only logged.
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }//canvas1_MouseDown

        /// <summary>
        /// One brush is built and shared by every shape, so all filled shapes end up with the same
        /// brush object. Only direct Shape children of canvas1 change; draggable controls are left
        /// as they are.
        /// </summary>
        public void ChangeColorOfAllShapesToThis(System.Windows.Media.Color shapeColor)
        {
            SolidColorBrush solidColorBrush = new SolidColorBrush(shapeColor);
            foreach (UIElement childElement in this.canvas1.Children)
            {
                if (childElement is System.Windows.Shapes.Shape)
                {
                    System.Windows.Shapes.Shape currentShape = (System.Windows.Shapes.Shape)childElement;
                    currentShape.Fill = solidColorBrush;
                }
            }
        }//ChangeColorOfAllShapesToThis

        /// <summary>
        /// Reads the side control's colour picker, remembers its alpha and writes the colour back
        /// with alpha 0. For example, #80FF0000 becomes #00FF0000. It uses sideControlUC without a
        /// null check.
        /// </summary>
        private void makeWindowBackgroundInvisible_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Media.Color color = sideControlUC.BackgroundColorPicker.SelectedColor;
            this.rememberAlphaBeforeMakingBackgroundInvisible = color.A;
            sideControlUC.BackgroundColorPicker.SelectedColor = System.Windows.Media.Color.FromArgb(0, color.R, color.G, color.B);
        }//makeWindowBackgroundInvisible_Click

        /// <summary>
        /// Public entry point; makeWindowBackgroundVisible_Click reads neither argument.
        /// </summary>
        public void Call_makeWindowBackgroundVisible_Click()
        {
            makeWindowBackgroundVisible_Click(null, null);
        }//Call_makeWindowBackgroundVisible_Click

        private void makeWindowBackgroundVisible_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Media.Color color = sideControlUC.BackgroundColorPicker.SelectedColor;
                // Alpha is set to a fixed 255, so #00FF0000 becomes #FFFF0000 whatever the alpha
                // was before.
                sideControlUC.BackgroundColorPicker.SelectedColor = System.Windows.Media.Color.FromArgb(255, color.R, color.G, color.B);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN,
                    AppDefs.ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN_DETAILS + AppDefs.NEWLINE +
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN_TEXT);
                error.HandleError(true, false);
            }
        }//makeWindowBackgroundVisible_Click

        /// <summary>
        /// Mirrors the window's Top and Left into the side control's position sliders with the
        /// responsive flag off, and the finally block turns the flag back on.
        /// </summary>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                sideControlUC.SelectionChangedEventResponsive = false;
                sideControlUC.sliderWindowTop.Value = this.Top;
                sideControlUC.sliderWindowLeft.Value = this.Left;
                sideControlUC.SelectionChangedEventResponsive = true;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
            finally
            {
                sideControlUC.SelectionChangedEventResponsive = true;       
            }
        }//Window_LocationChanged

        /// <summary>
        /// Public entry point that lets other code trigger the same rebuild and text update as a
        /// real move.
        /// </summary>
        public void Call_OnControlMoved(object source, EventArgs args)
        {
            OnControlMoved(source, args);
        }//Call_OnControlMoved

        /// <summary>
        /// Rebuilds the text path on every move. For a typed point, it also rewrites the point's
        /// label as x, y and the stored fourth value. A LINE numbered 3 moved to (120, 80) shows
        /// x=120, y=80, 3 and LINE on four lines.
        /// </summary>
        private void OnControlMoved(object source, EventArgs args)
        {
            textOnAPath1.TextPath = GetPathFromShape();

            if (tmpBoolShowCoordinates)
            {
                // The source must be a ucDraggableForApps; any other object makes the cast throw
                // InvalidCastException.
                forOnControlMoved = (ucDraggableForApps)source;
                // Only points with a type get coordinate text; image controls keep their text.
                if (!forOnControlMoved.ObjectToStoreSecondValue.Equals(string.Empty))
                {
                    forOnControlMoved.TextBlock1.Text = "x=" + Canvas.GetLeft(forOnControlMoved) + AppDefs.NEWLINE
                        + "y=" + Canvas.GetTop(forOnControlMoved) + AppDefs.NEWLINE + forOnControlMoved.ObjectToStoreFourthValue;
                }//if
            }//if
        }//OnControlMoved

        /// <summary>
        /// Removes a single control through the same routine as a bulk delete, then rebuilds the
        /// text path without it. Failures are only logged.
        /// </summary>
        private void OnControlDeleted(object source, EventArgs args)
        {
            try
            {
                ucDraggableForApps tmpUC = (ucDraggableForApps)source;
                List<ucDraggableForApps> ucsToDelete = new List<ucDraggableForApps>();
                ucsToDelete.Add(tmpUC);
                DeleteTheseUCDraggables(ucsToDelete);

                textOnAPath1.TextPath = GetPathFromShape();
                textOnAPath1.TextPath = textOnAPath1.TextPath;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }//OnControlDeleted

        /// <summary>
        /// Also stores the control in AppCurrentContext.LastUcClicked, so code outside this window
        /// sees the same selection.
        /// </summary>
        private void OnControlWasClicked(object source, EventArgs args)
        {
            this.lastUcClicked = (ucDraggableForApps)source;
            AppCurrentContext.GetInstance().LastUcClicked = lastUcClicked;
        }//OnControlWasClicked

        /// <summary>
        /// Records the source as the last clicked control and attaches the Clicked and Duplicated
        /// handlers to it; the Moved and Deleted handlers are not attached here.
        /// </summary>
        private void OnControlWasDuplicatedEvent(object source, EventArgs args)
        {
            this.lastUcClicked = (ucDraggableForApps)source;
            
            this.lastUcClicked.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);
            this.lastUcClicked.ControlWasDuplicatedEvent += new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
        }//OnControlWasDuplicatedEvent

        /// <summary>
        /// Attaches the same four handlers that AddNewPointWithThisSpecification attaches.
        /// DeleteTheseUCDraggables and the DELETE command detach them again.
        /// </summary>
        public void RegisterEventsFor(ucDraggableForApps ucDraggableToRegisterEventsFor)
        {
            ucDraggableToRegisterEventsFor.ControlMovedEvent += new EventHandler<EventArgs>(OnControlMoved);
            ucDraggableToRegisterEventsFor.ControlDeletedEvent += new EventHandler<EventArgs>(OnControlDeleted);
            ucDraggableToRegisterEventsFor.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);
            ucDraggableToRegisterEventsFor.ControlWasDuplicatedEvent += new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
        }//RegisterEventsFor

        /// <summary>
        /// Each control loses its four handlers, is taken off canvas1 and, if it was the last one
        /// clicked, that reference is cleared. Removing with a new delegate works because C#
        /// delegates with the same target and method compare equal, and a removed control's later
        /// events then no longer reach this window.
        /// </summary>
        public void DeleteTheseUCDraggables(List<ucDraggableForApps> listToDelete)
        {
            foreach (ucDraggableForApps uc in listToDelete)
            {
                uc.ControlMovedEvent -= new EventHandler<EventArgs>(OnControlMoved);
                uc.ControlDeletedEvent -= new EventHandler<EventArgs>(OnControlDeleted);
                uc.ControlWasClickedEvent -= new EventHandler<EventArgs>(OnControlWasClicked);
                uc.ControlWasDuplicatedEvent -= new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
                canvas1.Children.Remove(uc);
                if (uc.Equals(lastUcClicked))
                {
                    lastUcClicked = null;
                }//if
            }//foreach

        }//DeleteTheseUCDraggables

        /// <summary>
        /// Make sure we don't get hold of any ucDraggableControl that is a copyControl!
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesInThisCanvas(Canvas canvasToLookInto)
        {
            // Keeps canvas1's Children order; the segment builder relies on this order to chain
            // segments.
            List<ucDraggableForApps> result = new List<ucDraggableForApps>();
            foreach (UIElement childElement in canvasToLookInto.Children)
            {
                if (childElement is ucDraggableForApps && !((ucDraggableForApps)childElement).IsCopyControl)
                {
                    result.Add((ucDraggableForApps)childElement);
                }//if
            }//forech
            return result;
        }//GetListOfUcDraggablesInThisCanvas

        /// <summary>
        /// Adds a bold 18-point Verdana label near the control's centre: top equals the control's
        /// top plus half its height minus 75, so a 100-high control at top 200 puts the label at
        /// 175. The label then fades and is removed. The moveTop argument is not read here.
        /// </summary>
        public void ShowActionLabel(ucDraggableForApps uc, string message, int moveTop, int waitPeriod)
        {
            try
            {
                // While one label is fading the flag is 0, so a call that arrives before the first
                // one finishes shows nothing.
                if (enterShowActionLabel == 1)
                {
                    enterShowActionLabel = 0;
                    System.Windows.Controls.Label labelTmp = new System.Windows.Controls.Label();
                    labelTmp.FontWeight = FontWeights.Bold;
                    labelTmp.FontFamily = new System.Windows.Media.FontFamily("Verdana");
                    labelTmp.FontSize = 18;
                    uc.CanvasFromForm_WhereToAddThis.Children.Add(labelTmp);
                    Canvas.SetTop(labelTmp, Canvas.GetTop(uc) + uc.Height / 2 - 75);
                    Canvas.SetLeft(labelTmp, Canvas.GetLeft(uc) + uc.Width / 2 - 75);
                    labelTmp.Content = message;
                    // The label gets the highest Z-index found among the draggable and shape
                    // children of canvas1.
                    Panel.SetZIndex(labelTmp, this.GetHighestZIndex(canvas1));

                    //fade out
                    tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.9; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.85; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.8; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.75; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.7; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.65; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.6; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.55; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.5; tools.DoEvents(waitPeriod);
                    labelTmp.Opacity = 0.45;
                    uc.CanvasFromForm_WhereToAddThis.Children.Remove(labelTmp);
                    enterShowActionLabel = 1;
                }//if
            }
            catch
            {
                // Any exception is swallowed, and the guard is reopened so later labels can still
                // appear.
                enterShowActionLabel = 1;
            }
            finally
            {
                // Whatever happens, the guard is reopened here as well.
                enterShowActionLabel = 1;
            }
        }//ShowActionLabel

        /// <summary>
        /// Returns the largest Z-index among ucDraggableForApps and Shape children. Z-indexes of 3
        /// and 7 give 7. A null canvas, or one with no such children, gives -100000 instead of
        /// int.MinValue.
        /// </summary>
        public int GetHighestZIndex(Canvas parentCanvas)
        {
            int result = int.MinValue;
            int tmpZIndex = int.MinValue;

            if (parentCanvas != null)
            {
                foreach (UIElement childElement in parentCanvas.Children)
                {
                    if (childElement is ucDraggableForApps || childElement is System.Windows.Shapes.Shape)
                    {
                        tmpZIndex = Panel.GetZIndex(childElement);
                        if (result < tmpZIndex)
                        {
                            result = tmpZIndex;
                        }
                    }
                }
            }//if

            if (result == int.MinValue)
            {
                result = -100000;
            }

            return result;
        }//GetHighestZIndex

        /// <summary>
        /// Only the command DELETE, in any letter case, acts, and only on a ucDraggableForApps;
        /// other commands and objects are ignored. The four handlers are detached from every such
        /// control, but a control marked IsPartOfMenu stays on the canvas with its images.
        /// </summary>
        public void CallCommand(string command, object obj)
        {
            try
            {
                if (command.ToUpper().Equals("DELETE"))
                {
                    if (obj is ucDraggableForApps)
                    {
                        ucDraggableForApps uc = (ucDraggableForApps)obj;
                        uc.ControlMovedEvent -= new EventHandler<EventArgs>(OnControlMoved);
                        uc.ControlDeletedEvent -= new EventHandler<EventArgs>(OnControlDeleted);
                        uc.ControlWasClickedEvent -= new EventHandler<EventArgs>(OnControlWasClicked);
                        uc.ControlWasDuplicatedEvent -= new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
                        if (!uc.IsPartOfMenu)
                        {
                            // The control's coordinates image and copy control are removed from
                            // canvas1 along with the control itself.
                            if (uc.CoordinatesImageControl != null)
                            {
                                canvas1.Children.Remove(uc.CoordinatesImageControl);
                            }//if
                            if (uc.CopyControl != null)
                            {
                                canvas1.Children.Remove(uc.CopyControl);
                            }//if
                            canvas1.Children.Remove(uc);
                            // The control is also taken out of AppCurrentContext's background and
                            // normal image queues when it is listed there.
                            if (AppCurrentContext.GetInstance().BackgroundQueue.Contains(uc))
                            {
                                AppCurrentContext.GetInstance().BackgroundQueue.Remove(uc);
                            }//if
                            if (AppCurrentContext.GetInstance().NormalImageQueue.Contains(uc))
                            {
                                AppCurrentContext.GetInstance().NormalImageQueue.Remove(uc);
                            }//if

                            // Bitmaps are handed to bitmapOps.DisposeBitmapImage only when the
                            // source is a BitmapImage, for both the shown image and its stored
                            // copy.
                            if (uc.Image1.Source != null && (uc.Image1.Source is BitmapImage))
                            {
                                BitmapImage tmpBitmapImage = (BitmapImage)uc.Image1.Source;
                                bitmapOps.DisposeBitmapImage(tmpBitmapImage);
                            }//if
                            if (uc.CopyOfImageSource != null && (uc.CopyOfImageSource is BitmapImage))
                            {
                                BitmapImage tmpBitmapImage = (BitmapImage)uc.CopyOfImageSource;
                                bitmapOps.DisposeBitmapImage(tmpBitmapImage);
                            }//if
                        }//if
                    }//if
                }//if
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, 
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, 
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
        }//CallCommand

        /// <summary>
        /// When either value is empty, the image is refused once canvas1 already holds 10 draggable
        /// controls. The count includes points as well as images, so 6 images plus 4 points already
        /// block it.
        /// </summary>
        private void getImageFromClipboard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                        AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    if (GetDraggableControlsOnMainCanvas() >= 10)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                            AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }//if

                // Requires an image on the clipboard; with no image, or an image that reads as
                // null, the same warning is shown.
                if (System.Windows.Clipboard.ContainsImage())
                {
                    BitmapSource photo = System.Windows.Clipboard.GetImage();
                    if (photo != null)
                    {
                        AppClipboardManager clipboardManager = new AppClipboardManager();
                        // photo serves only as the null check; the image placed on the canvas
                        // comes from AppClipboardManager.
                        BitmapImage tmpImage = clipboardManager.GetImageFromClipboard();
                        guid = System.Guid.NewGuid().ToString();
                        // An empty type makes this an image control and skips the 4-point limit in
                        // AddNewPointWithThisSpecification, which is the only place that returns
                        // null.
                        ucDraggableForApps uc = AddNewPointWithThisSpecification(string.Empty, guid, null, null, canvas1, false);
                        uc.ShowHideBorderForImage(!uc.IsImageBorderVisible);
                        uc.Image1.Source = tmpImage;
                        AppCanvasOperations ops = new AppCanvasOperations();
                        // After the image source is set, the control is resized to the image's
                        // width and height.
                        ops.SetUcDraggableToImageWidthAndHeight(uc);
                    }
                    else
                    {
                        error = new AppError(AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD, AppPrimaryDefs.ERROR_TYPE_WARNING, 
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, 
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT);
                        error.HandleError(true, false);
                    }//else
                }
                else
                {
                    error = new AppError(AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD, AppPrimaryDefs.ERROR_TYPE_WARNING, 
                        AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS, 
                        AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT);
                    error.HandleError(true, false);
                }//else
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE,
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_DETAILS, 
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_TEXT);
                error.HandleError(true, false);
            }
        }//getImageFromClipboard_Click

        /// <summary>
        /// Public entry point; getImageFromClipboard_Click reads neither argument.
        /// </summary>
        public void Call_getImageFromClipboard_Click()
        {
            this.getImageFromClipboard_Click(null, null);
        }//Call_getImageFromClipboard_Click

        /// <summary>
        /// Counts every draggable control on canvas1 except copy controls, images and points alike;
        /// the 10-control limits use this count.
        /// </summary>
        public int GetDraggableControlsOnMainCanvas()
        {
            int result = 0;
            foreach (Object childObj in canvas1.Children)
            {
                if (childObj is ucDraggableForApps && !((ucDraggableForApps)childObj).IsCopyControl)
                {
                    result++;
                }
            }//foreach
            return result;
        }//GetDraggableControlsOnMainCanvas

        /// <summary>
        /// Counts only the draggable controls whose type is not empty. Three LINE points and two
        /// images give 3; the 4-point limit uses this count.
        /// </summary>
        public int GetDraggableControlsWhichArePointsOnMainCanvas()
        {
            int result = 0;
            ucDraggableForApps tmpUc;
            foreach (Object childObj in canvas1.Children)
            {
                if (childObj is ucDraggableForApps && !((ucDraggableForApps)childObj).IsCopyControl)
                {
                    tmpUc = (ucDraggableForApps)childObj;
                    if (!tmpUc.ObjectToStoreSecondValue.Equals(string.Empty))
                    {
                        result ++;
                    }
                }
            }//foreach
            return result;
        }//GetDraggableControlsWhichArePointsOnMainCanvas

        /// <summary>
        /// Creates a 100 by 100 draggable control, attaches this window's four handlers, stamps the
        /// order number, type and GUID, places it and chooses its image and text by type, then
        /// rebuilds the text path. An empty type makes an image control and any other type a point.
        /// It returns null only when the point limit refuses a typed point.
        /// </summary>
        public ucDraggableForApps AddNewPointWithThisSpecification(string pointType, string pointGUID,
            int? positionX, int? positionY, Canvas parentCanvasWhereToAddThisControl, bool specialCaseOverrideUnregistered)
        {
            // Passing true skips the limit check entirely.
            if(!specialCaseOverrideUnregistered)
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                    AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    // When either value is empty, a typed point is refused once 4 points exist.
                    // With 4 LINE points on the canvas, adding another LINE returns null, while
                    // adding an image with an empty type still proceeds.
                    if (GetDraggableControlsWhichArePointsOnMainCanvas() >= 4 && !pointType.Equals(string.Empty))
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS,
                            AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return null;
                    }
                }
            }
            ucDraggableForApps uc = new ucDraggableForApps(canvas1);
            try
            {
                // NewPointOpacity is treated as a percentage: 80 is kept raw in SavedOpacity and
                // gives an Opacity of 0.8.
                uc.SavedOpacity = parentForm.NewPointOpacity;
                uc.Opacity = parentForm.NewPointOpacity / 100d;

                uc.ControlMovedEvent += new EventHandler<EventArgs>(OnControlMoved);
                uc.ControlDeletedEvent += new EventHandler<EventArgs>(OnControlDeleted);
                uc.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);
                uc.ControlWasDuplicatedEvent += new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
                // Every new control, image or point, advances the counter.
                orderOfPoint++;
                uc.ObjectToStoreValue = orderOfPoint;
                uc.ObjectToStoreSecondValue = pointType;
                uc.ObjectToStoreThirdValue = pointGUID;
                // A null canvas argument falls back to canvas1.
                if (parentCanvasWhereToAddThisControl != null)
                {
                    parentCanvasWhereToAddThisControl.Children.Add(uc);
                }
                else
                {
                    canvas1.Children.Add(uc);
                }//else
                uc.ReferenceToMainWindow = this.parentForm;
                // A missing position puts the control's top-left corner, not its centre, at the
                // window centre. An 800 by 600 window gives (400, 300).
                if (positionX == null)
                {
                    Canvas.SetLeft(uc, this.ActualWidth / 2);
                }
                else
                {
                    Canvas.SetLeft(uc, positionX.Value);
                }//else
                if (positionY == null)
                {
                    Canvas.SetTop(uc, this.ActualHeight / 2);
                }
                else
                {
                    Canvas.SetTop(uc, positionY.Value);
                }//else
                uc.Width = 100;
                uc.Height = 100;
                // Typed points cannot be duplicated by double-click.
                if (!pointType.Equals(string.Empty))
                {
                    uc.CanBeDuplicatedWhenDoubleClicked = false;
                }

                // Shape points show the parent's hand image, and an empty NewHandImage on the
                // parent is filled in here first. Everything else, images included, shows the
                // parent's EditMeImage.
                if (listOfShapes.Contains(pointType.ToUpper()))
                {
                    if (parentForm.NewHandImage.Equals(string.Empty))
                    {
                        parentForm.NewHandImage = "img/index-finger-top-left.png";
                    }//if
                    uc.ImagePathResources = parentForm.NewHandImage;
                }
                else
                {
                    uc.ImagePathResources = parentForm.EditMeImage;
                }//else

                // The fourth value keeps the order and type, and the label adds the coordinates in
                // front of them. Point 2, a LINE at (400, 300), stores 2 and LINE and shows x=400,
                // y=300, 2 and LINE, the same format OnControlMoved writes later.
                if (!pointType.Equals(string.Empty))
                {
                    uc.TextBlock1.Text = orderOfPoint.ToString() + AppDefs.NEWLINE +
                        pointType;
                    uc.ObjectToStoreFourthValue = uc.TextBlock1.Text;
                    uc.TextBlock1.Text = "x=" + Canvas.GetLeft(uc) + AppDefs.NEWLINE + "y=" +
                        Canvas.GetTop(uc) + AppDefs.NEWLINE + orderOfPoint.ToString() + AppDefs.NEWLINE + pointType;
                    if (showDataOnPoints)
                    {
                        uc.TextBlock1.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        uc.TextBlock1.Visibility = Visibility.Hidden;
                    }//else
                }//if
                uc.TextBlock1.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                uc.TextBlock1.FontWeight = FontWeights.Normal;
                // These calls run after the control is on the canvas and has its position and
                // image path.
                uc.CreateCopyControlAfterLoadingProject();
                uc.UpdateImageRotationBasedOnAngle();
                uc.ShowHideBorderForImage(false);

                // Rebuilding here lets the text follow the new point at once rather than at the
                // next timer tick.
                textOnAPath1.TextPath = GetPathFromShape();
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM, AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_TEXT);
                error.HandleError(true, false);
            }
            // The control is returned even after a caught exception, possibly only partly set up.
            return uc;
        }//AddNewPointWithThisSpecification

        public void Call_putImageInClipboard()
        {
            // Nothing happens until some control has been clicked or duplicated.
            if (lastUcClicked != null)
            {
                lastUcClicked.CallCommand("SAVE_IMAGE_TO_CLIPBOARD", lastUcClicked);
            }//if
        }//Call_putImageInClipboard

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
        }//LastUcClicked

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Key releases are passed on to the parent window when one is set.
            if (parentForm != null)
            {
                this.parentForm.Call_Window_KeyUp(sender, e);
            }//if
        }//Window_KeyUp

        private void windowTopMostTrue_Click(object sender, RoutedEventArgs e)
        {
            this.Topmost = true;
        }//windowTopMostTrue_Click

        private void windowTopMostFalse_Click(object sender, RoutedEventArgs e)
        {
            this.Topmost = false;
        }//windowTopMostFalse_Click

        public bool AllowDraggingWindow
        {
            get
            {
                return this.allowDraggingWindow;
            }//get
            set
            {
                this.allowDraggingWindow = value;
            }//set
        }//AllowDraggingWindow

        public bool AllowRotatingWindow
        {
            get
            {
                return this.allowRotatingWindow;
            }//get
            set
            {
                this.allowRotatingWindow = value;
            }//set
        }//AllowRotatingWindow

        public SideControlUC SideControlUC
        {
            get
            {
                return this.sideControlUC;
            }//get
            set
            {
                this.sideControlUC = value;
            }//set
        }//SideControlUC

        /// <summary>
        /// With no background, the click-through handler skips its opacity question.
        /// </summary>
        private void clearBackgroundImage_Click(object sender, RoutedEventArgs e)
        {
            this.canvas1.Background = null;
        }//clearBackgroundImage_Click

        /// <summary>
        /// When both values are set, the user picks a file, it is loaded through tools, and it
        /// becomes canvas1's background as an ImageBrush. When either value is empty, a warning is
        /// shown and nothing loads.
        /// </summary>
        private void loadBackgroundImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                    AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    error = new AppError(AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE,
                        AppPrimaryDefs.ERROR_TYPE_WARNING,
                        AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_DETAILS,
                        AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_DETAILS,
                        AppDefs.ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_TEXT);
                    error.HandleError(true, false);
                    return;
                }//if

                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.Title = "Select the image to be loaded into this draggable control!";
                dlg.Filter = "All Files (*.*)|*.*";
                dlg.FilterIndex = 0;

                bool? result = dlg.ShowDialog();

                // Process open file dialog box results.
                if (result.HasValue)
                {
                    // ShowDialog returns a nullable bool; only true loads a file, and a cancelled
                    // dialog does nothing.
                    if (result == true)
                    {
                        // Load the selected image as the canvas background.
                        string selectedFile = dlg.FileName;
                        BitmapImage tmpNewBitmapImage = tools.GetBitmapImageFromDiskUsingFileStream(selectedFile, 400, true);
                        ImageBrush tmpImageBrush = new ImageBrush();
                        tmpImageBrush.ImageSource = tmpNewBitmapImage;
                        // Once the background is an ImageBrush, the click-through handler applies
                        // the style without asking the opacity question.
                        this.canvas1.Background = new System.Windows.Media.ImageBrush(tmpImageBrush.ImageSource);
                    }//if
                }//if
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL, 
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace, 
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_TEXT);
                error.HandleError(true, false);
            }
        }//loadBackgroundImage_Click

        /// <summary>
        /// The three register controls are always shown or hidden together.
        /// </summary>
        public void UpdateRegisterButtonVisibility(bool visible)
        {
            if (!visible)
            {
                btnRegister.Visibility = Visibility.Hidden;
                lblRegister.Visibility = Visibility.Hidden;
                lblRegister1.Visibility = Visibility.Hidden;
            }
            else
            {
                btnRegister.Visibility = Visibility.Visible;
                lblRegister.Visibility = Visibility.Visible;
                lblRegister1.Visibility = Visibility.Visible;
            }
        }//UpdateRegisterButtonVisibility

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnterLicense eL = new EnterLicense(this.parentForm);
                eL.ParentWindow = this.parentForm;
                eL.Owner = this;
                // The registration dialog is modal and owned by this window, so the check below
                // runs only after it closes.
                eL.ShowDialog();

                // If both values are now set, the parent is called with false, the same value
                // UpdateRegisterButtonVisibility uses to hide the register controls.
                if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) &&
                        !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    this.parentForm.GoThroughAllOpenedTabItemsAndUpdateRegisterButtonVisibility(false);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW, AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_DETAILS, 
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_TEXT);
                error.HandleError(true, false);
            }
        }//btnRegister_Click

        /// <summary>
        /// Returns the non-copy draggable controls on the canvas whose type is empty, that is, the
        /// image controls, in Children order.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesWhichAreImagesInThisCanvas(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> result = new List<ucDraggableForApps>();
            ucDraggableForApps tmpUc;
            foreach (UIElement childElement in canvasToLookInto.Children)
            {
                if (childElement is ucDraggableForApps && !((ucDraggableForApps)childElement).IsCopyControl)
                {
                    tmpUc = (ucDraggableForApps)childElement;
                    if ((tmpUc.ObjectToStoreSecondValue).Equals(string.Empty))
                    {
                        result.Add(tmpUc);
                    }//if
                }//if
            }//foreech
            return result;
        }//GetListOfUcDraggablesWhichAreImagesInThisCanvas

        private void clearDraggableImagesOnTheCanvas_Click(object sender, RoutedEventArgs e)
        {
            // Every image control has an empty type, which is never in listOfShapes, so the loop
            // removes all of them from canvas1.
            List<ucDraggableForApps> currentUcs = GetListOfUcDraggablesWhichAreImagesInThisCanvas(canvas1);
            foreach (ucDraggableForApps uc in currentUcs)
            {
                if (uc.ObjectToStoreSecondValue != null)
                {
                    if (!this.listOfShapes.Contains(uc.ObjectToStoreSecondValue.ToString().ToUpper()))
                    {
                        canvas1.Children.Remove(uc);
                    }//if
                }//if
            }//foreach
        }//clearDraggableImagesOnTheCanvas_Click

        private void Window_Drop(object sender, System.Windows.DragEventArgs e)
        {
            try
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) ||
                        AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    // The 10-control limit is checked once per drop, using the count before any of
                    // the dropped files are added.
                    if (GetDraggableControlsOnMainCanvas() >= 10)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                            AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }//if

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    if (files.Length > 0)
                    {
                        // Each dropped file gets its own GUID and its own image control.
                        foreach (string fileDropped in files)
                        {
                            //Open
                            this.guid = System.Guid.NewGuid().ToString();
                            BitmapImage tmpNewBitmapImage = tools.GetBitmapImageFromDiskUsingFileStream(fileDropped, 400, true);
                            ucDraggableForApps uc = AddNewPointWithThisSpecification(string.Empty, guid, null, null, canvas1, false);
                            uc.Image1.Source = tmpNewBitmapImage;
                            // The control takes the bitmap's size with a minimum of 30 on each
                            // side, so a 20 by 500 image gives a 30 by 500 control.
                            System.Drawing.Size tmpSize = bitmapOps.GetSizeOfBitmapInsideUcDraggable(uc);
                            if (tmpSize.Width < 30)
                            {
                                tmpSize.Width = 30;
                            }//if
                            if (tmpSize.Height < 30)
                            {
                                tmpSize.Height = 30;
                            }//if
                            uc.Width = tmpSize.Width;
                            uc.Height = tmpSize.Height;
                        }//foreach
                    }//if
                }//if
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE,
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_DETAILS, 
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_TEXT);
                error.HandleError(true, false);
            }
        }//Window_Drop

        /// <summary>
        /// Builds the text geometry from the shape points in canvas1's Children order. The first
        /// point's type picks the branch: ELLIPSE and RECTANGLE need 3 points, CIRCLE needs 2, and
        /// anything else with at least 2 points becomes a figure of line, arc and Bezier segments.
        /// Fewer than 2 shape points give null.
        /// </summary>
        public System.Windows.Media.Geometry GetPathFromShape()
        {
            List<ucDraggableForApps> tmpUcList = GetListOfUcDraggablesInThisCanvasWhichAreShapes(canvas1);
            System.Windows.Media.Geometry result;
            
            // ELLIPSE: centre at the first point, with RadiusX and RadiusY taken from
            // tools.GetDistanceBetweenTwoPoints between the first point and the second and third
            // points.
            if (tmpUcList.Count >= 3 &&
                tmpUcList[0].ObjectToStoreSecondValue.Equals("ELLIPSE"))
            {
                //ELLIPSE
                result = null;
                System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
                EllipseGeometry ellipseGeometry = new EllipseGeometry();
                // Points are the controls' Left and Top, so a control at left 50 and top 30 gives
                // (50, 30), its top-left corner rather than its centre.
                Point point0 = GetPointOfThisControl(tmpUcList[0]);
                ellipseGeometry.Center = point0;
                Point point1 = GetPointOfThisControl(tmpUcList[1]);
                Point point2 = GetPointOfThisControl(tmpUcList[2]);
                ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(point0.X, point0.Y, point1.X, point1.Y);
                ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(point0.X, point0.Y, point2.X, point2.Y);
                GeometryGroup outerGeometryGroup = new GeometryGroup();
                outerGeometryGroup.Children.Add(ellipseGeometry);
                // The Path object only carries the geometry; its Data, a GeometryGroup around the
                // ellipse, is what is returned.
                path.Data = outerGeometryGroup;
                result = path.Data;
                return result;
            }
            else if (tmpUcList.Count >= 3 &&
                tmpUcList[0].ObjectToStoreSecondValue.Equals("RECTANGLE"))
            {
                //Rectangle
                result = null;
                System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
                RectangleGeometry rectangleGeometry = new RectangleGeometry();
                Point point0 = GetPointOfThisControl(tmpUcList[0]);
                Point point1 = GetPointOfThisControl(tmpUcList[1]);
                Point point2 = GetPointOfThisControl(tmpUcList[2]);
                // Rect(point0, size) always spans from point0 toward larger X and Y. The second
                // and third points therefore set only the width and height through their
                // distances, not the direction.
                rectangleGeometry.Rect = new Rect(point0, new System.Windows.Size(
                    tools.GetDistanceBetweenTwoPoints(point0.X, point0.Y, point1.X, point1.Y), 
                    tools.GetDistanceBetweenTwoPoints(point0.X, point0.Y, point2.X, point2.Y)));
                GeometryGroup outerGeometryGroup = new GeometryGroup();
                outerGeometryGroup.Children.Add(rectangleGeometry);
                path.Data = outerGeometryGroup;
                result = path.Data;
                return result;
            }
            else if (tmpUcList.Count >= 2 &&
                tmpUcList[0].ObjectToStoreSecondValue.Equals("CIRCLE"))
            {
                //CIRCLE
                result = null;
                System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
                EllipseGeometry ellipseGeometry = new EllipseGeometry();
                Point point0 = GetPointOfThisControl(tmpUcList[0]);
                ellipseGeometry.Center = point0;
                Point point1 = GetPointOfThisControl(tmpUcList[1]);
                // CIRCLE uses the same distance from the first to the second point for both radii.
                ellipseGeometry.RadiusX = tools.GetDistanceBetweenTwoPoints(point0.X, point0.Y, point1.X, point1.Y);
                ellipseGeometry.RadiusY = tools.GetDistanceBetweenTwoPoints(point0.X, point0.Y, point1.X, point1.Y);
                GeometryGroup outerGeometryGroup = new GeometryGroup();
                outerGeometryGroup.Children.Add(ellipseGeometry);
                path.Data = outerGeometryGroup;
                result = path.Data;
                return result;
            }//else
            else if (tmpUcList.Count < 2)
            {
                // An ELLIPSE or RECTANGLE set with only two points skips its branch above and
                // reaches the figure below, where those types add no segment.
                return null;
            }

            //Arc
            //OR
            //Line
            //OR
            //Bezier

            PathFigure myPathFigureOnCanvas = new PathFigure();

            //the start point of the shape
            if (tmpUcList[0] != null)
            {
                // The figure starts at the first shape point.
                myPathFigureOnCanvas.StartPoint = GetPointOfThisControl(tmpUcList[0]);    
            }
            else
            {
                return null;
            }

            // The segments are built from every non-copy draggable control on canvas1, images
            // included, while the start point above comes from the shape list.
            List<PathSegment> segments = GetAllLineSegmentsBetweenUcDraggablesInThisCanvas(canvas1);

            foreach (PathSegment segment in segments)
            {
                myPathFigureOnCanvas.Segments.Add(segment);
            }

            PathGeometry pathGeometryOnCanvas = new PathGeometry(new List<PathFigure>() { myPathFigureOnCanvas });
            return pathGeometryOnCanvas;
        }//GetPathFromShape

        /// <summary>
        /// Walks canvas1's controls in order and turns each typed point into a path segment: LINE
        /// gives a line, ARC gives an arc, and every third BEZIER gives one cubic curve. The canvas
        /// argument is not read; canvas1 is always walked.
        /// </summary>
        public List<PathSegment> GetAllLineSegmentsBetweenUcDraggablesInThisCanvas(Canvas canvasToLookInto)
        {
            List<PathSegment> result = new List<PathSegment>();
            int i = 0;
            int j = 0;
            List<ucDraggableForApps> bezierUcs = new List<ucDraggableForApps>();
            foreach (ucDraggableForApps point in GetListOfUcDraggablesInThisCanvas(canvas1))
            {
                i++;
                // The first control is the figure's start point. An ARC there adds nothing,
                // because it would have no previous point to start from.
                if (i == 1)
                {
                    if (point.ObjectToStoreSecondValue != null)
                    {
                        if (point.ObjectToStoreSecondValue.ToString().Equals("LINE"))
                        {
                            // A LINE as the first control adds a zero-length segment to its own
                            // position.
                            result.Add(new LineSegment(GetPointOfThisControl(point), true));
                        }
                        else if (point.ObjectToStoreSecondValue.ToString().Equals("BEZIER"))
                        {
                            // A BEZIER as the first control counts as the first of three curve
                            // points.
                            bezierUcs.Add(point);
                            j++;
                        }//else if
                    }//if
                }
                else
                {
                    if (point.ObjectToStoreSecondValue != null)
                    {
                        //line
                        if (point.ObjectToStoreSecondValue.ToString().Equals("LINE"))
                        {
                            result.Add(new LineSegment(GetPointOfThisControl(point), true));
                        }
                        //arc
                        else if (point.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                        {
                            // The seventh value sets the direction only when it is exactly
                            // CLOCKWISE or COUNTERCLOCKWISE; otherwise the field keeps its last
                            // direction.
                            if (point.ObjectToStoreSeventhValue != null)
                            {
                                if (point.ObjectToStoreSeventhValue.ToString().Equals("CLOCKWISE"))
                                {
                                    defaultArcDirection = System.Windows.Media.SweepDirection.Clockwise;
                                }
                                else if (point.ObjectToStoreSeventhValue.ToString().Equals("COUNTERCLOCKWISE"))
                                {
                                    defaultArcDirection = System.Windows.Media.SweepDirection.Counterclockwise;
                                }
                            }//if
                            // The fifth and sixth values give the arc radii. With 80 and 50 the
                            // arc is 80 by 50, and if either is missing or not an integer the arc
                            // is 160 by 160.
                            if (point.ObjectToStoreFifthValue != null && point.ObjectToStoreSixthValue != null &&
                                (int.TryParse(point.ObjectToStoreFifthValue.ToString(), out defaultArcSizeX)) &&
                                (int.TryParse(point.ObjectToStoreSixthValue.ToString(), out defaultArcSizeY)))
                            {
                                // Rotation is 0, the large-arc flag is true and the segment is
                                // stroked.
                                result.Add(new ArcSegment(GetPointOfThisControl(point), new Size(defaultArcSizeX, defaultArcSizeY), 0, true, defaultArcDirection, true));
                            }
                            else
                            {
                                result.Add(new ArcSegment(GetPointOfThisControl(point), new Size(160, 160), 0, true, defaultArcDirection, true));
                            }//else
                        }//if
                        //bezier
                        else if (point.ObjectToStoreSecondValue.ToString().Equals("BEZIER"))
                        {
                            bezierUcs.Add(point);
                            j++;

                            // Every third BEZIER point closes one curve: the first two points are
                            // the control points and the third is the end. With 5 BEZIER points,
                            // one curve is built and the last two points add nothing.
                            if (j == 3)
                            {
                                j = 0;
                                // This segment is built with isStroked false.
                                result.Add(new BezierSegment(
                        GetPointOfThisControl(bezierUcs[0]),
                        GetPointOfThisControl(bezierUcs[1]),
                        GetPointOfThisControl(bezierUcs[2]), false));
                                bezierUcs.Clear();
                            }//if
                        }//else if
                    }//if
                }//else
            }

            return result;
        }//GetAllLineSegmentsBetweenUcDraggablesInThisCanvas

        /// <summary>
        /// Returns the non-copy controls whose type, after ToUpper, is one of the six shape names,
        /// in Children order. GetPathFromShape's branch choice therefore depends on the earliest
        /// shape point among canvas1's children.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesInThisCanvasWhichAreShapes(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> result = new List<ucDraggableForApps>();
            ucDraggableForApps tmpUc;
            foreach (UIElement childElement in canvasToLookInto.Children)
            {
                if (childElement is ucDraggableForApps && !((ucDraggableForApps)childElement).IsCopyControl)
                {
                    tmpUc = (ucDraggableForApps)childElement;
                    if (tmpUc.ObjectToStoreSecondValue != null)
                    {
                        if (this.listOfShapes.Contains(tmpUc.ObjectToStoreSecondValue.ToString().ToUpper()))
                        {
                            result.Add(tmpUc);
                        }//if
                    }//if
                }//if
            }//foreech
            return result;
        }//GetListOfUcDraggablesInThisCanvasWhichAreShapes

        /// <summary>
        /// Get the point from the ucDraggable.
        /// </summary>
        /// <param name="uiElement">The control placed on the canvas.</param>
        /// <returns>The control's left and top position on the canvas.</returns>
        private Point GetPointOfThisControl(UIElement uiElement)
        {
            // Canvas.GetLeft and GetTop return NaN for a control that has no position set;
            // AddNewPointWithThisSpecification always sets both.
            return new Point(Canvas.GetLeft(uiElement), Canvas.GetTop(uiElement));
        }//GetPointOfThisControl

        /// <summary>
        /// Removes every shape point from canvas1. The text path is not rebuilt here, so the next
        /// timer tick, within 800 ms, rebuilds it.
        /// </summary>
        private void clearDraggablePointsOnTheCanvas_Click(object sender, RoutedEventArgs e)
        {
            List<ucDraggableForApps> currentUcs = GetListOfUcDraggablesInThisCanvas(canvas1);
            foreach (ucDraggableForApps uc in currentUcs)
            {
                if (uc.ObjectToStoreSecondValue != null)
                {
                    if (this.listOfShapes.Contains(uc.ObjectToStoreSecondValue.ToString().ToUpper()))
                    {
                        canvas1.Children.Remove(uc);
                    }//if
                }//if
            }//foreach
        }//clearDraggablePointsOnTheCanvas_Click

        /// <summary>
        /// Flips each shape point on its own: a Hidden point becomes Visible and any other state
        /// becomes Hidden, so a mixed set stays mixed.
        /// </summary>
        private void showHideAllPointsHandsOnTheCanvas_Click(object sender, RoutedEventArgs e)
        {
            List<ucDraggableForApps> currentUcs = GetListOfUcDraggablesInThisCanvas(canvas1);
            foreach (ucDraggableForApps uc in currentUcs)
            {
                if (uc.ObjectToStoreSecondValue != null)
                {
                    if (this.listOfShapes.Contains(uc.ObjectToStoreSecondValue.ToString().ToUpper()))
                    {
                        if (uc.Visibility == Visibility.Hidden)
                        {
                            uc.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            uc.Visibility = Visibility.Hidden;
                        }//else
                    }//if
                }//if
            }//foreach
        }//showHideAllPointsHandsOnTheCanvas_Click

        /// <summary>
        /// Public form of the rebuild that the timer tick also performs.
        /// </summary>
        public void Call_GetPathFromShapeToUpdateTextPath()
        {
            textOnAPath1.TextPath = GetPathFromShape();
        }//Call_GetPathFromShapeToUpdateTextPath

        /// <summary>
        /// Opens a modal, topmost text editor owned by this window, pre-filled with the current
        /// caption and pointing back to this window.
        /// </summary>
        private void editTextMenuOption_Click(object sender, RoutedEventArgs e)
        {
            EditTextWindow etw = new EditTextWindow();
            etw.Owner = this;
            etw.Topmost = true;
            etw.ParentForm = null;
            etw.FloatingWindowParentForm = this;
            etw.SetTextForTextBox(textOnAPath1.Text);
            etw.ShowDialog();
        }//editTextMenuOption_Click

        public void Call_addPointHand_Click(object sender, RoutedEventArgs e)
        {
            addPointHand_Click(sender, e);
        }//Call_addPointHand_Click

        /// <summary>
        /// Adds LINE points at the window centre, each with its own GUID.
        /// </summary>
        private void addPointHand_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = System.Guid.NewGuid().ToString();

                List<ucDraggableForApps> tmpUcList = GetListOfUcDraggablesInThisCanvasWhichAreShapes(canvas1);
                // On a canvas with no shape points, an extra LINE is added first so that one point
                // serves as the start and the other as the first line's end.
                if (tmpUcList.Count == 0)
                {
                    AddNewPointWithThisSpecification("LINE", guid, null, null, canvas1, false);
                }//if

                guid = System.Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("LINE", guid, null, null, canvas1, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }
        }//addPointHand_Click

        public void Call_addPointArc_Click(object sender, RoutedEventArgs e)
        {
            addPointArc_Click(sender, e);
        }//Call_addPointArc_Click

        /// <summary>
        /// Adds two ARC points sharing one GUID. On an empty canvas the first becomes the start
        /// point and the second yields an arc from it.
        /// </summary>
        private void addPointArc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = System.Guid.NewGuid().ToString();

                guid = System.Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("ARC", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("ARC", guid, null, null, canvas1, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }//catch
        }//addPointArc_Click

        public void Call_addBezier_Click(object sender, RoutedEventArgs e)
        {
            this.addBezier_Click(sender, e);
        }//Call_addBezier_Click

        /// <summary>
        /// Adds three BEZIER points sharing one GUID. On an empty canvas the first is both the
        /// start point and the first control point, and the third closes one curve.
        /// </summary>
        private void addBezier_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                guid = System.Guid.NewGuid().ToString();
                AddNewPointWithThisSpecification("BEZIER", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("BEZIER", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("BEZIER", guid, null, null, canvas1, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }//catch
        }//addBezier_Click

        public void Call_addRectangle_Click(object sender, RoutedEventArgs e)
        {
            this.addRectangle_Click(sender, e);
        }//Call_addRectangle_Click

        /// <summary>
        /// If any shape points exist, asks before adding; a confirmed answer clears them all and a
        /// refusal returns. The three new RECTANGLE points then come first in the shape list, which
        /// is what GetPathFromShape needs to choose the rectangle branch.
        /// </summary>
        private void addRectangle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                error = new AppError(AppDefs.ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_QUESTION, AppDefs.ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS, 
                    AppDefs.ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_TEXT);
                bool clearExistingPoints = false;
                List<ucDraggableForApps> tmpUcList = GetListOfUcDraggablesInThisCanvasWhichAreShapes(canvas1);
                if (tmpUcList.Count != 0)
                {
                    error.HandleError(true, false);
                    if (error.IsOkOrCancel)
                    {
                        clearExistingPoints = true;
                    }
                    else
                    {
                        return;
                    }//else
                }//if

                if (clearExistingPoints)
                {
                    // Clearing removes only shape points; image controls stay.
                    clearDraggablePointsOnTheCanvas_Click(null, null);
                }

                guid = System.Guid.NewGuid().ToString();

                // The first point is the corner, and the distances to the second and third set the
                // width and height.
                AddNewPointWithThisSpecification("RECTANGLE", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("RECTANGLE", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("RECTANGLE", guid, null, null, canvas1, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }//catch
        }//addRectangle_Click

        public void Call_addEllipse_Click(object sender, RoutedEventArgs e)
        {
            this.addEllipse_Click(sender, e);
        }//Call_addEllipse_Click

        /// <summary>
        /// Same flow as the rectangle: ask and clear when shape points exist, then add three
        /// ELLIPSE points sharing one GUID, the first being the centre.
        /// </summary>
        private void addEllipse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                error = new AppError(AppDefs.ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS, 
                    AppPrimaryDefs.ERROR_TYPE_QUESTION, AppDefs.ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_TEXT);
                bool clearExistingPoints = false;
                List<ucDraggableForApps> tmpUcList = GetListOfUcDraggablesInThisCanvasWhichAreShapes(canvas1);
                if (tmpUcList.Count != 0)
                {
                    error.HandleError(true, false);
                    if (error.IsOkOrCancel)
                    {
                        clearExistingPoints = true;
                    }
                    else
                    {
                        return;
                    }//else
                }//if

                if (clearExistingPoints)
                {
                    clearDraggablePointsOnTheCanvas_Click(null, null);
                }

                guid = System.Guid.NewGuid().ToString();

                AddNewPointWithThisSpecification("ELLIPSE", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("ELLIPSE", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("ELLIPSE", guid, null, null, canvas1, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS, 
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }//catch
        }//addEllipse_Click

        public void Call_addCircle_Click(object sender, RoutedEventArgs e)
        {
            this.addCircle_Click(sender, e);
        }//Call_addCircle_Click

        /// <summary>
        /// Same flow again, but a circle needs only a centre and one radius point, so two CIRCLE
        /// points are added.
        /// </summary>
        private void addCircle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                error = new AppError(AppDefs.ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS, 
                    AppPrimaryDefs.ERROR_TYPE_QUESTION, AppDefs.ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_TEXT);
                bool clearExistingPoints = false;
                List<ucDraggableForApps> tmpUcList = GetListOfUcDraggablesInThisCanvasWhichAreShapes(canvas1);
                if (tmpUcList.Count != 0)
                {
                    error.HandleError(true, false);
                    if (error.IsOkOrCancel)
                    {
                        clearExistingPoints = true;
                    }
                    else
                    {
                        return;
                    }//else
                }//if

                if (clearExistingPoints)
                {
                    clearDraggablePointsOnTheCanvas_Click(null, null);
                }

                guid = System.Guid.NewGuid().ToString();

                AddNewPointWithThisSpecification("CIRCLE", guid, null, null, canvas1, false);
                AddNewPointWithThisSpecification("CIRCLE", guid, null, null, canvas1, false);
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE, AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT);
                error.HandleError(true, false);
            }//catch
        }//addCircle_Click

        /// <summary>
        /// Temporarily remove from the canvas every control that is not the text, a draggable control or a shape.
        /// </summary>
        /// <returns>ArrayList of removed objects</returns>
        public System.Collections.ArrayList RemoveControlsFromCanvasBeforeSaving()
        {
            // Each entry pairs a removed control with its previous Visibility;
            // AddControlsFromCanvasAfterSaving needs exactly this list to put things back, so the
            // two calls must be paired.
            System.Collections.ArrayList result = new System.Collections.ArrayList();

            foreach (Object childElement in this.canvas1.Children)
            {
                // textOnAPath1, draggable controls and shapes stay on the canvas; every other
                // UIElement child is recorded.
                if (childElement is TextOnAPath.TextOnAPath || childElement is ucDraggableForApps || childElement is System.Windows.Shapes.Shape)
                {
                }
                else if (childElement is UIElement)
                {
                    AppGenericObject tmpGenericObj = new AppGenericObject();
                    tmpGenericObj.GenericObject1 = childElement;
                    tmpGenericObj.GenericObject2 = ((UIElement)childElement).Visibility;
                    result.Add(tmpGenericObj);
                }//if
            }//foreach

            // Removal happens in a second loop so that canvas1.Children is not changed while the
            // first loop enumerates it.
            foreach (AppGenericObject genericObject in result)
            {
                if (genericObject.GenericObject1 is UIElement)
                {
                    ((UIElement)genericObject.GenericObject1).Visibility = Visibility.Hidden;
                }//if
                this.canvas1.Children.Remove((UIElement)genericObject.GenericObject1);
            }//foreach

            return result;
        }//RemoveControlsFromCanvasBeforeSaving

        /// <summary>
        /// Add these removed controls back from the list.
        /// </summary>
        /// <param name="savedList">saved list of controls</param>
        public void AddControlsFromCanvasAfterSaving(System.Collections.ArrayList savedList)
        {
            // Add appends, so restored controls end up after the ones that stayed on the canvas. A
            // control already present is not added twice, and each control gets its recorded
            // Visibility back.
            foreach (AppGenericObject genericObject in savedList)
            {
                if (!this.canvas1.Children.Contains((UIElement)genericObject.GenericObject1))
                {
                    this.canvas1.Children.Add((UIElement)genericObject.GenericObject1);
                }//if
                if (genericObject.GenericObject1 is UIElement && genericObject.GenericObject2 is Visibility)
                {
                    ((UIElement)genericObject.GenericObject1).Visibility = (Visibility)genericObject.GenericObject2;
                }
            }//foreach
        }//AddControlsFromCanvasAfterSaving

        /// <summary>
        /// Snapshots the curved text into a new image control.
        /// </summary>
        private void createImageFromCurrentTabText_Click(object sender, RoutedEventArgs e)
        {
            GetImageOfTextFromCanvasIntoUC();
        }//createImageFromCurrentTabText_Click

        /// <summary>
        /// Save image of text on canvas, for the current tab.
        /// </summary>
        public void GetImageOfTextFromCanvasIntoUC()
        {
            // Other controls are taken off the canvas, textOnAPath1 is rendered to a bitmap, the
            // controls are restored, and the bitmap becomes a new image control sized to it with
            // its border toggled. The parent window gets focus at the end, even after a failure.
            try
            {
                // The removal must come before the render and the restore right after it, so the
                // snapshot contains only the text and the canvas looks the same afterwards.
                System.Collections.ArrayList savedList = this.RemoveControlsFromCanvasBeforeSaving();

                //Create an image from the control.
                BitmapSource tmpBitmapSource =
                    bitmapOps.GetBitmapSourceBitmapFromVisual(this.textOnAPath1);

                this.AddControlsFromCanvasAfterSaving(savedList);

                if (tmpBitmapSource != null)
                {
                    this.guid = System.Guid.NewGuid().ToString();
                    // An empty type makes an image control, which skips the point limit, so the
                    // result is not null from that check.
                    ucDraggableForApps ucImage = AddNewPointWithThisSpecification(string.Empty, this.guid, null, null, canvas1, false);
                    ucImage.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);

                    BitmapImage tmpNewBitmapImage = bitmapOps.GetBitmapImageFromBitmapSource(tmpBitmapSource);
                    ucImage.Image1.Source = tmpNewBitmapImage;
                    // The control takes the converted bitmap's Width and Height.
                    ucImage.Width = tmpNewBitmapImage.Width;
                    ucImage.Height = tmpNewBitmapImage.Height;
                    ucImage.ShowHideBorderForImage(!ucImage.IsImageBorderVisible);
                }//if
            }
            catch (Exception ex)
            {
                this.error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
            finally
            {
                // Runs whether or not the snapshot worked and uses parentForm directly, so
                // ParentForm must be set.
                this.parentForm.Focus();
            }
        }//GetImageOfTextFromCanvasIntoUC
        #endregion Public Methods

    }//public partial class FloatingWindow : Window
}//namespace
