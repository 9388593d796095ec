/*
 * Shows the application's help content in a window. The constructor loads the markup, sets the
 * window icon from a shared application value, and then assigns one long string to textBox1. That
 * string is built once per window from literals, the registration message from AppLocalDefs with
 * its call-to-action sentence stripped, and a newline value from AppObjectsAndFunctions.AppDefs.
 * Nothing updates the text afterwards, so later changes to those shared values do not reach an
 * open window. There are two ways to close the window: a button click handler, and a key-up
 * handler that reacts only to Escape. Both call Close.
 */
using System;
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
    /// Interaction logic for Help.xaml
    /// </summary>
    public partial class Help : Window
    {
        /// <summary>
        /// The constructor builds the whole help content eagerly, so every new Help instance
        /// repeats the string assembly and picks up the current values of the shared registration
        /// message and newline constant.
        /// </summary>
        public Help()
        {
            // InitializeComponent creates the elements declared in the markup and assigns the
            // named fields such as textBox1. It must run first, because reading or writing
            // textBox1 before this call would use a field that has not been set yet.
            InitializeComponent();
            // The icon comes from a static shared value, so this window shows the same icon as the
            // rest of the application without loading its own copy.
            this.Icon = AppObjectsAndFunctions.AppPrimaryDefs.ICON;

            // The text is plain, so headings, lists and spacing come only from "\r\n" line breaks
            // and leading hyphens or numbers; keep each CRLF pair intact when editing. Near the
            // end, Replace removes every exact occurrence of the call-to-action sentence. Because
            // the shared message ends with that sentence followed by "\r\n", the result ends
            // "...functionality)\r\n\r\n". NEWLINE and another "\r\n" then follow, which leaves
            // blank lines before the website line. A null shared message would throw here and
            // abort construction.
            textBox1.Text = "Overlaying Shaped And Clickthrough Windows - Help System\r\n\r\nThe Overlaying Shaped And Clickthrough Windows application allows rapid creation of windows (in Windows) which can be shaped any way you want and which can host images, texts and other functionalities such as making the windows clickthrough-able or having transparency or to behave in a certain way.\r\n\r\nImagine having an image with transparency of a car or of a tree or of a planet or anything else you can think of and then having the ability to create a window with transparency based on that image, the only thing you will see after launching that window will be that item (whether it is a car, a tree or a planet) with preserved transparency directly on your Windows Desktop.\r\n\r\n" +
                "Here is an example of how to do this: add an image with transparency to the canvas in the Define Windows tab. The easiest way to add such an image is to go to the side bar of the Define Windows tab and press the Add Text Or Image button, that will add the default image of the application to the canvas. Then still in the side bar of that tab make the Background color to have the Alpha channel set to 0, just click the background color underneath the button and drag the slider associated with the Alpha channel, " +
                "it’s that easy, " +
                "then press the Launch Window button from the top menu. That will create a new window showing only that image you added (with preserved transparency), that window will have the background invisible because you set the Alpha channel of its background color to 0. Now you can move that image across the screen just grab it with the mouse and " +
                "move it, you can rotate it and you can resize it, please read below on how to do all these:\r\n\r\n\r\n" +
                "So you can drag the window/object/image around the screen you can rotate and resize that window/object/image directly on your Windows Desktop. To drag it you just click it and move the mouse, when you’re done just release the mouse. \r\n\r\nTo rotate it use LEFT CTRL + LEFT SHIFT + click the mouse once on that window, that will rotate it to the LEFT. To rotate it " +
                "to the right you can press RIGHT CTRL + RIGHT SHIFT + click the mouse once.\r\n\r\nTo resize the window, you can press CTRL + click " +
                "and drag the mouse and then once you obtained the desired width/height for the image you can release the mouse and the window will have the width/height at the moment you released the mouse.\r\n\r\n" +
                "Then again imagine being able to make transparent windows having either the desired color as the background or having an image as the background. You can then overlay these windows on the screen in the order you want, that way you can obtain different color variations through which you can view and even work on the Windows Desktop. You can actually work on the Windows Desktop with those " +
                "windows overlaid after making the windows clickthrough-able and have a certain (higher) degree of transparency so that it allows you to see what is underneath those windows.\r\n\r\n" +
                "The transparency of a window can be set in two ways: \r\n" +
                "- you can either directly use the opacity slider in the sidebar of that window\r\n" +
                "or\r\n" +
                "- you can set a transparent background color for that window, in the sidebar.\r\n" +
                "You can also set the opacity and set a transparent background in the same time if you want to.\r\n\r\n" +
                "The same goes for the clickthrough function of a window, specifically there is a check box in the sidebar which controls whether a window is clickthrough-able. To switch states (whether a window is clickthrough-able or not) you simply check or uncheck that check box. " +
                "There is also a menu option for this when you right click the window after it has been launched.\r\n\r\n" +
                "Then imagine being able to create a shape using lines, arcs, rectangles, ellipses, circles, Bezier curves and then being able to create a window based on that specific shape you created, the window (after it is launched) will be the shape itself. This is possible using this application. The application also " +
                "features the functionality of copying the coordinates of the points added to the canvas.\r\n\r\n" +
                "So add at least three points to the canvas, (don’t click Get Shape yet) then click the Launch Window button at the top, then right click the launched window anywhere and select the Make Background Invisible (Content Is Still Visible) menu option, that will create a window under the form of that shape. Cool, right? " +
                "This is described in Case 1 below.\r\n\r\n" +
                "There are two important cases when creating shapes:\r\n" +
                "Case 1: you can add the points to the canvas but you do not yet press the Get Shape button. When you launch the window, the shape created by those points will be included in the background of the launched window AS A SHAPE meaning that if you make that background invisible (notice the Make Background Invisible (Content Is Still Visible) menu option) then the window will " +
                "appear under the form of that shape. " +
                "DEPENDING ON YOUR NEEDS YOU MAY FIND THIS VERY USEFUL AND MAY ALSO FIND YOURSELF DOING THIS A LOT " +
                "BECAUSE THAT SHAPE FUNCTIONS AS A HANDLE (IT WILL BE THE BACKGROUND) FOR THAT WINDOW ALLOWING DRAGGING, ROTATION AND RESIZING OF THAT WINDOW. " +
                "WITHOUT A BACKGROUND, IN ORDER TO CONTROL THAT WINDOW YOU WOULD HAVE TO " +
                "USE THE SIDEBAR OF THAT WINDOW OR THE SIDEBAR OF THE ACTIVE WINDOWS TAB.\r\n" +
                "Case 2: you can add the points to the canvas " +
                "and you do press the Get Shape Button, that will simply create a shape in the canvas of the Define Windows tab. Those shapes (along " +
                "with any other images, texts you add in that Define Windows tab) will be duplicated in the newly created/launched window when you click the Launch Window button.\r\n\r\n" +
                "Then imagine again being able to create windows with rounded corners having the corner radius up to 2000 pixels. You can create entirely round windows only by playing with the corner radiuses. This is of course in addition of being able to create round windows based on your own created shapes.\r\n\r\n" +
                "To control the border properties of a window, notice the Border tab in the sidebar of the Define Windows and Active Windows tabs.\r\n\r\n" +
                "The Active Windows tab has the same side bar attached to it, same one as for Define Windows because you can actually use that side bar in the Active Windows tab to specify properties of active/launched windows (just select any of the active/launched windows from the list of active windows in the Active Windows tab and use the sidebar to modify its properties). It’s just another way to control a window’s properties. You can of course modify an active / launched windows properties from the side bar of that window, notice the “Show SideBar” menu option when you right click the window after it has been launched.\r\n\r\n" +
                "Using this application you can do the following:\r\n" +
                "- create overlying, shaped and clickthrough windows\r\n" +
                "- create transparent windows overlaying them one on top of the other\r\n" +
                "- create windows based on your own created shapes\r\n" +
                "- create shapes from lines, arc, ellipses, circles, rectangles or Bezier curves\r\n" +
                "- build a window entirely from an image with transparency (car, tree, planet, etc) launch the window and see only that object (be it a car, tree, planet) with preserved transparency.\r\n" +
                "- build windows using border width, border padding and border corner radiuses\r\n" +
                "- drag, rotate and resize windows\r\n" +
                "- specify whether the created/launched windows are showing up or not in the Taskbar\r\n" +
                "- specify whether the created/launched windows are Topmost or not\r\n" +
                "- specify whether the created/launched windows are clickthrough-able or not\r\n" +
                "- add images (just drop them on the canvas)\r\n" +
                "- edit those images so that only the text will be shown instead of the image. Or you can show both the image and the text. When you edit the text associated to the image, you can set several properties for that text such as text color, text size, text weight (such as Bold) and the font family\r\n" +
                "- aside from working with texts, you can also work with any number of images on the canvas by resizing, rotating, duplicating, deleting and changing the opacity of those images. This way you could create a final image from multiple individual images.\r\n" +
                "- select any image and filter it using 94 filter variations.\r\n" +
                "- create a path made of points for which you can then get the coordinates.\r\n\r\n" +
                "You can define shapes using one of the following:\r\n" +
                "- points\r\n" +
                "- arcs\r\n" +
                "- circles\r\n" +
                "- ellipses\r\n" +
                "- rectangles\r\n" +
                "- beziers\r\n" +
                "(notice the buttons at the top left of the application window)\r\n\r\n" +
                "To start defining a window, click on the Define Windows tab, set the properties of that window using the sidebar to the right. While defining it, you can also can create shapes using the top buttons, add images to the canvas and edit those images and then when you are done defining the window you can press the Launch Window button from the top " +
                "menu. That will create a window having the characteristics you defined in the Define Windows tab.\r\n\r\n" +
                "While defining the window you may want to add an image to the canvas (in the Define Windows tab), here are the functionalities you can do on the added image in that tab:\r\n" +
                "- duplicate that image just by double clicking it. The actual points/hands cannot be duplicated.\r\n" +
                "- resizing that image by pressing one of the CTRL keys and then grabbing the image with the mouse and dragging the mouse, as you drag the mouse, the size of the image will be updated based on the direction of where the mouse is moving.\r\n" +
                "- rotating that image by pressing one of the SHIFT keys and then clicking the image. If you press the LEFT SHIFT key and click the image, the image will rotate to the left. Similarly, if you press the RIGHT SHIFT key and click the image, the image will rotate to the right.\r\n" +
                "- filtering the image using several image filters. Notice the Quick Filters menu option when you right click the image.\r\n" +
                "- change the opacity of the image by pressing LEFT CTRL key + A (lowers opacity of the selected image) or LEFT CTRL key + Q (increases opacity of the selected image)\r\n" +
                "- moving the image using the: W, A, S, D key (before moving the image using these keys, you have to click on the image first, to select it)\r\n" +
                "- deleting the image just by pressing the DEL button on your keyboard\r\n\r\n" +
               "After you have launched a window, you can still set its properties using that window’s side bar and you can still add images and texts to it and even a background image. You can still add items to that window and set its properties just like you did in the Define Windows tab, except now you’re doing it while the window is launched.\r\n\r\n" +
               "The Settings section (notice the top Settings button) allows:\r\n" +
               "- specifying the opacity of the points which will appear in newly opened tabs \r\n" +
               "- choosing the hand for the points when adding new points to the canvas\r\n" +
               "- choosing the degrees used to rotate the windows and the images, texts and shapes in those windows.\r\n" +
               "- whether the associated image is shown when creating a shape\r\n\r\n" +
                "Right clicking on the main canvas in the Define Windows tab:\r\n\r\n" +
                "This provides a context menu with the following options, we will enumerate here the most important ones:\r\n" +
                "1. Get Shape\r\nThis creates a new shape and adds it on the canvas (of the Define Windows tab). \r\n\r\n" +
                "2. New Image From Clipboard\r\nThis creates a new movable image on the main canvas based on the image from the Clipboard. " +
                "Here is an example of a use case: you could copy an image from another application to the Clipboard and then you can paste it (using this menu option) into the working area. When you launch the window, this image will be duplicated / copied into the launched window on exactly the same position it was in the Define Windows tab.\r\n\r\n" +
                "3. Show More Data On Points\r\nThis option shows/hides more information on top of each point, specifically it shows the coordinates of the point: x and y, it shows the order of the point (order in which the point was added to the canvas/working area) and the type of the point: LINE, ARC, BEZIER, CIRCLE, ELLIPSE, RECTANGLE.\r\n\r\n" +
                "4. Help\r\nShows this help window.\r\n\r\n" +
                "5. Register\r\nShows the registration window allowing you to go to the purchase page to purchase a license to register the product.\r\n\r\n\r\n" +
                "Image Filters Window\r\n" +
                "When you right click the canvas/working area you can select the 'Image Filter' option which will open the window with the available Color filters. When you double click one of the filters, the associated window of that filter will open (the window will contain any available parameters and the Apply button). The filter will work on the last clicked image on the canvas/working area.\r\n\r\n" +
"Here are the available Color filters: Blur, Fish Eye, Grayscale, Grayscale (transparency), Invert, Jitter, Mirror, Oil Painting, Pad Left, Pad Right, Pad Bottom, Pad Top, Pad All Sides, Rounded Corners, Replace Channel, Set Channel Value, Sharpen, Skew, Sobel Edge Detector, Switch Channel, Trim Border, Water Wave.\r\n\r\n" +
                "Image Filters With Preview Window\r\n" +
                "You can right click any image and select the 'Image Filters With Preview' option to filter the selected image using 94 filter variations. You can then click on any of those filtered images (filter variations) and the filtered image will be transferred to the initial image, the one on the canvas on which you right clicked initially.\r\n\r\n" +
                "Each filter in the Image Filter Window has a description attached to it, so that you know how that image was filtered. The filter description appears as you hover over the filtered image.\r\n\r\n\r\n" +
                "Shortcuts:\r\n- Double clicking the image will duplicate it. The points/hands cannot be duplicated you can only add new points/hands using the buttons at the top.\r\n" +
                "- LEFT CTRL + Grab image and drag it. This will resize the image in the direction of where the mouse is moving.\r\n" +
                "- RIGHT CTRL + Grab image and drag it. This will resize the image in the direction of where the mouse is moving.\r\n" +
                "- LEFT SHIFT + Click the image. This will rotate the image to the left.\r\n" +
                "- RIGHT SHIFT + Click the image. This will rotate the image to the right.\r\n" +
                "- DEL key. This will delete the last selected image.\r\n" +
                "- LEFT CTRL key + A (lowers opacity of the selected image).\r\n" +
                "- LEFT CTRL key + Q (increases opacity of the selected image).\r\n" +
                "- LEFT CTRL key + B key. This switches the visibility (shows or hides) the border of the selected image. If the image has its border shown and this key combination is called then the border will be hidden, similarly if the border is hidden and this key combination is called, then the border will be made visible.\r\n" +
                "- LEFT CTRL key + LEFT SHIFT KEY + B key. This shows or hides the border of all image on the canvas depending on the current visibility of the border of each image.\r\n" +
                "- LEFT CTRL key + ENTER key. This restores the initial/original width and height of the selected image. It is possible the selected image was resized and now you may want to see it at its original size.\r\n" +
                "- RIGHT CTRL key + ENTER key. Restores the initial / original width and height of the selected image.\r\n" +
                "- LEFT CTRL + V key. This pastes the image from the Clipboard into the canvas/working area by creating a new movable image based on the Clipboard image.\r\n" +
                "- LEFT CTRL + C key. This copies the image from the selected movable image control into the Clipboard. You could then paste this into another tab to build up on that image.\r\n" +
                "- LEFT CTRL key + N key. Start a new Define Windows tab.\r\n" +
                "- LEFT CTRL key + T key. Start the Edit Text tab.\r\n" +
                "- LEFT CTRL key + F4 key. Closes the current tab. The first tab is never closed. The first two tabs: Define Windows and Active Windows cannot be closed.\r\n\r\n" +
                "Other things to consider:\r\n" +
                "1. When deleting points: some paths are defined by multiple points and we could have for example a circle which is defined by two points, one for the center and one for the radius. " +
                "When one of those points is deleted (using the Del key), the associated point of that circle is also deleted. Similarly this happens for an ellipse (which needs 3 points), for a rectangle (which needs 3 points) and for a Bezier curve (which needs 3 points). If you delete the point which is part of a shape and you delete it via right click the point and select “Delete”, only that point is deleted and not all the other points which make that shape.\r\n" +
                "2. When defining a path, you can have multiple instances of any of the following: POINT, ARC, BEZIER, ELLIPSE, CIRCLE, RECTANGLE. This allows creating pretty much any shape you can think of.\r\n" +
                "3. When working with ARCs: the sidebar has the Shape tab with two sliders which affect the RadiusX and RadiusY of the last selected ARC. So in order to use those sliders with any of the existing arcs, you must first click on the ARC for which you want to modify the RadiusX and RadiusY.\r\n" +
                "4. In the side bar there is the Shape tab and it contains the following properties which apply to an arc: Clockwise, Is Large Arc and Rotation Angle.\r\n" +
                "5. When copying the image to the Clipboard and then you paste it into another tab within this application, the transparency of the image is kept. However when you copy the image to the Clipboard and paste it into another application, the transparency of the image is not kept, but you could save it to the file as a PNG (which preserves transparency) and then you could load it into the application in which you want to process it further.\r\n" +
                "6. Once a shape is created, it cannot be resized. The resizing functionality applies to the image associated to that shape. To see the image associated to the shape, right click the shape and choose Image Options -> Show/Hide Image.\r\n\r\n" +
                "Registered versus un-Registered\r\n" +
                AppLocalDefs.PLEASEREGISTERTOBEABLETOUSE.Replace("MAKE THIS MESSAGE DISAPPEAR!", "") +
                AppObjectsAndFunctions.AppDefs.NEWLINE + "\r\n" +
                "The product website is here:\r\n" +
                "http://www.vendor-apps.example/products_overlayingclickthroughwindows.php\r\n";    
    }

        /// <summary>
        /// This handler ignores both the sender and the event data and simply closes the window. It
        /// performs the same action that Escape triggers in Window_KeyUp, so any new closing logic
        /// should be added in both places.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
                // Close ends the window. When the window was shown modally, this also returns
                // control to the code that showed it; when shown modelessly, it simply removes the
                // window.
                this.Close();
        }
        
        /// <summary>
        /// The handler reacts to the key release rather than the key press. Holding Escape repeats
        /// KeyDown events but raises KeyUp only once, so the close runs a single time. KeyUp is a
        /// bubbling routed event, so releases from a focused child such as the text box reach this
        /// handler unless the child marks them handled.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Every other key falls through with no effect, and e.Handled is left unset, so the
            // event continues along its route for any other listeners.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // This is the keyboard path to the same close action as the button handler.
                this.Close();
            }
        }

    }
}
