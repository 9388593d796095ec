/*
 * Runs the program's main window: it builds the fixed tabs, routes toolbar buttons and keyboard
 * shortcuts to whichever tab is selected, and loads and saves a few settings. The constructor
 * reads the settings file and then creates the Define Windows and Active Windows tabs through
 * AddNewTab, which picks the hosted user control from the header text. Most button and key
 * handlers take the selected TabItem and, only when its content is a ucDefineWindows, forward the
 * action to it; otherwise they show a warning or do nothing. The Active Windows tab in
 * secondTabItem holds the launched FloatingWindows and is used to remove them, update them at
 * registration and close them at shutdown. Registration is tested again and again as PrimaryA and
 * ActiveLicenseKey both being non-empty.
 */
using AppObjectsAndFunctions;
using OverlayingAndClickThroughWindows.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace OverlayingAndClickThroughWindows
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, InterfaceMainWindow
    {

        /// <summary>
        /// Helper used to set up the image buttons and for the DoEvents calls.
        /// </summary>
        AppTools tools;

        /// <summary>
        /// The fixed tabs: the first hosts ucDefineWindows, the second ucActiveWindows, and the
        /// third ucProducts once AddProductsTab has run.
        /// </summary>
        TabItem firstTabItem;
        TabItem secondTabItem;
        TabItem thirdTabItem;

        /// <summary>
        /// Holds a define tab opened from btnAddNewTab_Click only until it is selected, and is
        /// cleared afterward.
        /// </summary>
        TabItem newlyAddedTabItem;

        /// <summary>
        /// Opacity for new points in percent. It starts at 100, is replaced by the settings file
        /// value, and is written back at close.
        /// </summary>
        private int newPointOpacity;

        private string editMeImage;

        /// <summary>
        /// Resolved resource path of the image for new points, built from newHandImageFromSettings
        /// by BuildNewHandImageContentBasedOnNewHandImageFromSettings.
        /// </summary>
        private string newHandImage;

        /// <summary>
        /// File name as stored in settings, such as hand1.png. This name, not the resolved path, is
        /// saved at close so the next start can build the path again.
        /// </summary>
        private string newHandImageFromSettings;

        /// <summary>
        /// Last AppError built by a handler; each failure replaces it before HandleError shows it.
        /// </summary>
        AppObjectsAndFunctions.AppError error;

        private FloatingWindow lastActiveFloatingWindow;

        /// <summary>
        /// True only while the constructor runs. It stays true if the constructor throws before
        /// reaching the end.
        /// </summary>
        private bool isAppStartingUp;

        private System.Windows.Threading.DispatcherTimer dispatcherTimer;

        /// <summary>
        /// Stays false when the settings file lacks the key, and becomes true when the stored value
        /// cannot be parsed.
        /// </summary>
        private bool showImageAutomaticallyWhenAddingNewShape;

        public MainWindow()
        {
            InitializeComponent();

            try
            {
                // Loads the icon from the application resources into the shared static
                // AppPrimaryDefs.ICON and onto this window. If the resource is missing this
                // throws, the catch below reports it, and the rest of the setup is skipped.
                AppObjectsAndFunctions.AppPrimaryDefs.ICON = BitmapFrame.Create(System.Windows.Application.GetResourceStream(new Uri("overlayingclickthrough.ico", System.UriKind.RelativeOrAbsolute)).Stream);
                this.Icon = AppObjectsAndFunctions.AppPrimaryDefs.ICON;

                this.isAppStartingUp = true;

                this.editMeImage = "img/social-media-2786261_1280.png";
                tools = new AppObjectsAndFunctions.AppTools();

                this.Title = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT + " " + AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                // The title shows the registration state. It is unregistered when PrimaryA or
                // ActiveLicenseKey is empty; otherwise it shows PrimaryBType followed by License.
                // The else-if tests the exact opposite, so exactly one of the two branches
                // applies.
                if (AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    this.Title += " - Please provide a valid license key to use all the features of the application!";
                } else if (!AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) && !AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    this.Title += " - " + AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryBType + " License";
                }

                // Default opacity, kept when the settings file is missing or has no opacity key.
                newPointOpacity = 100;

                // Starts from an empty tab list, so the tabs added below are the only ones.
                tabControl1.Items.Clear();

                // Defaults kept when there is no settings file or it lacks the hand key: hand1.png
                // stands for the stock finger image set on the next line.
                this.newHandImageFromSettings = "hand1.png";
                this.newHandImage = "img/index-finger-top-left.png";

                // The settings file lives in the shared working folder. If it does not exist,
                // every default above stays.
                string pathWithFileName = System.IO.Path.Combine(AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().WorkingFolder, AppObjectsAndFunctions.AppDefs.FILES_APPLICATION_SETTINGS_FILE);

                if (System.IO.File.Exists(pathWithFileName))
                {
                    AppObjectsAndFunctions.AppStringOperations stringOperations = new AppObjectsAndFunctions.AppStringOperations();
                    // Reads key/value pairs split by the settings separator. A null result skips
                    // every override.
                    System.Collections.Hashtable properties = stringOperations.ReadPropertiesFromFileInHashTable(pathWithFileName, AppObjectsAndFunctions.AppDefs.FILES_APPLICATION_SETTINGS_FILE_SEPARATOR);

                    if (properties != null)
                    {
                        // Each setting is parsed in its own try, so one bad value is logged and
                        // replaced by its fallback without affecting the others. For example, a
                        // stored opacity of abc leaves the opacity at 100.
                        if (properties.Contains(AppLocalDefs.APPLICATION_SETTINGS_NEW_POINT_OPACITY))
                        {
                            try
                            {
                                this.newPointOpacity = Convert.ToInt32(properties[AppLocalDefs.APPLICATION_SETTINGS_NEW_POINT_OPACITY]);
                            }
                            catch (Exception ex)
                            {
                                AppCurrentContext.GetInstance().LogError(ex);
                                this.newPointOpacity = 100;
                            }
                        }

                        if (properties.Contains(AppLocalDefs.APPLICATION_SETTINGS_NEW_HAND_IMAGE))
                        {
                            try
                            {
                                this.newHandImageFromSettings = properties[AppLocalDefs.APPLICATION_SETTINGS_NEW_HAND_IMAGE].ToString();

                                // Only a name other than hand1.png is resolved; for hand1.png,
                                // newHandImage keeps the stock finger path. For example, hand3.png
                                // becomes img/hands/hand3.png.
                                if (!this.newHandImageFromSettings.Equals("hand1.png")) {
                                    BuildNewHandImageContentBasedOnNewHandImageFromSettings();
                                }
                            }
                            catch (Exception ex)
                            {
                                AppCurrentContext.GetInstance().LogError(ex);
                                // If reading or resolving fails, the stock image is used.
                                // newHandImageFromSettings may already hold the value read from
                                // the file.
                                this.newHandImage = "img/index-finger-top-left.png";
                            }
                        }

                        // Missing key leaves false, while a value that cannot be parsed gives
                        // true.
                        if (properties.Contains(AppLocalDefs.APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE))
                        {
                            try
                            {
                                this.showImageAutomaticallyWhenAddingNewShape = Convert.ToBoolean(properties[AppLocalDefs.APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE]);
                            }
                            catch (Exception ex)
                            {
                                AppCurrentContext.GetInstance().LogError(ex);
                                this.showImageAutomaticallyWhenAddingNewShape = true;
                            }
                        }

                        if (properties.Contains(AppLocalDefs.APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY))
                        {
                            try
                            {
                                // The rotation step is kept in the shared AppCurrentContext, not
                                // in a field here, and is read back from there at close.
                                AppCurrentContext.GetInstance().RotateImageBy = Convert.ToInt32(properties[AppLocalDefs.APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY]);
                            }
                            catch (Exception ex)
                            {
                                AppCurrentContext.GetInstance().LogError(ex);
                                AppCurrentContext.GetInstance().RotateImageBy = 5;
                            }
                        }
                    }
                }

                // Passing true hides the tab's close button and seeds its canvas with starting
                // points (see AddNewTab). Ctrl+F4 therefore does not close this tab.
                firstTabItem = AddNewTab(true, "Define Windows", "img/newWindow.png");
                firstTabItem.ToolTip = "In this tab you can add points to create shapes, you can add images and text which will be added in the window when you launch it. Notice the sidebar to the right when this tab is active!";
                secondTabItem = AddNewTab(true, "Active Windows", "img/activeWindow.png");
                secondTabItem.ToolTip = "In this tab you can control the already launched windows. Notice the sidebar to the right when this tab is active!";

                // When unregistered, AddProductsTab adds and selects the products tab, and the
                // next line moves the selection back so the define tab is shown at start.
                if (AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    //if not properly registered also add a link to the other tab
                    AddProductsTab();

                    tabControl1.SelectedItem = firstTabItem;
                }

                tools.SetUpButtonWithImage(btnSettings, "OverlayingAndClickThroughWindows", "img/settings.png", "Settings", Colors.Black, Orientation.Vertical, 53);
                tools.SetUpButtonWithImage(btnGetShape, "OverlayingAndClickThroughWindows", "img/getshape.png", "Get Shape", Colors.Black, Orientation.Vertical, 106);
                tools.SetUpButtonWithImage(btnLaunchWindow, "OverlayingAndClickThroughWindows", "img/rocket.png", "Launch Window", Colors.Black, Orientation.Vertical, 28);
                tools.SetUpButtonWithImage(btnAddNewPoint, "OverlayingAndClickThroughWindows", "img/index-finger-top-left.png", "Add Point", Colors.Black, Orientation.Horizontal, 0);
                tools.SetUpButtonWithImage(btnAddArc, "OverlayingAndClickThroughWindows", "img/addarc.png", "Arc", Colors.Black, Orientation.Horizontal, 65);
                tools.SetUpButtonWithImage(btnAddBezier, "OverlayingAndClickThroughWindows", "img/addbezier.png", "Bezier", Colors.Black, Orientation.Horizontal, 75);
                tools.SetUpButtonWithImage(btnAddEllipse, "OverlayingAndClickThroughWindows", "img/addellipse.png", "Ellipse", Colors.Black, Orientation.Horizontal, 0);
                tools.SetUpButtonWithImage(btnAddCircle, "OverlayingAndClickThroughWindows", "img/addcircle.png", "Circle", Colors.Black, Orientation.Horizontal, 55);
                tools.SetUpButtonWithImage(btnAddRectangle, "OverlayingAndClickThroughWindows", "img/addrectangle.png", "Rectangle", Colors.Black, Orientation.Horizontal, 0);
                tools.SetUpButtonWithImage(btnClearPoints, "OverlayingAndClickThroughWindows", "img/erase.png", "Clear Points", Colors.Black, Orientation.Vertical, 100);
                tools.SetUpButtonWithImage(btnEditText, "OverlayingAndClickThroughWindows", "img/edittext.png", "Edit Text", Colors.Black, Orientation.Vertical, 90);

                // Cleared only after all the button setup above has run.
                this.isAppStartingUp = false;

                // The register entry is added first, so index 0 selects it when unregistered.
                // btnAddNewTab_Click matches these entries by their leading text, so this wording
                // must stay in step with it.
                if (AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                {
                    this.cmbFilePath.Items.Add("Please register the application!");
                }
                this.cmbFilePath.Items.Add(AppDefs.OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_DEFINE_WINDOWS_TAB);
                this.cmbFilePath.Items.Add(AppDefs.OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_OUR_OTHER_APPS_TAB);
                this.cmbFilePath.Items.Add("Open the product page: " + AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE);
                this.cmbFilePath.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Any failure above is shown to the user. The window still opens, possibly with
                // some tabs or buttons not set up.
                this.error = new AppError(AppDefs.ERROR_GUI_INITIALIZATION_ERROR, AppDefs.ERROR_GUI_INITIALIZATION_ERROR_DETAILS, ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_INITIALIZATION_ERROR_TEXT);
                this.error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Adds a products tab, fills it and selects it. The cast relies on AddNewTab creating a
        /// ucProducts for the header Our Other Apps, so changing either string makes it throw. A
        /// failure in the DoEvents call is only logged.
        /// </summary>
        public void AddProductsTab()
        {
            this.thirdTabItem = AddNewTab(true, "Our Other Apps", "img/apps.png");
            ((UserControls.ucProducts)this.thirdTabItem.Content).AddProductsToCanvas();
            tabControl1.SelectedItem = this.thirdTabItem;

            try
            {
                tools.DoEvents(150);
            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Turns a settings file name into an image path. hand1 gives the stock finger image; any
        /// other name is looked up under img/hands, so hand2.png gives img/hands/hand2.png.
        /// </summary>
        public void BuildNewHandImageContentBasedOnNewHandImageFromSettings()
        {
            if (this.newHandImageFromSettings.Equals("hand1"))
            {
                this.newHandImage = "img/index-finger-top-left.png";
            }
            else
            {
                this.newHandImage = "img/hands/" + this.newHandImageFromSettings;
            }
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Keeps the settings button 20 px in from the window's right edge.
                Canvas.SetLeft(btnSettings, this.ActualWidth - btnSettings.Width - 20);

                if (tabControl1 != null)
                {
                    // The tab control is stretched to the window's actual size on each resize.
                    tabControl1.Width = this.ActualWidth;
                    tabControl1.Height = this.ActualHeight;
                    Canvas.SetLeft(btnSettings, this.ActualWidth - btnSettings.Width - 20);

                    if (tabControl1 != null)
                    {
                        tabControl1.Width = this.ActualWidth;
                        tabControl1.Height = this.ActualHeight;
                    }

                    // The address bar follows canvas1. With canvas1 1000 wide, canvasAddress
                    // becomes 995 and the add-tab button sits at 995 minus its width minus 1. With
                    // a 40 px button and a 60 px label, the combo box gets 995 − 40 − 60 − 25 =
                    // 870.
                    this.canvasAddress.Width = this.canvas1.ActualWidth - 5;
                    Canvas.SetLeft(this.btnAddNewTab, this.canvasAddress.Width - this.btnAddNewTab.ActualWidth - 1);
                    this.cmbFilePath.Width = this.canvasAddress.Width - this.btnAddNewTab.ActualWidth - this.lblAddress.ActualWidth - 25;
                }
            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Creates a tab and adds it to tabControl1 at once. It then replaces the placeholder
        /// header with an icon and a label, and picks the hosted control by comparing headerText,
        /// upper-cased, with three fixed names. Any other text leaves the tab without content. The
        /// tab is returned even when setup fails; it is then already in the control, possibly still
        /// showing the placeholder header.
        /// </summary>
        public TabItem AddNewTab(bool hideCloseButton, string headerText, string tabImage)
        {
            TabItem tabItem2 = new TabItem()
            {
                Header = "Text On A Path",
                Name = "textOnAPathTab"
            };

            try
            {
                tabControl1.Items.Add(tabItem2);

                System.Windows.Controls.StackPanel stackPanel = new StackPanel();
                stackPanel.Orientation = Orientation.Horizontal;

                var tabIcon = new System.Windows.Controls.Image();
                // Pack URI into this assembly, so tabImage must be a resource path such as
                // img/newWindow.png.
                tabIcon.Source = new BitmapImage(new Uri("pack://application:,,,/OverlayingAndClickThroughWindows;component/" + tabImage));
                tabIcon.Width = 35;
                tabIcon.Height = tabIcon.Width;
                stackPanel.Children.Add(tabIcon);
                Label lblCategory = new Label();
                lblCategory.Content = headerText;
                stackPanel.Children.Add(lblCategory);
            
		        tabItem2.Header = stackPanel; 

                // The match is case-insensitive only through ToUpper, so spacing and spelling must
                // match exactly.
                if (headerText.ToUpper().Equals("DEFINE WINDOWS"))
                {
                    UserControls.ucDefineWindows ucDefineWindow = new UserControls.ucDefineWindows();
                    ucDefineWindow.ParentForm = this;
                    ucDefineWindow.HostedInThisTabItem = tabItem2;
                    tabItem2.Content = ucDefineWindow;

                    // hideCloseButton also marks a startup define tab: only such a tab gets
                    // starting points, chosen by registration state. Tabs opened later with false
                    // skip both calls.
                    if (hideCloseButton)
                    {
                        ucDefineWindow.HideCloseButton();
                    }

                    if (hideCloseButton)
                    {
                        if (AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                        {
                            ucDefineWindow.Add10PointsBecauseUnregistered();
                        }
                        else if (!AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) && !AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                        {
                            ucDefineWindow.Add3PointsBecauseRegistered();
                        }
                    }

                }
                else if (headerText.ToUpper().Equals("ACTIVE WINDOWS"))
                {
                    UserControls.ucActiveWindows ucActiveWindows = new UserControls.ucActiveWindows();
                    ucActiveWindows.ParentForm = this;
                    tabItem2.Content = ucActiveWindows;

                }
                else if (headerText.ToUpper().Equals("OUR OTHER APPS"))
                {
                    UserControls.ucProducts ucProducts = new UserControls.ucProducts();
                    ucProducts.ParentForm = this;
                    ucProducts.HostedInThisTabItem = tabItem2;
                    tabItem2.Content = ucProducts;

                }
            }
            catch (Exception ex)
            {
                error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB_DETAILS + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB_TEXT);
                error.HandleError(true, false);
            }

            return tabItem2;
        }

        public int NewPointOpacity
        {
            get
            {
                return newPointOpacity;
            }

            set
            {
                this.newPointOpacity = value;
            }
        }

        public string EditMeImage
        {
            get
            {
                return this.editMeImage;
            }
            set
            {
                this.editMeImage = value;
            }
        }

        /// <summary>
        /// Stores the clicked object on the selected define tab; when any other tab is selected the
        /// call does nothing. A non-null argument that is not a ucDraggableForApps throws on the
        /// cast.
        /// </summary>
        private void SetLastUcClickedFromUcDraggableForApps(object ucToSetAsLastUcClicked)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    // The object becomes the target of later keyboard shortcuts on this tab.
                    ucDefineWindow.LastUcClicked = (AppObjectsAndFunctions.ucDraggableForApps) ucToSetAsLastUcClicked;
                }
            }
        }

        public void AskMainWindowToRegisterToTheEventsOfThisUcDraggableForApps(AppObjectsAndFunctions.ucDraggableForApps registerToEventsOfThisUC)
        {
        }

        public void MouseMovedInPictureBox(object mouseMovedInThisUcDraggableForApps)
        {

        }

        /// <summary>
        /// Explicit InterfaceMainWindow implementation with the same body as the private method
        /// above, so a change to one must be made in both.
        /// </summary>
        void InterfaceMainWindow.SetLastUcClickedFromUcDraggableForApps(object ucToSetAsLastUcClicked)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.LastUcClicked = (AppObjectsAndFunctions.ucDraggableForApps)ucToSetAsLastUcClicked;
                }
            }
        }

        /// <summary>
        /// Opens the Change dialog modally with this window passed in, so this window waits until
        /// the dialog closes.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            Change editForm = new Change(this);
            editForm.ShowDialog();
        }

        /// <summary>
        /// Slides the selected tab's side panel in or out by pointer position below the top of the
        /// tab control. Within 20 px of canvas1's right edge the panel opens once, guarded by
        /// OpeningSideControl. Left of width − 274 it closes unless pinned. For example, with
        /// canvas1 1000 wide, X above 980 opens, X below 726 closes, and between them nothing
        /// changes, so the pointer can move over the open panel.
        /// </summary>
        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.GetPosition(this).X > (canvas1.ActualWidth - 20) && e.GetPosition(this).Y > Canvas.GetTop(tabControl1))
                {
                    TabItem selectedTabItem = null;
                    if (tabControl1.SelectedItem != null)
                    {
                        selectedTabItem = tabControl1.SelectedItem as TabItem;
                        if (selectedTabItem.Content is UserControls.ucDefineWindows)
                        {
                            UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                            if (!ucDefineWindow.OpeningSideControl)
                            {
                                // The flag is set before opening so that later move events do not
                                // call OpenSideControl again.
                                ucDefineWindow.OpeningSideControl = true;
                                ucDefineWindow.OpenSideControl();
                            }
                        }
                        else if (selectedTabItem.Content is UserControls.ucActiveWindows)
                        {
                            UserControls.ucActiveWindows ucActiveWindows = (UserControls.ucActiveWindows)selectedTabItem.Content;
                            if (!ucActiveWindows.OpeningSideControl)
                            {
                                ucActiveWindows.OpeningSideControl = true;
                                ucActiveWindows.OpenSideControl();
                            }
                        }
                    }
                }
                else if (e.GetPosition(this).X < (canvas1.ActualWidth - 272 - 2) && e.GetPosition(this).Y > Canvas.GetTop(tabControl1))
                {
                    TabItem selectedTabItem = null;
                    if (tabControl1.SelectedItem != null)
                    {
                        selectedTabItem = tabControl1.SelectedItem as TabItem;
                        if (selectedTabItem.Content is UserControls.ucDefineWindows)
                        {
                            UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                            if (ucDefineWindow.OpeningSideControl)
                            {
                                if (ucDefineWindow.IsPinned)
                                {
                                    // A pinned panel stays open; returning here ends the handler.
                                    return;
                                }

                                ucDefineWindow.OpeningSideControl = true;
                                ucDefineWindow.RemoveSideControl();
                            }
                        }
                        else if (selectedTabItem.Content is UserControls.ucActiveWindows)
                        {
                            UserControls.ucActiveWindows ucActiveWindows = (UserControls.ucActiveWindows)selectedTabItem.Content;
                            if (ucActiveWindows.OpeningSideControl)
                            {
                                if (ucActiveWindows.IsPinned)
                                {
                                    return;
                                }

                                ucActiveWindows.OpeningSideControl = true;
                                ucActiveWindows.RemoveSideControl();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Launching works only from a define tab. Any other selected tab gives a warning, and with
        /// no tab selected nothing happens.
        /// </summary>
        private void btnLaunchWindow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TabItem selectedTabItem = null;
                if (tabControl1.SelectedItem != null)
                {
                    selectedTabItem = tabControl1.SelectedItem as TabItem;
                    if (selectedTabItem.Content is UserControls.ucDefineWindows)
                    {
                        UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                        ucDefineWindow.LaunchWindow();
                    }
                    else
                    {
                        error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE_TEXT);
                        error.HandleError(true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW_DETAILS + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW_TEXT);
                error.HandleError(true, false);
            }
        }

        public TabItem SecondTabItem
        {
            get
            {
                return this.secondTabItem;
            }
            set
            {
                this.secondTabItem = value;
            }
        }

        /// <summary>
        /// Removal goes through the Active Windows tab that holds the list. Its content is cast
        /// without a check, so any other control there throws and is reported.
        /// </summary>
        public void RemoveThisFormFromActiveWindows(FloatingWindow floatingWindowToRemove)
        {
            try
            {
                UserControls.ucActiveWindows ucActiveWindows = (UserControls.ucActiveWindows)SecondTabItem.Content;
                ucActiveWindows.RemoveThisFormFromActiveWindows(floatingWindowToRemove);
            }
            catch (Exception ex)
            {
                error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST_DETAILS + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Closes every floating window still listed on the Active Windows tab, then saves the
        /// settings. The close step has its own try, so a failure there does not stop the save.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (secondTabItem != null)
                {
                    UserControls.ucActiveWindows ucActiveWindows = (UserControls.ucActiveWindows)SecondTabItem.Content;
                    ucActiveWindows.CloseAllRemainingWindows();
                }
            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
            }

            //Also save application settings
            try
            {
                // Values are copied into the AppLocalCurrentContext singleton before the
                // parameterless SaveApplicationSettings call. The hand value saved is the settings
                // file name, which the constructor resolves again on the next start.
                AppLocalCurrentContext.GetInstance().NewPointOpacity = this.newPointOpacity;
                AppLocalCurrentContext.GetInstance().NewHandImage = this.newHandImageFromSettings;
                AppLocalCurrentContext.GetInstance().ShowImageWhenAddingShape = this.showImageAutomaticallyWhenAddingNewShape;
                AppLocalCurrentContext.GetInstance().AngleRotateBy = AppCurrentContext.GetInstance().RotateImageBy;

                AppSettingsOperations appSettingsOperations = new AppSettingsOperations();
                appSettingsOperations.SaveApplicationSettings();
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        /// <summary>
        /// Pattern shared by the shape buttons below: forward to the selected define tab, or show
        /// the define-tab warning. With no tab selected nothing happens.
        /// </summary>
        private void btnAddNewPoint_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnAddNewPoint_Click();
                } else
                {
                    ShowSpecificErrorMessage_WhenUserPressesAPointButton();
                }
            }
        }

        /// <summary>
        /// Warning shared by the point and shape buttons when they are pressed while a non-define
        /// tab is selected.
        /// </summary>
        public void ShowSpecificErrorMessage_WhenUserPressesAPointButton()
        {
            error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING, AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_TEXT);
            error.HandleError(true, false);
        }

        public string NewHandImage
        {
            get
            {
                return this.newHandImage;
            }
            set
            {
                this.newHandImage = value;
            }
        }

        public string NewHandImageFromSettings
        {
            get
            {
                return this.newHandImageFromSettings;
            }
            set
            {
                this.newHandImageFromSettings = value;
            }
        }

        private void btnAddArc_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnAddNewArc_Click();
                } else
                {
                    ShowSpecificErrorMessage_WhenUserPressesAPointButton();
                }
            }
        }

        private void btnAddCircle_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnAddCircle_Click();
                } else
                {
                    ShowSpecificErrorMessage_WhenUserPressesAPointButton();
                }
            }
        }

        private void btnAddEllipse_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnAddEllipse_Click();
                }
                else
                {
                    ShowSpecificErrorMessage_WhenUserPressesAPointButton();
                }
            }
        }

        /// <summary>
        /// Public entry so other code can trigger the Bezier action as if its button had been
        /// clicked.
        /// </summary>
        public void Call_btnAddBezier_Click(Object sender, RoutedEventArgs e)
        {
            btnAddBezier_Click(sender, e);
        }

        private void btnAddBezier_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnBezzier();
                } else
                {
                    ShowSpecificErrorMessage_WhenUserPressesAPointButton();
                }
            }
        }

        private void btnAddRectangle_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnAddRectangle_Click();
                } else
                {
                    ShowSpecificErrorMessage_WhenUserPressesAPointButton();
                }

            }
        }

        /// <summary>
        /// Unlike the other shape buttons, this one stays silent when a non-define tab is selected.
        /// </summary>
        private void btnClearPoints_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_btnClearPoints_Click();
                }
            }
        }

        /// <summary>
        /// Getting the shape also needs a define tab; other tabs get a warning of their own.
        /// </summary>
        private void btnGetShape_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.GetShape();
                } else
                {
                    error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE_TEXT);
                    error.HandleError(true, false);
                }
            }
        }

        /// <summary>
        /// Returns null when no tab is selected, when the selected tab is not a define tab, or when
        /// nothing has been clicked there, so callers must check.
        /// </summary>
        public AppObjectsAndFunctions.ucDraggableForApps LastUcClicked()
        {
            AppObjectsAndFunctions.ucDraggableForApps lastUcClicked = null;
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    if (ucDefineWindow.LastUcClicked != null)
                    {
                        lastUcClicked = ucDefineWindow.LastUcClicked;
                    }
                }
            }
            return lastUcClicked;
        }

        /// <summary>
        /// Public entry so code outside this class can send a key release through the same
        /// shortcuts.
        /// </summary>
        public void Call_Window_KeyUp(Object sender, System.Windows.Input.KeyEventArgs e)
        {
            Window_KeyUp(sender, e);
        }

        /// <summary>
        /// 1 while no action label is showing, 0 while ShowActionLabel holds it.
        /// </summary>
        int enterShowActionLabel = 1;

        /// <summary>
        /// Handles shortcuts on key release. Define-tab shortcuts run only when a ucDefineWindows
        /// tab is selected. They form one else-if chain, so only the first matching branch runs and
        /// the order decides which one wins. Ctrl+N and F1 are checked afterward for any tab. Any
        /// exception is reported as a key-handling error.
        /// </summary>
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                TabItem selectedTabItem = null;
                if (tabControl1.SelectedItem != null)
                {
                    selectedTabItem = tabControl1.SelectedItem as TabItem;
                    if (selectedTabItem.Content is UserControls.ucDefineWindows)
                    {
                        UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                        //for debugging purposes
                        if ((Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.RightCtrl) && e.Key == Key.W))
                        {
                            // Needs both Ctrl keys held as W is released. It flips the water
                            // effect on the object that is also this tab's LastUcClicked.
                            AppObjectsAndFunctions.ucDraggableForApps lastClicked = LastUcClicked();
                            if (lastClicked != null)
                            {
                                lastClicked.EnableWaterEffect = !lastClicked.EnableWaterEffect;
                            }
                        }
                        else if (e.Key.Equals(Key.B) && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
                        {
                            //Ctrl + Shift + B = Show/Hide Border for all images
                            try
                            {
                                // Ctrl+Shift+B must be tested before Ctrl+B, whose test also
                                // matches while Shift is held. Each border is flipped from its own
                                // state, so a mix of visible and hidden borders stays mixed.
                                System.Collections.Generic.List<AppObjectsAndFunctions.ucDraggableForApps> existingPointInterestObjectsFromCanvas = ucDefineWindow.GetListOfUcDraggablesInThisCanvas(ucDefineWindow.canvas1);
                                foreach (AppObjectsAndFunctions.ucDraggableForApps existingPointInterestObjectsFromCanvas1 in existingPointInterestObjectsFromCanvas)
                                {
                                    existingPointInterestObjectsFromCanvas1.ShowHideBorderForImage(!existingPointInterestObjectsFromCanvas1.IsImageBorderVisible);
                                }
                            }
                            catch (Exception ex)
                            {
                                AppCurrentContext.GetInstance().LogError(ex);
                            }
                        }
                        else if (e.Key.Equals(Key.B) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            //Ctrl + B = Show/Hide Border for image
                            try
                            {
                                // Ctrl+B with nothing selected does nothing.
                                if (ucDefineWindow.LastUcClicked != null) 
                                {
                                    ucDefineWindow.LastUcClicked.ShowHideBorderForImage(!ucDefineWindow.LastUcClicked.IsImageBorderVisible);
                                }
                            }
                            catch (Exception ex)
                            {
                                AppCurrentContext.GetInstance().LogError(ex);
                            }
                        } 
                        else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (e.Key == System.Windows.Input.Key.Enter || e.Key == Key.Return))
                        {
                            // Ctrl+Enter with either Ctrl key sizes the last clicked object to its
                            // image's width and height.
                            AppObjectsAndFunctions.AppCanvasOperations canvasOperations = new AppObjectsAndFunctions.AppCanvasOperations();
                            canvasOperations.SetUcDraggableToImageWidthAndHeight(ucDefineWindow.LastUcClicked);
                        }
                        else if (e.Key.Equals(Key.F4) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            // Ctrl+F4 closes the tab only when its close button is visible, so a
                            // startup tab whose button AddNewTab hid stays open.
                            if (ucDefineWindow.btnClose.Visibility == Visibility.Visible)
                            {
                                ucDefineWindow.Call_btnClose_Click(null, null);
                            }
                        }
                        else if (e.Key == Key.Delete)
                        {
                            // Delete is ignored when nothing is selected, when the object
                            // refuses deletion from the key, or when it belongs to a launched
                            // window: its points share their group with this tab's shape, so the
                            // delete below would remove this tab's points instead.
                            if (ucDefineWindow.LastUcClicked == null)
                            {
                                return;
                            }

                            if (!ucDefineWindow.LastUcClicked.CanBeDeletedFromKey || ucDefineWindow.LastUcClicked.CanvasFromForm_WhereToAddThis != ucDefineWindow.canvas1)
                            {
                                return;
                            }

                            // The group value comes from ObjectToStoreThirdValue and is read only
                            // when ObjectToStoreSecondValue is set. An empty value means the
                            // object is deleted alone.
                            string currentlyClickedObjectValue = string.Empty;
                            if (ucDefineWindow.LastUcClicked.ObjectToStoreSecondValue != null)
                            {
                                currentlyClickedObjectValue = ucDefineWindow.LastUcClicked.ObjectToStoreThirdValue.ToString();
                            }

                            //primary one
                            ucDefineWindow.CallCommand("DELETE", ucDefineWindow.LastUcClicked);

                            //if it has a value we also need to delete all the other points of this value
                            if (!currentlyClickedObjectValue.Equals(string.Empty))
                            {
                                // Every other object on this canvas with the same group value and
                                // a non-empty ObjectToStoreSecondValue is deleted too, so removing
                                // one point of a shape removes the rest of that shape.
                                System.Collections.Generic.List<AppObjectsAndFunctions.ucDraggableForApps> existingPointInterestObjectsFromCanvas = ucDefineWindow.GetListOfUcDraggablesInThisCanvasWhichHaveThisValueInObjectToStoreThirdValue(ucDefineWindow.canvas1, currentlyClickedObjectValue);
                                foreach (AppObjectsAndFunctions.ucDraggableForApps existingPointInterestObjectsFromCanvas1 in existingPointInterestObjectsFromCanvas)
                                {
                                    if (existingPointInterestObjectsFromCanvas1.ObjectToStoreSecondValue != null && !existingPointInterestObjectsFromCanvas1.ObjectToStoreSecondValue.Equals(string.Empty))
                                    {
                                        //primary one
                                        ucDefineWindow.CallCommand("DELETE", existingPointInterestObjectsFromCanvas1);
                                    }
                                }
                            }

                            // After deleting, the text path is rebuilt from what remains, and the
                            // selection is cleared because its object is gone.
                            ucDefineWindow.textOnAPath1.TextPath = ucDefineWindow.GetPathFromShape();
                            ucDefineWindow.LastUcClicked = null;
                        }
                        else if (e.Key.Equals(Key.Q) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            if (ucDefineWindow.LastUcClicked != null)
                            {
                                // Ctrl+Q raises SavedOpacity by 5 while it is below 100, so 95
                                // becomes 100 and then stays there. Opacity is SavedOpacity / 100,
                                // so 100 gives 1.0.
                                if (ucDefineWindow.LastUcClicked.SavedOpacity < 100)
                                {
                                    ucDefineWindow.LastUcClicked.SavedOpacity = ucDefineWindow.LastUcClicked.SavedOpacity + 5;
                                }
                                ucDefineWindow.LastUcClicked.Opacity = ucDefineWindow.LastUcClicked.SavedOpacity / 100d;
                                // ShowActionLabel returns only after its ten fade steps, each
                                // waiting 10, so this handler finishes after the fade.
                                ShowActionLabel(ucDefineWindow.LastUcClicked, "OPACITY INCREASED TO " + ucDefineWindow.LastUcClicked.SavedOpacity.ToString(), 5, 10);
                            }
                        }
                        else if (e.Key.Equals(Key.A) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            if (ucDefineWindow.LastUcClicked != null)
                            {
                                // Ctrl+A lowers it by 5 while it is above 5, so 10 becomes 5 and
                                // then stays there. The floor is 5 percent (opacity 0.05), so the
                                // object never fully vanishes.
                                if (ucDefineWindow.LastUcClicked.SavedOpacity > 5)
                                {
                                    ucDefineWindow.LastUcClicked.SavedOpacity = ucDefineWindow.LastUcClicked.SavedOpacity - 5;
                                }
                                
                                ucDefineWindow.LastUcClicked.Opacity = ucDefineWindow.LastUcClicked.SavedOpacity / 100d;
                                ShowActionLabel(ucDefineWindow.LastUcClicked, "OPACITY DECREASED TO " + ucDefineWindow.LastUcClicked.SavedOpacity.ToString(), 5, 10);
                            }
                        }
                        else if (!Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) && (e.Key == Key.W || e.Key == Key.S || e.Key == Key.A || e.Key == Key.D))
                        {
                            //w = up
                            //s = down
                            //a = left
                            //d = right
                            if (ucDefineWindow.LastUcClicked != null)
                            {
                                // Plain W/S/A/D moves the object 1 px per key release. The branch
                                // is skipped while left Ctrl is held, which keeps Ctrl+A above
                                // from also moving. With only right Ctrl held, these keys still
                                // move.
                                if (e.Key == Key.W)
                                {
                                    Canvas.SetTop(ucDefineWindow.LastUcClicked, Canvas.GetTop(ucDefineWindow.LastUcClicked) - 1);
                                }
                                else if (e.Key == Key.S)
                                {
                                    Canvas.SetTop(ucDefineWindow.LastUcClicked, Canvas.GetTop(ucDefineWindow.LastUcClicked) + 1);
                                }
                                else if (e.Key == Key.A)
                                {
                                    Canvas.SetLeft(ucDefineWindow.LastUcClicked, Canvas.GetLeft(ucDefineWindow.LastUcClicked) - 1);
                                }
                                else if (e.Key == Key.D)
                                {
                                    Canvas.SetLeft(ucDefineWindow.LastUcClicked, Canvas.GetLeft(ucDefineWindow.LastUcClicked) + 1);
                                }

                                // Reports the move as a drag would, then redraws the lines so
                                // connectors follow the new position.
                                ucDefineWindow.Call_OnControlMoved(ucDefineWindow.LastUcClicked, new EventArgs());
                                ucDefineWindow.RedrawLines();
                            }
                        }
                        else if (e.Key.Equals(Key.V) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            // Paste accepts either Ctrl key; copy below accepts only the left one.
                            ucDefineWindow.Call_getImageFromClipboard_Click();
                        }
                        else if (e.Key.Equals(Key.V) && Keyboard.IsKeyDown(Key.RightCtrl))
                        {
                            ucDefineWindow.Call_getImageFromClipboard_Click();
                        }
                        else if (e.Key.Equals(Key.C) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            ucDefineWindow.Call_putImageInClipboard();
                        }
                        else if (e.Key.Equals(Key.T) && Keyboard.IsKeyDown(Key.LeftCtrl))
                        {
                            // Reuses the button handler, which checks again that a define tab is
                            // selected.
                            btnEditText_Click(null, null);
                        }
                    }
                }

                //global ones
                if (e.Key.Equals(Key.N) && Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    //we add a new tab ot open we click open another screeen object elements
                    string currentSelectedItem = cmbFilePath.SelectedValue.ToString();

                    // Ctrl+N selects the new define tab entry, runs the add-tab handler, then
                    // restores the earlier choice. If the combo box has no selection, the ToString
                    // above throws and the catch reports it. Unregistered users get the register
                    // message instead of a new tab.
                    cmbFilePath.SelectedValue = AppObjectsAndFunctions.AppDefs.OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_DEFINE_WINDOWS_TAB;
                    
                        
                    btnAddNewTab_Click(null, null);
                    cmbFilePath.SelectedValue = currentSelectedItem;
                }
                else if (e.Key.Equals(Key.F1))
                {
                    // F1 opens help modally from any tab.
                    ShowHelp();
                }

                // Unless the key was Up or Down, focus goes back to the window if it does not
                // already have it.
                if (e.Key != System.Windows.Input.Key.Up && e.Key != System.Windows.Input.Key.Down && !this.IsFocused)
                {
                    this.Focus();
                }
            }
            catch (Exception ex)
            {
                error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_DETAILS + ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Shows a bold message near the object and fades it in ten steps from 0.9 to 0.45, then
        /// removes it. It waits waitPeriod before each step, so the call returns only after all ten
        /// waits. Calls made while a label is showing are skipped, and the finally block frees the
        /// flag only for the call that took it.
        /// </summary>
        public void ShowActionLabel(AppObjectsAndFunctions.ucDraggableForApps uc, string message, int moveTop, int waitPeriod)
        {
            // Read before the try so the finally can tell whether this call set the flag to 0. A
            // call that found it at 0 must not reset it while another label is still fading.
            bool flagTakenByThisCall = enterShowActionLabel == 1;
            try
            {
                if (enterShowActionLabel == 1)
                {
                    enterShowActionLabel = 0;

                    Label lblActionPerformed = new Label();
                    lblActionPerformed.FontWeight = FontWeights.Bold;
                    lblActionPerformed.FontFamily = new System.Windows.Media.FontFamily("Verdana");
                    lblActionPerformed.FontSize = 18;

                    uc.CanvasFromForm_WhereToAddThis.Children.Add(lblActionPerformed);

                    // Places the label 75 px up and left of the object's centre. An object at top
                    // 200 with height 100 gives a label top of 200 + 50 − 75 = 175.
                    Canvas.SetTop(lblActionPerformed, Canvas.GetTop(uc) + (uc.Height / 2) - 75);
                    Canvas.SetLeft(lblActionPerformed, Canvas.GetLeft(uc) + (uc.Width / 2) - 75);

                    lblActionPerformed.Content = message;

                    // Uses the highest z-index among draggables and shapes. Children with equal
                    // values draw in Children order, and the label was added last, so it draws
                    // above them.
                    Panel.SetZIndex(lblActionPerformed, GetHighestZIndex(uc.CanvasFromForm_WhereToAddThis));

                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.9;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.85;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.80;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.75;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.70;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.65;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.60;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.55;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.50;
                    tools.DoEvents(waitPeriod);
                    lblActionPerformed.Opacity = 0.45;

                    // Removed from the same canvas it was added to. The flag is reset here and
                    // again in finally.
                    uc.CanvasFromForm_WhereToAddThis.Children.Remove(lblActionPerformed);

                    enterShowActionLabel = 1;
                }
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
                // Resets the flag after logging, so a failed label does not block later ones.
                enterShowActionLabel = 1;
            }
            finally
            {
                if (flagTakenByThisCall)
                {
                    enterShowActionLabel = 1;
                }
            }
        }

        /// <summary>
        /// Scans only ucDraggableForApps and Shape children and returns their largest ZIndex, so z
        /// values 0, 3 and 7 give 7. With a null canvas or no such child it returns −100000 instead
        /// of Int32.MinValue.
        /// </summary>
        public int GetHighestZIndex(Canvas parentCanvas)
        {
            int highestZIndex = Int32.MinValue;
            
            int currentZIndex = Int32.MinValue;
            if (parentCanvas != null)
            {
                foreach (UIElement element in parentCanvas.Children)
                {
                    if (element is AppObjectsAndFunctions.ucDraggableForApps || element is Shape)
                    {
                        currentZIndex = Panel.GetZIndex(element);
                        if (highestZIndex < currentZIndex)
                        {
                            highestZIndex = currentZIndex;
                        }
                    }
                }
            }

            if (highestZIndex == Int32.MinValue)
            {
                highestZIndex = -100000;
            }

            return highestZIndex;
        }

        public FloatingWindow LastActiveFloatingWindow
        {
            get
            {
                return this.lastActiveFloatingWindow;
            }
            set
            {
                this.lastActiveFloatingWindow = value;
            }
        }

        public bool IsAppStartingUp
        {
            get
            {
                return this.isAppStartingUp;
            }
            set
            {
                this.isAppStartingUp = value;
            }
        }

        /// <summary>
        /// Acts on the text of the selected combo entry. The register entry opens the license
        /// dialog, the product page entry opens the web page through
        /// UserSelectedToOpenPresetOrAnotherItem, and the define and other-apps entries add tabs.
        /// Matching uses StartsWith, so the entries added in the constructor must keep these
        /// prefixes.
        /// </summary>
        private void btnAddNewTab_Click(object sender, RoutedEventArgs e)
        {
            if ((string)cmbFilePath.SelectedValue != null && ((string)cmbFilePath.SelectedValue).StartsWith("Please register the application!")) 
            {
                //register
                try
                {
                    AppObjectsAndFunctions.EnterLicense enterLicense = new AppObjectsAndFunctions.EnterLicense((Window)this);
                    enterLicense.ParentWindow = this;
                    enterLicense.Owner = this;
                    enterLicense.ShowDialog();

                    // Registration is tested again after the dialog closes. On success, register
                    // buttons are hidden everywhere and the register entry is removed.
                    if (!AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) && !AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                    {
                        GoThroughAllOpenedTabItemsAndUpdateRegisterButtonVisibility(false);
                    }
                } catch (Exception ex)
                {
                    error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW, AppObjectsAndFunctions.AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_DETAILS, ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_TEXT);
                    error.HandleError(true, false);
                }

                // The register path never adds a tab.
                return;
            } else if (!UserSelectedToOpenPresetOrAnotherItem())
            {
                return;
            }

            try
            {
                // Disabled while working. The finally enables it again, also after the early
                // return for unregistered users.
                btnAddNewTab.IsEnabled = false;
                if (cmbFilePath.SelectedValue != null)
                {
                    if (((string)cmbFilePath.SelectedValue).StartsWith(AppObjectsAndFunctions.AppDefs.OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_DEFINE_WINDOWS_TAB))
                    {
                        
                        // Extra define tabs need registration; unregistered users get an info
                        // message.
                        if (AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty) || AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
                        {
                            error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_INFO, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION_TEXT);
                            error.HandleError(true, false);
                            return;
                        }

                        // false keeps a close button on the new tab and skips the starting points.
                        newlyAddedTabItem = AddNewTab(false, "Define Windows", "img/newWindow.png");
                    
                        tabControl1.SelectedItem = newlyAddedTabItem;
                        // Runs after selecting the new tab and before the field is cleared below.
                        tools.DoEvents(150);
                    }
                    else if (((string)cmbFilePath.SelectedValue).StartsWith(AppObjectsAndFunctions.AppDefs.OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_OUR_OTHER_APPS_TAB))
                    {
                        AddProductsTab();
                    }
                }
                // Reached on every path that does not return or throw, so the field never keeps a
                // tab past this handler.
                newlyAddedTabItem = null;
            }
            catch (Exception ex)
            {
                error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY, AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
            finally
            {
                btnAddNewTab.IsEnabled = true;
            }
        }

        /// <summary>
        /// Returns false only when the product page entry is selected, after trying to open
        /// PURCHASE_PAGE through Process.Start. A failure is logged and shown, and false is still
        /// returned, so no tab is added.
        /// </summary>
        public bool UserSelectedToOpenPresetOrAnotherItem()
        {
            bool result = true;
            if ((string)cmbFilePath.SelectedValue != null && ((string)cmbFilePath.SelectedValue).StartsWith("Open the product page:"))
            {
                try
                {
                    System.Diagnostics.Process.Start(AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE);
                }
                catch (Exception ex)
                {
                    AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
                    error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION, AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_TEXT);
                    error.HandleError(true, false);
                }

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Shows or hides the register controls on every define and active tab, and on each
        /// floating window listed on secondTabItem. When hiding, the register combo entry is
        /// removed and index 0 is selected again, once for each matching tab. The foreach casts
        /// every item to TabItem, so tabControl1 may hold only TabItems.
        /// </summary>
        public void GoThroughAllOpenedTabItemsAndUpdateRegisterButtonVisibility(bool visible)
        {
            UserControls.ucDefineWindows ucDefineWindow;
            UserControls.ucActiveWindows ucActiveWindows;
            
            foreach (TabItem item in tabControl1.Items) {
                if (item.Content != null)
                {
                    if (item.Content is UserControls.ucDefineWindows)
                    {
                        ucDefineWindow = (UserControls.ucDefineWindows)item.Content;

                        if (!visible)
                        {
                            ucDefineWindow.btnRegister.Visibility = Visibility.Hidden;
                            ucDefineWindow.lblRegister.Visibility = Visibility.Hidden;
                            this.cmbFilePath.Items.Remove("Please register the application!");
                            this.cmbFilePath.SelectedIndex = 0;
                        } else
                        {
                            ucDefineWindow.btnRegister.Visibility = Visibility.Visible;
                            ucDefineWindow.lblRegister.Visibility = Visibility.Visible;
                        }
                    }
                    else if (item.Content is UserControls.ucActiveWindows)
                    {
                        ucActiveWindows = (UserControls.ucActiveWindows)item.Content;

                        if (!visible)
                        {
                            ucActiveWindows.btnRegister.Visibility = Visibility.Hidden;
                            ucActiveWindows.lblRegister.Visibility = Visibility.Hidden;
                            this.cmbFilePath.Items.Remove("Please register the application!");
                            this.cmbFilePath.SelectedIndex = 0;
                        }
                        else
                        {
                            ucActiveWindows.btnRegister.Visibility = Visibility.Visible;
                            ucActiveWindows.lblRegister.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            //and all possibly open floating windows
            if (this.secondTabItem.Content is UserControls.ucActiveWindows)
            {
                // secondTabItem is created in the constructor, so it exists once the window is
                // built.
                UserControls.ucActiveWindows ucActiveWindows1 = (UserControls.ucActiveWindows)this.secondTabItem.Content;
                System.Collections.Generic.List<FloatingWindow> floatingWindows = ucActiveWindows1.GetAllActiveWindows();

                foreach (FloatingWindow item in floatingWindows)
                {
                    item.UpdateRegisterButtonVisibility(visible);
                }
            }
        }

        /// <summary>
        /// Removes the given tab from the tab control; errors are only logged.
        /// </summary>
        public void CloseThisTab(TabItem tabItem)
        {
            try
            {
                this.tabControl1.Items.Remove(tabItem);
            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().LogError(ex);
            }
        }

        public bool ShowImageAutomaticallyWhenAddingNewShape {
            get
            {
                return this.showImageAutomaticallyWhenAddingNewShape;
            }
            set
            {
                this.showImageAutomaticallyWhenAddingNewShape = value;
            }
        }

        public void ShowHelp()
        {
            Help helpWindow = new Help();
            helpWindow.ShowDialog();
        }

        /// <summary>
        /// Returns the canvas of the selected define tab, or null for any other tab or when none is
        /// selected.
        /// </summary>
        public System.Windows.Controls.Canvas Canvas1FromUcDefineWindows()
        {
            System.Windows.Controls.Canvas canvasToReturn = null;
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    canvasToReturn = ucDefineWindow.canvas1;
                }
            }
            return canvasToReturn;
        }

        /// <summary>
        /// Editing text needs a define tab. Other tabs get the same warning as the point buttons,
        /// built here directly.
        /// </summary>
        private void btnEditText_Click(object sender, RoutedEventArgs e)
        {
            TabItem selectedTabItem = null;
            if (tabControl1.SelectedItem != null)
            {
                selectedTabItem = tabControl1.SelectedItem as TabItem;
                if (selectedTabItem.Content is UserControls.ucDefineWindows)
                {
                    UserControls.ucDefineWindows ucDefineWindow = (UserControls.ucDefineWindows)selectedTabItem.Content;
                    ucDefineWindow.Call_editTextForCurrentTab_Click();
                }
                else
                {
                    error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING, AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_DETAILS, AppObjectsAndFunctions.AppDefs.ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_TEXT);
                    error.HandleError(true, false);
                }
            }
        }
    }
}
