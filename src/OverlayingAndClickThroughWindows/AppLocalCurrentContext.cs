/*
 * Keeps one AppLocalCurrentContext object for the whole process, reached through GetInstance,
 * which creates it on the first call and returns that same object afterward. Every property is a
 * plain get/set over a private field with no checks or change notification, so a reader sees
 * whatever was written last. MainWindow copies its settings into this object just before saving
 * them at close. ucShapeDetails reads ShowHideCanvasVisibility from it to decide which markers to
 * show.
 */
using System.Windows;

namespace OverlayingAndClickThroughWindows
{
    public partial class AppLocalCurrentContext
    {
        //In this class we hold a single instance of itself and all the current states of the APP, basically it th memory of the app for the current session

        static AppLocalCurrentContext singleInstance;

        /// <summary>
        /// Starts null and stays null until some caller assigns it through
        /// ItemCollectionViewSource.
        /// </summary>
        System.Windows.Data.CollectionViewSource itemCollectionViewSource;

        /// <summary>
        /// Public field that is also wrapped by the NewPointOpacity property, so writes through
        /// either path change the same value. It defaults to 0 until set, while MainWindow starts
        /// its own copy at 100.
        /// </summary>
        public int newPointOpacity;

        /// <summary>
        /// Holds the hand image as MainWindow stores it at close: the file name from settings, not
        /// the resolved img/hands path.
        /// </summary>
        string newHandImage;

        bool showImageWhenAddingShape;

        /// <summary>
        /// Both Visibility fields start at the enum default, Visible, until a caller assigns them.
        /// </summary>
        Visibility shapeDetailsVisibility;
        Visibility showHideCanvasVisibility;

        System.Windows.Controls.DataGrid detailsGrid;

        /// <summary>
        /// Canvas sizes start at 0 until assigned.
        /// </summary>
        double detailCanvasWidth;
        double detailCanvasHeight;

        object ucItemFetchedFromBox;

        /// <summary>
        /// Creates the instance on the first call only, so state stored by any caller is visible to
        /// every later caller.
        /// </summary>
        public static AppLocalCurrentContext GetInstance()
        {
            if (singleInstance == null)
            {
                singleInstance = new AppLocalCurrentContext();
            }

            return singleInstance;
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

        public int NewPointOpacity {
            get
            {
                return this.newPointOpacity;
            }
            set
            {
                this.newPointOpacity = value;
            }
        }

        public bool ShowImageWhenAddingShape
        {
            get
            {
                return this.showImageWhenAddingShape;
            }
            set
            {
                this.showImageWhenAddingShape = value;
            }
        }

        public object UcItemFetchedFromBox
        {
            get
            {
                return this.ucItemFetchedFromBox;
            }
            set
            {
                this.ucItemFetchedFromBox = value;
            }
        }

        public System.Windows.Data.CollectionViewSource ItemCollectionViewSource
        {
            get
            {
                return this.itemCollectionViewSource;
            }
            set
            {
                this.itemCollectionViewSource = value;
            }
        }

        public double DetailCanvasWidth
        {
            get
            {
                return this.detailCanvasWidth;
            }
            set
            {
                this.detailCanvasWidth = value;
            }
        }

        public double DetailCanvasHeight
        {
            get
            {
                return this.detailCanvasHeight;
            }
            set
            {
                this.detailCanvasHeight = value;
            }
        }

        public Visibility ShowHideCanvasVisibility
        {
            get
            {
                return this.showHideCanvasVisibility;
            }
            set
            {
                this.showHideCanvasVisibility = value;
            }
        }

        public Visibility ShapeDetailsVisibility
        {
            get
            {
                return this.shapeDetailsVisibility;
            }
            set
            {
                this.shapeDetailsVisibility = value;
            }
        }

        public System.Windows.Controls.DataGrid DetailsGrid
        {
            get
            {
                return this.detailsGrid;
            }
            set
            {
                this.detailsGrid = value;
            }
        }
    }
}
