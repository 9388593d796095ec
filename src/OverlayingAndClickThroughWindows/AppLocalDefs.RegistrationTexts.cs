/*
 * Holds three public static strings for trial and registration messaging: a long multi-line
 * message listing the limits of the unregistered version, and two alternative texts for the text
 * placed on a path, one for the unregistered state and one for the registered state.
 */
using System.Linq;

namespace OverlayingAndClickThroughWindows
{
    public partial class AppLocalDefs
    {
        /// <summary>
        /// The fields are static but not readonly, so any code can reassign them at run time. Help
        /// reads this one while its constructor runs and removes the final sentence by exact,
        /// case-sensitive match, so rewording that sentence here alone would leave it visible in
        /// the help text.
        /// </summary>
        public static string PLEASEREGISTERTOBEABLETOUSE = "Please purchase a license and register the application to be able to use all the features of the application:\r\n- full window rotation and full image/text rotation\r\n- any number of active windows at a time (maximum 2 active windows in the trial version)\r\n- you can use any text which you can put on a path (in the trial version there is a fixed text)\r\n- unlimited number of shapes (maximum 2 shapes per Define Window tab in the trial version)\r\n- unlimited distances between 2 consecutive points defining a shape (trial version allows up to 200 pixels)\r\n- any number of points to define a shape (maximum four points per shape in the trial version)\r\n- any number of images and points on the canvas at a time (max 4 points and 10 images in the trial version)\r\n- unlimited width/height per image or text (200/200 max size for image or text added to the canvas in the trial version)\r\n- copying the actual image from the canvas (trial version shows: Please Register! on the image)\r\n- use full border settings:\r\n    - up to 100 pixels for border width and border padding if you need more let us know (trial version has 15 pixels)\r\n    - up to to 2000 pixels for border corner radius if you need more let us know (trial version has 15 pixels)\r\n- the ability to load an image as the background for the window (trial version doesn't allow this)\r\n- work with multiple Define Windows tabs\r\n- use CLICKTHROUGH functionality for any active window (trial version doesn't allow using CLICKTHROUGH functionality)\r\nMAKE THIS MESSAGE DISAPPEAR!\r\n";
        /// <summary>
        /// Which of these two texts applies depends on registration state.
        /// </summary>
        public static string TEXT_ON_PATH_TEXT_WHEN_NO_REGISTERED = "Overlaying Shaped And Clickthrough Windows! Please register the application!";
        public static string TEXT_ON_PATH_TEXT_WHEN_REGISTERED = "Overlaying Shaped And Clickthrough Windows! Thank You!";

    }
}
