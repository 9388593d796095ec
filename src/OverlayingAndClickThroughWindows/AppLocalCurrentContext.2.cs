using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;

namespace OverlayingAndClickThroughWindows
{
    /// <summary>
    /// Holds shared drawing options. The fields start at their defaults: 0, null and false.
    /// </summary>
    public class AppLocalCurrentContext
    {
        private int newPointOpacity;
        private string newHandImage;
        private int angleRotateBy;
        private bool showImageWhenAddingShape;

        private static AppLocalCurrentContext _appLocalInstance;

        /// <summary>
        /// The instance is created on the first call and reused afterwards. The constructor is
        /// public, so instances made with new are separate and do not share these values.
        /// </summary>
        public static AppLocalCurrentContext GetInstance()
        {
            if (_appLocalInstance == null)
            {
                _appLocalInstance = new AppLocalCurrentContext();
            }

            return _appLocalInstance;
        }

        public AppLocalCurrentContext()
        {
        }

        #region -PROPS-

        public int NewPointOpacity
        {
            get { return newPointOpacity; }
            set { newPointOpacity = value; }
        }

        public string NewHandImage
        {
            get { return newHandImage; }
            set { newHandImage = value; }
        }

        public int AngleRotateBy
        {
            get { return angleRotateBy; }
            set { angleRotateBy = value; }
        }

        public bool ShowImageWhenAddingShape
        {
            get { return showImageWhenAddingShape; }
            set { showImageWhenAddingShape = value; }
        }
        #endregion
    }
}
