/*
 * Each time the page appears, it clears the view model's validity flag and then awaits the view
 * model's position update, passing it the map control mMap.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using NORVIREN.ViewModels;

namespace NORVIREN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddLocationPage : ContentPage
    {
        public AddLocationPage()
        {
            InitializeComponent();
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // BindingContext must already be an AddLocationPageViewModel, because the as cast
            // otherwise gives null.
            AddLocationPageViewModel addLocationPageViewModel = BindingContext as AddLocationPageViewModel;
            addLocationPageViewModel.IsValid = false;//reset per rinforzare trigger validazione
            await addLocationPageViewModel.UpdateUserPosition(mMap);
        }

    }
}
