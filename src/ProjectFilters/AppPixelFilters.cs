using System;
using System.Drawing;
using ProjectFilters.AppFilterDefinitions;

namespace ProjectFilters
{
    /// <summary>
    /// The pixel work of every filter, on 32-bit BGRA arrays (4 bytes a pixel, rows from the top,
    /// no row padding). Each method returns a new array and leaves its input as it is; alpha is
    /// kept unless the method says otherwise.
    /// </summary>
    public static class AppPixelFilters
    {
        /// <summary>
        /// Each of R, G and B becomes 255 minus itself.
        /// </summary>
        public static byte[] Invert(byte[] pixels)
        {
            return MapColours(pixels, c =>
            {
                for (int i = 0; i < 3; i++)
                {
                    c[i] = 255 - c[i];
                }
            });
        }

        /// <summary>
        /// Gray = R * redWeight + G * greenWeight + B * blueWeight, clamped, into all three channels.
        /// </summary>
        public static byte[] GrayscaleWeighted(byte[] pixels, double redWeight, double greenWeight, double blueWeight)
        {
            return MapColours(pixels, c =>
            {
                c[0] = c[1] = c[2] = c[2] * redWeight + c[1] * greenWeight + c[0] * blueWeight;
            });
        }

        /// <summary>
        /// Gray = the average of R, G and B, or the largest of them when brighter is true.
        /// </summary>
        public static byte[] GrayscaleAverage(byte[] pixels, bool brighter)
        {
            return MapColours(pixels, c =>
            {
                c[0] = c[1] = c[2] = brighter ? Math.Max(c[0], Math.Max(c[1], c[2])) : (c[0] + c[1] + c[2]) / 3;
            });
        }

        /// <summary>
        /// The usual sepia matrix, clamped.
        /// </summary>
        public static byte[] Sepia(byte[] pixels)
        {
            return MapColours(pixels, c =>
            {
                double r = c[2], g = c[1], b = c[0];
                c[2] = 0.393 * r + 0.769 * g + 0.189 * b;
                c[1] = 0.349 * r + 0.686 * g + 0.168 * b;
                c[0] = 0.272 * r + 0.534 * g + 0.131 * b;
            });
        }

        /// <summary>
        /// Swaps the two named channels.
        /// </summary>
        public static byte[] SwitchChannels(byte[] pixels, SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL channels)
        {
            string[] pair = ChannelNames(channels);
            string[] rgb = { "RED", "GREEN", "BLUE" };
            for (int i = 0; i < 3; i++)
            {
                rgb[i] = rgb[i] == pair[0] ? pair[1] : (rgb[i] == pair[1] ? pair[0] : rgb[i]);
            }
            return CopyChannels(pixels, rgb);
        }

        /// <summary>
        /// The three names give the new R, G and B, each taken from the named old channel.
        /// </summary>
        public static byte[] ReplaceChannels(byte[] pixels, REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS channels)
        {
            return CopyChannels(pixels, ChannelNames(channels));
        }

        /// <summary>
        /// Flips left and right (horizontal), top and bottom (vertical), or both.
        /// </summary>
        public static byte[] Mirror(byte[] pixels, int width, int height, bool horizontal, bool vertical)
        {
            return Resample(pixels, width, height, (x, y) =>
                (vertical ? height - 1 - y : y) * width + (horizontal ? width - 1 - x : x));
        }

        /// <summary>
        /// Every pixel takes the colour of a random pixel at most radius away in x and y, inside
        /// the image.
        /// </summary>
        public static byte[] Jitter(byte[] pixels, int width, int height, int radius, Random random)
        {
            return Resample(pixels, width, height, (x, y) =>
                random.Next(Math.Max(0, y - radius), Math.Min(height - 1, y + radius) + 1) * width
                + random.Next(Math.Max(0, x - radius), Math.Min(width - 1, x + radius) + 1));
        }

        /// <summary>
        /// Barrel mapping: the pixel at distance d from the centre takes the pixel at
        /// d * (1 + curvature / 10 * (d / corner distance)^2); 0 leaves the image as it is, and
        /// positions outside the image become transparent.
        /// </summary>
        public static byte[] FishEye(byte[] pixels, int width, int height, double curvature)
        {
            double cx = (width - 1) / 2.0;
            double cy = (height - 1) / 2.0;
            double corner = Math.Max(cx * cx + cy * cy, 1);
            return Resample(pixels, width, height, (x, y) =>
            {
                double factor = 1 + curvature / 10 * ((x - cx) * (x - cx) + (y - cy) * (y - cy)) / corner;
                int sx = (int)Math.Round(cx + (x - cx) * factor);
                int sy = (int)Math.Round(cy + (y - cy) * factor);
                return sx >= 0 && sx < width && sy >= 0 && sy < height ? sy * width + sx : -1;
            });
        }

        /// <summary>
        /// Each pixel takes the average colour of the most frequent of 20 intensity levels in its
        /// (2 * radius + 1) square neighbourhood; radius 0 leaves the image as it is.
        /// </summary>
        public static byte[] OilPainting(byte[] pixels, int width, int height, int radius)
        {
            byte[] result = (byte[])pixels.Clone();
            int[] counts = new int[20];
            int[,] sums = new int[20, 3];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Array.Clear(counts, 0, 20);
                    Array.Clear(sums, 0, 60);
                    for (int ny = Math.Max(0, y - radius); ny <= Math.Min(height - 1, y + radius); ny++)
                    {
                        for (int nx = Math.Max(0, x - radius); nx <= Math.Min(width - 1, x + radius); nx++)
                        {
                            int i = (ny * width + nx) * 4;
                            int level = (pixels[i] + pixels[i + 1] + pixels[i + 2]) / 3 * 20 / 256;
                            counts[level]++;
                            for (int c = 0; c < 3; c++)
                            {
                                sums[level, c] += pixels[i + c];
                            }
                        }
                    }
                    int best = 0;
                    for (int level = 1; level < 20; level++)
                    {
                        best = counts[level] > counts[best] ? level : best;
                    }
                    for (int c = 0; c < 3; c++)
                    {
                        result[(y * width + x) * 4 + c] = (byte)(sums[best, c] / counts[best]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Every pixel outside the four corner arcs of the given radius (at most half the shorter
        /// side) gets the colour, all four channels.
        /// </summary>
        public static byte[] RoundCorners(byte[] pixels, int width, int height, double radius, Color color)
        {
            byte[] result = (byte[])pixels.Clone();
            double r = Math.Min(radius, Math.Min(width, height) / 2.0);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double dx = x + 0.5 - Math.Max(r, Math.Min(width - r, x + 0.5));
                    double dy = y + 0.5 - Math.Max(r, Math.Min(height - r, y + 0.5));
                    if (dx * dx + dy * dy > r * r)
                    {
                        SetPixel(result, (y * width + x) * 4, color);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the given numbers of pixels on each side, filled with the colour.
        /// </summary>
        public static byte[] Pad(byte[] pixels, int width, int height, int left, int top, int right, int bottom,
            Color color, out int newWidth, out int newHeight)
        {
            newWidth = width + left + right;
            newHeight = height + top + bottom;
            byte[] result = new byte[newWidth * newHeight * 4];
            for (int i = 0; i < result.Length; i += 4)
            {
                SetPixel(result, i, color);
            }
            CopyRect(pixels, width, 0, 0, result, newWidth, left, top, width, height);
            return result;
        }

        /// <summary>
        /// Removes the rows and columns at the sides that hold only the border of the mode:
        /// "TRANSPARENT_SIDES" (alpha 0), "COLOR_AT_POSITION_00", "_0MAX", "_MAX0", "_MAXMAX" (the
        /// colour of that corner pixel, x then y) or "SELECTED_COLOR" (selectedColor). An image
        /// that would be trimmed to nothing comes back unchanged.
        /// </summary>
        public static byte[] TrimBorder(byte[] pixels, int width, int height, string mode, Color selectedColor,
            out int newWidth, out int newHeight)
        {
            Func<int, bool> border = BorderTest(pixels, width, height, mode, selectedColor);
            int top = 0;
            int bottom = height - 1;
            int left = 0;
            int right = width - 1;
            while (top <= bottom && IsLine(top * width * 4, 4, width, border))
            {
                top++;
            }
            if (top > bottom)
            {
                newWidth = width;
                newHeight = height;
                return (byte[])pixels.Clone();
            }
            while (IsLine(bottom * width * 4, 4, width, border))
            {
                bottom--;
            }
            newHeight = bottom - top + 1;
            while (IsLine((top * width + left) * 4, width * 4, newHeight, border))
            {
                left++;
            }
            while (IsLine((top * width + right) * 4, width * 4, newHeight, border))
            {
                right--;
            }
            newWidth = right - left + 1;
            byte[] result = new byte[newWidth * newHeight * 4];
            CopyRect(pixels, width, left, top, result, newWidth, 0, 0, newWidth, newHeight);
            return result;
        }

        private static Func<int, bool> BorderTest(byte[] pixels, int width, int height, string mode, Color selectedColor)
        {
            int corner;
            switch (mode)
            {
                case "TRANSPARENT_SIDES":
                    return i => pixels[i + 3] == 0;
                case "SELECTED_COLOR":
                    corner = -1;
                    break;
                case "COLOR_AT_POSITION_00":
                    corner = 0;
                    break;
                case "COLOR_AT_POSITION_0MAX":
                    corner = (height - 1) * width;
                    break;
                case "COLOR_AT_POSITION_MAX0":
                    corner = width - 1;
                    break;
                case "COLOR_AT_POSITION_MAXMAX":
                    corner = height * width - 1;
                    break;
                default:
                    throw new ArgumentException("Unknown border trimming mode: " + mode);
            }
            int argb = corner < 0 ? selectedColor.ToArgb() : BitConverter.ToInt32(pixels, corner * 4);
            return i => BitConverter.ToInt32(pixels, i) == argb;
        }

        private static bool IsLine(int start, int step, int count, Func<int, bool> border)
        {
            for (int n = 0; n < count; n++)
            {
                if (!border(start + n * step))
                {
                    return false;
                }
            }
            return true;
        }

        private static string[] ChannelNames(Enum channels)
        {
            if (!Enum.IsDefined(channels.GetType(), channels))
            {
                throw new ArgumentException("Unknown channel filter: " + channels);
            }
            return channels.ToString().Split('_');
        }

        private static byte[] CopyChannels(byte[] pixels, string[] newRgb)
        {
            int[] from = new int[3];
            for (int i = 0; i < 3; i++)
            {
                from[2 - i] = "BGR".IndexOf(newRgb[i][0]);
            }
            return MapColours(pixels, c =>
            {
                double[] old = (double[])c.Clone();
                for (int i = 0; i < 3; i++)
                {
                    c[i] = old[from[i]];
                }
            });
        }

        private static byte[] MapColours(byte[] pixels, Action<double[]> map)
        {
            byte[] result = (byte[])pixels.Clone();
            double[] bgr = new double[3];
            for (int i = 0; i < result.Length; i += 4)
            {
                for (int c = 0; c < 3; c++)
                {
                    bgr[c] = result[i + c];
                }
                map(bgr);
                for (int c = 0; c < 3; c++)
                {
                    result[i + c] = (byte)Math.Round(Math.Max(0, Math.Min(255, bgr[c])));
                }
            }
            return result;
        }

        private static byte[] Resample(byte[] pixels, int width, int height, Func<int, int, int> sourcePixel)
        {
            byte[] result = new byte[pixels.Length];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int source = sourcePixel(x, y);
                    if (source >= 0)
                    {
                        Buffer.BlockCopy(pixels, source * 4, result, (y * width + x) * 4, 4);
                    }
                }
            }
            return result;
        }

        private static void CopyRect(byte[] source, int sourceWidth, int sourceX, int sourceY,
            byte[] target, int targetWidth, int targetX, int targetY, int width, int height)
        {
            for (int row = 0; row < height; row++)
            {
                Buffer.BlockCopy(source, ((sourceY + row) * sourceWidth + sourceX) * 4,
                    target, ((targetY + row) * targetWidth + targetX) * 4, width * 4);
            }
        }

        private static void SetPixel(byte[] pixels, int index, Color color)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(color.ToArgb()), 0, pixels, index, 4);
        }
    }
}
