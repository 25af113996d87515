/*
 * Gathers compile-time constants used elsewhere in the program: a service base URL with action
 * names, storage key names, NFC tag text markers, a MIME type, package identifiers and message
 * names.
 */
namespace NORVIREN
{
    /// <summary>
    /// Every member is const, so each value is copied into the code that uses it when that code is
    /// compiled; changing a value means rebuilding every assembly that reads it.
    /// </summary>
    public class Constants
    {
		/// <summary>
		/// The base URL ends with an open action query parameter, so joining it with one of the
		/// action names below gives a query string ending in, for example, action=get_orders.
		/// </summary>
		public const string API = "https://fleet-ident.example/mobile_ident/service/endpoint.php?action=";

		public const string API_ADD_ORDER = "add_order";
		public const string API_GET_ORDERS = "get_orders";
		public const string API_CHECK_COMPANY = "check_company";
		public const string API_CHECK_DRIVER = "check_driver";
		public const string API_IDENTIFY_DRIVER = "identify_driver";
		public const string API_SET_TRIP_PARAMS = "set_trip_params";
		public const string API_GET_DRIVER_INFO = "get_driver_info";
		public const string API_GET_COMPANY = "get_company";
		public const string API_GET_ENTITIES = "get_entities";
		public const string API_ADD_LOCATION = "add_location";
		public const string API_ADD_ODOMETER_VALUE = "add_odometer_value";
		public const string API_ENCODE_VEHICLE_IDENT = "encode_vehicle_ident";

		/// <summary>
		/// Each key's text is the same as its constant name.
		/// </summary>
		public const string LOCAL_STORAGE_IMEI = "LOCAL_STORAGE_IMEI";
		public const string LOCAL_STORAGE_CID = "LOCAL_STORAGE_CID";

		public const int COLOR_CHANGE_DELAY = 5000;
		public const string MIME_TEXT_PLAIN = "text/plain";
		public const string NFC_TAG_TEXT_SELMETEC = "SELMETEC";
		public const string NFC_TAG_TEXT_ANDISTERMINAL = "ANDISTERMINAL";
		public const string NFC_TAG_TEXT_BUSE = "BUSE";
		public const string NFC_TAG_TEXT_OBMETEC = "OBMETEC";
		public const string NFC_NEW_TAG_PREFIX = "#1#";

		public const string WRITE_NFC_TAG = "WRITE_NFC_TAG";
		public const string INSTALL_MANUAL_URL = "https://fleet-ident.example/documents/ident/install.pdf";

		public const string PACKAGE_NAME_SELMETEC_TERMINAL = "com.selmetec.aterminal";
		public const string PACKAGE_NAME_NORVIREN = "com.selmetec.norviren";

		public const string IOS_START_NFC_SCAN = "IOS_START_NFC_SCAN";
	}
}
