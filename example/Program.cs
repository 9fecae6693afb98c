/*
 * Reads two points as latitude and longitude from the command line, then prints each point's grid
 * square, the heading from the first point to the second and the distance between them. The
 * distance is computed once in miles, and the kilometre figure is converted from that value.
 */
using System;
using DRADAVAN;

namespace Example
{
    class Program
    {
        // Main
        //  -- usage: Example fromLat fromLon toLat toLon
        static void Main(string[] args)
        {
            // Fewer than four arguments prints the usage and stops; any arguments after the fourth
            // are ignored.
            if (args.Length < 4)
            {
                Console.WriteLine("usage: Example fromLat fromLon toLat toLon");
                return;
            }
            double wrkFromLat = Conv.StringToDouble(args[0]);
            double wrkFromLon = Conv.StringToDouble(args[1]);
            double wrkToLat = Conv.StringToDouble(args[2]);
            double wrkToLon = Conv.StringToDouble(args[3]);
            double wrkMiles = Geo.CalculateDistanceFromCoordinates(wrkFromLat, wrkFromLon, wrkToLat, wrkToLon);
            Console.WriteLine("Station 1: {0}", Geo.CalculateGridsquareFromCoordinates(wrkFromLat, wrkFromLon));
            Console.WriteLine("Station 2: {0}", Geo.CalculateGridsquareFromCoordinates(wrkToLat, wrkToLon));
            Console.WriteLine("Heading:   {0:F1} degrees", Geo.CalculateHeadingFromCoordinates(wrkFromLat, wrkFromLon, wrkToLat, wrkToLon));
            Console.WriteLine("Distance:  {0:F1} miles, {1:F1} km", wrkMiles, Geo.MilesToKilometers(wrkMiles));
        }
    }
}
