/*
 * Holds shared fixed strings in one static class: a line break, the settings file name and its
 * key-value separator, two combo entries that open tabs, four centre-side names, and a title,
 * explanation and user text for each error. Because these are public static fields and not
 * constants, each value is read from the class at run time. An edit here therefore reaches every
 * reader without other changes. The fields cannot be used as switch case labels or attribute
 * arguments, and assigning one changes it for every later reader. The class has no logic and no
 * instance, so no call order matters.
 */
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
        /// <summary>
        /// A single equals sign, so a settings line such as Name=Value has the key Name and the
        /// value Value. It is a string rather than a char, so it can be passed as is to string
        /// methods that take a string separator.
        /// </summary>
        public static string FILES_APPLICATION_SETTINGS_FILE_SEPARATOR = "=";

        /// <summary>
        /// The entries of the address combo that open a new tab.
        /// </summary>
        public static string OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_DEFINE_WINDOWS_TAB = "Open a new Define Windows tab";
        /// <summary>
        /// Both entries begin with the same words, Open a new, and differ only after them, so a
        /// check on the first words alone cannot tell them apart. Editing either value changes both
        /// what the combo shows and what a comparison against this field matches; a comparison with
        /// a copied literal would no longer match.
        /// </summary>
        public static string OVERLAYING_CLICKTHROUGH_WINDOWS_OPEN_A_NEW_OUR_OTHER_APPS_TAB = "Open a new Our Other Apps tab";

        /// <summary>
        /// The side of a shape's centre point that ucShapeDetails reads.
        /// </summary>
        public static string CENTER_TOP = "CENTER_TOP";
        /// <summary>
        /// Each of the four values spells the same text as its field name, CENTER_TOP holding
        /// "CENTER_TOP" and so on, so the four values are distinct.
        /// </summary>
        public static string CENTER_BOTTOM = "CENTER_BOTTOM";
        public static string CENTER_LEFT = "CENTER_LEFT";
        /// <summary>
        /// Renaming one of these fields leaves its value as before. Editing a value instead makes
        /// it differ from its name and from any text that holds the old value.
        /// </summary>
        public static string CENTER_RIGHT = "CENTER_RIGHT";

        /// <summary>
        /// The error triples: title, explanation and the text shown to the user.
        /// </summary>
        public static string ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW = "Could not open the registration window";
        /// <summary>
        /// The three strings grow in detail: a short title, a sentence that names the step that
        /// failed, and the sentence for the user, which adds what to do next.
        /// </summary>
        public static string ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_DETAILS = "There was an error while opening the registration window.";
        public static string ERROR_COULD_NOT_OPEN_REGISTRATION_WINDOW_TEXT = "The registration window could not be opened. Please try again.";

        /// <summary>
        /// This triple and the two after it, for the circle and the rectangle, differ only in the
        /// shape's name. Wording changed in one should be matched in the other two so the three
        /// prompts stay alike.
        /// </summary>
        public static string ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS = "Adding an ellipse will remove all points";
        public static string ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS = "An ellipse is drawn on its own, so the points already on the canvas are removed.";
        /// <summary>
        /// The text ends in a question, so it reads as a yes or no prompt rather than a plain
        /// notice. Besides the circle and rectangle texts, the other questions among these triples
        /// are the close-windows prompt and the nearly opaque clickthrough prompt.
        /// </summary>
        public static string ERROR_GUI_ADDING_AN_ELLIPSE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_TEXT = "Adding an ellipse will remove all points from the canvas. Do you want to continue?";

        public static string ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS = "Adding a circle will remove all points";
        public static string ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS = "A circle is drawn on its own, so the points already on the canvas are removed.";
        public static string ERROR_GUI_ADDING_A_CIRCLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_TEXT = "Adding a circle will remove all points from the canvas. Do you want to continue?";

        public static string ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS = "Adding a rectangle will remove all points";
        public static string ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_DETAILS = "A rectangle is drawn on its own, so the points already on the canvas are removed.";
        public static string ERROR_GUI_ADDING_A_RECTANGLE_WIL_REMOVE_ALL_POINTS_FROM_THE_CANVAS_TEXT = "Adding a rectangle will remove all points from the canvas. Do you want to continue?";

        /// <summary>
        /// No count is part of these three strings, so the same words serve for two selected
        /// windows or for ten.
        /// </summary>
        public static string ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS = "Close the selected windows?";
        public static string ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS_DETAILS = "More than one window is selected and all of them will be closed.";
        public static string ERROR_GUI_ARE_YOU_SURE_YOU_WANT_TO_CLOSE_THE_SELECTED_WINDOWS_TEXT = "Are you sure you want to close the selected windows?";

        /// <summary>
        /// The field name carries CANNOT_PLEASE_REGISTER while the title reads only Cannot load a
        /// background image. Code refers to the name and the user reads the value, so either can be
        /// edited without the other.
        /// </summary>
        public static string ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE = "Cannot load a background image";
        public static string ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_DETAILS = "The trial version does not allow loading an image as the background of a window.";
        public static string ERROR_GUI_CANNOT_PLEASE_REGISTER_TO_BE_ABLE_TO_LOAD_A_BACKGROUND_IMAGE_TEXT = "Please register the application to be able to load a background image.";

        /// <summary>
        /// Many triples, this one among them, follow one pattern: the title starts with Could not,
        /// the explanation with There was an error while, and the user text ends with Please try
        /// again.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM = "Could not add a new control";
        public static string ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS = "There was an error while adding a new control to the window.";
        public static string ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_TEXT = "The new control could not be added. Please try again.";

        public static string ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE = "Could not add the selected shape";
        public static string ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_DETAILS = "There was an error while adding the selected shape to the canvas.";
        public static string ERROR_GUI_COULD_NOT_ADD_SELECTED_SHAPE_TEXT = "The selected shape could not be added. Please try again.";

        public static string ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM = "Could not change the background color";
        public static string ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM_DETAILS = "There was an error while changing the background color of the window.";
        public static string ERROR_GUI_COULD_NOT_CHANGE_BACKGROUND_COLOR_FOR_FORM_TEXT = "The background color of the window could not be changed. Please try again.";

        public static string ERROR_GUI_COULD_NOT_CHANGE_BORDER_BACKGROUND_COLOR_FOR_SHAPE = "Could not change the border color";
        public static string ERROR_GUI_COULD_NOT_CHANGE_BORDER_BACKGROUND_COLOR_FOR_SHAPE_DETAILS = "There was an error while changing the border color of the shape.";
        public static string ERROR_GUI_COULD_NOT_CHANGE_BORDER_BACKGROUND_COLOR_FOR_SHAPE_TEXT = "The border color of the shape could not be changed. Please try again.";

        public static string ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE = "Could not change the fill color";
        public static string ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE_DETAILS = "There was an error while changing the fill color of the shape.";
        public static string ERROR_GUI_COULD_NOT_CHANGE_FILL_COLOR_FOR_SHAPE_TEXT = "The fill color of the shape could not be changed. Please try again.";

        /// <summary>
        /// Unlike the try-again texts, this user text and the one for adding an image file ask the
        /// user to check that the file is an image. Both triples cover loading a picture from a
        /// selected file.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL = "Could not change the background image";
        public static string ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_DETAILS = "There was an error while loading the selected file as the background image.";
        public static string ERROR_GUI_COULD_NOT_CHANGE_THE_BACKGROUND_IMAGE_CONTROL_TEXT = "The background image could not be changed. Please check that the file is an image.";

        /// <summary>
        /// This is the most general triple here, since it names no action. A more specific triple,
        /// where one exists, tells the user more about what failed.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY = "Could not complete the action";
        public static string ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS = "There was an error while completing the selected action.";
        public static string ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT = "The selected action could not be completed. Please try again.";

        public static string ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD = "Could not copy the point position";
        public static string ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD_DETAILS = "There was an error while copying the position of the point to the clipboard.";
        public static string ERROR_GUI_COULD_NOT_COPY_POINT_POSITION_TO_CLIPBOARD_TEXT = "The point position could not be copied to the clipboard. Please try again.";

        /// <summary>
        /// This triple covers a failure while building the image from clipboard data, and
        /// ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD covers a clipboard with no picture.
        /// GetImageFromClipboard returns null both when the clipboard holds no picture and when
        /// reading it throws, so its result alone does not say which triple fits.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE = "Could not paste the image";
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_DETAILS = "There was an error while creating a new image from the clipboard image.";
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_TEXT = "The image in the clipboard could not be added to the canvas. Please try again.";

        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE = "Could not add the image file";
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_DETAILS = "There was an error while creating a new image from the selected file.";
        public static string ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_TEXT = "The file could not be added to the canvas. Please check that it is an image.";

        public static string ERROR_GUI_COULD_NOT_DELETE_POINTS = "Could not delete the points";
        public static string ERROR_GUI_COULD_NOT_DELETE_POINTS_DETAILS = "There was an error while deleting the points from the canvas.";
        public static string ERROR_GUI_COULD_NOT_DELETE_POINTS_TEXT = "The points could not be deleted. Please try again.";

        public static string ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS = "Could not delete the lines";
        public static string ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS_DETAILS = "There was an error while deleting the lines drawn on the canvas.";
        public static string ERROR_GUI_COULD_NOT_DELETE_THE_LINES_IN_THE_CANVAS_TEXT = "The lines on the canvas could not be deleted. Please try again.";

        public static string ERROR_GUI_COULD_NOT_FILTER_IMAGE = "Could not filter image";
        public static string ERROR_GUI_COULD_NOT_FILTER_IMAGE_DETAILS = "There was an error while applying the filter to the selected image.";
        public static string ERROR_GUI_COULD_NOT_FILTER_IMAGE_TEXT = "The image could not be filtered. Please try again.";

        /// <summary>
        /// The explanation says the shape is built from the points on the canvas. A separate
        /// triple, ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS, covers
        /// too few points, and its text names two as the least number.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE = "Could not get a new shape";
        public static string ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE_DETAILS = "There was an error while building a shape from the points on the canvas.";
        public static string ERROR_GUI_COULD_NOT_GET_A_NEW_SHAPE_TEXT = "The shape could not be created. Please check the points and try again.";

        public static string ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN = "Could not show the background again";
        public static string ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN_DETAILS = "There was an error while making the background of the window visible again.";
        public static string ERROR_GUI_COULD_NOT_MAKE_BACKGROUND_VISIBLE_AGAIN_TEXT = "The background could not be made visible again. Please try again.";

        /// <summary>
        /// The user text asks the user to check the browser rather than to try again, unlike most
        /// triples here.
        /// </summary>
        public static string ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION = "Could not open the web page";
        public static string ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_DETAILS = "There was an error while opening the web page in the browser.";
        public static string ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_TEXT = "The web page could not be opened. Please check your browser.";

        public static string ERROR_GUI_COULD_NOT_REDRAW_LINES = "Could not redraw the lines";
        public static string ERROR_GUI_COULD_NOT_REDRAW_LINES_DETAILS = "There was an error while redrawing the lines between the points.";
        public static string ERROR_GUI_COULD_NOT_REDRAW_LINES_TEXT = "The lines could not be redrawn. Please try again.";

        /// <summary>
        /// Two triples cover a window that fails to initialize. This one tells the user to restart
        /// the application, while ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW further
        /// down asks them to try again, so choose by which advice fits the failure.
        /// </summary>
        public static string ERROR_GUI_INITIALIZATION_ERROR = "Initialization error";
        public static string ERROR_GUI_INITIALIZATION_ERROR_DETAILS = "There was an error while initializing the window.";
        public static string ERROR_GUI_INITIALIZATION_ERROR_TEXT = "The window could not be fully initialized. Please restart the application.";

        /// <summary>
        /// This title is the same word for word as the titles of
        /// ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE and
        /// ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON.
        /// The title alone cannot tell the three errors apart; only their explanations and texts
        /// differ.
        /// </summary>
        public static string ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE = "No Define Windows tab is active";
        public static string ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE_DETAILS = "The current shape is taken from the active Define Windows tab.";
        public static string ERROR_GUI_IN_ORDER_TO_GET_THE_CURRENT_SHAPE_YOU_HAVE_HAVE_A_DEFINE_WINDOWS_TAB_ACTIVE_TEXT = "In order to get the current shape you have to have a Define Windows tab active.";

        public static string ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE = "No Define Windows tab is active";
        public static string ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE_DETAILS = "A new window is launched from the shape of the active Define Windows tab.";
        public static string ERROR_GUI_IN_ORDER_TO_LAUNCH_A_NEW_WINDOW_THE_DEFINE_WINDOWS_TAB_MUST_BE_ACTIVE_TEXT = "In order to launch a new window the Define Windows tab must be active.";

        /// <summary>
        /// Please register the application is the title of this triple and also of the triples for
        /// more active windows and for clickthrough. As with the tab titles above, only the
        /// explanation and the text tell these three apart.
        /// </summary>
        public static string ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION = "Please register the application";
        public static string ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION_DETAILS = "The trial version allows only one Define Windows tab.";
        public static string ERROR_GUI_IN_ORDER_TO_OPEN_A_NEW_DEFINE_WINDOWS_TAB_PLEASE_REGISTER_THE_APPLICATION_TEXT = "In order to open a new Define Windows tab please register the application.";

        /// <summary>
        /// The 200 in the explanation and the text is part of the wording only, and no shown code
        /// reads it as a number. If the allowed distance changes, both strings must be edited to
        /// match.
        /// </summary>
        public static string ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO = "Points are too far apart";
        public static string ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_DETAILS = "In the trial version two consecutive points of a shape can be at most 200 pixels apart.";
        public static string ERROR_GUI_IN_THE_TRIAL_VERSION_THE_MAXIMUM_DISTANCE_BETWEEN_TWO_POINTS_WHEN_DEFINING_A_SHAPE_CAN_BE_UP_TO_TEXT = "In the trial version the maximum distance between two points when defining a shape can be up to 200 pixels.";

        public static string ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS = "Not enough points";
        public static string ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_DETAILS = "A shape needs at least two points on the canvas.";
        public static string ERROR_GUI_PLEASE_ADD_AT_LEAST_TWO_POINTS_DEFINING_A_SHAPE_ON_THE_CANVAS_TEXT = "Please add at least two points defining a shape on the canvas.";

        public static string ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON = "No Define Windows tab is active";
        public static string ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_DETAILS = "This button works on the active Define Windows tab.";
        public static string ERROR_GUI_PLEASE_MAKE_SURE_A_DEFINE_WINDOWS_TAB_IS_ACTIVE_BEFORE_YOU_PRESS_THIS_BUTTON_TEXT = "Please make sure a Define Windows tab is active before you press this button.";

        /// <summary>
        /// The limit of 2 appears in the explanation only. The title and the user text carry no
        /// number, so they stay true if the limit changes.
        /// </summary>
        public static string ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS = "Please register the application";
        public static string ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS_DETAILS = "The trial version allows at most 2 active windows at a time.";
        public static string ERROR_GUI_PLEASE_REGISTER_THE_APPLICATION_TO_BE_ABLE_TO_HAVE_MORE_THAN_ONE_ACTIVE_WINDOWS_TEXT = "Please register the application to be able to have more active windows.";

        public static string ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY = "Please register the application";
        public static string ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY_DETAILS = "The trial version does not allow making a window clickthrough.";
        public static string ERROR_GUI_PLEASE_REGISTER_TO_BE_ABLE_TO_USE_THE_CLICKTHROUGH_FUNCTIONALITY_TEXT = "Please register the application to be able to use the clickthrough functionality.";

        /// <summary>
        /// The explanation says the action works on the windows selected in the list, so the same
        /// triple fits any such action when nothing is selected.
        /// </summary>
        public static string ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST = "No window selected";
        public static string ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_DETAILS = "This action works on the windows selected in the list.";
        public static string ERROR_GUI_PLEASE_SELECT_AN_EXISTING_WINDOW_FROM_THE_LIST_TEXT = "Please select an existing window from the list.";

        /// <summary>
        /// The user text tells the user to copy an image first. That matches a clipboard read that
        /// found neither of the two sources GetImageFromClipboard tries in order: a PNG stream,
        /// then the plain clipboard image.
        /// </summary>
        public static string ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD = "No image in the clipboard";
        public static string ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS = "The clipboard does not hold an image that can be pasted.";
        public static string ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT = "There is no image in the clipboard. Please copy an image first.";

        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB = "Could not add the new tab";
        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB_DETAILS = "There was an error while adding the new tab.";
        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_ADD_THE_NEW_TAB_TEXT = "The new tab could not be added. Please try again.";

        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW = "Could not bring the windows into view";
        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW_DETAILS = "There was an error while bringing the selected windows into view.";
        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_BRING_SELECTED_WINDOWS_INTO_VIEW_TEXT = "The selected windows could not be brought into view. Please try again.";

        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW = "Could not launch a new window";
        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW_DETAILS = "There was an error while launching a new window from the shape.";
        public static string ERROR_GUI_THERE_WAS_AN_ERROR_TRYING_TO_LAUNCH_A_NEW_WINDOW_TEXT = "The new window could not be launched. Please try again.";

        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS = "Could not handle the pressed keys";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_DETAILS = "There was an error while handling the pressed keys.";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_TEXT = "The pressed keys could not be handled. Please try again.";

        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE = "Could not make the window clickable";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE_DETAILS = "There was an error while making the window clickable again.";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKABLE_TEXT = "The window could not be made clickable. Please try again.";

        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE = "Could not make the window clickthrough";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_DETAILS = "There was an error while making the window clickthrough.";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_CLICKTHROUGHABLE_TEXT = "The window could not be made clickthrough. Please try again.";

        /// <summary>
        /// One triple covers both showing and hiding in the taskbar, so its wording names both and
        /// does not say which of the two failed.
        /// </summary>
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR = "Could not show or hide the window in the taskbar";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR_DETAILS = "There was an error while showing or hiding the window in the taskbar.";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_MAKE_THE_WINDOW_SHOW_HIDE_IN_TASKBAR_TEXT = "The window could not be shown or hidden in the taskbar. Please try again.";

        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST = "Could not remove the window from the list";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST_DETAILS = "There was an error while removing a window from the active windows list.";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_REMOVE_A_WINDOW_FROM_THE_ACTIVE_WINDOWS_LIST_TEXT = "The window could not be removed from the active windows list.";

        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN = "Could not make the window cover the screen";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN_DETAILS = "There was an error while setting the window to cover the entire screen.";
        public static string ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_SET_THE_WINDOW_TO_COVER_THE_ENTIRE_SCREEN_TEXT = "The window could not be set to cover the entire screen. Please try again.";

        public static string ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW = "Could not initialize the window";
        public static string ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW_DETAILS = "There was a problem while initializing the window.";
        public static string ERROR_GUI_THERE_WAS_A_PROBLEM_INITIALIZING_THE_WINDOW_TEXT = "The window could not be initialized. Please try again.";

        /// <summary>
        /// The text is a question, so it fits a confirmation before the window becomes clickthrough
        /// rather than a report after a failure. The title speaks only of the window, while the
        /// explanation names both the opacity and the background.
        /// </summary>
        public static string ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH = "The window is almost opaque";
        public static string ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_DETAILS = "The window opacity and the window background are opaque or almost opaque, so a clickthrough window will hide what is under it.";
        public static string ERROR_GUI_THE_WINDOW_OPACITY_AND_THE_WINDOW_BACKGROUND_ARE_EITHER_OPAQUE_OR_ALMOST_OPAQUE_ARE_YOU_SURE_YOU_WANT_CLICKTHROUGH_TEXT = "The window is opaque or almost opaque. Are you sure you want to make it clickthrough?";

        /// <summary>
        /// The explanation and the text end in a colon and a space, ready for the name to be
        /// appended: "This window is named: " + "Window 1" gives "This window is named: Window 1".
        /// Dropping the trailing space would join the name to the colon.
        /// </summary>
        public static string ERROR_GUI_THIS_WINDOW_NAME_IS = "Window name";
        public static string ERROR_GUI_THIS_WINDOW_NAME_IS_DETAILS = "The name of this window is: ";
        public static string ERROR_GUI_THIS_WINDOW_NAME_IS_TEXT = "This window is named: ";

        /// <summary>
        /// This title is shared by the three trial-limit triples, for 10 images, 2 shapes and 4
        /// points. Each number appears in the field name, the explanation and the text, so changing
        /// a limit means editing both strings, plus the field name if it is renamed, which every
        /// reference must then follow.
        /// </summary>
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS = "Trial limit reached";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS = "The trial version allows at most 10 images on the canvas.";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT = "In trial mode you cannot add more than 10 images to the canvas. Please register the application.";

        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS = "Trial limit reached";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS_DETAILS = "The trial version allows at most 2 shapes on the canvas.";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_2_SHAPES_TO_THE_CANVAS_TEXT = "In trial mode you cannot add more than 2 shapes to the canvas. Please register the application.";

        /// <summary>
        /// The 4 in this title's field name and in the text is text only. Keep it in step with the
        /// explanation on the next line, which states the same limit.
        /// </summary>
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS = "Trial limit reached";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_DETAILS = "The trial version allows at most 4 points on the canvas.";
        public static string ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_4_POINTS_TO_THE_CANVAS_TEXT = "In trial mode you cannot add more than 4 points to the canvas. Please register the application.";
    }
}
