namespace ProjectFilters.AppFilterDefinitions
{
    /// <summary>
    /// The filters of the single-filter windows, for AppScratchpadFilters.FilterImage.
    /// </summary>
    public enum INDIVIDUAL_FILTERS
    {
        FILTER_INVERT,
        MIRROR_HORIZONTAL,
        MIRROR_VERTICAL,
        MIRROR_HORIZONTAL_VERTICAL,
        SCRATCHPAD_CHANGE_GRAYSCALE_CHANNELS,
        GRAYSCALE_2,
        SEPIA,
        JITTER,
        FISH_EYE,
        OIL_PAINTING,
        SCRATCHPAD_FILTER_ROUNDED_CORNERS,
        PAD_LEFT,
        PAD_RIGHT,
        SCRATCHPAD_FILTER_BLACK_BAR_PAD_TOP,
        SCRATCHPAD_FILTER_BLACK_BAR_PAD_BOTTOM,
        BORDER_TRIMMING
    }

    /// <summary>
    /// The two channels that swap places.
    /// </summary>
    public enum SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL
    {
        RED_GREEN,
        RED_BLUE,
        GREEN_BLUE
    }

    /// <summary>
    /// The old channels that become the new red, green and blue, in that order.
    /// </summary>
    public enum REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS
    {
        RED_RED_RED, RED_RED_GREEN, RED_RED_BLUE,
        RED_GREEN_RED, RED_GREEN_GREEN, RED_GREEN_BLUE,
        RED_BLUE_RED, RED_BLUE_GREEN, RED_BLUE_BLUE,
        GREEN_RED_RED, GREEN_RED_GREEN, GREEN_RED_BLUE,
        GREEN_GREEN_RED, GREEN_GREEN_GREEN, GREEN_GREEN_BLUE,
        GREEN_BLUE_RED, GREEN_BLUE_GREEN, GREEN_BLUE_BLUE,
        BLUE_RED_RED, BLUE_RED_GREEN, BLUE_RED_BLUE,
        BLUE_GREEN_RED, BLUE_GREEN_GREEN, BLUE_GREEN_BLUE,
        BLUE_BLUE_RED, BLUE_BLUE_GREEN, BLUE_BLUE_BLUE
    }
}
