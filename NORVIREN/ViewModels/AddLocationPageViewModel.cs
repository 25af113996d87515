/*
 * Lets the user save their current position as a named location with a fixed radius.
 * UpdateUserPosition should run first: it stores the last known fix in mPosition, centres the map
 * on it and pins it, or shows an error and closes the modal page when there is no fix. Setting
 * LocationName updates IsValid. AddLocationCommand runs AddLocation, which posts the name, the
 * position and the company and phone identifiers from the main view model, then either reports
 * success and closes the page or shows an alert for the failure.
 */
using NORVIREN.Models;
using NORVIREN.Resources;
using NORVIREN.Controls;
using NORVIREN.API_Util;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Position = Xamarin.Forms.Maps.Position;

namespace NORVIREN.ViewModels
{
    public class AddLocationPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Fixed radius value sent with each new location.
        /// </summary>
        private const int RADIUS = 50;

        public Command AddLocationCommand { get; private set; }

        public string LocationName
        {
            get { return locationName; }
            set
            {
                locationName = value;
                // Any non-empty name marks the input valid, even one made only of spaces such as "
                // ", while null or "" clears it.
                if (!string.IsNullOrEmpty(locationName) && locationName?.Length > 0)
                {
                    IsValid = true;
                }
                else
                {
                    IsValid = false;
                }
                OnPropertyChanged(nameof(LocationName));
            }
        }

        public bool IsValid
        {
            get { return isValid; }
            set
            {
                isValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public AddLocationPageViewModel()
        {
            AddLocationCommand = new Command( async () => await AddLocation());
            // Starts invalid because no name has been entered yet.
            IsValid = false;

        }

        private Position mPosition;
        private string locationName;
        private bool isValid;

        internal async Task UpdateUserPosition(Map map)
        {
            Location location = null;
            try
            {
                // Reads the cached fix instead of requesting a new one, so the result may be stale
                // or null.
                location = await Geolocation.GetLastKnownLocationAsync();
            }
            catch (Exception)
            {
                // Permission denied or location services off: treated as no fix.
            }

            // Without a fix there is no position to save, so the user is told and the modal page
            // is closed.
            if (location == null)
            {
                await App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.COULD_NOT_RESOLVE_LOCATION, AppResources.OK);
                await App.Current.MainPage.Navigation.PopModalAsync();
                return;
            }
            Position p = new Position(location.Latitude, location.Longitude);
            // Kept for AddLocation, which sends these coordinates.
            this.mPosition = p;
            // Shows a 0.5 km radius around the fix.
            var mapSpan = MapSpan.FromCenterAndRadius(p, Distance.FromKilometers(0.5));
            map.MoveToRegion(mapSpan);

            Pin pin = new Pin
            {
                Position = p,
                Address = string.Empty,
                Label = AppResources.MY_LOCATION,
                Type = PinType.Place,
            };

            // Clearing first leaves a single pin for the latest fix, even if this method runs
            // again.
            map.Pins.Clear();
            map.Pins.Add(pin);



        }

        internal async Task AddLocation()
        {
            if (string.IsNullOrEmpty(LocationName))
            {
                await App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.LOCATION_NAME_CANNOT_BE_EMPTY, AppResources.OK);
                return;
            }
            var main = MainPageViewModel.MainPageViewModel.Instance;
            // Newtonsoft serializes this anonymous object with the property names as they appear
            // here, for example CompanyIdent, LocationName, Latitude and Radius.
            var newLocation = new { main.CompanyIdent, main.PhoneIdent, LocationName, mPosition.Latitude, mPosition.Longitude, Radius = RADIUS };

            string result = await Connection.SendData(JsonConvert.SerializeObject(newLocation), Constants.API_ADD_LOCATION, false);

            ActionResultSet ares = Connection.GetEntity<ActionResultSet>(result, false);

            // A response that could not be parsed is treated as a failed request.
            if (ares == null)
            {
                await App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.ERROR_REQUEST_FAILED, AppResources.OK);
                return;
            }
            else
            {
                // The save counts as successful when the error code is missing or equals OK.
                if ( ares.ErrorCode.HasValue && ares.ErrorCode.Value != (int)Models.Enums.ResultError.OK)
                {
                    await LocationErrorHandler(ares);
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert(string.Empty, AppResources.LOCATION_CREATED, AppResources.OK);
                    await App.Current.MainPage.Navigation.PopModalAsync();
                }
            }
        }

        /// <summary>
        /// Turns known server error codes into alerts. Any code other than the two handled here
        /// shows nothing.
        /// </summary>
        private async Task LocationErrorHandler(ActionResultSet res)
        {
            if (res.ErrorCode.HasValue)
            {
                Models.Enums.ResultError err = (Models.Enums.ResultError)res.ErrorCode.Value;

                switch (err)
                {
                    case Models.Enums.ResultError.LocationNameExist:

                        await App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.LOCATION_ALREADY_EXIST, AppResources.OK);

                        break;
                    case Models.Enums.ResultError.LocationNameEmpty:

                        await App.Current.MainPage.DisplayAlert(AppResources.ERROR, AppResources.LOCATION_NAME_CANNOT_BE_EMPTY, AppResources.OK);

                        break;
                }
            }

            
        }
    }
}
