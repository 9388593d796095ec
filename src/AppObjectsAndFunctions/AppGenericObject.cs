namespace AppObjectsAndFunctions
{
    /// <summary>
    /// A pair of values kept together, for example a canvas child and its Visibility.
    /// </summary>
    public class AppGenericObject
    {
        /// <summary>
        /// The first value.
        /// </summary>
        public object GenericObject1 { get; set; }

        /// <summary>
        /// The second value.
        /// </summary>
        public object GenericObject2 { get; set; }
    }
}
