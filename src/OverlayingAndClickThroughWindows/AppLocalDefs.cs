namespace OverlayingAndClickThroughWindows
{

    /// <summary>
    /// Keys used in the application settings file. Renaming one means previously saved values are
    /// no longer found.
    /// </summary>
    public class AppLocalDefs
    {
        //----------Settings section----------//
        public static string APPLICATION_SETTINGS_NEW_POINT_OPACITY = "NEW_POINT_OPACITY";
        public static string APPLICATION_SETTINGS_NEW_HAND_IMAGE = "NEW_HAND_IMAGE";
        public static string APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE = "APPLICATION_SETTINGS_SHOW_IMAGE_WHEN_ADDING_NEW_SHAPE";
        public static string APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY = "APPLICATION_SETTINGS_ANGLE_TO_ROTATE_BY";

    }

}
