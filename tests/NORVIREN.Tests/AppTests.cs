/*
 * Runs the app end to end in one process. Each test builds a MainActivity that prints into a
 * StringWriter, and some tests also start a FleetService on a free loopback port whose address
 * goes into NORVIREN_API. The test then sends tap and type lines and checks the printed screens,
 * the alerts and the stored places. xUnit makes a new AppTests for each test, so the constructor
 * resets the location and the stored identities every time; environment variables and
 * Xamarin.Forms state are process-wide, which is why parallel runs are switched off.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using NORVIREN.Droid;
using NORVIREN.Resources;
using NORVIREN.Server;
using Xunit;

// The app, Xamarin.Forms and the settings are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORVIREN.Tests
{
    public class AppTests
    {
        private readonly StringWriter output = new StringWriter();

        public AppTests()
        {
            Environment.SetEnvironmentVariable("NORVIREN_LOCATION", "52.52,13.405");
            Environment.SetEnvironmentVariable("LOCAL_STORAGE_CID", "C1");
            Environment.SetEnvironmentVariable("LOCAL_STORAGE_IMEI", "356938035643809");
        }

        /// <summary>
        /// Port 0 makes the system pick a free loopback port. The probe is stopped at once, so the
        /// caller can bind that port or, as in the last step of AddLocationTellsEachFailure, find
        /// nothing listening there.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private FleetService StartService()
        {
            var service = new FleetService(FreePort());
            service.Start();
            // Connection reads NORVIREN_API on every request, so the new address holds even for an
            // app that started earlier.
            Environment.SetEnvironmentVariable("NORVIREN_API", service.Address);
            return service;
        }

        /// <summary>Opens Add location, types the name and saves; gives what was printed meanwhile.</summary>
        private string AddLocation(MainActivity activity, string name)
        {
            // Cleared first, so the returned text covers only this one add.
            output.GetStringBuilder().Clear();
            activity.Run("tap AddLocationButton");
            activity.Run("type LocationNameEntry " + name);
            activity.Run($"tap {AppResources.SAVE}");
            return output.ToString();
        }

        [Fact]
        public void StartsOnMainScreenAndOpensAddLocation()
        {
            using var activity = new MainActivity(output);

            string screen = output.ToString();
            Assert.StartsWith("== MainPage", screen);
            foreach (string caption in new[] { AppResources.COMPANY_NAME, AppResources.DRIVER, AppResources.VEHICLE, AppResources.ORDER })
                Assert.Contains($"  {caption}\n", screen);
            Assert.Contains($"<{AppResources.PRIVATE_TRIP}> (disabled)", screen);
            Assert.Contains($"<{AppResources.ODOMETER}> (disabled)", screen);
            Assert.Contains($"<{AppResources.ADD_LOCATION}>\n", screen);

            // Taps the button by its x:Name here, while AddLocation's save step taps by the
            // button's text.
            activity.Run("tap AddLocationButton");
            Assert.IsType<AddLocationPage>(activity.TopPage);
            Assert.Contains($"<{AppResources.SAVE}> (disabled)", output.ToString());
        }

        [Fact]
        public void AddsALocation()
        {
            FleetService service = StartService();
            using var activity = new MainActivity(output);

            string shown = AddLocation(activity, "Depot North");

            Assert.Contains($"[alert] : {AppResources.LOCATION_CREATED}", shown);
            Assert.IsType<MainPage>(activity.TopPage);
            // Record equality compares all six values, and Assert.Single also proves that the add
            // stored exactly one place.
            Assert.Equal(new Place("C1", "356938035643809", "Depot North", 52.52, 13.405, 50), Assert.Single(service.Places));
        }

        [Fact]
        public void AddLocationTellsEachFailure()
        {
            FleetService service = StartService();
            using var activity = new MainActivity(output);

            // No fix, or the location permission denied: the page tells it and closes.
            foreach (string fix in new[] { null, "denied" })
            {
                // Null removes the setting, so the Geolocation stub gives no fix; "denied" makes
                // it throw instead.
                Environment.SetEnvironmentVariable("NORVIREN_LOCATION", fix);
                output.GetStringBuilder().Clear();
                activity.Run("tap AddLocationButton");
                Assert.Contains($"[alert] {AppResources.ERROR}: {AppResources.COULD_NOT_RESOLVE_LOCATION}", output.ToString());
                Assert.IsType<MainPage>(activity.TopPage);
            }

            // The same name again: the service refuses it and the page stays open.
            Environment.SetEnvironmentVariable("NORVIREN_LOCATION", "52.52,13.405");
            // The first add stores Depot for company C1 and returns to MainPage; the second
            // reopens the page, and the service answers LocationNameExist.
            AddLocation(activity, "Depot");
            Assert.Contains($"[alert] {AppResources.ERROR}: {AppResources.LOCATION_ALREADY_EXIST}", AddLocation(activity, "Depot"));
            Assert.IsType<AddLocationPage>(activity.TopPage);

            // A name of spaces passes the page's check; the service's LocationNameEmpty is told.
            activity.Run("type LocationNameEntry    ");
            output.GetStringBuilder().Clear();
            activity.Run($"tap {AppResources.SAVE}");
            Assert.Contains($"[alert] {AppResources.ERROR}: {AppResources.LOCATION_NAME_CANNOT_BE_EMPTY}", output.ToString());
            // Still only the first Depot is stored, since neither refusal stored anything.
            Assert.Single(service.Places);

            // No service at NORVIREN_API.
            Environment.SetEnvironmentVariable("NORVIREN_API", $"http://127.0.0.1:{FreePort()}/endpoint.php?action=");
            output.GetStringBuilder().Clear();
            activity.Run($"tap {AppResources.SAVE}");
            Assert.Contains($"[alert] {AppResources.ERROR}: {AppResources.ERROR_REQUEST_FAILED}", output.ToString());
            Assert.IsType<AddLocationPage>(activity.TopPage);
        }
    }
}
