using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NORVIREN.Resources;

namespace NORVIREN.API_Util
{
    public static class Connection
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// The service address: Constants.API unless the setting NORVIREN_API names another.
        /// </summary>
        private static string Api => Environment.GetEnvironmentVariable("NORVIREN_API") ?? Constants.API;

        /// <summary>
        /// POSTs the JSON to the given action and returns the reply's body, or null when the
        /// service can't be reached; with showError the failure is also shown to the user.
        /// </summary>
        public static async Task<string> SendData(string json, string action, bool showError)
        {
            try
            {
                HttpResponseMessage response = await client.PostAsync(Api + action, new StringContent(json, Encoding.UTF8, "application/json"));
                return await response.Content.ReadAsStringAsync();
            }
            catch (HttpRequestException)
            {
                if (showError) await App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.ERROR_REQUEST_FAILED, AppResources.OK);
                return null;
            }
        }

        /// <summary>
        /// Reads the reply as T, or gives default when it is null or not of that shape.
        /// </summary>
        public static T GetEntity<T>(string reply, bool showError)
        {
            try
            {
                if (reply != null) return JsonConvert.DeserializeObject<T>(reply);
            }
            catch (JsonException)
            {
            }
            if (showError) App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.ERROR_REQUEST_FAILED, AppResources.OK);
            return default;
        }
    }
}
