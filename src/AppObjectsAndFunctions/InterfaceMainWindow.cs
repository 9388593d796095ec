namespace AppObjectsAndFunctions
{
    /// <summary>
    /// What a ucDraggableForApps asks of the main window.
    /// </summary>
    public interface InterfaceMainWindow
    {
        /// <summary>
        /// Tells the main window which control was clicked last.
        /// </summary>
        void SetLastUcClickedFromUcDraggableForApps(object ucToSetAsLastUcClicked);
    }
}
