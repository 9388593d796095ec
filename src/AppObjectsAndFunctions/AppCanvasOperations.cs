namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Operations on the image controls of a canvas.
    /// </summary>
    public class AppCanvasOperations
    {
        /// <summary>
        /// Gives uc (and so its CopyControl) the pixel size of its picture. Does nothing when uc is
        /// null or shows no picture.
        /// </summary>
        public void SetUcDraggableToImageWidthAndHeight(ucDraggableForApps uc)
        {
            System.Drawing.Size size = new AppBitmapOperations().GetSizeOfBitmapInsideUcDraggable(uc);
            if (size.Width > 0 && size.Height > 0)
            {
                uc.Width = size.Width;
                uc.Height = size.Height;
            }
        }
    }
}
