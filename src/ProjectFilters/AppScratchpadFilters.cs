/*
 * Turns the source into a pixel byte array with its width and height, runs one AppPixelFilters
 * routine on it, and builds a bitmap from the result with AppImagePixels.ToBitmap, passing the
 * source along. Three FilterImage overloads share this path. The first chooses the routine by
 * switching over INDIVIDUAL_FILTERS and reads the filter's values from parameters. The other two
 * pass their channel enum straight through. Only padding and border trimming change the image
 * size, so only those cases overwrite newWidth and newHeight.
 */
using System;
using System.Windows.Media;
using ProjectFilters.AppFilterDefinitions;
using WPFProjectFilters;

namespace ProjectFilters
{
    /// <summary>
    /// Runs a filter on an image: each call returns a new frozen BitmapSource and leaves the
    /// source as it is. A filter it does not handle, a source that is not a bitmap or missing
    /// parameters throw.
    /// </summary>
    public class AppScratchpadFilters
    {
        /// <summary>
        /// Runs one of the single filters. Property1 (and Property2, Property3) of parameters hold
        /// the filter's values; parameters may be null for Invert, the mirrors and Sepia.
        /// </summary>
        public object FilterImage(INDIVIDUAL_FILTERS filter, ImageSource source, AppFilterContainerObject parameters)
        {
            int width;
            int height;
            byte[] pixels = AppImagePixels.ToPixels(source, out width, out height);
            // Starts at the source size; only Pad and TrimBorder replace it through their out
            // arguments, so every other filter keeps the source's width and height.
            int newWidth = width;
            int newHeight = height;
            byte[] result;
            switch (filter)
            {
                case INDIVIDUAL_FILTERS.FILTER_INVERT:
                    result = AppPixelFilters.Invert(pixels);
                    break;
                case INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL:
                case INDIVIDUAL_FILTERS.MIRROR_VERTICAL:
                case INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL_VERTICAL:
                    // The two flags are horizontal and vertical: MIRROR_VERTICAL gives (false,
                    // true), MIRROR_HORIZONTAL gives (true, false), and MIRROR_HORIZONTAL_VERTICAL
                    // gives (true, true).
                    result = AppPixelFilters.Mirror(pixels, width, height,
                        filter != INDIVIDUAL_FILTERS.MIRROR_VERTICAL, filter != INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL);
                    break;
                case INDIVIDUAL_FILTERS.SCRATCHPAD_CHANGE_GRAYSCALE_CHANNELS:
                    // The weights go in red, green, blue order and are used as given, so they need
                    // not sum to 1. A null parameters object throws NullReferenceException on this
                    // line.
                    result = AppPixelFilters.GrayscaleWeighted(pixels, Convert.ToDouble(parameters.Property1),
                        Convert.ToDouble(parameters.Property2), Convert.ToDouble(parameters.Property3));
                    break;
                case INDIVIDUAL_FILTERS.GRAYSCALE_2:
                    // true.Equals(object) holds only for a boxed bool true, so null, the string
                    // "True" or any other value selects the plain average.
                    result = AppPixelFilters.GrayscaleAverage(pixels, true.Equals(parameters.Property1));
                    break;
                case INDIVIDUAL_FILTERS.SEPIA:
                    result = AppPixelFilters.Sepia(pixels);
                    break;
                case INDIVIDUAL_FILTERS.JITTER:
                    // The Random is unseeded, so the same image and radius need not give the same
                    // result twice.
                    result = AppPixelFilters.Jitter(pixels, width, height, Convert.ToInt32(parameters.Property1), new Random());
                    break;
                case INDIVIDUAL_FILTERS.FISH_EYE:
                    result = AppPixelFilters.FishEye(pixels, width, height, Convert.ToDouble(parameters.Property1));
                    break;
                case INDIVIDUAL_FILTERS.OIL_PAINTING:
                    result = AppPixelFilters.OilPainting(pixels, width, height, Convert.ToInt32(parameters.Property1));
                    break;
                case INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_ROUNDED_CORNERS:
                    // Property2 must hold a boxed System.Drawing.Color rather than a WPF Color;
                    // any other type throws InvalidCastException on the unboxing cast.
                    result = AppPixelFilters.RoundCorners(pixels, width, height, Convert.ToDouble(parameters.Property1),
                        (System.Drawing.Color)parameters.Property2);
                    break;
                case INDIVIDUAL_FILTERS.PAD_LEFT:
                case INDIVIDUAL_FILTERS.PAD_RIGHT:
                case INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_BLACK_BAR_PAD_TOP:
                case INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_BLACK_BAR_PAD_BOTTOM:
                    // Only the side the filter names gets n pixels and the other three get 0. For
                    // example, PAD_LEFT with n = 3 on a 2x1 image calls Pad with (3, 0, 0, 0) and
                    // reports a 5x1 image.
                    int n = Convert.ToInt32(parameters.Property1);
                    result = AppPixelFilters.Pad(pixels, width, height,
                        filter == INDIVIDUAL_FILTERS.PAD_LEFT ? n : 0,
                        filter == INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_BLACK_BAR_PAD_TOP ? n : 0,
                        filter == INDIVIDUAL_FILTERS.PAD_RIGHT ? n : 0,
                        filter == INDIVIDUAL_FILTERS.SCRATCHPAD_FILTER_BLACK_BAR_PAD_BOTTOM ? n : 0,
                        (System.Drawing.Color)parameters.Property2, out newWidth, out newHeight);
                    break;
                case INDIVIDUAL_FILTERS.BORDER_TRIMMING:
                    // Property1 is the trimming mode as a string, such as TRANSPARENT_SIDES or
                    // SELECTED_COLOR; a name TrimBorder does not know makes it throw
                    // ArgumentException.
                    result = AppPixelFilters.TrimBorder(pixels, width, height, (string)parameters.Property1,
                        (System.Drawing.Color)parameters.Property2, out newWidth, out newHeight);
                    break;
                default:
                    throw new ArgumentException("Filter not handled: " + filter);
            }
            // result, newWidth and newHeight must describe the same image, which is why the
            // padding and trimming cases overwrite the size through their out arguments.
            return AppImagePixels.ToBitmap(result, newWidth, newHeight, source);
        }

        /// <summary>
        /// Swaps the two named channels; parameters is not used.
        /// </summary>
        public object FilterImage(SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL filter, ImageSource source, AppFilterContainerObject parameters)
        {
            int width;
            int height;
            byte[] pixels = AppImagePixels.ToPixels(source, out width, out height);
            return AppImagePixels.ToBitmap(AppPixelFilters.SwitchChannels(pixels, filter), width, height, source);
        }

        /// <summary>
        /// Builds the new R, G and B from the named old channels; parameters is not used.
        /// </summary>
        public object FilterImage(REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS filter, ImageSource source, AppFilterContainerObject parameters)
        {
            int width;
            int height;
            byte[] pixels = AppImagePixels.ToPixels(source, out width, out height);
            return AppImagePixels.ToBitmap(AppPixelFilters.ReplaceChannels(pixels, filter), width, height, source);
        }
    }
}
