/*
 * Unit tests for the Geo helpers: mile and kilometre conversion, grid squares to and from
 * coordinates, heading and distance. On doubles, the third argument of Assert.Equal is the number
 * of decimal places compared.
 */
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class GeoTests
    {
        // Miles and kilometres
        [Fact]
        public void MilesAndKilometers_ConvertBothWays()
        {
            Assert.Equal(1.0, Geo.MilesToKilometers(0.621371), 9);
            Assert.Equal(62.1371, Geo.KilometersToMiles(100), 9);
        }

        // CalculateGridsquareFromCoordinates
        [Fact]
        public void Gridsquare_FromCoordinatesAtEachLength()
        {
            // By the Maidenhead steps, longitude -77.036 + 180 = 102.964, which divided by 20
            // gives F. Latitude 38.897 + 90 = 128.897, which divided by 10 gives M. The remainders
            // give 1 and 8, then l and v. Six characters is the default length.
            Assert.Equal("FM18lv", Geo.CalculateGridsquareFromCoordinates(38.897, -77.036));
            Assert.Equal("IO91", Geo.CalculateGridsquareFromCoordinates(51.5, -0.12, 4));
            Assert.Equal("IO91wm50", Geo.CalculateGridsquareFromCoordinates(51.5, -0.12, 8));
        }

        // NormalizeGridSquare
        [Fact]
        public void NormalizeGridSquare_FixesCaseOfKnownLengths()
        {
            Assert.Equal("FM", Geo.NormalizeGridSquare("fm"));
            Assert.Equal("FM18", Geo.NormalizeGridSquare("fm18"));
            Assert.Equal("FM18lv", Geo.NormalizeGridSquare("fm18LV"));
            Assert.Equal("FM18lv55", Geo.NormalizeGridSquare("Fm18Lv55"));
            // A three-character square is returned unchanged, case and all.
            Assert.Equal("fM1", Geo.NormalizeGridSquare("fM1"));
        }

        // Latitude and longitude from a grid square
        [Fact]
        public void Coordinates_FromGridsquareLieInsideIt()
        {
            Assert.Equal(38.8958, Geo.CalculateLatitudeFromGridsquare("FM18lv55"), 4);
            Assert.Equal(-77.0417, Geo.CalculateLongitudeFromGridsquare("FM18lv55"), 4);
            foreach (string wrkGrid in new[] { "io", "io91", "io91WM" })
            {
                double wrkLat = Geo.CalculateLatitudeFromGridsquare(wrkGrid);
                double wrkLon = Geo.CalculateLongitudeFromGridsquare(wrkGrid);
                // The point returned for a square must map back to that same square at the same
                // length, once its case is normalised.
                Assert.Equal(Geo.NormalizeGridSquare(wrkGrid), Geo.CalculateGridsquareFromCoordinates(wrkLat, wrkLon, wrkGrid.Length));
            }
        }

        // CalculateHeadingFromCoordinates
        [Fact]
        public void Heading_LiesFrom0To360()
        {
            Assert.Equal(0.0, Geo.CalculateHeadingFromCoordinates(0, 0, 10, 0), 9);
            Assert.Equal(90.0, Geo.CalculateHeadingFromCoordinates(0, 0, 0, 10), 9);
            // West gives 270, not -90, so headings run from 0 up to 360.
            Assert.Equal(270.0, Geo.CalculateHeadingFromCoordinates(0, 0, 0, -10), 9);
        }

        // Distance
        [Fact]
        public void Distance_CosineAndEquirectangularAgreeOnShortHop()
        {
            // One degree of longitude at the equator is about 69.09 miles.
            Assert.Equal(69.09, Geo.CalculateDistanceFromCoordinates(0, 0, 0, 1), 2);
            double wrkCosine = Geo.CalculateDistanceFromCoordinates(38.897, -77.036, 39.29, -76.61);
            double wrkFlat = Geo.CalculateDistanceFromCoordinatesHaversine(38.897, -77.036, 39.29, -76.61);
            Assert.InRange(wrkCosine, 34, 36);
            Assert.InRange(wrkFlat - wrkCosine, -0.05, 0.05);
            Assert.Equal(0.0, Geo.CalculateDistanceFromCoordinates(38.897, -77.036, 38.897, -77.036), 6);
            // The second point is the antipode of the first, so this distance is half a great
            // circle.
            Assert.Equal(12436.74, Geo.CalculateDistanceFromCoordinates(38.897, -77.036, -38.897, 102.964), 2);
        }
    }
}
