/*
 * Lists FloatingWindow objects in a ListView and lets the user hide, show, close, reposition,
 * reset the angle of, make clickable or make the background visible on the rows they select; each
 * button handler gets the selection from GetAllSelectedWindows, shows an info message when it is
 * empty, and otherwise calls a method on each window. Rows are ActiveWindowStructItem values whose
 * ActualWindow holds the window, so they are added by AddThisWindowToTheListOfActiveWindows and
 * found again by reference in RemoveThisFormFromActiveWindows. The constructor also puts a
 * SideControlUC on canvas1 far to the left, and OpenSideControl, RemoveSideControl and
 * UserControl_SizeChanged move it along the right edge, with openingSideControl deciding whether a
 * resize keeps it there. The register button and its label are hidden when both registration
 * strings in the shared context are non-empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using AppObjectsAndFunctions;

namespace OverlayingAndClickThroughWindows.UserControls
{
    /// <summary>
    /// Interaction logic for ucActiveWindows.xaml
    /// </summary>
    public partial class ucActiveWindows : UserControl
    {
        /// <summary>
        /// Set only through ParentForm; btnRegister_Click uses it as the license dialog's owner and
        /// to update the register buttons, so it must be assigned before that button is clicked.
        /// </summary>
        MainWindow parentForm = null;
        /// <summary>
        /// Created once in the constructor and kept as a child of canvas1 for the life of this
        /// control; it is public so other code can reach its members directly.
        /// </summary>
        public SideControlUC sideControlUC = null;

        /// <summary>
        /// Backs both PathFill and PathFill1, and starts as the translucent AliceBlue brush built
        /// in the constructor.
        /// </summary>
        System.Windows.Media.Brush pathFill = null;
        /// <summary>
        /// Read by UserControl_SizeChanged to keep the side control against the right edge on
        /// resize; RemoveSideControl clears it, and otherwise it changes only through
        /// OpeningSideControl.
        /// </summary>
        bool openingSideControl = false;
        bool isPinned = false;

        AppTools tools = null;
        /// <summary>
        /// Holds the last message built by a handler; btnCloseWindows_Click reads IsOkOrCancel from
        /// it right after HandleError to learn the user's answer.
        /// </summary>
        AppError error = null;

        /// <summary>
        /// Builds the list columns, parks the side control off-screen, sets up the button images
        /// and hides the registration controls when already registered; it runs before ParentForm
        /// can be set, so nothing here uses parentForm.
        /// </summary>
        public ucActiveWindows()
        {
            InitializeComponent();
            tools = new AppTools();
            isPinned = false;
            openingSideControl = false;
            // The two columns bind by name to FirstColumn and WindowName on each row, so renaming
            // those properties leaves the columns empty without any error.
            GridView gridView1 = new GridView();

            GridViewColumn gvc2 = new GridViewColumn();     // First column that will have invisible text -- no header
            gvc2.Header = "";
            gvc2.Width = 10;
            gvc2.DisplayMemberBinding = new Binding("FirstColumn");

            GridViewColumn gvc3 = new GridViewColumn();
            gvc3.Header = "Window Name";
            gvc3.Width = 240;
            gvc3.DisplayMemberBinding = new Binding("WindowName");

            gridView1.Columns.Add(gvc2);
            gridView1.Columns.Add(gvc3);
            lstViewWindows.View = gridView1;

            // The control is left visible but placed at Left -1000, so OpenSideControl only has to
            // move it into place rather than also show it.
            sideControlUC = new SideControlUC(null, null, null, this);
            canvas1.Children.Add(sideControlUC);
            // At this point Height is whatever the XAML set, possibly NaN; UserControl_SizeChanged
            // later replaces it with ActualHeight.
            sideControlUC.Height = this.Height;   // same height as the ActiveWindows User Control
            sideControlUC.Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(sideControlUC, -1000);  // Move it way out of sight -- so now I will be able to just move it close to the screen when ready to be seen :-)
            Canvas.SetTop(sideControlUC, -5);
            sideControlUC.btnCopyPointPositionsToClipboard.Visibility = System.Windows.Visibility.Hidden; // THis one is only available in the UC on the DEv Tool 

            Color myColor = Colors.AliceBlue;
            // An alpha of 204 out of 255 gives about 80 percent opacity; the same color seeds
            // pathFill and the side control's fill picker so both start out matching.
            myColor.A = 204;
            pathFill = new SolidColorBrush(myColor);
            sideControlUC.ShapeFillColorPicker.SelectedColor = myColor;
            sideControlUC.ThisFormIsInitializingSoThereIsNoSelectedItemYetInActiveWindows = false; // Set to false so that we know this a the Active Windows and it has some modified logic due to that

            // Each call gives a button an image from the img folder of the named assembly, a
            // caption, a caption color, a vertical orientation and a last numeric argument that
            // differs per button (64, 80, 61, 48); only the register button has red text.
            tools.SetUpButtonWithImage(this.btnCloseWindows, "OverlayingAndClickThroughWindows",
                "img/exit.png", "Close Selected", Colors.Black, Orientation.Vertical, 64);
            tools.SetUpButtonWithImage(this.btnBringIntoView, "OverlayingAndClickThroughWindows",
                "img/windowsVisible.png", "Bring Into View", Colors.Black, Orientation.Vertical, 64);
            tools.SetUpButtonWithImage(this.btnMakeWindowClickable, "OverlayingAndClickThroughWindows",
                "img/mouseClick6464.png", "Make Clickable", Colors.Black, Orientation.Vertical, 64);
            tools.SetUpButtonWithImage(this.btnRegister, "OverlayingAndClickThroughWindows",
                "img/register.png", "   Register", Colors.Red, Orientation.Vertical, 80);
            tools.SetUpButtonWithImage(this.btnResetAngleForSelectedWindows, "OverlayingAndClickThroughWindows",
                "img/resetAngle.png", "    Reset Angle", Colors.Black, Orientation.Vertical, 61);
            tools.SetUpButtonWithImage(this.btnMakeBackgroundVisible, "OverlayingAndClickThroughWindows",
                "img/activeWindow64.png", "Visible Background", Colors.Black, Orientation.Vertical, 48);

            ToolTip tt = new ToolTip();
            tt.Width = 650;
            tt.Height = 300;
            tt.Content = AppLocalDefs.PLEASEREGISTERTOBEABLETOUSE;
            // The tooltip sits on the label, which covers btnRegister at the same position and
            // size and is declared after it, so it draws on top and passes its click on to
            // btnRegister_Click.
            this.lblRegister.ToolTip = tt;

            // *                              THIS WILL CHECK IF THE USER REGISTERED OR NOT     
            if ((!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)) &&
                (!AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)))
            {
                // Both strings must be non-empty for the button and label to be hidden; if either
                // is empty they stay as the XAML declares them.
                this.btnRegister.Visibility = System.Windows.Visibility.Hidden;
                this.lblRegister.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #region properties
        public MainWindow ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }
        #endregion

        #region struct for ListView
        /// <summary>
        /// Pairs a row's display text with the window it stands for; because it is a struct,
        /// casting SelectedItem or an entry of Items gives a copy, so changing a property on it
        /// does not change the row.
        /// </summary>
        public struct ActiveWindowStructItem
        {
            /// <summary>
            /// Always "" when added through AddThisWindowToTheListOfActiveWindows, and shown in the
            /// headerless first column, which is 10 wide.
            /// </summary>
            private string firstColumn;
            /// <summary>
            /// Typed as object, so every reader casts it back to FloatingWindow; a
            /// default-constructed item leaves it null, which RemoveThisFormFromActiveWindows uses
            /// to mean no match was found.
            /// </summary>
            private object actualWindow;
            private string windowName;

            public ActiveWindowStructItem(string firstColumnParam, string windowNameParam, object actualWindowParam)
            {
                firstColumn = firstColumnParam;
                windowName = windowNameParam;
                actualWindow = actualWindowParam;
            }

            public string FirstColumn
            {
                get
                {
                    return firstColumn;
                }
                set
                {
                    firstColumn = value;
                }
            }

            public string WindowName
            {
                get
                {
                    return windowName;
                }
                set
                {
                    windowName = value;
                }
            }
            public object ActualWindow
            {
                get
                {
                    return actualWindow;
                }
                set
                {
                    actualWindow = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Appends one row with an empty first column and the window's WindowName at this moment;
        /// the name is copied into the struct, so a later rename does not update the row, and
        /// adding the same window twice gives two rows.
        /// </summary>
        public void AddThisWindowToTheListOfActiveWindows(FloatingWindow floatingWindow)
        {
            lstViewWindows.Items.Add(new ActiveWindowStructItem("", floatingWindow.WindowName, floatingWindow));
        }

        /// <summary>
        /// Toggles only between Visible and Hidden, so a Collapsed window is left as it is; any
        /// exception, including a failed cast, is logged and not shown.
        /// </summary>
        private void lstViewWindows_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (lstViewWindows.SelectedItem != null)
                {
                    ActiveWindowStructItem awsi = (ActiveWindowStructItem)lstViewWindows.SelectedItem;
                    if (((FloatingWindow)awsi.ActualWindow).Visibility == System.Windows.Visibility.Visible)
                    {
                        ((FloatingWindow)awsi.ActualWindow).Hide();
                    }
                    else if(((FloatingWindow)awsi.ActualWindow).Visibility == System.Windows.Visibility.Hidden)
                    {
                        ((FloatingWindow)awsi.ActualWindow).Show();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Uses SelectedItem, which in a multi-select list is the first selected row; returns null
        /// when nothing is selected or the row holds no window.
        /// </summary>
        public FloatingWindow GetSelectedFloatingWindow()
        {
            if (lstViewWindows.SelectedItem != null)
            {
                ActiveWindowStructItem awsi = (ActiveWindowStructItem)lstViewWindows.SelectedItem;
                if (awsi.ActualWindow != null)
                {
                    return (FloatingWindow)awsi.ActualWindow;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Scans every row and keeps the last one whose window is the same reference as the
        /// argument, then removes it; with no match awsiToRemove keeps its default null window and
        /// nothing is removed.
        /// </summary>
        public void RemoveThisFormFromActiveWindows(FloatingWindow floatingWindowToRemove)
        {
            try
            {
                ActiveWindowStructItem awsiToRemove = new ActiveWindowStructItem();
                foreach (ActiveWindowStructItem awsi in lstViewWindows.Items)
                {
                    if (awsi.ActualWindow == floatingWindowToRemove)
                    {
                        awsiToRemove = awsi;
                    }
                }
                if (awsiToRemove.ActualWindow != null)
                {
                    // ItemCollection.Remove compares the boxed struct by its field values, so it
                    // removes a row whose three fields equal the matched one.
                    lstViewWindows.Items.Remove(awsiToRemove);
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Copies every window into a separate list before closing any, so code that removes rows
        /// while a window closes does not change Items during the loop; an exception stops the
        /// remaining closes and is only logged.
        /// </summary>
        public void CloseAllRemainingWindows()
        {
            try
            {
                List<FloatingWindow> floatingWindows = new List<FloatingWindow>();
                foreach (ActiveWindowStructItem awsi in lstViewWindows.Items)
                {
                    floatingWindows.Add((FloatingWindow)awsi.ActualWindow);
                }
                foreach (FloatingWindow fw in floatingWindows)
                {
                    fw.Close();
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        public Brush PathFill
        {
            get
            {
                return pathFill;
            }
            set
            {
                pathFill = value;
            }
        }

        /// <summary>
        /// Reads and writes the same pathFill field as PathFill, so setting either one changes
        /// both.
        /// </summary>
        public Brush PathFill1
        {
            get
            {
                return pathFill;
            }
            set
            {
                pathFill = value;
            }
        }

        public bool OpeningSideControl
        {
            get
            {
                return openingSideControl;
            }
            set
            {
                openingSideControl = value;
            }
        }

        public bool IsPinned
        {
            get
            {
                return isPinned;
            }
            set
            {
                isPinned = value;
            }
        }

        /// <summary>
        /// Each step adds 2 and subtracts 10, moving the side control 8 to the left, and runs Width
        /// + 1 times before the control is hidden and openingSideControl is cleared. With Width 200
        /// that is 201 steps, a shift of 1608; the steps run in one call on the UI thread, so only
        /// the last position is drawn. If Width is NaN the comparison is false, the loop is skipped
        /// and the control is just hidden.
        /// </summary>
        public void RemoveSideControl()
        {
            try
            {
                for (int i = 0; i <= sideControlUC.Width; i++)
                {
                    Canvas.SetLeft(sideControlUC, Canvas.GetLeft(sideControlUC) + 2 - 10);      // Original 2
                }
                openingSideControl = false;
                sideControlUC.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        // This will open the AnnotationControl without an animation given that the way it is being done it is not smooth the way it is working right now
        public void OpenSideControl()
        {
            try
            {
                // Starts at ActualWidth + Width - 10 and subtracts 2 for Width + 1 steps, ending
                // at ActualWidth - Width - 12; with ActualWidth 300 and Width 200 it starts at 490
                // and ends at 88. It does not set openingSideControl, so a later resize keeps it
                // at the right edge only if OpeningSideControl has been set.
                sideControlUC.Visibility = System.Windows.Visibility.Visible;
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
        /// While openingSideControl is set, lines the side control's right edge up with this
        /// control's right edge, for example 300 - 200 = 100; in every case it stretches canvas1
        /// and the side control's height to the current actual size.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (openingSideControl)
                {
                    Canvas.SetLeft(sideControlUC, this.ActualWidth - sideControlUC.ActualWidth);
                }
                sideControlUC.Height = this.ActualHeight; // same height as the ActiveWindows User Control
                Canvas.SetLeft(canvas1, 0);
                Canvas.SetTop(canvas1, 0);
                canvas1.Width = this.ActualWidth;
                canvas1.Height = this.ActualHeight;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Built from SelectedItems, so it holds one window per selected row and is empty when
        /// nothing is selected, which every button handler checks first.
        /// </summary>
        private List<FloatingWindow> GetAllSelectedWindows()
        {
            List<FloatingWindow> allSelectedWindows = new List<FloatingWindow>();
            foreach (ActiveWindowStructItem awsi in lstViewWindows.SelectedItems)
            {
                allSelectedWindows.Add((FloatingWindow)awsi.ActualWindow);
            }
            return allSelectedWindows;
        }

        /// <summary>
        /// Covers every row, selected or not, and returns a new list the caller may change without
        /// touching the ListView.
        /// </summary>
        public List<FloatingWindow> GetAllActiveWindows()
        {
            List<FloatingWindow> allActiveWindows = new List<FloatingWindow>();
            foreach (ActiveWindowStructItem awsi in lstViewWindows.Items)
            {
                allActiveWindows.Add((FloatingWindow)awsi.ActualWindow);
            }
            return allActiveWindows;
        }

        /// <summary>
        /// Called with a list built by GetAllSelectedWindows, so a window that removes its own row
        /// while closing does not disturb this loop.
        /// </summary>
        private void CloseTheseWindows(List<FloatingWindow> windowsToClose)
        {
            foreach (FloatingWindow fw in windowsToClose)
            {
                fw.Close();
            }
        }

        /// <summary>
        /// With no selection it shows an info message and stops; with more than one selected window
        /// it asks a question and closes them only when IsOkOrCancel comes back true; a single
        /// window is closed without asking.
        /// </summary>
        private void btnCloseWindows_Click(object sender, RoutedEventArgs e)
        {
            List<FloatingWindow> windowsToClose = GetAllSelectedWindows();
            if (windowsToClose.Count == 0)
            {
                error = new AppError(AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST,
                    AppPrimaryDefs.ERROR_TYPE_INFO,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT);
                error.HandleError(true, false);
                return;
            }
            if (windowsToClose.Count > 1)
            {
                error = new AppError(AppDefs.ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS,
                AppPrimaryDefs.ERROR_TYPE_QUESTION,
                AppDefs.ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS_DETAILS,
                AppDefs.ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS_DETAILS,
                AppDefs.ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS_TEXT);
                error.HandleError(true, false);

                if (error.IsOkOrCancel)
                {
                    CloseTheseWindows(windowsToClose);
                    return;
                }
                return;
            }
            else
            {
                CloseTheseWindows(windowsToClose);
            }
        }

        /// <summary>
        /// Sizes the list to this control's height less 37, so an ActualHeight of 400 gives 363; it
        /// runs whenever canvas1 is resized, which UserControl_SizeChanged does.
        /// </summary>
        private void canvas1_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            lstViewWindows.Height = this.ActualHeight - 37;
        }

        private void btnBringIntoView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<FloatingWindow> windowsToAdjust = GetAllSelectedWindows();
                if (windowsToAdjust.Count == 0)
                {
                    error = new AppError(AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST,
                        AppPrimaryDefs.ERROR_TYPE_INFO,
                        AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT);
                    error.HandleError(true, false);
                    return;
                }
                // Logic to bring the windows into view depending on their Top and Left position
                double width = SystemParameters.PrimaryScreenWidth;
                double height = SystemParameters.PrimaryScreenHeight;
                foreach (FloatingWindow fw in windowsToAdjust)
                {
                    if (fw.Left < 0)
                    {
                        fw.Left = 0;
                    }
                    if (fw.Left > width - 100)
                    {
                        fw.Left = 0;
                    }
                    if (fw.Top + fw.ActualHeight < 100)
                    {
                        fw.Top = 0;
                    }
                    if (fw.Top > height - 100)
                    {
                        fw.Top = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the selection messages, this one passes the details text followed by the
                // exception message and stack trace, so the full trace reaches HandleError.
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW,
                        AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW_DETAILS,
                        AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW_DETAILS + AppDefs.NEWLINE +
                        ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                        AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW_TEXT);
                error.HandleError(true, false);
            }
        }

        private void btnMakeWindowClickable_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<FloatingWindow> windowsToMakeClickableAgain = GetAllSelectedWindows();
                if (windowsToMakeClickableAgain.Count == 0)
                {
                    error = new AppError(AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST,
                        AppPrimaryDefs.ERROR_TYPE_INFO,
                        AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT);
                    error.HandleError(true, false);
                    return;
                }
                foreach (FloatingWindow fw in windowsToMakeClickableAgain)
                {
                    // Passes this handler's sender and event args on to each window's own handler,
                    // so the window sees this button as the sender.
                    fw.Call_makeWindowClickableAgain_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE,
                        AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE_DETAILS,
                        AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE_DETAILS + AppDefs.NEWLINE +
                        ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                        AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE_TEXT);
                error.HandleError(true, false);
            }
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog is modal and owned by parentForm; after it closes, the same
                // two-string check as in the constructor decides whether parentForm hides the
                // register buttons on all its opened tab items.
                AppObjectsAndFunctions.EnterLicense license = new AppObjectsAndFunctions.EnterLicense(parentForm);
                license.ParentWindow = parentForm;
                license.Owner = parentForm;
                license.ShowDialog();

                if ((!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)) &&
                    (!AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)))
                {
                    parentForm.GoThroughAllOpenedTabItemsAndUpdateRegisterButtonVisibility(false);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW,
                        AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_DETAILS,
                        ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                        AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_TEXT);
                error.HandleError(true, false);
            }
        }

        private void exitApplication_Click(object sender, RoutedEventArgs e)
        {
            // Ends the whole application, not just this control or the selected windows.
            Application.Current.Shutdown();
        }

        private void btnMakeWindowRotationAngleTo0_Click(object sender, RoutedEventArgs e)
        {
            // Same empty-selection check as the other handlers, after which each selected window
            // resets its own rotation angle and gets this handler's sender and args.
            List<FloatingWindow> windowsToResetAngle = GetAllSelectedWindows();
            if (windowsToResetAngle.Count == 0)
            {
                error = new AppError(AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST,
                    AppPrimaryDefs.ERROR_TYPE_INFO,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT);
                error.HandleError(true, false);
                return;
            }
            foreach (FloatingWindow fw in windowsToResetAngle)
            {
                fw.ResetWindowRotationAngle(sender, e);
            }
        }

        private void btnMakeBackgroundVisible_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern again, but the window method takes no arguments, and unlike the
            // clickable and bring-into-view handlers there is no try block around the calls.
            List<FloatingWindow> selectedFloatingWindows = GetAllSelectedWindows();
            if (selectedFloatingWindows.Count == 0)
            {
                error = new AppError(AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST,
                    AppPrimaryDefs.ERROR_TYPE_INFO,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS,
                    AppDefs.ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT);
                error.HandleError(true, false);
                return;
            }
            foreach (FloatingWindow fw in selectedFloatingWindows)
            {
                fw.Call_makeWindowBackgroundVisible_Click();
            }
        }
    }
}
