using System.Collections.Generic;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// The image controls part of the run-time state.
    /// </summary>
    public partial class AppCurrentContext
    {
        private List<ucDraggableForApps> backgroundQueue = new List<ucDraggableForApps>();

        private List<ucDraggableForApps> normalImageQueue = new List<ucDraggableForApps>();

        /// <summary>
        /// The image control clicked last, recorded by the windows that host it.
        /// </summary>
        public ucDraggableForApps LastUcClicked { get; set; }

        /// <summary>
        /// Image controls used as backgrounds. A deleted control is taken out of it.
        /// </summary>
        public List<ucDraggableForApps> BackgroundQueue
        {
            get
            {
                return this.backgroundQueue;
            }
        }

        /// <summary>
        /// Ordinary image controls. A deleted control is taken out of it.
        /// </summary>
        public List<ucDraggableForApps> NormalImageQueue
        {
            get
            {
                return this.normalImageQueue;
            }
        }
    }
}
