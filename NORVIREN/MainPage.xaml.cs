/*
 * Builds the main page from its XAML layout, binds it to one shared view model instance, and opens
 * a new modal location-adding page on each button click.
 */
using Xamarin.Forms;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using NORVIREN.Services;
using NORVIREN.Resources;
using System.ComponentModel;
using NORVIREN.Common;
using Newtonsoft.Json;
using NORVIREN.API_Util;

using Position = Xamarin.Forms.Maps.Position;

using static NORVIREN.Common.Constants.Constant;
using static NORVIREN.Common.Constants.Constant.Http;
using static NORVIREN.Common.Constants.Constant.Json;
using static NORVIREN.Common.Constants.Constant.Navigation;
using static NORVIREN.Common.Constants.Constant.Log;

namespace NORVIREN
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        INavigationService navigationService;

        public MainPage()
        {
            // Must run before the handler below, since it creates AddLocationButton from the XAML.
            InitializeComponent();
            // Every MainPage created binds to this same Instance, so they share its state.
            BindingContext = ViewModels.MainPageViewModel.MainPageViewModel.Instance;
            AddLocationButton.Clicked += async (sender, e) => await Navigation.PushModalAsync(new AddLocationPage());
        }
    }
}
