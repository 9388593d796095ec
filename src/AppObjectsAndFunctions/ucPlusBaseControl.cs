using System.Windows.Controls;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Base of the user controls that list the coordinate objects of a shape.
    /// </summary>
    public class ucPlusBaseControl : UserControl
    {
        /// <summary>
        /// The control that holds the coordinate objects, set by the control that hosts this one.
        /// </summary>
        public ucPlusBaseControl parentGrid;

        /// <summary>
        /// The coordinate objects of the shape, each a ucDraggableForApps.
        /// </summary>
        public object[] arrayObjectsForCoordinates = new object[0];
    }
}
