/*
 * Holds the server endpoint templates and currency IDs for the SDK, and picks a base URL from
 * Settings.EnvType; each template takes that base URL as {0}, and callers fill the remaining
 * placeholders through String.Format.
 */
namespace Gallerex.GALLANO
{
    public class ENV
    {
        /// <summary>
        /// Currency IDs as sent by the server; BalanceDTO matches currency_id against these to
        /// split free and paid balances.
        /// </summary>
        public const int CURRENCY_FREE = 1;
        public const int CURRENCY_IPHONE = 2;
        public const int CURRENCY_ANDROID = 3;

        internal const string AUTH_SESSION = "{0}/auth/csessions";
        /// <summary>
        /// {2} follows the pfid value directly, so text passed there must begin with '&amp;', as
        /// the _VALUE fragments do.
        /// </summary>
        internal const string AUTH_USERS = "{0}/auth/cusers?pfid={1}{2}";
        internal const string AUTH_USERS_VALUE = "&pfuids[]=";
        internal const string AUTH_FBAPP_USERS = "{0}/auth/fbappusers?fbappid={1}{2}";
        internal const string AUTH_FBAPP_USERS_VALUE = "&fbappuids[]=";
        internal const string GET_PRODUCT = "{0}/currency/apps/{1}/currency_products";
        internal const string GET_TERM_PRODUCT = "{0}/currency/apps/{1}/currency_product_terms?appuid={2}";
        internal const string GET_PRODUCT_GROUPS = "{0}/currency/apps/{1}/currency_product_group/{2}";

        public const string GET_CURRENCY = "{0}/currency/apps/{1}/appusers/{2}";
        public const string GET_MONTHLY_PURCHASE_LIMIT = "{0}/currency/apps/{1}/age_restrictions";
        public const string GET_CURRENCY_PRODUCT_CHECK = "{0}/currency/apps/{1}/appusers/{2}/currency_product_check?currency_product_id={3}&group_id={4}&market_id={5}";
        public const string CREATE_TRANSACTION_URL = "{0}/currency/apps/{1}/appusers/{2}/transactions";
        public const string PURCHASE_URL = "{0}/currency/apps/{1}/appusers/{2}/transactions/{3}";
        public const string GET_APP_VERSION_URL = "{0}/app_version/apps/{1}?market_id={2}";

        /// <summary>
        /// Private constructor: the class is only used through its constants and its static method.
        /// </summary>
        private ENV()
        {
        }

        private static string SAND_URL = "http://sdk-api.example";
        private static string BASE_URL = "http://sdk-api.example";
        private static string PROD_URL = "http://sdk-api.example";

        /// <summary>
        /// EXPO and PRODUCTION share PROD_URL; any other EnvType returns null, which String.Format
        /// renders as empty, leaving URLs that start with the path.
        /// </summary>
        public static string getBaseURL()
        {
            switch (Settings.EnvType)
            {
                case ENV_TYPE.SAND:
                    return SAND_URL;
                case ENV_TYPE.TRIAL:
                    return BASE_URL;
                case ENV_TYPE.EXPO:
                case ENV_TYPE.PRODUCTION:
                    return PROD_URL;
                default:
                    return null;
            }
        }
    }
}
