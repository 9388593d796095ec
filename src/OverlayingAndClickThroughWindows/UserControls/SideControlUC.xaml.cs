using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;
using Rectangle = System.Windows.Shapes.Rectangle;
using Ellipse = System.Windows.Shapes.Ellipse;
using Point = System.Windows.Point;
using Color = System.Windows.Media.Color;
using AppObjectsAndFunctions;
using System.Windows.Media.Effects;
using System.Text;
using System.Collections.Generic;

namespace OverlayingAndClickThroughWindows.UserControls
{
    /// <summary>
    /// Interaction logic for SideControlUC.xaml
    /// </summary>
    public partial class SideControlUC : UserControl
    {
        #region Constructor
        /// <summary>
        /// Helper used only in the constructor, to give the six shape buttons their images.
        /// </summary>
        private AppTools tools;
        /// <summary>
        /// Designer parent; when non-null this panel edits the design canvas, its border and its
        /// path points, and the window size and position sliders only update their labels.
        /// </summary>
        private ucDefineWindows parentDefineWindows;
        /// <summary>
        /// The five color pickers are created in code rather than markup; the constructor places
        /// each on a canvas at fixed coordinates and wires its SelectedColorChanged handler only
        /// after all starting colors are set.
        /// </summary>
        private ColorPicker backgroundColorPicker;
        private ColorPicker shapeFillColorPicker;
        private ColorPicker borderColorPicker;
        private ColorPicker borderBackgroundColorPicker;
        private ColorPicker textPathColorPicker;
        /// <summary>
        /// Holds the most recent AppError built by a handler; it is replaced on every report, and
        /// after the click-through question its IsOkOrCancel result is read back to decide whether
        /// to go on.
        /// </summary>
        private AppError error;
        /// <summary>
        /// Floating window this panel belongs to; when non-null and no designer parent is set,
        /// handlers write straight to this window and its canvas.
        /// </summary>
        private FloatingWindow floatingWindowOwner;
        /// <summary>
        /// When false, the size and position sliders only refresh their labels and each arc radius
        /// slider stores only its own axis; starts true and is exposed through
        /// SelectionChangedEventResponsive.
        /// </summary>
        private bool selectionChangedEventResponsive;
        /// <summary>
        /// Primary screen height in whole units, read once in the constructor and later used as the
        /// height of the border properties canvas.
        /// </summary>
        private int heightOfScreen;
        /// <summary>
        /// List of active windows; when it is the only owner, changes are forwarded to the selected
        /// window's own panel, or in a few handlers to the window itself, instead of being applied
        /// here.
        /// </summary>
        private ucActiveWindows activeWindowsOwner;
        /// <summary>
        /// Last window returned by activeWindowsOwner.GetSelectedFloatingWindow; every forwarding
        /// handler refreshes it before use, so its value is never carried from one event to the
        /// next.
        /// </summary>
        private FloatingWindow selectedFloatingWindowFromActiveWindows;
        /// <summary>
        /// Starts true; while true, the active-windows branch of the color and font handlers
        /// returns before looking for a selected window, so setting up the pickers raises no
        /// select-a-window warning. Only the public property can clear it.
        /// </summary>
        private bool thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows;
        /// <summary>
        /// Raised briefly on a floating window's panel by an active-windows panel, so that checking
        /// its click-through box there does not call Call_makeWindowClickThroughable_Click a second
        /// time.
        /// </summary>
        private bool preventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner;

        /// <summary>
        /// The owner parameters choose the mode in the order designer, floating, active windows;
        /// sideControlOfParent is read only when floatingWindowOwnerParam is non-null and must then
        /// be non-null, because its control values are copied one by one.
        /// </summary>
        public SideControlUC(ucDefineWindows parentDefineWindowsParam, FloatingWindow floatingWindowOwnerParam,
            SideControlUC sideControlOfParent, ucActiveWindows activeWindowsOwnerParam)
        {
            // Has to run first, since every named control used below is created by it.
            InitializeComponent();

            tools = new AppTools();

            // Set before any picker exists, so color events raised later during construction skip
            // forwarding in active-windows mode.
            thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows = true;

            floatingWindowOwner = floatingWindowOwnerParam;

            activeWindowsOwner = activeWindowsOwnerParam;

            // Tooltip size is fixed at 410 by 80 for text split into four lines with
            // AppDefs.NEWLINE; the rotate tooltip below uses the same size.
            ToolTip ttDraggable = new ToolTip();
            ttDraggable.Width = 410;
            ttDraggable.Height = 80;
            ttDraggable.Content = "To drag a window, make sure this checkbox is checked (or enable dragging " + AppDefs.NEWLINE +
                "from the context menu of that window) and click on the window keeping " + AppDefs.NEWLINE +
                "the mouse button pressed and move the mouse around. As you move the " + AppDefs.NEWLINE +
                "mouse, the window will follow the mouse movements.";

            chkWindowCanBeDragged.ToolTip = ttDraggable;

            ToolTip ttRotate = new ToolTip();
            ttRotate.Width = 410;
            ttRotate.Height = 80;
            ttRotate.Content = "To rotate the window to the left press the LEFT CTRL and LEFT SHIFT keys " + AppDefs.NEWLINE +
                "and click the window once, that will rotate the window to the left. To " + AppDefs.NEWLINE +
                "rotate it to the right, press the RIGHT CTRL and RIGHT SHIFT keys and " + AppDefs.NEWLINE +
                "click the window once.";
            chkWindowCanBeRotated.ToolTip = ttRotate;

            // The cast truncates toward zero, so a fractional height such as 1079.5 is stored as
            // 1079.
            heightOfScreen = (int)SystemParameters.PrimaryScreenHeight;

            parentDefineWindows = parentDefineWindowsParam;

            // Responsive from the start, so the size and position values copied later in floating
            // mode reach the window.
            selectionChangedEventResponsive = true;
                                    #region backgroundColorPicker
            // Each picker gets ColorCanvas mode, a 118 by 32 size and absolute Canvas coordinates
            // on the canvas it is added to; the TabIndex values fit it into keyboard order among
            // the markup controls.
            backgroundColorPicker = new ColorPicker();
            backgroundColorPicker.TabIndex = 19000;
            backgroundColorPicker.ColorMode = ColorMode.ColorCanvas;
            canvasTabItem1.Children.Add(backgroundColorPicker);
            Canvas.SetLeft(backgroundColorPicker, 135);
            Canvas.SetTop(backgroundColorPicker, 41);
            backgroundColorPicker.Width = 118;
            backgroundColorPicker.Height = 32;
            #endregion
                        #region shapeFillColorPicker
            shapeFillColorPicker = new ColorPicker();
            shapeFillColorPicker.TabIndex = 51000;
            shapeFillColorPicker.ColorMode = ColorMode.ColorCanvas;
            canvasTabItem3.Children.Add(shapeFillColorPicker);
            Canvas.SetLeft(shapeFillColorPicker, 135);
            Canvas.SetTop(shapeFillColorPicker, 3);
            shapeFillColorPicker.Width = 118;
            shapeFillColorPicker.Height = 32;
            // This starting fill is set before the handler is wired, so it is not applied to any
            // shape until the picker changes again.
            shapeFillColorPicker.SelectedColor = Colors.AliceBlue;
            #endregion
                        #region cmbFontFamily
            // Scans all installed fonts, adding each to the combo box and remembering the one
            // whose name upper-cases to VERDANA; if several match the last one wins, and if none
            // does no font is preselected.
            FontFamily defaultFontFamily = null;
            foreach (FontFamily fontFamily in Fonts.SystemFontFamilies)
            {
                if (fontFamily.ToString().ToUpper().Equals("VERDANA"))
                {
                    defaultFontFamily = fontFamily;
                }

                cmbFontFamily.Items.Add(fontFamily);
            }

            if (defaultFontFamily != null)
            {
                cmbFontFamily.SelectedValue = defaultFontFamily;
            }
            #endregion
                        #region borderColorPicker
            borderColorPicker = new ColorPicker();
            borderColorPicker.TabIndex = 36000;
            borderColorPicker.ColorMode = ColorMode.ColorCanvas;
            canvasBorderProperties.Children.Add(borderColorPicker);
            Canvas.SetLeft(borderColorPicker, 127);
            Canvas.SetTop(borderColorPicker, 00);
            borderColorPicker.Width = 118;
            borderColorPicker.Height = 32;
            // Set before wiring, like the fill color; the border brush is applied by the manual
            // handler call further down.
            borderColorPicker.SelectedColor = Colors.LightBlue;
            #endregion
                        #region borderBackgroundColorPicker
            borderBackgroundColorPicker = new ColorPicker();
            borderBackgroundColorPicker.TabIndex = 37000;
            borderBackgroundColorPicker.ColorMode = ColorMode.ColorCanvas;
            canvasBorderProperties.Children.Add(borderBackgroundColorPicker);
            Canvas.SetLeft(borderBackgroundColorPicker, 127);
            Canvas.SetTop(borderBackgroundColorPicker, 35);
            borderBackgroundColorPicker.Width = 118;
            borderBackgroundColorPicker.Height = 32;
            // Starts from light blue with alpha 0, so the border background is fully transparent,
            // yet it turns light blue if only the alpha is raised in the picker.
            Color c = Colors.LightBlue;
            c.A = 0;
            borderBackgroundColorPicker.SelectedColor = c;
            #endregion
                        #region textPathColorPicker
            textPathColorPicker = new ColorPicker();
            textPathColorPicker.TabIndex = 26550;
            textPathColorPicker.ColorMode = ColorMode.ColorCanvas;
            canvasTabItem1.Children.Add(textPathColorPicker);
            Canvas.SetLeft(textPathColorPicker, 135);
            Canvas.SetTop(textPathColorPicker, 282);
            textPathColorPicker.Width = 118;
            textPathColorPicker.Height = 32; 
            // Opaque starting color for the text path; it reaches a window only when the picker
            // changes later or, in floating mode, when the parent panel's color is copied below.
            textPathColorPicker.SelectedColor = Color.FromArgb(255, 19, 105, 3);
            #endregion

            // The same condition guards the add buttons: when either context value is empty, the
            // twelve border width, padding and corner radius sliders are capped at 15, whatever
            // their markup maximum.
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                int maxSlider = 15;
                // Limit slider to 15 in trial mode, so people cannot have a border with transparent background and look for it in bigger canvases.
                sliderBorderCornerRadiusBottomRight.Maximum = maxSlider;
                sliderBorderCornerRadiusTopRight.Maximum = maxSlider;
                sliderBorderCornerRadiusBottomLeft.Maximum = maxSlider;
                sliderBorderCornerRadiusTopLeft.Maximum = maxSlider;
                sliderBorderPaddingBottom.Maximum = maxSlider;
                sliderBorderPaddingTop.Maximum = maxSlider;
                sliderBorderPaddingRight.Maximum = maxSlider;
                sliderBorderPaddingLeft.Maximum = maxSlider;
                sliderBorderWidthBottom.Maximum = maxSlider;
                sliderBorderWidthTop.Maximum = maxSlider;
                sliderBorderWidthRight.Maximum = maxSlider;
                sliderBorderWidthLeft.Maximum = maxSlider;
            }

            // Seeds the background picker from the owner's current canvas brush so the panel shows
            // the real color; the canvas background must be a SolidColorBrush or null, and null
            // falls through to the mode defaults below.
            SolidColorBrush backgroundColor = null;

            // If it is from the parent form design 'PLUS/MINUS' the backgroundcolor.
            if (parentDefineWindows != null)
            {
                // The first matching owner wins, so a designer parent's canvas is used even when a
                // floating owner is passed as well.
                backgroundColor = (SolidColorBrush)parentDefineWindows.canvas1.Background;
            }
            else if (floatingWindowOwner != null)
            {
                backgroundColor = (SolidColorBrush)floatingWindowOwner.canvas1.Background;
            }

            if (backgroundColor != null)
            {
                backgroundColorPicker.SelectedColor = backgroundColor.Color;
            }
            else
            {
                // If it is from the active windows, set it to whiteish
                if (activeWindowsOwner != null)
                {
                    backgroundColorPicker.SelectedColor = Color.FromArgb(255, 229, 229, 255);
                }
                else
                {
                    backgroundColorPicker.SelectedColor = Colors.White;
                }
            }

            // Wired only now, after every picker has its starting color, so none of the
            // assignments above triggers a handler; later assignments, including the floating-mode
            // copy of the text path color, do.
            backgroundColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(backgroundColorPicker_SelectedColorChanged);
            shapeFillColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(shapeFillColorPicker_SelectedColorChanged);
            borderColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(borderColorPicker_SelectedColorChanged);
            borderBackgroundColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(borderBackgroundColorPicker_SelectedColorChanged);
            textPathColorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(textPathColorPicker_SelectedColorChanged);

            // Called by hand with null arguments because the border pickers got their colors
            // before wiring; both handlers read the pickers directly, so the null sender and args
            // are never touched. In designer and floating modes this paints the border brush and
            // background at start, while in active-windows mode the initializing flag makes them
            // return early.
            borderColorPicker_SelectedColorChanged(null, null);
            borderBackgroundColorPicker_SelectedColorChanged(null, null);


            // Width and height sliders span the primary screen and start at full size, while top
            // and left start at 0; the null checks keep construction going if a slider is missing.
            if (slider1 != null)
            {
                slider1.Maximum = SystemParameters.PrimaryScreenWidth;
                slider1.Value = SystemParameters.PrimaryScreenWidth;
            }

            if (slider2 != null)
            {
                slider2.Maximum = SystemParameters.PrimaryScreenHeight;
                slider2.Value = SystemParameters.PrimaryScreenHeight;
            }

            if (sliderWindowTop != null)
            {
                sliderWindowTop.Maximum = SystemParameters.PrimaryScreenHeight;
                sliderWindowTop.Value = 0;
            }

            if (sliderWindowLeft != null)
            {
                sliderWindowLeft.Maximum = SystemParameters.PrimaryScreenWidth;
                sliderWindowLeft.Value = 0;
            }

            // A floating window's panel starts with these four sliders disabled; unchecking the
            // entire-screen box is what enables them again.
            if (floatingWindowOwner != null)
            {
                slider1.IsEnabled = false;
                slider2.IsEnabled = false;
                sliderWindowTop.IsEnabled = false;
                sliderWindowLeft.IsEnabled = false;
            }


            // Floating mode copies the creating panel's settings. Each opacity, position and size
            // value is followed by a manual handler call because ValueChanged does not fire when
            // the copied value equals the current one, yet the window still needs the value
            // applied.
            if (floatingWindowOwner != null)
            {
                sldrWindowOpacity.Value = sideControlOfParent.sldrWindowOpacity.Value;
                sldrWindowOpacity_ValueChanged(null, null);
                sliderWindowTop.Value = sideControlOfParent.sliderWindowTop.Value;
                sliderWindowTop_ValueChanged(null, null);
                sliderWindowLeft.Value = sideControlOfParent.sliderWindowLeft.Value;
                sliderWindowLeft_ValueChanged(null, null);
                slider1.Value = sideControlOfParent.slider1.Value;
                slider1_ValueChanged(null, null);
                slider2.Value = sideControlOfParent.slider2.Value;
                slider2_ValueChanged(null, null);
                // Checkbox copies raise Checked or Unchecked only when the state actually changes,
                // and those handlers then update this floating window.
                chkWindowCanBeDragged.IsChecked = sideControlOfParent.chkWindowCanBeDragged.IsChecked;
                chkWindowCanBeRotated.IsChecked = sideControlOfParent.chkWindowCanBeRotated.IsChecked;
                chkWindowShowsUpInTaskbar.IsChecked = sideControlOfParent.chkWindowShowsUpInTaskbar.IsChecked;
                chkWindowCoversEntireScreen.IsChecked = sideControlOfParent.chkWindowCoversEntireScreen.IsChecked;
                chkWindowIsTopMost.IsChecked = sideControlOfParent.chkWindowIsTopMost.IsChecked;
                chkWindowIsClickThroughable.IsChecked = sideControlOfParent.chkWindowIsClickThroughable.IsChecked;
                // Enabled in floating and active-windows modes only; the designer keeps whatever
                // the markup sets.
                chkWindowIsClickThroughable.IsEnabled = true;
                // Border sliders are copied without manual calls; their handlers apply the border
                // only while this panel's chkWindowHasBorder is checked, and that box is not
                // copied from the parent.
                sliderBorderWidthLeft.Value= sideControlOfParent.sliderBorderWidthLeft.Value;
                sliderBorderWidthTop.Value = sideControlOfParent.sliderBorderWidthTop.Value;
                sliderBorderWidthRight.Value = sideControlOfParent.sliderBorderWidthRight.Value;
                sliderBorderWidthBottom.Value = sideControlOfParent.sliderBorderWidthBottom.Value;
                sliderBorderPaddingLeft.Value = sideControlOfParent.sliderBorderPaddingLeft.Value;
                sliderBorderPaddingTop.Value = sideControlOfParent.sliderBorderPaddingTop.Value;
                sliderBorderPaddingRight.Value = sideControlOfParent.sliderBorderPaddingRight.Value;
                sliderBorderPaddingBottom.Value = sideControlOfParent.sliderBorderPaddingBottom.Value;
                sliderBorderCornerRadiusTopLeft.Value = sideControlOfParent.sliderBorderCornerRadiusTopLeft.Value;
                sliderBorderCornerRadiusBottomLeft.Value = sideControlOfParent.sliderBorderCornerRadiusBottomLeft.Value;
                sliderBorderCornerRadiusTopRight.Value = sideControlOfParent.sliderBorderCornerRadiusTopRight.Value;
                sliderBorderCornerRadiusBottomRight.Value = sideControlOfParent.sliderBorderCornerRadiusBottomRight.Value;
                // The launch-window label is hidden in both non-designer modes.
                lblEnabledInLaunchWindow.Visibility = Visibility.Hidden;
                sldTextSize.Value = sideControlOfParent.sldTextSize.Value;
                // Assigned after the color handlers were wired, so a parent color that differs
                // repaints this window's text path at once.
                textPathColorPicker.SelectedColor = sideControlOfParent.textPathColorPicker.SelectedColor;
                cmbFontFamily.SelectedValue = sideControlOfParent.cmbFontFamily.SelectedValue;

                // Hide arc functionality
                lblArcRadius.Visibility = Visibility.Hidden;
                lblArcRadiusValue.Visibility = Visibility.Hidden;
                sliderArcRadius.Visibility = Visibility.Hidden;
                sliderArcRadiusY.Visibility = Visibility.Hidden;
                chkClockwise.Visibility = Visibility.Hidden;
                chkIsLargeArc.Visibility = Visibility.Hidden;
                lblRotationAngle.Visibility = Visibility.Hidden;
                lblRotationAngleValue.Visibility = Visibility.Hidden;
                sliderRotationAngle.Visibility = Visibility.Hidden;

            }
            else if (activeWindowsOwner != null)
            {
                // The list panel keeps the arc controls visible but disabled, because the arc
                // handlers act only when a designer parent is set.
                chkWindowIsClickThroughable.IsEnabled = true;
                lblEnabledInLaunchWindow.Visibility = Visibility.Hidden;

                sliderArcRadius.IsEnabled = false;
                sliderArcRadiusY.IsEnabled = false;
                chkClockwise.IsEnabled = false;
                chkIsLargeArc.IsEnabled = false;
                sliderRotationAngle.IsEnabled = false;
            }

            // The fourth tab is removed in every mode.
            tabControl1.Items.Remove(tabItem4);

            // Each shape button gets an icon loaded from this assembly's img folder, tinted black
            // and laid out horizontally; only the corner radius differs between buttons, for
            // example 0 for the point button and 65 for the arc button.
            tools.SetUpButtonWithImage(btnAddNewPoint, 
                assemblyName: "OverlayingAndClickThroughWindows", 
                imagePath: "img/index-finger-top-left.png", 
                toolTipText: "", 
                imageTintColor: Colors.Black, 
                imageStackPanelOrientation: System.Windows.Controls.Orientation.Horizontal, 
                radiusOfRoundedCorners: 0);

            tools.SetUpButtonWithImage(btnAddArc,
                assemblyName: "OverlayingAndClickThroughWindows",
                imagePath: "img/addarc.png",
                toolTipText: "",
                imageTintColor: Colors.Black,
                imageStackPanelOrientation: System.Windows.Controls.Orientation.Horizontal,
                radiusOfRoundedCorners: 65);

            tools.SetUpButtonWithImage(btnAddBezier,
                assemblyName: "OverlayingAndClickThroughWindows",
                imagePath: "img/addbezier.png",
                toolTipText: "",
                imageTintColor: Colors.Black,
                imageStackPanelOrientation: System.Windows.Controls.Orientation.Horizontal,
                radiusOfRoundedCorners: 75);

            tools.SetUpButtonWithImage(btnAddEllipse,
                assemblyName: "OverlayingAndClickThroughWindows",
                imagePath: "img/addellipse.png",
                toolTipText: "",
                imageTintColor: Colors.Black,
                imageStackPanelOrientation: System.Windows.Controls.Orientation.Horizontal,
                radiusOfRoundedCorners: 0);

            tools.SetUpButtonWithImage(btnAddCircle,
                assemblyName: "OverlayingAndClickThroughWindows",
                imagePath: "img/addcircle.png",
                toolTipText: "",
                imageTintColor: Colors.Black,
                imageStackPanelOrientation: System.Windows.Controls.Orientation.Horizontal,
                radiusOfRoundedCorners: 55);

            tools.SetUpButtonWithImage(btnAddRectangle,
                assemblyName: "OverlayingAndClickThroughWindows",
                imagePath: "img/addrectangle.png",
                toolTipText: "",
                imageTintColor: Colors.Black,
                imageStackPanelOrientation: System.Windows.Controls.Orientation.Horizontal,
                radiusOfRoundedCorners: 0);

        }
        #endregion

        #region Other Functionality

        /// <summary>
        /// Clears IsPinned on the designer or, failing that, on the active-windows list; a floating
        /// window's panel has no pin target, so unchecking does nothing there. The nested HasValue
        /// tests make an indeterminate box state do nothing.
        /// </summary>
        private void chkPinIt_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkPinIt.IsChecked.HasValue)
            {
                if (!chkPinIt.IsChecked.GetValueOrDefault() && chkPinIt.IsChecked.HasValue)
                {
                    if (parentDefineWindows != null)
                    {
                        parentDefineWindows.IsPinned = false;
                    }
                    else if (activeWindowsOwner != null)
                    {
                        activeWindowsOwner.IsPinned = false;
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of the unchecked handler, setting IsPinned to true on the same target.
        /// </summary>
        private void chkPinIt_Checked(object sender, RoutedEventArgs e)
        {
            if (chkPinIt.IsChecked.HasValue)
            {
                if (chkPinIt.IsChecked.GetValueOrDefault() && chkPinIt.IsChecked.HasValue)
                {
                    if (parentDefineWindows != null)
                    {
                        parentDefineWindows.IsPinned = true;
                    }
                    else if (activeWindowsOwner != null)
                    {
                        activeWindowsOwner.IsPinned = true;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the ucDraggableForApps children on the owner's canvas that are not copy controls;
        /// for example 12 draggables of which 3 are copies give 9. The floating canvas replaces the
        /// designer one if both owners are set, and when only the active-windows list is set no
        /// canvas is found and the count is 0.
        /// </summary>
        public int GetDraggableControlsOnMainCanvas()
        {
            int totalDraggableItems = 0;
            Canvas canvasOfParentOrOwner = null;

            if (parentDefineWindows != null)
            {
                canvasOfParentOrOwner = parentDefineWindows.canvas1;
            }

            if (floatingWindowOwner != null)
            {
                canvasOfParentOrOwner = floatingWindowOwner.canvas1;
            }
        
            if (canvasOfParentOrOwner != null)
            {
                // Children of any other type are skipped by the type test.
                foreach (var item in canvasOfParentOrOwner.Children)
                {
                    if (item is ucDraggableForApps)
                    {
                        if (!((ucDraggableForApps)item).IsCopyControl)
                        {
                            totalDraggableItems++;
                        }
                    }
                }
            }

            return totalDraggableItems;
        }

        /// <summary>
        /// Adds a new point item, identified by a fresh GUID string, to whichever canvas the mode
        /// targets, after the item cap check.
        /// </summary>
        private void btnAddNewTextOrImage_Click(object sender, RoutedEventArgs e)
        {
            // With either context value empty, at most 10 non-copy draggables are allowed: with 10
            // already counted the warning is shown and nothing is added, with 9 the add goes
            // ahead. In active-windows mode the count is 0, so this check never blocks there.
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                // The designer call takes no canvas argument, while the floating calls pass the
                // window's own canvas1.
                parentDefineWindows.AddNewPointWithThisSpecification(string.Empty, Guid.NewGuid().ToString(), null, null, false);
            }


            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.AddNewPointWithThisSpecification(string.Empty, Guid.NewGuid().ToString(), null, null, floatingWindowOwner.canvas1, false);
            }

            else if (activeWindowsOwner != null)
            {
                // Looked up fresh on each click, so the item lands in whichever window is selected
                // in the list right now.
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.AddNewPointWithThisSpecification(string.Empty, Guid.NewGuid().ToString(), null, null, selectedFloatingWindowFromActiveWindows.canvas1, false);
                }
            }
        }
        #endregion

        #region Change Fill color
        /// <summary>
        /// Applies the fill picker's color. In the designer it becomes the default path fill, the
        /// lines are redrawn and the last clicked point's path takes the color too; a floating
        /// window recolors all its shapes; the active-windows panel copies the color to the
        /// selected window's fill picker, whose own handler then recolors that window.
        /// </summary>
        private void shapeFillColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
        {
            try
            {
                if (this.parentDefineWindows != null)
                {
                    this.parentDefineWindows.PathFill = new System.Windows.Media.SolidColorBrush(this.shapeFillColorPicker.SelectedColor);
                    this.parentDefineWindows.RedrawLines();

                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        this.parentDefineWindows.LastUcClicked.UcDraggablePath.Fill = new SolidColorBrush(this.shapeFillColorPicker.SelectedColor);
                    }
                }
                else if (this.floatingWindowOwner != null)
                {
                    this.floatingWindowOwner.ChangeColorOfAllShapesToThis(this.shapeFillColorPicker.SelectedColor);
                }
                else if (this.activeWindowsOwner != null)
                {
                    // Dropped without a warning while the initializing flag is set.
                    if (thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows)
                    {
                        return;
                    }

                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        // Setting the other panel's picker raises its SelectedColorChanged only if
                        // the color differs, and that panel, owned by the floating window, applies
                        // it.
                        selectedFloatingWindowFromActiveWindows.SideControlUC.shapeFillColorPicker.SelectedColor = this.shapeFillColorPicker.SelectedColor;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through AppError, with the exception message and stack
                // trace as details, and are not rethrown.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE_DETAILS,
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE_TEXT);
                error.HandleError();
            }

        }

        #endregion

        #region Change Background color
        /// <summary>
        /// Rebuilds the picked color channel by channel into a new brush, so the alpha the user
        /// chose carries into the canvas background; the brush goes to the designer or floating
        /// canvas, or its color is forwarded to the selected window's background picker.
        /// </summary>
        private void backgroundColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            try
            {
                System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(backgroundColorPicker.SelectedColor.A,
                    backgroundColorPicker.SelectedColor.R,
                    backgroundColorPicker.SelectedColor.G,
                    backgroundColorPicker.SelectedColor.B));

                // If it is from the parent form design 'PLUS/MINUS' the backgroundcolor.
                if (parentDefineWindows != null)
                {
                    parentDefineWindows.canvas1.Background = brush;
                }
                else if (floatingWindowOwner != null)
                {
                    floatingWindowOwner.canvas1.Background = brush;
                }
                else if (activeWindowsOwner != null)
                {
                    if (thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows)
                    {
                        return;
                    }

                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        // brush.Color equals the picker's color channel for channel, so the
                        // selected window's panel receives exactly what was picked here.
                        selectedFloatingWindowFromActiveWindows.SideControlUC.backgroundColorPicker.SelectedColor = brush.Color;
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM_DETAILS,
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM_TEXT);
                error.HandleError();
            }
        }

        /// <summary>
        /// Same flow as the background handler, but the brush becomes the foreground of the owner's
        /// text path, textOnAPath1, and in active-windows mode the color goes to the selected
        /// window's text path picker.
        /// </summary>
        private void textPathColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            try
            {
                System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(textPathColorPicker.SelectedColor.A,
                    textPathColorPicker.SelectedColor.R,
                    textPathColorPicker.SelectedColor.G,
                    textPathColorPicker.SelectedColor.B));

                if (parentDefineWindows != null)
                {
                    parentDefineWindows.textOnAPath1.Foreground = brush;
                }
                else if (floatingWindowOwner != null)
                {
                    floatingWindowOwner.textOnAPath1.Foreground = brush;
                }
                else if (activeWindowsOwner != null)
                {
                    if (thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows)
                    {
                        return;
                    }

                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.textPathColorPicker.SelectedColor = brush.Color;
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM_DETAILS,
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM_TEXT);
                error.HandleError();
            }
        }
        #endregion

        #region Getters And Setters
        /// <summary>
        /// Exposes the picker itself, so callers can read or set its color and so raise the
        /// background handler; the setter only swaps the field, and the new picker is neither
        /// placed on a canvas nor wired to the handler.
        /// </summary>
        public ColorPicker BackgroundColorPicker
        {
            get { return backgroundColorPicker; }
            set { backgroundColorPicker = value; }
        }
        #endregion

        #region Change background opacity
        /// <summary>
        /// Passes the slider value divided by 100 to SetOpacity, so 80 becomes 0.8, and shows the
        /// value rounded, 79.6 as 80. Unlike the color handlers there is no initializing guard, so
        /// in active-windows mode any change with no selected window shows the warning.
        /// </summary>
        private void sldrWindowOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    parentDefineWindows.SetOpacity(sldrWindowOpacity.Value / 100);
                    lblWindowOpacityValue.Content = Math.Round(sldrWindowOpacity.Value).ToString();
                }
                else if (floatingWindowOwner != null)
                {
                    floatingWindowOwner.SetOpacity(sldrWindowOpacity.Value / 100);
                    lblWindowOpacityValue.Content = Math.Round(sldrWindowOpacity.Value).ToString();
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        // The label is updated only after forwarding succeeds, so with no
                        // selection it keeps its old text.
                        selectedFloatingWindowFromActiveWindows.SideControlUC.sldrWindowOpacity.Value = sldrWindowOpacity.Value;
                        lblWindowOpacityValue.Content = Math.Round(sldrWindowOpacity.Value).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
        #endregion

        #region Window size and position
        /// <summary>
        /// Window width slider. A designer parent sets no width here; a floating window takes the
        /// rounded value, for example 1279.6 becomes 1280; the active-windows panel sets the
        /// selected window's Width directly rather than through that window's own panel, whose
        /// slider keeps its old value.
        /// </summary>
        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // The label is refreshed before the responsive check, so it stays correct even
                // when the rest is blocked; the null tests cover the event firing before the label
                // or slider exists.
                if (slider1 != null && lblWindowWidthValue != null)
                {
                    lblWindowWidthValue.Content = Math.Round(slider1.Value).ToString();
                }

                if (!selectionChangedEventResponsive)
                {
                    return;
                }

                if (parentDefineWindows == null)
                {
                    if (floatingWindowOwner != null)
                    {
                        floatingWindowOwner.Width = Math.Round(slider1.Value);
                    }
                    else if (activeWindowsOwner != null)
                    {
                        // Returns silently when the list's ParentForm is gone, before any
                        // selection lookup or warning.
                        if (activeWindowsOwner.ParentForm == null)
                        {
                            //parentForm no longer exists.
                            return;
                        }

                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            selectedFloatingWindowFromActiveWindows.Width = Math.Round(slider1.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }

        }

        /// <summary>
        /// Jumps the slider to its maximum, the primary screen width set in the constructor,
        /// letting slider1_ValueChanged resize the window; no event fires if it is already there.
        /// </summary>
        private void btnWindowWidthIncreaseMax_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                slider1.Value = slider1.Maximum;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Height counterpart: moves slider2 to the primary screen height so slider2_ValueChanged
        /// resizes the window.
        /// </summary>
        private void btnWindowHeightIncreaseMax_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                slider2.Value = slider2.Maximum;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Height counterpart of slider1_ValueChanged with the same label-first order, the same
        /// responsive gate and the same per-mode targets, writing Height instead of Width.
        /// </summary>
        private void slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (slider2 != null && lblWindowHeightValue != null)
                {
                    lblWindowHeightValue.Content = Math.Round(slider2.Value).ToString();
                }


                if (!selectionChangedEventResponsive)
                {
                    return;
                }

                if (parentDefineWindows == null)
                {
                    if (floatingWindowOwner != null)
                    {
                        floatingWindowOwner.Height = Math.Round(slider2.Value);
                    }
                    else if (activeWindowsOwner != null)
                    {
                        if (activeWindowsOwner.ParentForm == null)
                        {
                            //parentForm no longer exists.
                            return;
                        }

                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            selectedFloatingWindowFromActiveWindows.Height = Math.Round(slider2.Value);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }

        }

        /// <summary>
        /// Forces full-screen geometry: width and height to the primary screen size and top and
        /// left to 0, each followed by a manual handler call so the window is updated even when a
        /// slider already held that value. The four sliders are then locked in every mode, except
        /// that in active-windows mode locking and forwarding the check to the selected window's
        /// panel happen only when a window is selected.
        /// </summary>
        private void chkWindowCoversEntireScreen_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                slider1.Value = SystemParameters.PrimaryScreenWidth;
                slider1_ValueChanged(null, null);
                slider2.Value = SystemParameters.PrimaryScreenHeight;
                slider2_ValueChanged(null, null);
                // Top 0 is far below the Maximum minus 20 clamp, so the window is placed exactly
                // at the screen's top edge; the same holds for left.
                sliderWindowTop.Value = 0;
                sliderWindowTop_ValueChanged(null, null);
                sliderWindowLeft.Value = 0;
                sliderWindowLeft_ValueChanged(null, null);

                if (floatingWindowOwner != null)
                {
                    slider1.IsEnabled = false;
                    slider2.IsEnabled = false;
                    sliderWindowTop.IsEnabled = false;
                    sliderWindowLeft.IsEnabled = false;
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        slider1.IsEnabled = false;
                        slider2.IsEnabled = false;
                        sliderWindowTop.IsEnabled = false;
                        sliderWindowLeft.IsEnabled = false;
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowCoversEntireScreen.IsChecked = true;
                    }
                }
                else
                {
                    slider1.IsEnabled = false;
                    slider2.IsEnabled = false;
                    sliderWindowTop.IsEnabled = false;
                    sliderWindowLeft.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN,
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN_DETAILS,
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN_DETAILS +
                    AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.Source,
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN_TEXT);
                error.HandleError();
            }
        }

        /// <summary>
        /// Unlocks the four size and position sliders and the two maximize buttons; values are left
        /// as they were, so the window stays full-screen until a slider moves.
        /// </summary>
        private void chkWindowCoversEntireScreen_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    slider1.IsEnabled = true;
                    slider2.IsEnabled = true;
                    sliderWindowTop.IsEnabled = true;
                    sliderWindowLeft.IsEnabled = true;
                    btnWindowHeightIncreaseMax.IsEnabled = true;
                    btnWindowWidthIncreaseMax.IsEnabled = true;
                }
                else if (floatingWindowOwner!=null)
                {
                    slider1.IsEnabled = true;
                    slider2.IsEnabled = true;
                    sliderWindowTop.IsEnabled = true;
                    sliderWindowLeft.IsEnabled = true;
                    btnWindowHeightIncreaseMax.IsEnabled = true;
                    btnWindowWidthIncreaseMax.IsEnabled = true;
                }
                else if (activeWindowsOwner != null)
                {
                    // In active-windows mode the sliders are unlocked only when a window is
                    // selected, and the uncheck is forwarded to that window's panel so its sliders
                    // unlock too.
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        slider1.IsEnabled = true;
                        slider2.IsEnabled = true;
                        sliderWindowTop.IsEnabled = true;
                        sliderWindowLeft.IsEnabled = true;
                        btnWindowHeightIncreaseMax.IsEnabled = true;
                        btnWindowWidthIncreaseMax.IsEnabled = true;
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowCoversEntireScreen.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Sets the window's top edge, clamped to at most Maximum minus 20: with a 1080-high screen
        /// a value of 1075 puts the window at 1060, while 500 is used as is after rounding. The
        /// same clamp applies to the selected window in active-windows mode, and a designer parent
        /// gets no position at all.
        /// </summary>
        private void sliderWindowTop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (sliderWindowTop != null && lblWindowTopValue != null)
                {
                    lblWindowTopValue.Content = Math.Round(sliderWindowTop.Value).ToString();
                }

                if (!selectionChangedEventResponsive)
                {
                    return;
                }

                if (parentDefineWindows == null)
                {
                    if (floatingWindowOwner != null)
                    {
                        // The clamp compares the raw value, so 1060.4 on a 1080 screen passes and
                        // is rounded to 1060.
                        if (sliderWindowTop.Value > sliderWindowTop.Maximum - 20)
                        {
                            floatingWindowOwner.Top = Math.Round(sliderWindowTop.Maximum - 20);
                        }
                        else
                        {
                            floatingWindowOwner.Top = Math.Round(sliderWindowTop.Value);
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (sliderWindowTop.Value > sliderWindowTop.Maximum - 20)
                            {
                                selectedFloatingWindowFromActiveWindows.Top =Math.Round( sliderWindowTop.Maximum - 20);
                            }
                            else
                            {
                                selectedFloatingWindowFromActiveWindows.Top = Math.Round(sliderWindowTop.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Left-edge counterpart of the top handler, clamped at the screen-width maximum minus 20,
        /// so 1910 on a 1920-wide screen becomes 1900.
        /// </summary>
        private void sliderWindowLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (sliderWindowLeft != null && lblWindowLeftValue != null)
                {
                    lblWindowLeftValue.Content = Math.Round(sliderWindowLeft.Value).ToString();
                }

                if (!selectionChangedEventResponsive)
                {
                    return;
                }

                if (parentDefineWindows == null)
                {
                    if (floatingWindowOwner != null)
                    {
                        if (sliderWindowLeft.Value > sliderWindowLeft.Maximum - 20)
                        {
                            floatingWindowOwner.Left = Math.Round(sliderWindowLeft.Maximum - 20);
                        }
                        else
                        {
                            floatingWindowOwner.Left = Math.Round(sliderWindowLeft.Value);
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {

                            if (sliderWindowLeft.Value > sliderWindowLeft.Maximum - 20)
                            {
                                selectedFloatingWindowFromActiveWindows.Left = Math.Round(sliderWindowLeft.Maximum - 20);
                            }
                            else
                            {
                                selectedFloatingWindowFromActiveWindows.Left = Math.Round(sliderWindowLeft.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        private void lblWindowOpacityValue_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion

        #region Arcs
        /// <summary>
        /// Change the clockwise setting to 'arc' in this point. 
        /// Change the 'previous' and the 'next' point clockwise setting too.
        /// </summary>
        private void chkClockwise_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Designer only: floating and active-windows panels leave arc directions
                // unchanged.
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            // Only a point whose second stored value is the text ARC is changed; a
                            // null second value skips the point before the string test.
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // The seventh stored value holds the direction as text, CLOCKWISE
                                // here and COUNTERCLOCKWISE when unchecked.
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreSeventhValue = "CLOCKWISE";

                                // The third stored value is the group key: every draggable sharing
                                // that GUID gets the same direction before RedrawLines repaints,
                                // so the points of one group agree.
                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    oneDot.ObjectToStoreSeventhValue = "CLOCKWISE";
                                }

                                this.parentDefineWindows.RedrawLines();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Change the clockwise setting to 'arc' in this point. 
        /// Change the 'previous' and the 'next' point clockwise setting too.
        /// </summary>
        private void chkClockwise_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // Writes COUNTERCLOCKWISE to the clicked point and then to every
                                // draggable with the same third value, followed by a redraw.
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreSeventhValue = "COUNTERCLOCKWISE";

                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    oneDot.ObjectToStoreSeventhValue = "COUNTERCLOCKWISE";
                                }

                                this.parentDefineWindows.RedrawLines();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// X radius slider for the clicked ARC point in the designer. The value is stored in the
        /// fifth slot as an int, and Convert.ToInt32 rounds halves to even, so 12.5 is stored as 12
        /// and 13.5 as 14.
        /// </summary>
        private void sliderArcRadius_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // SAVE X (horizontal) radius
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreFifthValue = Convert.ToInt32(sliderArcRadius.Value);

                                // While responsive, the Y slider's current value goes into the
                                // sixth slot as well, so both radii are written together; when the
                                // flag is false only X is written and the stored Y stays
                                // untouched.
                                if (selectionChangedEventResponsive)
                                {
                                    this.parentDefineWindows.LastUcClicked.ObjectToStoreSixthValue = Convert.ToInt32(sliderArcRadiusY.Value);
                                }

                                // The same values go to every draggable sharing the clicked
                                // point's GUID, then the lines are redrawn once.
                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    // SAVE X (horizontal) radius
                                    oneDot.ObjectToStoreFifthValue = Convert.ToInt32(sliderArcRadius.Value);

                                    if (selectionChangedEventResponsive)
                                    {
                                        oneDot.ObjectToStoreSixthValue = Convert.ToInt32(sliderArcRadiusY.Value);
                                    }
                                }

                                this.parentDefineWindows.RedrawLines();
                            }
                        }
                    }
                }

                // The label shows both raw slider values joined by a comma, such as 20,35, in
                // every mode, even when no arc point was changed.
                if (lblArcRadiusValue != null)
                {
                    lblArcRadiusValue.Content = sliderArcRadius.Value + "," + sliderArcRadiusY.Value;
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Toggling this off makes the size, position and arc radius handlers do only the reduced
        /// work described on the field; callers are expected to turn it back on themselves.
        /// </summary>
        public bool SelectionChangedEventResponsive
        {
            get { return selectionChangedEventResponsive; }
            set { selectionChangedEventResponsive = value; }
        }

        /// <summary>
        /// Mirror of the X handler: the sixth slot always gets the Y radius, and the fifth slot is
        /// refreshed from the X slider only while the responsive flag is on.
        /// </summary>
        private void sliderArcRadiusY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // SAVE Y (vertical) RADIUS
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreSixthValue = Convert.ToInt32(sliderArcRadiusY.Value);

                                if (selectionChangedEventResponsive)
                                {
                                    this.parentDefineWindows.LastUcClicked.ObjectToStoreFifthValue = Convert.ToInt32(sliderArcRadius.Value);
                                }

                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    // SAVE Y (vertical) RADIUS
                                    oneDot.ObjectToStoreSixthValue = Convert.ToInt32(sliderArcRadiusY.Value);

                                    if (selectionChangedEventResponsive)
                                    {
                                        oneDot.ObjectToStoreFifthValue = Convert.ToInt32(sliderArcRadius.Value);
                                    }
                                }

                                // One redraw after all group points are updated, so the arc is
                                // repainted with both radii in place.
                                this.parentDefineWindows.RedrawLines();
                            }
                        }
                    }
                }

                if (lblArcRadiusValue != null)
                {
                    lblArcRadiusValue.Content = sliderArcRadius.Value + "," + sliderArcRadiusY.Value;
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        private void chkIsLargeArc_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // The eighth stored value carries the large-arc choice as the text
                                // ISLARGEARC, or NOTLARGEARC when unchecked, copied to every point
                                // in the group.
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreEighthValue = "ISLARGEARC";

                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    oneDot.ObjectToStoreEighthValue = "ISLARGEARC";
                                }

                                this.parentDefineWindows.RedrawLines();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        private void chkIsLargeArc_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // Resets the eighth slot to NOTLARGEARC on the clicked point and
                                // its group before redrawing.
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreEighthValue = "NOTLARGEARC";

                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    oneDot.ObjectToStoreEighthValue = "NOTLARGEARC";
                                }

                                this.parentDefineWindows.RedrawLines();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        private void sliderRotationAngle_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.parentDefineWindows.LastUcClicked != null)
                    {
                        if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue != null)
                        {
                            if (this.parentDefineWindows.LastUcClicked.ObjectToStoreSecondValue.ToString().Equals("ARC"))
                            {
                                // The rotation angle is stored in the ninth slot as an int with
                                // the same half-to-even rounding, then spread to the group and
                                // redrawn.
                                this.parentDefineWindows.LastUcClicked.ObjectToStoreNinethValue = Convert.ToInt32(sliderRotationAngle.Value);
                                List<ucDraggableForApps> collectionOfAllDots = this.parentDefineWindows.LookForAllUcDraggablesWithTheSameGUID(this.parentDefineWindows.LastUcClicked.ObjectToStoreThirdValue.ToString());

                                foreach (ucDraggableForApps oneDot in collectionOfAllDots)
                                {
                                    oneDot.ObjectToStoreNinethValue = Convert.ToInt32(sliderRotationAngle.Value);
                                }

                                this.parentDefineWindows.RedrawLines();

                            }
                        }
                    }
                }

                // SET THE LABEL AT LEAST.
                if (lblRotationAngleValue != null)
                {
                    // Shows the raw double, so a value like 37.25 appears in full.
                    this.lblRotationAngleValue.Content = this.sliderRotationAngle.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
        #endregion

        #region Borders
        /// <summary>
        /// Turning the border on enables the border settings canvas and applies the current width
        /// and padding slider values; corner radii are not reapplied here. In active-windows mode
        /// the check is forwarded, and the selected window's panel then applies its own slider
        /// values, not this panel's.
        /// </summary>
        private void chkWindowHasBorder_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.chkWindowHasBorder.IsChecked.HasValue)
                {
                    if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                    {
                        if (this.canvasBorderProperties != null)
                        {
                            canvasBorderProperties.IsEnabled = true;
                        }

                        if (parentDefineWindows != null)
                        {
                            ChangeBorderWidth();
                        }
                        else if (floatingWindowOwner != null)
                        {
                            ChangeBorderWidth();
                        }
                        else if (activeWindowsOwner != null)
                        {
                            selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                            if (selectedFloatingWindowFromActiveWindows == null)
                            {
                                ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                                return;
                            }

                            if (selectedFloatingWindowFromActiveWindows != null)
                            {
                                selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowHasBorder.IsChecked = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Turning the border off disables the settings canvas and zeroes the eight width and
        /// padding sliders; each change raises its slider handler, which applies nothing because
        /// the box is already unchecked. The border is then cleared with zero thickness and
        /// padding, and corner radius sliders keep their values.
        /// </summary>
        private void chkWindowHasBorder_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.chkWindowHasBorder.IsChecked.HasValue)
                {
                    if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == false && this.chkWindowHasBorder.IsChecked.HasValue)
                    {
                        if (this.canvasBorderProperties != null)
                        {
                            canvasBorderProperties.IsEnabled = false;
                        }

                        this.sliderBorderWidthLeft.Value = 0;
                        this.sliderBorderWidthTop.Value = 0;
                        this.sliderBorderWidthRight.Value = 0;
                        this.sliderBorderWidthBottom.Value = 0;
                        this.sliderBorderPaddingLeft.Value = 0;
                        this.sliderBorderPaddingTop.Value = 0;
                        this.sliderBorderPaddingRight.Value = 0;
                        this.sliderBorderPaddingBottom.Value = 0;

                        if (parentDefineWindows != null)
                        {
                            // Called directly because the zeroed slider handlers skip the update
                            // while the box is unchecked.
                            ChangeBorderWidth(0, 0, 0, 0);
                        }
                        else if (floatingWindowOwner != null)
                        {
                            ChangeBorderWidth(0, 0, 0, 0);
                        }


                        // Only a floating window is asked to rerun its size-changed logic after
                        // its border is cleared.
                        if (floatingWindowOwner != null)
                        {
                            floatingWindowOwner.Call_Window_SizeChanged(null, null);
                        }
                        else if (activeWindowsOwner != null)
                        {
                            selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                            if (selectedFloatingWindowFromActiveWindows == null)
                            {
                                ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                                return;
                            }

                            if (selectedFloatingWindowFromActiveWindows != null)
                            {
                                selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowHasBorder.IsChecked = false;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
        #endregion

        #region Getters And Setters
        #region colors
        /// <summary>
        /// Expose the pickers so other code can read or set the border and fill colors; as with
        /// BackgroundColorPicker, the setters swap only the field.
        /// </summary>
        public ColorPicker BorderColorPicker
        {
            get { return borderColorPicker; }
            set { borderColorPicker = value; }
        }

        public ColorPicker ShapeFillColorPicker
        {
            get { return shapeFillColorPicker; }
            set { shapeFillColorPicker = value; }
        }
        #endregion


        #endregion

        #region Border Methods
        /// <summary>
        /// Paints the owner's windowBorder brush with the picked color, or forwards it to the
        /// selected window's border picker in active-windows mode; the initializing guard there
        /// also makes the manual call in the constructor return early.
        /// </summary>
        private void borderColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    this.parentDefineWindows.windowBorder.BorderBrush = new SolidColorBrush(this.borderColorPicker.SelectedColor);
                }
                else if (floatingWindowOwner != null)
                {
                    this.floatingWindowOwner.windowBorder.BorderBrush = new SolidColorBrush(this.borderColorPicker.SelectedColor);
                }
                else if (activeWindowsOwner != null)
                {
                    if (thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows)
                    {
                        return;
                    }

                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.borderColorPicker.SelectedColor = this.borderColorPicker.SelectedColor;
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE_DETAILS,
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE_TEXT);
                error.HandleError();
            }
        }

        /// <summary>
        /// Left border width. Each border width and padding handler follows one pattern: refresh
        /// its rounded label, then, only while the border box is checked, reapply the whole border
        /// from all sliders, with a floating window also rerunning Call_Window_SizeChanged; the
        /// active-windows panel instead copies the value to the same slider on the selected
        /// window's panel.
        /// </summary>
        private void sliderBorderWidthLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Both the slider and its label must exist, otherwise even the label update is
                // skipped.
                if (this.sliderBorderWidthLeft != null && this.lblBorderWidthLeftValue != null)
                {
                    this.lblBorderWidthLeftValue.Content = Math.Round(this.sliderBorderWidthLeft.Value).ToString();


                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                // ChangeBorderWidth reads all eight sliders, so moving the left
                                // width from 3 to 5 also reasserts the current top, right, bottom
                                // and padding values.
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                // The floating window reruns its size-changed logic after the
                                // border thickness changes.
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if(activeWindowsOwner != null)
                    {
                        // The selection is looked up, and a missing one warned about, before the
                        // border box is tested, so the warning shows even with the border off.
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }
                          
                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderWidthLeft.Value = sliderBorderWidthLeft.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Sets the border thickness and the padding of the window border to the given values.
        /// </summary>
        public void ChangeBorderWidth(double left, double top, double right, double bottom)
        {
            try
            {
                // The same four values serve as border thickness and padding, so
                // ChangeBorderWidth(2, 2, 2, 2) gives a 2-unit border with 2 units of padding
                // inside it; the slider handlers use the parameterless overload instead.
                Thickness thickness = new Thickness(left, top, right, bottom);
                Thickness padding = new Thickness(left, top, right, bottom);

                if (parentDefineWindows != null)
                {
                    this.parentDefineWindows.windowBorder.BorderThickness = thickness;
                    this.parentDefineWindows.windowBorder.Padding = padding;
                }
                else if (floatingWindowOwner != null)
                {
                    this.floatingWindowOwner.windowBorder.BorderThickness = thickness;
                    this.floatingWindowOwner.windowBorder.Padding = padding;
                }
                else if(activeWindowsOwner != null)
                {
                    // In active-windows mode the selected window's border is changed directly,
                    // bypassing that window's panel, whose sliders keep their old values.
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }
                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.windowBorder.BorderThickness = thickness;
                        selectedFloatingWindowFromActiveWindows.windowBorder.Padding = padding;     
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Builds thickness from the four width sliders and padding from the four padding sliders,
        /// each rounded, so a slider at 2.6 gives 3; both are passed in the left, top, right,
        /// bottom order Thickness expects.
        /// </summary>
        public void ChangeBorderWidth()
        {
            try
            {
                Thickness thickness = new Thickness(Math.Round(sliderBorderWidthLeft.Value), Math.Round(sliderBorderWidthTop.Value), Math.Round(sliderBorderWidthRight.Value), Math.Round(sliderBorderWidthBottom.Value));
                Thickness padding = new Thickness(Math.Round(sliderBorderPaddingLeft.Value), Math.Round(sliderBorderPaddingTop.Value), Math.Round(sliderBorderPaddingRight.Value), Math.Round(sliderBorderPaddingBottom.Value));
                if (parentDefineWindows != null)
                {
                    this.parentDefineWindows.windowBorder.BorderThickness = thickness;
                    this.parentDefineWindows.windowBorder.Padding = padding;
                }
                else if (floatingWindowOwner != null)
                {
                    this.floatingWindowOwner.windowBorder.BorderThickness = thickness;
                    this.floatingWindowOwner.windowBorder.Padding = padding;
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }
                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        // As in the other overload, the selected window's border is set without
                        // touching its panel's sliders.
                        selectedFloatingWindowFromActiveWindows.windowBorder.BorderThickness = thickness;
                        selectedFloatingWindowFromActiveWindows.windowBorder.Padding = padding;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Rounds the four corner sliders and passes them in CornerRadius order top-left,
        /// top-right, bottom-right, bottom-left, which differs from the order they are read;
        /// sliders at 10, 0, 5 and 20 for top-left, bottom-left, top-right and bottom-right give
        /// CornerRadius(10, 5, 20, 0).
        /// </summary>
        public void ChangeBorderRadius()
        {
            try
            {
                double topLeft = Math.Round(sliderBorderCornerRadiusTopLeft.Value);
                double bottomLeft = Math.Round(sliderBorderCornerRadiusBottomLeft.Value);

                double topRight = Math.Round(sliderBorderCornerRadiusTopRight.Value);
                double bottomRight = Math.Round(sliderBorderCornerRadiusBottomRight.Value);

                if (parentDefineWindows != null)
                {
                    parentDefineWindows.windowBorder.CornerRadius = new CornerRadius(topLeft, topRight, bottomRight, bottomLeft);
                }
                else if (floatingWindowOwner != null)
                {
                    floatingWindowOwner.windowBorder.CornerRadius = new CornerRadius(topLeft, topRight, bottomRight, bottomLeft);
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }
                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.windowBorder.CornerRadius = new CornerRadius(topLeft, topRight, bottomRight, bottomLeft);
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Right border width; same pattern as the left-width handler, forwarding the value to
        /// sliderBorderWidthRight on the selected window's panel.
        /// </summary>
        private void sliderBorderWidthRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderWidthRight != null && this.lblBorderWidthRightValue != null)
                {
                    this.lblBorderWidthRightValue.Content = Math.Round(this.sliderBorderWidthRight.Value).ToString();


                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                // Rebuilding from all sliders means a right width of 4 is applied
                                // together with whatever the other seven sliders hold.
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderWidthRight.Value = sliderBorderWidthRight.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Top border width; same pattern, forwarding to sliderBorderWidthTop on the selected
        /// window's panel.
        /// </summary>
        private void sliderBorderWidthTop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderWidthTop != null && this.lblBorderWidthTopValue != null)
                {
                    this.lblBorderWidthTopValue.Content = Math.Round(this.sliderBorderWidthTop.Value).ToString();


                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderWidthTop.Value = sliderBorderWidthTop.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Bottom border width; same pattern, forwarding to sliderBorderWidthBottom on the selected
        /// window's panel.
        /// </summary>
        private void sliderBorderWidthBottom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderWidthBottom != null && this.lblBorderWidthBottomValue != null)
                {
                    this.lblBorderWidthBottomValue.Content = Math.Round(this.sliderBorderWidthBottom.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderWidthBottom.Value = sliderBorderWidthBottom.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Left padding inside the border; same pattern as the width handlers, since
        /// ChangeBorderWidth sets thickness and padding together.
        /// </summary>
        private void sliderBorderPaddingLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderPaddingLeft != null && this.lblBorderPaddingLeftValue != null)
                {
                    this.lblBorderPaddingLeftValue.Content = Math.Round(this.sliderBorderPaddingLeft.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                // Padding takes effect only while the border is on; with the
                                // border off the label changes but the window keeps zero padding.
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderPaddingLeft.Value = sliderBorderPaddingLeft.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Right padding; same pattern, forwarding to sliderBorderPaddingRight on the selected
        /// window's panel.
        /// </summary>
        private void sliderBorderPaddingRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderPaddingRight != null && this.lblBorderPaddingRightValue != null)
                {
                    this.lblBorderPaddingRightValue.Content = Math.Round(this.sliderBorderPaddingRight.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderPaddingRight.Value = sliderBorderPaddingRight.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Top padding; same pattern, forwarding to sliderBorderPaddingTop on the selected window's
        /// panel.
        /// </summary>
        private void sliderBorderPaddingTop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderPaddingTop != null && this.lblBorderPaddingTopValue != null)
                {
                    this.lblBorderPaddingTopValue.Content = Math.Round(this.sliderBorderPaddingTop.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderPaddingTop.Value = sliderBorderPaddingTop.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Bottom padding; same pattern, forwarding to sliderBorderPaddingBottom on the selected
        /// window's panel.
        /// </summary>
        private void sliderBorderPaddingBottom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderPaddingBottom != null && this.lblBorderPaddingBottomValue != null)
                {
                    this.lblBorderPaddingBottomValue.Content = Math.Round(this.sliderBorderPaddingBottom.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderWidth();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                ChangeBorderWidth();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderPaddingBottom.Value = sliderBorderPaddingBottom.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        #region Border Radius
        /// <summary>
        /// Sets the owner's windowBorder background from the picker, keeping its alpha, so the
        /// constructor's zero-alpha default leaves the area inside the border transparent; in
        /// active-windows mode the color is forwarded, under the initializing guard, to the
        /// selected window's border background picker.
        /// </summary>
        private void borderBackgroundColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    this.parentDefineWindows.windowBorder.Background = new SolidColorBrush(this.borderBackgroundColorPicker.SelectedColor);
                }
                else if (floatingWindowOwner != null)
                {
                    this.floatingWindowOwner.windowBorder.Background = new SolidColorBrush(this.borderBackgroundColorPicker.SelectedColor);
                }
                else if (activeWindowsOwner != null)
                {
                    if (thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows)
                    {
                        return;
                    }

                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.borderBackgroundColorPicker.SelectedColor = this.borderBackgroundColorPicker.SelectedColor;
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BORDER_BACKGROUND_COLOR_FOR_SHAPE,
                            AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BORDER_BACKGROUND_COLOR_FOR_SHAPE_DETAILS,
                            ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                            AppDefs.ERROR_GUI_COULD_NOT_CHANGE_BORDER_BACKGROUND_COLOR_FOR_SHAPE_TEXT);
                error.HandleError();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Designer only: writes one text line per non-copy draggable whose second stored value is
        /// non-empty, in canvas child order, and replaces the clipboard text with the result. Each
        /// line has the form value,second value,X = left,Y = top,GUID = third value; coordinates
        /// print with the current culture's number format and read NaN for a point with no Left or
        /// Top set.
        /// </summary>
        private void btnCopyPointPositionsToClipboard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    System.Windows.Controls.Canvas canvasOfParentOrOwner = parentDefineWindows.Canvas1;
                    ucDraggableForApps uc;

                    StringBuilder sb = new StringBuilder();

                    foreach (var item in canvasOfParentOrOwner.Children)
                    {
                        if (item is ucDraggableForApps)
                        {
                            uc = (ucDraggableForApps)item;

                            // The second stored value also names the kind of point, such as ARC,
                            // so points without one are left out of the list.
                            if (!uc.IsCopyControl
                                && !uc.ObjectToStoreSecondValue.Equals(string.Empty))
                            {
                                sb.Append(uc.ObjectToStoreValue + ",");
                                sb.Append(uc.ObjectToStoreSecondValue + ",");
                                sb.Append("X = " + Canvas.GetLeft(uc) + ",");
                                sb.Append("Y = " + Canvas.GetTop(uc) + ",");
                                sb.Append("GUID = " + uc.ObjectToStoreThirdValue);
                                sb.Append(AppDefs.NEWLINE);
                            }
                        }
                    }

                    Clipboard.SetText(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD,
                            AppDefs.ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD_DETAILS,
                            AppDefs.ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD_DETAILS + AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                            AppDefs.ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD_TEXT);
                error.HandleError();
            }
        }

        
        /// <summary>
        /// Meant to be set true only around a programmatic check of the click-through box and then
        /// back to false; while it stays true, checking the box on this floating panel does
        /// nothing.
        /// </summary>
        public bool PreventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner
        {
            get { return preventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner; }
            set { preventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner = value; }
        }

        /// <summary>
        /// Makes a window click-through; a designer parent has no branch here. The opacity question
        /// is asked only when the background alpha is above 250 and the opacity slider above 95, so
        /// alpha 255 with opacity 100 asks, while alpha 200 or opacity 90 does not.
        /// </summary>
        private void chkWindowIsClickThroughable_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (preventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner)
                    {
                        return;
                    }

                    // Only if it is definetely 'opaque' or almost 'opaque' put this warning!
                    if (backgroundColorPicker.SelectedColor.A > 250 && sldrWindowOpacity.Value > 95)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH,
                            AppPrimaryDefs.ERROR_TYPE_QUESTION,
                            AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS,
                            AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS,
                            AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_TEXT);
                        error.HandleError();

                        // IsOkOrCancel false means the user did not confirm; the box is reset,
                        // which also runs the unchecked handler, and the window stays clickable.
                        if (!error.IsOkOrCancel)
                        {
                            chkWindowIsClickThroughable.IsChecked = false;
                            return;
                        }
                    }

                    floatingWindowOwner.Call_makeWindowClickThroughable_Click(null, null);
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        // Only if it is definetely 'opaque' or almost 'opaque' put this warning!
                        if (selectedFloatingWindowFromActiveWindows.SideControlUC.backgroundColorPicker.SelectedColor.A > 250 &&
                            selectedFloatingWindowFromActiveWindows.SideControlUC.sldrWindowOpacity.Value > 95)
                        {
                            error = new AppError(AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH,
                                AppPrimaryDefs.ERROR_TYPE_QUESTION,
                                AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS,
                                AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS,
                                AppDefs.ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_TEXT);
                            error.HandleError();

                            if (!error.IsOkOrCancel)
                            {
                                chkWindowIsClickThroughable.IsChecked = false;
                                return;
                            }
                        }


                        // The window is made click-through here, then its panel's box is checked
                        // with the guard raised so that panel's handler returns at once instead of
                        // repeating the call; the guard is lowered right after.
                        selectedFloatingWindowFromActiveWindows.Call_makeWindowClickThroughable_Click(null, null);
                        selectedFloatingWindowFromActiveWindows.SideControlUC.preventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner = true;
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowIsClickThroughable.IsChecked = true;
                        selectedFloatingWindowFromActiveWindows.SideControlUC.preventFunctionalityOfMakingItClickthroughableInFloatingWindowOwner = false;
                    }

                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS +
                               AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_TEXT);
                error.HandleError();
            }
        }

        /// <summary>
        /// Top-left corner radius. Corner sliders follow the border slider pattern but call
        /// ChangeBorderRadius, and they act only while the border box is checked; checking that box
        /// later reapplies widths and padding but not radii.
        /// </summary>
        private void sliderBorderCornerRadiusTopLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderCornerRadiusTopLeft != null && this.lblBorderCornerRadiusTopLeftValue != null)
                {
                    this.lblBorderCornerRadiusTopLeftValue.Content = Math.Round(this.sliderBorderCornerRadiusTopLeft.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                // ChangeBorderRadius reads all four corner sliders, so one moved
                                // corner also reasserts the other three.
                                this.ChangeBorderRadius();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderCornerRadiusTopLeft.Value = sliderBorderCornerRadiusTopLeft.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Top-right corner radius; same pattern, forwarding to sliderBorderCornerRadiusTopRight on
        /// the selected window's panel.
        /// </summary>
        private void sliderBorderCornerRadiusTopRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderCornerRadiusTopRight != null && this.lblBorderCornerRadiusTopRightValue != null)
                {
                    this.lblBorderCornerRadiusTopRightValue.Content = Math.Round(this.sliderBorderCornerRadiusTopRight.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderCornerRadiusTopRight.Value = sliderBorderCornerRadiusTopRight.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Bottom-left corner radius; same pattern, forwarding to
        /// sliderBorderCornerRadiusBottomLeft on the selected window's panel.
        /// </summary>
        private void sliderBorderCornerRadiusBottomLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderCornerRadiusBottomLeft != null && this.lblBorderCornerRadiusBottomLeftValue != null)
                {
                    this.lblBorderCornerRadiusBottomLeftValue.Content = Math.Round(this.sliderBorderCornerRadiusBottomLeft.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderCornerRadiusBottomLeft.Value = sliderBorderCornerRadiusBottomLeft.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Bottom-right corner radius; same pattern, forwarding to
        /// sliderBorderCornerRadiusBottomRight on the selected window's panel.
        /// </summary>
        private void sliderBorderCornerRadiusBottomRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderBorderCornerRadiusBottomRight != null && this.lblBorderCornerRadiusBottomRightValue != null)
                {
                    this.lblBorderCornerRadiusBottomRightValue.Content = Math.Round(this.sliderBorderCornerRadiusBottomRight.Value).ToString();

                    if (parentDefineWindows != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                            }
                        }
                    }
                    else if (floatingWindowOwner != null)
                    {
                        if (this.chkWindowHasBorder.IsChecked.HasValue)
                        {
                            if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                this.ChangeBorderRadius();
                                floatingWindowOwner.Call_Window_SizeChanged(null, null);
                            }
                        }
                    }
                    else if (activeWindowsOwner != null)
                    {
                        selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                        if (selectedFloatingWindowFromActiveWindows == null)
                        {
                            ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                            return;
                        }

                        if (selectedFloatingWindowFromActiveWindows != null)
                        {
                            if (this.chkWindowHasBorder.IsChecked.HasValue)
                            {
                                if (this.chkWindowHasBorder.IsChecked.GetValueOrDefault() == true && this.chkWindowHasBorder.IsChecked.HasValue)
                                {
                                    selectedFloatingWindowFromActiveWindows.SideControlUC.sliderBorderCornerRadiusBottomRight.Value = sliderBorderCornerRadiusBottomRight.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Designer only: the tab control is kept 30 units shorter than this panel and the scroll
        /// viewer 205 shorter, so a panel Height of 800 gives 770 and 595, while the border canvas
        /// is made as tall as the screen. These use the panel's Height property.
        /// </summary>
        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            try
            {
                if (this.parentDefineWindows != null && this.floatingWindowOwner == null && this.tabControl1 != null)
                {
                    this.tabControl1.Height = this.Height - 30; 
                    
                    this.canvasBorderProperties.Height = heightOfScreen;
                    this.scrollViewer1.Height = this.Height - 205;
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Sets Topmost on a floating window, or forwards the check to the selected window's panel;
        /// the designer has no topmost target, so checking there does nothing.
        /// </summary>
        private void chkWindowIsTopMost_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowIsTopMost.IsChecked.HasValue)
                    {
                        if (chkWindowIsTopMost.IsChecked.GetValueOrDefault() == true && chkWindowIsTopMost.IsChecked.HasValue)
                        {
                            floatingWindowOwner.Topmost = true;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowIsTopMost.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Clears Topmost on a floating window, or forwards the uncheck to the selected window's
        /// panel.
        /// </summary>
        private void chkWindowIsTopMost_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowIsTopMost.IsChecked.HasValue)
                    {
                        if (chkWindowIsTopMost.IsChecked.GetValueOrDefault() == false && chkWindowIsTopMost.IsChecked.HasValue)
                        {
                            floatingWindowOwner.Topmost = false;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowIsTopMost.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Public entry that cycles ownership and taskbar visibility on this panel's floating
        /// window: owner set to the given form and a redraw requested, owner cleared and the window
        /// hidden from the taskbar, then the same again ending shown in the taskbar with no owner.
        /// floatingWindowOwner must be set, and any exception is reported through AppError.
        /// </summary>
        public void Call_chkWindowShowsUpInTaskbar_Checked(MainWindow paramParentForm)
        {
            try
            {
                floatingWindowOwner.Owner = paramParentForm;
                floatingWindowOwner.InvalidateVisual();
                floatingWindowOwner.Owner = null;
                floatingWindowOwner.ShowInTaskbar = false;
                floatingWindowOwner.Owner = paramParentForm;
                floatingWindowOwner.InvalidateVisual();
                floatingWindowOwner.Owner = null;
                floatingWindowOwner.ShowInTaskbar = true;
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR_DETAILS,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR_DETAILS +
                               AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR_TEXT);
                error.HandleError();
            }
        }
        /// <summary>
        /// Briefly makes ParentForm the owner and requests a redraw, then clears the owner before
        /// showing the window in the taskbar, so the window ends unowned; the active-windows panel
        /// forwards the check instead.
        /// </summary>
        private void chkWindowShowsUpInTaskbar_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowShowsUpInTaskbar.IsChecked.HasValue)
                    {
                        if (chkWindowShowsUpInTaskbar.IsChecked.GetValueOrDefault() == true && chkWindowShowsUpInTaskbar.IsChecked.HasValue)
                        {
                            floatingWindowOwner.Owner = floatingWindowOwner.ParentForm;
                            floatingWindowOwner.InvalidateVisual();
                            floatingWindowOwner.Owner = null;
                            floatingWindowOwner.ShowInTaskbar = true;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowShowsUpInTaskbar.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS +
                               AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_TEXT);
                error.HandleError();
            }

        }

        /// <summary>
        /// Same owner cycle as the checked handler but ending with the window hidden from the
        /// taskbar; the active-windows panel forwards the uncheck.
        /// </summary>
        private void chkWindowShowsUpInTaskbar_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowShowsUpInTaskbar.IsChecked.HasValue)
                    {
                        if (chkWindowShowsUpInTaskbar.IsChecked.GetValueOrDefault() == false && chkWindowShowsUpInTaskbar.IsChecked.HasValue)
                        {
                            floatingWindowOwner.Owner = floatingWindowOwner.ParentForm;
                            floatingWindowOwner.InvalidateVisual();
                            floatingWindowOwner.Owner = null;
                            floatingWindowOwner.ShowInTaskbar = false;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowShowsUpInTaskbar.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS +
                               AppDefs.NEWLINE + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                               AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_TEXT);
                error.HandleError();
            }
        }

        /// <summary>
        /// Turns AllowDraggingWindow on for a floating window, the behavior the constructor's
        /// tooltip describes; the active-windows panel forwards the check, and a designer parent
        /// has no branch.
        /// </summary>
        private void chkWindowCanBeDragged_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowCanBeDragged != null)
                    {
                        if (chkWindowCanBeDragged.IsChecked.GetValueOrDefault() == true && chkWindowCanBeDragged.IsChecked.HasValue)
                        {
                            floatingWindowOwner.AllowDraggingWindow = true;
                        }
                    }
                }
                else if(activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowCanBeDragged.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Turns AllowDraggingWindow off for a floating window, or forwards the uncheck to the
        /// selected window's panel.
        /// </summary>
        private void chkWindowCanBeDragged_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowCanBeDragged != null)
                    {
                        if (chkWindowCanBeDragged.IsChecked.GetValueOrDefault() == false && chkWindowCanBeDragged.IsChecked.HasValue)
                        {
                            floatingWindowOwner.AllowDraggingWindow = false;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowCanBeDragged.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Turns AllowRotatingWindow on for a floating window, enabling the key-and-click rotation
        /// the constructor's tooltip describes; the active-windows panel forwards the check.
        /// </summary>
        private void chkWindowCanBeRotated_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowCanBeRotated != null)
                    {
                        if (chkWindowCanBeRotated.IsChecked.GetValueOrDefault() == true && chkWindowCanBeRotated.IsChecked.HasValue)
                        {
                            floatingWindowOwner.AllowRotatingWindow = true;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowCanBeRotated.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Turns AllowRotatingWindow off for a floating window, or forwards the uncheck to the
        /// selected window's panel.
        /// </summary>
        private void chkWindowCanBeRotated_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    if (chkWindowCanBeRotated != null)
                    {
                        if (chkWindowCanBeRotated.IsChecked.GetValueOrDefault() == false && chkWindowCanBeRotated.IsChecked.HasValue)
                        {
                            floatingWindowOwner.AllowRotatingWindow = false;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowCanBeRotated.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Changing the owner after construction switches which branch the handlers take, but none
        /// of the constructor's floating-mode setup is redone.
        /// </summary>
        public FloatingWindow FloatingWindowOwner
        {
            get { return floatingWindowOwner; }
            set { floatingWindowOwner = value; }
        }

        /// <summary>
        /// Builds a warning-type AppError and hands it to HandleError; every forwarding handler
        /// calls this when the list has no selected window and then returns without changing
        /// anything.
        /// </summary>
        public void ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows()
        {
            error = new AppError(AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST,
                AppPrimaryDefs.ERROR_TYPE_WARNING,
                AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT);
            error.HandleError();
        }


        /// <summary>
        /// Restores normal clicking on a floating window, passing the original sender and args
        /// through; the active-windows panel unchecks the selected window's box, whose own handler
        /// then restores that window.
        /// </summary>
        private void chkWindowIsClickThroughable_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (floatingWindowOwner != null)
                {
                    floatingWindowOwner.Call_makeWindowClickableAgain_Click(sender, e);
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.chkWindowIsClickThroughable.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// The only way the initializing flag is cleared; until a caller sets it false,
        /// active-windows color and font changes are not forwarded.
        /// </summary>
        public bool ThisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows
        {
            get { return thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows; }
            set { thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows = value; }
        }

        #region text curviness
        /// <summary>
        /// Sets the text path's font size from the unrounded slider value while the label shows it
        /// rounded, so 14.6 renders at 14.6 and reads 15; no initializing guard applies in
        /// active-windows mode.
        /// </summary>
        private void sldTextSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    parentDefineWindows.textOnAPath1.FontSize = sldTextSize.Value;
                    lblTextSizeValue.Content = Math.Round(sldTextSize.Value).ToString();
                }
                else if (floatingWindowOwner != null)
                {
                    floatingWindowOwner.textOnAPath1.FontSize = sldTextSize.Value;
                    lblTextSizeValue.Content = Math.Round(sldTextSize.Value).ToString();
                }
                else if (activeWindowsOwner != null)
                {
                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        selectedFloatingWindowFromActiveWindows.SideControlUC.sldTextSize.Value = sldTextSize.Value;
                        lblTextSizeValue.Content = Math.Round(sldTextSize.Value).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
        #endregion

        #region Font
        /// <summary>
        /// Applies the chosen FontFamily to the text path; a null or non-FontFamily selection is
        /// ignored. In active-windows mode the initializing guard applies and the choice is
        /// forwarded to the selected window's combo box.
        /// </summary>
        private void cmbFontFamily_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (parentDefineWindows != null)
                {
                    if (this.cmbFontFamily.SelectedValue != null)
                    {
                        if (this.cmbFontFamily.SelectedValue is FontFamily)
                        {
                            this.parentDefineWindows.textOnAPath1.FontFamily = (FontFamily)this.cmbFontFamily.SelectedValue;
                        }
                    }
                }
                else if (floatingWindowOwner != null)
                {
                    if (this.cmbFontFamily.SelectedValue != null)
                    {
                        if (this.cmbFontFamily.SelectedValue is FontFamily)
                        {
                            this.floatingWindowOwner.textOnAPath1.FontFamily = (FontFamily)this.cmbFontFamily.SelectedValue;
                        }
                    }
                }
                else if (activeWindowsOwner != null)
                {
                    if (thisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows)
                    {
                        return;
                    }

                    selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                    if (selectedFloatingWindowFromActiveWindows == null)
                    {
                        ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                        return;
                    }

                    if (selectedFloatingWindowFromActiveWindows != null)
                    {
                        if (this.cmbFontFamily.SelectedValue != null)
                        {
                            if (this.cmbFontFamily.SelectedValue is FontFamily)
                            {
                                selectedFloatingWindowFromActiveWindows.SideControlUC.cmbFontFamily.SelectedValue = this.cmbFontFamily.SelectedValue;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }
        #endregion

        #region Bounding Shapes

        /// <summary>
        /// Starts adding a hand-placed point after the same 10-item cap check as the text and image
        /// button; the designer and floating windows each have their own entry method, and the
        /// active-windows panel calls the selected window's.
        /// </summary>
        private void btnAddNewPoint_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                parentDefineWindows.Call_btnAddNewPoint_Click();
            }
            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.Call_addPointHand_Click(null, null);
            }
            else if (activeWindowsOwner != null)
            {
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.Call_addPointHand_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Starts adding an arc point, after the item cap check, through the designer's or the
        /// target floating window's arc entry method.
        /// </summary>
        private void btnAddArc_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                parentDefineWindows.Call_btnAddNewArc_Click();
            }
            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.Call_addPointArc_Click(null, null);
            }
            else if (activeWindowsOwner != null)
            {
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.Call_addPointArc_Click(null, null);
                }
            }

        }

        /// <summary>
        /// Starts adding a Bezier segment, after the item cap check, through the designer's
        /// Call_btnBezzier or the target window's Call_addBezier_Click.
        /// </summary>
        private void btnAddBezier_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                parentDefineWindows.Call_btnBezzier();
            }
            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.Call_addBezier_Click(null, null);
            }
            else if (activeWindowsOwner != null)
            {
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.Call_addBezier_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Starts adding an ellipse, after the item cap check, on the designer or on the floating
        /// window the mode points to.
        /// </summary>
        private void btnAddEllipse_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                parentDefineWindows.Call_btnAddEllipse_Click();
            }
            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.Call_addEllipse_Click(null, null);
            }
            else if (activeWindowsOwner != null)
            {
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.Call_addEllipse_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Starts adding a circle, after the item cap check, on the designer or on the floating
        /// window the mode points to.
        /// </summary>
        private void btnAddCircle_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                parentDefineWindows.Call_btnAddCircle_Click();
            }
            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.Call_addCircle_Click(null, null);
            }
            else if (activeWindowsOwner != null)
            {
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.Call_addCircle_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Starts adding a rectangle, after the item cap check, on the designer or on the floating
        /// window the mode points to; with no selection in the list the warning is shown and
        /// nothing is added.
        /// </summary>
        private void btnAddRectangle_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
            {
                if (GetDraggableControlsOnMainCanvas() >= 10)
                {
                    error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                    AppPrimaryDefs.ERROR_TYPE_WARNING,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                    AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                    error.HandleError();
                    return;
                }
            }

            if (parentDefineWindows != null)
            {
                parentDefineWindows.Call_btnAddRectangle_Click();
            }
            else if (floatingWindowOwner != null)
            {
                floatingWindowOwner.Call_addRectangle_Click(null, null);
            }
            else if (activeWindowsOwner != null)
            {
                selectedFloatingWindowFromActiveWindows = activeWindowsOwner.GetSelectedFloatingWindow();

                if (selectedFloatingWindowFromActiveWindows == null)
                {
                    ShowWarningToSelectAWindowFirstFromTheListOfActiveWindows();
                    return;
                }

                if (selectedFloatingWindowFromActiveWindows != null)
                {
                    selectedFloatingWindowFromActiveWindows.Call_addRectangle_Click(null, null);
                }
            }
        }
        #endregion
    }

}
