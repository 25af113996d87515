/*
 * Builds the main page's visual tree at run time from its XAML, binds the named controls to the
 * page's fields and supplies the item template for the order list. Call __InitComponentRuntime
 * before any code uses those fields, because the FindByName lookups here are what fill them.
 */
using NORVIREN.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using NORVIREN.Controls;
using Xamarin.Forms.Maps;
using Newtonsoft.Json;
using NORVIREN.ViewModels;
using Location = Xamarin.Essentials.Location;


namespace NORVIREN
{
    public partial class MainPage : ContentPage
    {

        void __InitComponentRuntime()
        {
            // Loading the XAML first creates the named elements, so the lookups below can find
            // them.
            this.LoadFromXaml(typeof(MainPage));
            AppNameLabel = this.FindByName<global::Xamarin.Forms.Label>("AppNameLabel");
            BurgerImage = this.FindByName<global::Xamarin.Forms.Image>("BurgerImage");
            OrderButtonsStack = this.FindByName<global::Xamarin.Forms.StackLayout>("OrderButtonsStack");
            DriverIdentButton = this.FindByName<global::Xamarin.Forms.Button>("DriverIdentButton");
            PrivateTripButton = this.FindByName<global::Xamarin.Forms.Button>("PrivateTripButton");
            OrderTripButton = this.FindByName<global::Xamarin.Forms.Button>("OrderTripButton");
            SpecialTripButton = this.FindByName<global::Xamarin.Forms.Button>("SpecialTripButton");
            OdometerButton = this.FindByName<global::Xamarin.Forms.Button>("OdometerButton");
            AddLocationButton = this.FindByName<global::Xamarin.Forms.Button>("AddLocationButton");
            SearchAddOrderEntry = this.FindByName<global::Xamarin.Forms.Entry>("SearchAddOrderEntry");
            AddNewOrderButton = this.FindByName<global::Xamarin.Forms.Button>("AddNewOrderButton");
            mOrderListView = this.FindByName<global::Xamarin.Forms.ListView>("mOrderListView");
            mCancelOrderListLabel = this.FindByName<global::Xamarin.Forms.Label>("mCancelOrderListLabel");
        }

        DataTemplate CreateOrderItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new OrderListViewCell();
                // Each cell gets its own name scope, so names declared inside one row don't clash
                // with other rows or with the page.
                NameScope.SetNameScope(cell, new NameScope());
                return cell;
            });
        }

    }
}
