namespace ProjectFilters
{
    /// <summary>
    /// The parameters of one filter call; what each property holds depends on the filter.
    /// </summary>
    public class AppFilterContainerObject
    {
        /// <summary>
        /// The first parameter (radius, pixel count, weight, mode, ...).
        /// </summary>
        public object Property1 { get; set; }

        /// <summary>
        /// The second parameter (a System.Drawing.Color or the green weight).
        /// </summary>
        public object Property2 { get; set; }

        /// <summary>
        /// The third parameter (the blue weight).
        /// </summary>
        public object Property3 { get; set; }
    }
}
