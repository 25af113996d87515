/*
 * Keeps the main screen's state in one shared, bindable object: the private constructor leaves
 * Instance as the only copy, so every page bound to it sees the same values. Each settable
 * property stores into its backing field and then raises PropertyChanged through BaseViewModel
 * without comparing with the old value, so assigning an unchanged value still notifies.
 * CompanyIdent and PhoneIdent have no field: each read asks Preferences again and gives an empty
 * string when nothing is stored. CancelBurning ends an NFC burn by clearing IsNfcBurning and
 * IsBusy.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVIREN.ViewModels.MainPageViewModel
{
    public class MainPageViewModel : BaseViewModel
    {
        public static MainPageViewModel Instance { get; } = new MainPageViewModel();

        /// <summary>
        /// Read anew on every access and never announced through PropertyChanged, so a bound view
        /// shows a changed stored value only when it reads the property again.
        /// </summary>
        public string CompanyIdent => Preferences.Get(Constants.LOCAL_STORAGE_CID, string.Empty);
        public string PhoneIdent => Preferences.Get(Constants.LOCAL_STORAGE_IMEI, string.Empty);

        /// <summary>
        /// Set once in the constructor; the private setter keeps views from replacing the command.
        /// </summary>
        public Command CancelBurning { get; private set; }

        public Color MainBackgroundColor
        {
            get { return mainBackgroundColor; }
            set { mainBackgroundColor = value; OnPropertyChanged(nameof(MainBackgroundColor)); }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; OnPropertyChanged(nameof(CompanyName)); }
        }

        public string DriverIdent
        {
            get { return driverIdent; }
            set { driverIdent = value; OnPropertyChanged(nameof(DriverIdent)); }
        }

        public string VehicleIdent
        {
            get { return vehicleIdent; }
            set { vehicleIdent = value; OnPropertyChanged(nameof(VehicleIdent)); }
        }

        public string VehiclePlate
        {
            get { return vehiclePlate; }
            set { vehiclePlate = value; OnPropertyChanged(nameof(VehiclePlate)); }
        }

        public string OrderCode
        {
            get { return orderCode; }
            set { orderCode = value; OnPropertyChanged(nameof(OrderCode)); }
        }

        public Color InfoBoxColor
        {
            get { return infoBoxColor; }
            set { infoBoxColor = value; OnPropertyChanged(nameof(InfoBoxColor)); }
        }

        public string InfoBoxText
        {
            get { return infoBoxText; }
            set { infoBoxText = value; OnPropertyChanged(nameof(InfoBoxText)); }
        }

        public bool EnableDriverIdentButton
        {
            get { return enableDriverIdentButton; }
            set { enableDriverIdentButton = value; OnPropertyChanged(nameof(EnableDriverIdentButton)); }
        }

        public bool EnableOrderButtons
        {
            get { return enableOrderButtons; }
            set { enableOrderButtons = value; OnPropertyChanged(nameof(EnableOrderButtons)); }
        }

        public bool PresentSpecialTripButton
        {
            get { return presentSpecialTripButton; }
            set { presentSpecialTripButton = value; OnPropertyChanged(nameof(PresentSpecialTripButton)); }
        }

        public bool ShowChooseOrder
        {
            get { return showChooseOrder; }
            set { showChooseOrder = value; OnPropertyChanged(nameof(ShowChooseOrder)); }
        }

        public string SearchAddOrder
        {
            get { return searchAddOrder; }
            set { searchAddOrder = value; OnPropertyChanged(nameof(SearchAddOrder)); }
        }

        public bool EnableAddOrderButton
        {
            get { return enableAddOrderButton; }
            set { enableAddOrderButton = value; OnPropertyChanged(nameof(EnableAddOrderButton)); }
        }

        /// <summary>
        /// Cleared by CancelBurning together with IsNfcBurning, so a cancelled burn also ends the
        /// busy state.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; OnPropertyChanged(nameof(IsBusy)); }
        }

        public bool IsNfcBurning
        {
            get { return isNfcBurning; }
            set { isNfcBurning = value; OnPropertyChanged(nameof(IsNfcBurning)); }
        }

        /// <summary>
        /// Backing fields start at C# defaults, false for the flags and null for the strings, until
        /// a setter runs.
        /// </summary>
        private Color mainBackgroundColor;
        private string companyName;
        private string driverIdent;
        private string vehicleIdent;
        private string vehiclePlate;
        private string orderCode;
        private Color infoBoxColor;
        private string infoBoxText;
        private bool enableDriverIdentButton;
        private bool enableOrderButtons;
        private bool presentSpecialTripButton;
        private bool showChooseOrder;
        private string searchAddOrder;
        private bool enableAddOrderButton;
        private bool isBusy;
        private bool isNfcBurning;

        private MainPageViewModel()
        {
            // No canExecute delegate is given, so the command can always run; its two assignments
            // raise two change events, IsNfcBurning first.
            CancelBurning = new Command(() =>
            {
                IsNfcBurning = false;
                IsBusy = false;
            });
        }
    }
}
