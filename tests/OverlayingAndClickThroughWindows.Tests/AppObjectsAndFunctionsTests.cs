/*
 * Checks two helpers. One is AppStringOperations' properties-file reader, run against a temporary
 * file that the test writes and deletes. The other is AppTools' distance between two points,
 * tested on both sides of the 200-pixel trial limit.
 */
using System.Collections;
using System.IO;
using AppObjectsAndFunctions;
using Xunit;

namespace OverlayingAndClickThroughWindows.Tests
{
    public class AppObjectsAndFunctionsTests
    {
        [Fact]
        public void ReadPropertiesSplitsAtTheFirstSeparatorAndSkipsLinesWithoutIt()
        {
            string path = Path.GetTempFileName();
            // The second line has no '=' and is dropped; the third splits only at its first '=',
            // so the key is PATH and the value is a=b=c.
            File.WriteAllText(path, "NEW_POINT_OPACITY=80\r\nno separator here\r\nPATH=a=b=c\r\n");
            Hashtable properties = new AppStringOperations().ReadPropertiesFromFileInHashTable(path, "=");
            // Deleted before the asserts, so a failing assert does not leave the file behind.
            File.Delete(path);

            Assert.Equal(2, properties.Count);
            Assert.Equal("80", properties["NEW_POINT_OPACITY"]);
            Assert.Equal("a=b=c", properties["PATH"]);
        }

        [Fact]
        public void ReadPropertiesOfAMissingFileGivesNull()
        {
            // A random name in the temp folder that is never created, so no file is there to read.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Null(new AppStringOperations().ReadPropertiesFromFileInHashTable(path, "="));
        }

        [Theory]
        [InlineData(120, 160, false)]
        [InlineData(120, 161, true)]
        public void DistanceDecidesTheTrialLimitOf200Pixels(double dx, double dy, bool overLimit)
        {
            // (120, 160) is a 3-4-5 triangle whose distance is exactly 200, which is not over the
            // limit; (120, 161) gives sqrt(40321), about 200.8.
            Assert.Equal(overLimit, new AppTools().GetDistanceBetweenTwoPoints(10, 20, 10 + dx, 20 + dy) > 200);
        }
    }
}
