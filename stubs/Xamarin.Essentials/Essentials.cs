// Stand-in for Xamarin.Essentials, whose netstandard build throws off a phone: the phone's GPS
// and storage. The last known fix is the setting NORVIREN_LOCATION ("lat,lon"; "denied" stands
// for a denied permission, which throws); a stored preference is the environment variable named by its key.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync()
        {
            string fix = Environment.GetEnvironmentVariable("NORVIREN_LOCATION");
            if (string.IsNullOrEmpty(fix))
                return Task.FromResult<Location>(null);
            if (fix == "denied")
                throw new UnauthorizedAccessException("Location permission was denied.");
            string[] parts = fix.Split(',');
            return Task.FromResult(new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture)));
        }
    }

    public static class Preferences
    {
        public static string Get(string key, string defaultValue) => Environment.GetEnvironmentVariable(key) ?? defaultValue;
    }
}
