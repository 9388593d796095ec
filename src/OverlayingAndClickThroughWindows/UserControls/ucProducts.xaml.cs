/*
 * Lays out a fixed set of draggable image tiles on this control's canvas, each linked to a web
 * page through a context menu and a tooltip. AddProductsToCanvas calls AddProductToCanvas once per
 * tile. That method first builds a generic point through AddNewPointWithThisSpecification with an
 * empty type and id, then overrides its image, size, position, copy-control position and browser
 * link. The point builder reads opacity and image settings from the MainWindow held in ParentForm,
 * and it numbers every point with a counter kept by this control. The close button asks that same
 * window to close the tab stored in HostedInThisTabItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

using AppObjectsAndFunctions;

namespace OverlayingAndClickThroughWindows.UserControls
{
    /// <summary>
    /// Interaction logic for ucProducts.xaml
    /// </summary>
    public partial class ucProducts : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Only assigned in the add-point failure path, where the AppError is built and handled
        /// right away.
        /// </summary>
        private AppError error;

        ///
        /// The names of the shapes that use the hand image
        /// 
        List<String> listOfShapes;
        /// <summary>
        /// Starts at 0 and is incremented before each point is stored, so the first point gets 1.
        /// Product tiles also advance it, and nothing here resets it.
        /// </summary>
        private int orderOfPoint;

        /// <summary>
        /// Supplies NewPointOpacity, NewHandImage and EditMeImage to the point builder, and
        /// CloseThisTab to the close button. If it is unset, the builder's try block fails and its
        /// error path runs.
        /// </summary>
        MainWindow parentForm;
        /// <summary>
        /// The tab that hosts this control, passed to CloseThisTab when the close button is
        /// clicked.
        /// </summary>
        System.Windows.Controls.TabItem hostedInThisTabItem;
        
        /// <summary>
        /// default constructor
        /// </summary>
        public ucProducts()
        {
            InitializeComponent();
            // Entries are upper case because the lookup upper-cases pointType before Contains, so
            // "line" and "Line" both match "LINE".
            listOfShapes = new List<string>();
            listOfShapes.Add("LINE");
            listOfShapes.Add("ARC");
            listOfShapes.Add("BEZIER");
            listOfShapes.Add("ELLIPSE");
            listOfShapes.Add("CIRCLE");
            listOfShapes.Add("RECTANGLE");
        }

        
        /// <summary>
        /// Adds a new point with this specification to the default canvas
        /// </summary>
        /// <param name="pointType"></param>
        /// <param name="pointGUID"></param>
        /// <param name="positionX"></param>
        /// <param name="positionY"></param>        
        /// <param name="specialCaseOverrideUnregistered"></param>
        /// <returns></returns>
        public ucDraggableForApps AddNewPointWithThisSpecification(String pointType, 
            String pointGUID, 
            int? positionX, 
            int? positionY, 
            bool specialCaseOverrideUnregistered)
        {
            // Passes a null canvas, so the point lands on canvas1.
            return AddNewPointWithThisSpecification(pointType,
                pointGUID,
                positionX,
                positionY,
                null,
                specialCaseOverrideUnregistered);
        }

        /// <summary>
        /// Creates a point, numbers and positions it, picks its image and label, and adds it to the
        /// given canvas or to canvas1. pointType is used with Equals and ToUpper, so a null type
        /// makes the try block fail. The control is returned even when an exception was caught,
        /// possibly half set up.
        /// </summary>
        public ucDraggableForApps AddNewPointWithThisSpecification(String pointType,
    String pointGUID,
    int? positionX,
    int? positionY,
    System.Windows.Controls.Canvas parentCanvasWhereToAddThisControl,
    bool specialCaseOverrideUnregistered)
        {
            // Created before the try so there is always something to return. It is constructed
            // with canvas1 even when it is added to another canvas.
            ucDraggableForApps newUCGridPoint = new ucDraggableForApps(this.canvas1);

            try
            {
                // SavedOpacity keeps the raw setting; Opacity gets it divided by 100, so a setting
                // of 80 gives 0.8.
                newUCGridPoint.SavedOpacity = parentForm.NewPointOpacity;
                newUCGridPoint.Opacity = parentForm.NewPointOpacity / 100d;

                // Example: on the third call the counter becomes 3, and that is the value stored
                // as ObjectToStoreValue.
                orderOfPoint += 1;
                newUCGridPoint.ObjectToStoreValue = orderOfPoint;
                newUCGridPoint.ObjectToStoreSecondValue = pointType;
                newUCGridPoint.ObjectToStoreThirdValue = pointGUID;

                // A null canvas argument selects this control's canvas1.
                if (parentCanvasWhereToAddThisControl != null)
                {
                    parentCanvasWhereToAddThisControl.Children.Add(newUCGridPoint);
                }
                else
                {
                    canvas1.Children.Add(newUCGridPoint);
                }

                newUCGridPoint.ReferenceToMainWindow = parentForm;

                // With no X given, the left edge goes to half of this control's ActualWidth. A
                // width of 800 puts the point's left edge at 400, so its corner, not its middle,
                // sits at the centre.
                if (!positionX.HasValue)
                {
                    System.Windows.Controls.Canvas.SetLeft(newUCGridPoint, ActualWidth / 2);
                }
                else
                {
                    System.Windows.Controls.Canvas.SetLeft(newUCGridPoint, positionX.Value);
                }

                if (!positionY.HasValue)
                {
                    System.Windows.Controls.Canvas.SetTop(newUCGridPoint, ActualHeight / 2);
                }
                else
                {
                    System.Windows.Controls.Canvas.SetTop(newUCGridPoint, positionY.Value);
                }

                // A fixed 100 by 100 size. AddProductToCanvas replaces it afterwards.
                newUCGridPoint.Width = 100;
                newUCGridPoint.Height = 100;
                // Only typed points are barred from duplication. An empty type leaves the
                // control's own default.
                if (!pointType.Equals(String.Empty))
                {
                    newUCGridPoint.CanBeDuplicatedWhenDoubleClicked = false;
                }

                // Check to see if this is of the shapes list
                if (listOfShapes.Contains(pointType.ToUpper()))
                {
                    // use the hand image
                    if (parentForm.NewHandImage.Equals(String.Empty))
                    {
                        // Writes the default back into the window's setting, so later shape points
                        // reuse it without this check.
                        parentForm.NewHandImage = "img/index-finger-top-left.png";
                    }
                    newUCGridPoint.ImagePathResources = parentForm.NewHandImage;
                }
                else
                {
                    // use the image given among the user settings on the global options
                    newUCGridPoint.ImagePathResources = parentForm.EditMeImage;
                }

                if (!pointType.Equals(String.Empty))
                {
                    // ObjectToStoreFourthValue keeps the "order, newline, type" label. The visible
                    // text is then rebuilt with the coordinates in front: left 400, top 300 on the
                    // third LINE point gives the lines x=400, y=300, 3, LINE.
                    newUCGridPoint.TextBlock1.Text = orderOfPoint.ToString() + AppDefs.NEWLINE + pointType;
                    newUCGridPoint.ObjectToStoreFourthValue = newUCGridPoint.TextBlock1.Text;
                    newUCGridPoint.TextBlock1.Text = "x=" + System.Windows.Controls.Canvas.GetLeft(newUCGridPoint) +
                        AppDefs.NEWLINE +
                        "y=" + System.Windows.Controls.Canvas.GetTop(newUCGridPoint) +
                        AppDefs.NEWLINE +
                        orderOfPoint.ToString() + AppDefs.NEWLINE +
                        pointType;
                    // The label is filled but kept hidden. Points with an empty type skip this
                    // block and get no label text.
                    newUCGridPoint.TextBlock1.Visibility = System.Windows.Visibility.Hidden;
                }

                newUCGridPoint.TextBlock1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                newUCGridPoint.TextBlock1.FontWeight = System.Windows.FontWeights.Normal;
                newUCGridPoint.CreateCopyControlAfterLoadingProject();
                newUCGridPoint.UpdateImageRotationBasedOnAngle();
                newUCGridPoint.ShowHideBorderForImage(false);

                // The registration labels are hidden only when both context strings are non-empty.
                // Otherwise they keep their current visibility. The check runs for every point
                // added.
                if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) &&
                    !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                {
                    lblRegister.Visibility = Visibility.Hidden;
                    lblRegister1.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // The detailed message joins the details text with the exception message and stack
                // trace.
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_ADD_NEW_CONTROL_TO_THE_FORM_TEXT);
                error.HandleError(true, false);
            }
            // Returned whether or not the try block finished.
            return newUCGridPoint;
        }

        public MainWindow ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }

        /// <summary>
        /// Twelve hard-coded tiles in canvas units. The first row sits at y=0 in 200-unit steps
        /// from x=0 to 800. Smaller tiles follow from y=200 down. Two pairs of tiles share the same
        /// link and tooltip.
        /// </summary>
        public void AddProductsToCanvas()
        {
            AddProductToCanvas("img/products/TextOnPath.png", 200, 200, 0, 0,
                "http://appsvendor.example/products_drawtextonapath.php", "Draw Text On A Path");

            AddProductToCanvas("img/products/drawTextOnAPath.png", 200, 200, 200, 0,
                "http://appsvendor.example/products_drawtextonapath.php", "Draw Text On A Path");

            AddProductToCanvas("img/products/WaterEffect.png", 200, 200, 400, 0,
                 "http://www.appsvendor.example/products_watereffect.php", "Water Effect Over Any Image");

            AddProductToCanvas("img/products/WaterEffectWriteInWater.jpg", 200, 200, 600, 0,
                 "http://www.appsvendor.example/products_watereffect.php", "Water Effect Over Any Image");
            
            AddProductToCanvas("img/products/TextSearchWordGeneration.png", 200, 200, 800, 0,
                 "http://www.appsvendor.example/products_textfilesearchandwordgeneration.php", "Text File Search And Word Generation");

            AddProductToCanvas("img/products/SFIIcon100.png", 200, 200, 0, 200, 
                "http://appsvendor.example/products_scratchpadforimages.php", "Scratchpad For Images");

            AddProductToCanvas("img/products/rollTheDice.png", 100, 100, 200, 200, 
                "http://www.appsvendor.example/products_rollthedice.php", "Roll The Dice");

            AddProductToCanvas("img/products/FlipTheCoinsIcon.png", 128, 71, 200, 320, 
                "http://www.appsvendor.example/products_flipthecoins.php", "Flip The Coins");

            AddProductToCanvas("img/products/drawacardicon.png", 100, 100, 300, 200,
                "http://www.appsvendor.example/products_drawacardfromthedeck.php", "Draw A Card From The Deck");

            AddProductToCanvas("img/products/a100.png", 100, 100, 400, 200,
                "http://www.appsvendor.example/products_soundoflettersandnumbers.php", "Sound of the Letters and Numbers in English");

            AddProductToCanvas("img/products/XYPointSystem.png", 97, 97, 400, 300,
                "http://www.appsvendor.example/products_xysystem.php", "xyPoint System");

            AddProductToCanvas("img/products/mathExpressionGenerator4848.png", 60, 60, 500, 300,
                "http://www.appsvendor.example/products_mathexpressiongenerator.php", "Math Expression Generator");

        }
        

        /// <summary>
        /// Depends on the builder's empty pointType. The label text and the duplication flag are
        /// skipped, and the EditMeImage branch is taken because an empty string is not in the shape
        /// list. Image, size and position are then overwritten here.
        /// </summary>
        public void AddProductToCanvas(String pathToImage, double ucWidth, double ucHeight, double ucX, double ucY,
            String homePage, String tooltipString)
        {
            // The builder first centres the point; the calls below move it to ucX and ucY. These
            // lines also run on a control returned after a caught failure.
            ucDraggableForApps newUCGridPoint = AddNewPointWithThisSpecification(String.Empty, String.Empty,
                    null, null, true);
            
            // The menu comes from the point's own resources under that key. The as-cast yields
            // null if the resource is not a ContextMenu.
            newUCGridPoint.UcDraggableGrid.ContextMenu = newUCGridPoint.Resources["launchContextMenuKey"] as System.Windows.Controls.ContextMenu;
            newUCGridPoint.ImagePathResources = pathToImage;
            newUCGridPoint.Width = ucWidth;
            newUCGridPoint.Height = ucHeight;
            System.Windows.Controls.Canvas.SetLeft(newUCGridPoint, ucX);
            System.Windows.Controls.Canvas.SetTop(newUCGridPoint, ucY);

            // Also the copy control should be here
            System.Windows.Controls.Canvas.SetLeft(newUCGridPoint.CopyControl, ucX);
            // The copy control is moved as well, so it sits at the same spot as the tile.
            System.Windows.Controls.Canvas.SetTop(newUCGridPoint.CopyControl, ucY);
            // The page address that this tile keeps to open in a browser.
            newUCGridPoint.OpenThisURLInABrowser = homePage;

            // We don't want this control to be duplicated
            newUCGridPoint.CanBeDuplicatedWhenDoubleClicked = false;
            // A plain string used as the tile's tooltip, the same text that names the product.
            newUCGridPoint.ToolTip = tooltipString;
        }
        
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The tab is closed before the forced collection. Only exceptions from GC.Collect are
            // caught and logged; a failure in CloseThisTab is not caught here.
            parentForm.CloseThisTab(hostedInThisTabItem);          
            try
            {
                // Remove any memory references
                GC.Collect();
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
            }
        }


        /// <summary>
        /// Must be set by whoever places this control in a tab. Otherwise CloseThisTab receives
        /// null.
        /// </summary>
        public System.Windows.Controls.TabItem HostedInThisTabItem
        {
            get { return hostedInThisTabItem; }
            set { hostedInThisTabItem = value; }
        }
    }
}
