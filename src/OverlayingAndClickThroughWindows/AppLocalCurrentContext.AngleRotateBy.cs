/*
 * Holds a rotation angle as an integer, and the property reads and writes it with no range check
 * or normalization.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;

namespace OverlayingAndClickThroughWindows
{
    public partial class AppLocalCurrentContext
    {
        private int angleRotateBy;

        public AppLocalCurrentContext()
        {
        }

        #region -PROPS-

        public int AngleRotateBy
        {
            get { return angleRotateBy; }
            set { angleRotateBy = value; }
        }

        #endregion
    }
}
