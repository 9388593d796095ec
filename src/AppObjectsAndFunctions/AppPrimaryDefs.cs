using System.Windows.Media;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Values shared by every window of the application: its icon, title, purchase page and the
    /// kinds of message that AppError shows.
    /// </summary>
    public static class AppPrimaryDefs
    {
        /// <summary>
        /// The application icon. MainWindow loads it at start-up and the other windows reuse it.
        /// </summary>
        public static ImageSource ICON;

        /// <summary>
        /// The caption of the main window.
        /// </summary>
        public static string APPLICATION_CAPTION_TITLE_TEXT = "Overlaying Shaped And Clickthrough Windows";

        /// <summary>
        /// The version shown after the caption.
        /// </summary>
        public static string APPLICATION_VERSION = "1.0";

        /// <summary>
        /// The product page where a license can be purchased.
        /// </summary>
        public static string PURCHASE_PAGE = "http://www.vendor-apps.example/products_overlayingclickthroughwindows.php";

        /// <summary>
        /// Kinds of message for the five-argument AppError constructor.
        /// </summary>
        public static string ERROR_TYPE_WARNING = "WARNING";
        public static string ERROR_TYPE_INFO = "INFO";
        public static string ERROR_TYPE_QUESTION = "QUESTION";
    }
}
