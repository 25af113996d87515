// Stand-in for Xamarin.Forms.Maps: the members that NORVIREN calls, keeping the region and pins
// in memory. There is no renderer; stubs/Droid prints the centre and the pins instead.
using System.Collections.Generic;

namespace Xamarin.Forms.Maps
{
    public enum MapType { Street }

    public enum PinType { Place }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        public double Meters { get; private set; }

        public static Distance FromKilometers(double kilometers) => new Distance { Meters = kilometers * 1000 };
    }

    public class MapSpan
    {
        public Position Center { get; private set; }
        public Distance Radius { get; private set; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan { Center = center, Radius = radius };
    }

    public class Pin
    {
        public Position Position { get; set; }
        public string Address { get; set; }
        public string Label { get; set; }
        public PinType Type { get; set; }
    }

    public class Map : View
    {
        public MapType MapType { get; set; }
        public bool IsShowingUser { get; set; }
        public IList<Pin> Pins { get; } = new List<Pin>();

        /// <summary>The region shown since the last MoveToRegion, null before it.</summary>
        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }
}
