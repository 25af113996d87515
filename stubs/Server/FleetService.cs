// Stand-in for the fleet-identification service that NORVIREN calls: a small HTTP server on
// 127.0.0.1 that serves action=add_location and keeps the places in memory while it runs.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NORVIREN.Models;
using NORVIREN.Models.Enums;

namespace NORVIREN.Server
{
    public record Place(string CompanyIdent, string PhoneIdent, string LocationName, double Latitude, double Longitude, int Radius);

    public class FleetService
    {
        private readonly HttpListener listener = new HttpListener();

        public ConcurrentQueue<Place> Places { get; } = new ConcurrentQueue<Place>();

        /// <summary>The value for the setting NORVIREN_API: each action name is appended to it.</summary>
        public string Address { get; }

        public FleetService(int port)
        {
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            Address = $"http://127.0.0.1:{port}/endpoint.php?action=";
        }

        public static void Main(string[] args)
        {
            var service = new FleetService(int.Parse(args[0]));
            service.Start();
            Console.WriteLine($"NORVIREN_API={service.Address}");
            Task.Delay(Timeout.Infinite).Wait();
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                    Answer(await listener.GetContextAsync());
            });
        }

        private void Answer(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            var result = new ActionResultSet { ErrorCode = -1 };
            if (context.Request.QueryString["action"] == Constants.API_ADD_LOCATION)
                result.ErrorCode = (int)AddLocation(JsonConvert.DeserializeObject<Place>(body));
            byte[] reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private ResultError AddLocation(Place place)
        {
            if (string.IsNullOrWhiteSpace(place.LocationName))
                return ResultError.LocationNameEmpty;
            if (Places.Any(p => p.CompanyIdent == place.CompanyIdent && p.LocationName == place.LocationName))
                return ResultError.LocationNameExist;
            Places.Enqueue(place);
            Console.WriteLine($"stored {place}");
            return ResultError.OK;
        }
    }
}
