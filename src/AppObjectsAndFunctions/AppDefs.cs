namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Texts and names shared by the windows of the application. Each error is a triple: X is its
    /// short title, X_DETAILS a sentence that explains it and X_TEXT the text shown to the user.
    /// </summary>
    public static class AppDefs
    {
        /// <summary>
        /// The line break used in every message.
        /// </summary>
        public static string NEWLINE = "\r\n";

        /// <summary>
        /// The settings file, in AppPrimaryCurrentContext.WorkingFolder, and the separator between
        /// a key and its value on each of its lines.
        /// </summary>
        public static string FILES_APPLICATION_SETTINGS_FILE = "ApplicationSettings.txt";
        public static string FILES_APPLICATION_SETTINGS_FILE_SEPARATOR = "=";

        /// <summary>
        /// The entries of the address combo that open a new tab.
        /// </summary>
        public static string OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_DEFINE_WINDOWS_TAB = "Open a new Define Windows tab";
        public static string OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_OUR_OTHER_APPS_TAB = "Open a new Our Other Apps tab";

        /// <summary>
        /// The side of a shape's centre point that ucShapeDetails reads.
        /// </summary>
        public static string CENTER_TOP = "CENTER_TOP";
        public static string CENTER_BOTTOM = "CENTER_BOTTOM";
        public static string CENTER_LEFT = "CENTER_LEFT";
        public static string CENTER_RIGHT = "CENTER_RIGHT";
    }
}
