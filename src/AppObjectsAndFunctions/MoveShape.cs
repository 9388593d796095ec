namespace AppObjectsAndFunctions
{
    /// <summary>
    /// The window that moves a whole shape, as a user control's parent names it.
    /// </summary>
    public class MoveShape
    {
    }
}
