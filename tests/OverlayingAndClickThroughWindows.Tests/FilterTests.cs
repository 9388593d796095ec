/*
 * Tests the static pixel routines of AppPixelFilters directly on byte arrays, four bytes per pixel
 * as BitConverter writes an ARGB int. On a little-endian machine those bytes are B, G, R, A.
 * Helpers pack ARGB ints into images and read single pixels back. Coordinates stores each pixel's
 * column in red and its row in green, so a moving filter can be checked by where each output pixel
 * came from. Most expected values are worked out by hand from each filter's rule.
 */
using System;
using System.Drawing;
using ProjectFilters;
using ProjectFilters.AppFilterDefinitions;
using Xunit;

namespace OverlayingAndClickThroughWindows.Tests
{
    /// <summary>
    /// The pixel work of the sixteen filter dialogs, on small BGRA images built here.
    /// </summary>
    public class FilterTests
    {
        /// <summary>
        /// ToArgb packs the channels into one int with alpha in the top byte.
        /// </summary>
        private static int Argb(int a, int r, int g, int b)
        {
            return Color.FromArgb(a, r, g, b).ToArgb();
        }

        private static byte[] Image(params int[] argb)
        {
            byte[] pixels = new byte[argb.Length * 4];
            for (int i = 0; i < argb.Length; i++)
            {
                // GetBytes writes the int in machine byte order, which on little-endian hardware
                // is the B, G, R, A layout the filters read.
                BitConverter.GetBytes(argb[i]).CopyTo(pixels, i * 4);
            }
            return pixels;
        }

        private static int At(byte[] pixels, int width, int x, int y)
        {
            // Reads row-major with width pixels per row; in a 3-wide image pixel (1, 1) starts at
            // byte (1 * 3 + 1) * 4 = 16.
            return BitConverter.ToInt32(pixels, (y * width + x) * 4);
        }

        /// <summary>
        /// Pixel (x, y) is opaque with R = x and G = y, so a result shows where each pixel came from.
        /// </summary>
        private static byte[] Coordinates(int width, int height)
        {
            int[] argb = new int[width * height];
            for (int i = 0; i < argb.Length; i++)
            {
                // i % width is the column and i / width the row; in a 3-wide image i = 4 gives R =
                // 1 and G = 1. This only works while both coordinates stay below 256.
                argb[i] = Argb(255, i % width, i / width, 0);
            }
            return Image(argb);
        }

        [Fact]
        public void Invert_SubtractsColourFrom255AndKeepsAlpha()
        {
            // 255 - 10 = 245, 255 - 20 = 235, 255 - 30 = 225, and alpha 200 is left as it is.
            Assert.Equal(Image(Argb(200, 245, 235, 225)), AppPixelFilters.Invert(Image(Argb(200, 10, 20, 30))));
        }

        [Theory]
        [InlineData(0.5, 0.2, 0.1, 80)]
        [InlineData(1.0, 1.0, 1.0, 255)]
        public void GrayscaleWeighted_UsesTheWeightsAsGivenAndClamps(double red, double green, double blue, int gray)
        {
            // First case: 0.5*100 + 0.2*50 + 0.1*200 = 50 + 10 + 20 = 80. Second case: 100 + 50 +
            // 200 = 350, which is clamped to 255. Alpha 90 stays in both.
            byte[] result = AppPixelFilters.GrayscaleWeighted(Image(Argb(90, 100, 50, 200)), red, green, blue);
            Assert.Equal(Image(Argb(90, gray, gray, gray)), result);
        }

        [Theory]
        [InlineData(false, 30)]
        [InlineData(true, 60)]
        public void GrayscaleAverage_TakesTheAverageOrWhenBrighterTheLargest(bool brighter, int gray)
        {
            // The average of 10, 20 and 60 is 30; with brighter set, the largest channel, 60, is
            // used instead.
            byte[] result = AppPixelFilters.GrayscaleAverage(Image(Argb(255, 10, 20, 60)), brighter);
            Assert.Equal(Image(Argb(255, gray, gray, gray)), result);
        }

        [Fact]
        public void Sepia_AppliesTheSepiaMatrixAndClamps()
        {
            byte[] result = AppPixelFilters.Sepia(Image(Argb(255, 100, 100, 100), Argb(40, 255, 255, 255)));
            // On a gray of 100, the weight sums 1.351, 1.203 and 0.937 give 135, 120 and about 94.
            // At 255, red and green exceed 255 and are clamped, while blue gives 0.937 * 255,
            // about 239. Alpha 40 is kept.
            Assert.Equal(Image(Argb(255, 135, 120, 94), Argb(40, 255, 255, 239)), result);
        }

        [Theory]
        [InlineData(SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_GREEN, 2, 1, 3)]
        [InlineData(SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_BLUE, 3, 2, 1)]
        [InlineData(SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_BLUE, 1, 3, 2)]
        [InlineData(REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GREEN_BLUE_RED, 2, 3, 1)]
        [InlineData(REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RED_RED_BLUE, 1, 1, 3)]
        [InlineData(REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BLUE_GREEN_GREEN, 3, 2, 2)]
        public void ChannelFilters_SwapOrReplaceTheNamedChannels(Enum channels, int r, int g, int b)
        {
            // The distinct channel values 1, 2 and 3 show which source channel lands where, and
            // alpha 77 must come through unchanged.
            byte[] image = Image(Argb(77, 1, 2, 3));
            // InlineData carries either enum type, so the runtime type decides which routine is
            // called.
            byte[] result = channels is SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL
                ? AppPixelFilters.SwitchChannels(image, (SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL)channels)
                : AppPixelFilters.ReplaceChannels(image, (REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS)channels);
            Assert.Equal(Image(Argb(77, r, g, b)), result);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        [InlineData(true, true)]
        public void Mirror_FlipsTheChosenDirections(bool horizontal, bool vertical)
        {
            byte[] result = AppPixelFilters.Mirror(Coordinates(3, 2), 3, 2, horizontal, vertical);
            for (int y = 0; y < 2; y++)
            {
                for (int x = 0; x < 3; x++)
                {
                    // A horizontal mirror maps column x to 2 - x for width 3, and a vertical
                    // mirror maps row y to 1 - y for height 2. The source position is read back
                    // from R and G.
                    Assert.Equal(Argb(255, horizontal ? 2 - x : x, vertical ? 1 - y : y, 0), At(result, 3, x, y));
                }
            }
        }

        [Fact]
        public void Jitter_TakesEveryColourFromInsideTheRadiusAndTheImage()
        {
            // Seed 1 makes the run repeat; the radius is 2 on a 12x12 image.
            byte[] result = AppPixelFilters.Jitter(Coordinates(12, 12), 12, 12, 2, new Random(1));
            int moved = 0;
            for (int y = 0; y < 12; y++)
            {
                for (int x = 0; x < 12; x++)
                {
                    Color c = Color.FromArgb(At(result, 12, x, y));
                    // Each output pixel must be some opaque source pixel, found from its R and G
                    // to lie inside the image and within 2 columns and 2 rows of where it now
                    // sits.
                    Assert.True(c.A == 255 && c.R < 12 && c.G < 12 && Math.Abs(c.R - x) <= 2 && Math.Abs(c.G - y) <= 2);
                    moved += c.R != x || c.G != y ? 1 : 0;
                }
            }
            // Without this check, a jitter that copied the image unchanged would pass the checks
            // above.
            Assert.True(moved > 0);
        }

        [Fact]
        public void FishEye_PullsPixelsTowardsTheFixedCentreAndLeavesOutsideTransparent()
        {
            // With curvature 10 on a 9x9 image, the centre (4, 4) maps to itself and (7, 4) takes
            // the pixel from (8, 4), further out. The corner (0, 0) has no source and comes out as
            // 0, fully transparent.
            byte[] result = AppPixelFilters.FishEye(Coordinates(9, 9), 9, 9, 10);
            Assert.Equal(Argb(255, 4, 4, 0), At(result, 9, 4, 4));
            Assert.Equal(Argb(255, 8, 4, 0), At(result, 9, 7, 4));
            Assert.Equal(0, At(result, 9, 0, 0));
        }

        [Fact]
        public void FishEye_CurvatureZeroLeavesTheImage()
        {
            // With curvature 0 every pixel maps to itself, including the corners that curvature 10
            // leaves transparent.
            Assert.Equal(Coordinates(6, 5), AppPixelFilters.FishEye(Coordinates(6, 5), 6, 5, 0));
        }

        [Fact]
        public void OilPainting_TakesTheAverageOfTheMostFrequentIntensityLevel()
        {
            int white = Argb(255, 255, 255, 255);
            int gray100 = Argb(255, 100, 100, 100);
            int gray102 = Argb(255, 102, 102, 102);
            // With radius 1, the centre's window is the whole 3x3 image: four whites, two of gray
            // 100 and three of gray 102. Grays 100 and 102 fall in one intensity level, so that
            // level has 5 pixels against 4 whites. Its average is (2*100 + 3*102) / 5 = 101.2,
            // which gives 101.
            byte[] image = Image(white, gray100, white, gray102, gray102, gray102, white, gray100, white);
            Assert.Equal(Argb(255, 101, 101, 101), At(AppPixelFilters.OilPainting(image, 3, 3, 1), 3, 1, 1));
        }

        [Fact]
        public void OilPainting_RadiusZeroLeavesTheImage()
        {
            // Radius 0 means a 1x1 window, so each pixel is its own most frequent level and its
            // own average.
            Assert.Equal(Coordinates(5, 4), AppPixelFilters.OilPainting(Coordinates(5, 4), 5, 4, 0));
        }

        [Fact]
        public void RoundCorners_GivesTheColourOnlyOutsideTheCornerArcs()
        {
            int[] red = new int[100];
            Array.Fill(red, Argb(255, 255, 0, 0));
            // Radius 3 on a solid red 10x10 image, with an all-zero ARGB colour as the fill.
            byte[] result = AppPixelFilters.RoundCorners(Image(red), 10, 10, 3, Color.FromArgb(0, 0, 0, 0));
            // Each corner pixel lies outside its corner's arc and takes the fill colour.
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { At(result, 10, 0, 0), At(result, 10, 9, 0), At(result, 10, 0, 9), At(result, 10, 9, 9) });
            // The centre and the midpoints of the left and bottom edges are far from every arc, so
            // they stay red.
            Assert.Equal(new[] { red[0], red[0], red[0] }, new[] { At(result, 10, 5, 5), At(result, 10, 0, 5), At(result, 10, 5, 9) });
        }

        [Theory]
        [InlineData(3, 0, 0, 0)]
        [InlineData(0, 3, 0, 0)]
        [InlineData(0, 0, 3, 0)]
        [InlineData(0, 0, 0, 3)]
        [InlineData(0, 0, 0, 0)]
        public void Pad_AddsColouredPixelsOnTheSide(int left, int top, int right, int bottom)
        {
            // A half-transparent fill shows that alpha is taken from the colour as well.
            int blue = Argb(128, 0, 0, 255);
            byte[] image = Image(Argb(255, 1, 1, 1), Argb(255, 2, 2, 2));
            int width;
            int height;
            byte[] result = AppPixelFilters.Pad(image, 2, 1, left, top, right, bottom, Color.FromArgb(blue), out width, out height);
            // Padding 3 on one side of the 2x1 image gives 5x1 or 2x4, and no padding keeps 2x1.
            Assert.Equal(new[] { 2 + left + right, 1 + top + bottom }, new[] { width, height });
            // The two source pixels move to (left, top) and (left + 1, top).
            Assert.Equal(new[] { At(image, 2, 0, 0), At(image, 2, 1, 0) }, new[] { At(result, width, left, top), At(result, width, left + 1, top) });
            int filled = 0;
            for (int i = 0; i < width * height; i++)
            {
                filled += BitConverter.ToInt32(result, i * 4) == blue ? 1 : 0;
            }
            // Every pixel except the two copied ones has the fill colour, so with no padding the
            // count is 0.
            Assert.Equal(width * height - 2, filled);
        }

        /// <summary>
        /// 4x4: the left column and bottom row transparent, the top-right pixel opaque green, the
        /// rest opaque and different.
        /// </summary>
        [Theory]
        [InlineData("TRANSPARENT_SIDES", 1, 3, 3)]
        [InlineData("SELECTED_COLOR", 1, 3, 3)]
        [InlineData("COLOR_AT_POSITION_00", 1, 3, 3)]
        [InlineData("COLOR_AT_POSITION_0MAX", 1, 3, 3)]
        [InlineData("COLOR_AT_POSITION_MAXMAX", 1, 3, 3)]
        [InlineData("COLOR_AT_POSITION_MAX0", 0, 4, 4)]
        public void TrimBorder_RemovesTheSidesThatHoldOnlyTheModesColour(string mode, int left, int width, int height)
        {
            // The array starts at zero, so the left column and bottom row are transparent black.
            int[] argb = new int[16];
            for (int y = 0; y < 3; y++)
            {
                for (int x = 1; x < 4; x++)
                {
                    // Putting x in R and y in G makes every inner pixel different from the others;
                    // blue is 9 throughout.
                    argb[y * 4 + x] = Argb(255, x, y, 9);
                }
            }
            // Index 3 is (3, 0), the top-right corner.
            argb[3] = Argb(255, 0, 255, 0);
            byte[] image = Image(argb);
            int newWidth;
            int newHeight;
            // The transparent fill matches the left column and bottom row in SELECTED_COLOR mode.
            // The positions named by 00, 0MAX and MAXMAX are transparent, so those modes trim the
            // same two sides. The pixel at MAX0 is green, and no side holds only green, so that
            // mode keeps the full 4x4.
            byte[] result = AppPixelFilters.TrimBorder(image, 4, 4, mode, Color.FromArgb(0), out newWidth, out newHeight);
            Assert.Equal(new[] { width, height }, new[] { newWidth, newHeight });
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // No case trims a top row, so each kept pixel is the source pixel shifted
                    // right by the trimmed left column count.
                    Assert.Equal(At(image, 4, x + left, y), At(result, width, x, y));
                }
            }
        }

        [Fact]
        public void TrimBorder_ImageThatWouldBeTrimmedToNothingComesBackUnchanged()
        {
            // All four pixels have alpha 0, one of them with colour 5, 5, 5, so trimming would
            // remove every row and column.
            byte[] image = Image(0, Argb(0, 5, 5, 5), 0, 0);
            int width;
            int height;
            byte[] result = AppPixelFilters.TrimBorder(image, 2, 2, "TRANSPARENT_SIDES", Color.White, out width, out height);
            Assert.Equal(new[] { 2, 2 }, new[] { width, height });
            // The same bytes come back instead of an empty image.
            Assert.Equal(image, result);
        }

        [Fact]
        public void TrimBorder_UnknownModeThrows()
        {
            int width;
            int height;
            // Any mode string outside the known names throws ArgumentException.
            Assert.Throws<ArgumentException>(() => AppPixelFilters.TrimBorder(Image(0), 1, 1, "NONE", Color.White, out width, out height));
        }
    }
}
