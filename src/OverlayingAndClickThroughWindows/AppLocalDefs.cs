/*
 * Holds the shared string constants: keys for values stored in the application settings file, and
 * menu texts for the launched window. MainWindow's constructor looks up each settings key in the
 * hashtable read from that file and converts the value when the key is present. Writing must use
 * the same keys, so changing a key's text leaves values saved earlier unread. All fields are
 * public static and not readonly, so any code can reassign them while the program runs.
 */
namespace OverlayingAndClickThroughWindows
{

    public partial class AppLocalDefs
    {
        //----------Settings section----------//
        public static string APPLICATION_SETTINGS_NEW_POINT_OPACITY = "NEW_POINT_OPACITY";
        /// <summary>
        /// The value is a hand image file name. MainWindow treats hand1.png as the stock image and
        /// maps any other name under img/hands.
        /// </summary>
        public static string APPLICATION_SETTINGS_NEW_HAND_IMAGE = "NEW_HAND_IMAGE";
        /// <summary>
        /// Read with Convert.ToBoolean, so the stored text must parse as a boolean; a value that
        /// fails to parse makes MainWindow fall back to true.
        /// </summary>
        public static string APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE = "APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE";
        /// <summary>
        /// Read as an integer into AppCurrentContext.RotateImageBy; a value that fails to parse
        /// falls back to 5.
        /// </summary>
        public static string APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY = "APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY";

        //----------Menu texts of the launched window----------//
        public static string SHOWHIDESIDEBAR = "Show/Hide Sidebar";
        public static string ALLOWDRAGGING = "Allow Dragging";
        public static string MAKEBACKGROUNDINVISIBLE = "Make Background Invisible";
        public static string MAKEBACKGROUNDVISIBLE = "Make Background Visible";
        public static string CREATEIMAGEFROMCURRENTTABTEXT = "Create Image From Text";
        public static string GETIMAGEFROMCLIPBOARD = "Get Image From Clipboard";
        public static string WINDOWTOPMOST = "Window Topmost";
        public static string YES = "Yes";
        public static string NO = "No";
        public static string MAKEWINDOWCLICKTHROUGH = "Make Window Clickthrough";
        public static string BACKGROUNDIMAGE = "Background Image";
        public static string LOADBACKGROUNDIMAGE = "Load Background Image";
        public static string CLEARBACKGROUNDIMAGE = "Clear Background Image";
        public static string ADDPOINTSHANDSTOTHECANVAS = "Add Points/Hands To The Canvas";
        public static string ADDPOINTHAND = "Add Point/Hand";
        public static string ADDPOINTARC = "Add Arc Point";
        public static string ADDPOINTBEZIER = "Add Bezier Points";
        public static string ADDSHAPEELLIPSE = "Add Ellipse";
        public static string ADDSHAPECIRCLE = "Add Circle";
        public static string ADDSHAPERECTANGLE = "Add Rectangle";
        public static string EDITTEXTMENUOPTION = "Edit Text";
        public static string SHOWHIDEALLPOINTSHANDSONTHECANVAS = "Show/Hide All Points/Hands On The Canvas";
        public static string CLEARDRAGGABLEPOINTSONTHECANVAS = "Clear Points/Hands On The Canvas";
        public static string CLEARDRAGGABLEIMAGESONTHECANVAS = "Clear Images On The Canvas";
        public static string WHATISMYNAME = "What Is My Name?";
        public static string EXIT = "Exit";
        public static string PLEASEREGISTER = "Please register!";
        public static string REGISTER = "Register";

    }

}
