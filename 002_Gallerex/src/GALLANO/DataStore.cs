/// <summary>これは、ストア上で課金処理が進行中である場合、ゲームに対して必要な情報をストアすることを目的とするためのリソースクラスです。
/// ストア上で課金処理中にアプリケーションが停止します。
/// アプリケーションが再開するとき、この保持された情報により課金処理が再開するかどうか判断することが可能になります。
/// この例では PlayerPrefs を使って、情報を簡単にストアします。 </summary>
using UnityEngine;
using System;

namespace Gallerex.GALLANO
{
    /// <summary>
    /// Static wrapper over Unity PlayerPrefs that keeps purchase state between app runs; each value
    /// lives under its own fixed key, and the constructor does nothing, so callers use the static
    /// methods directly.
    /// </summary>
    public class DataStore
    {
        /// <summary>
        /// Keys shared by every platform; the Android-only values below use separate keys, so both
        /// sets can be stored at once.
        /// </summary>
        private const string TRANSACTION_KEY = "com.gallerex.gallano.transaction";
        private const string STATUS_KEY = "com.gallerex.gallano.status";
        private const string PRODUCT_ID = "com.gallerex.gallano.productid";

        private const string ANDROID_TOKEN = "com.gallerex.gallano.android.token";
        private const string ANDROID_ORDER_ID = "com.gallerex.gallano.android.orderid";
        private const string ANDROID_PURCHASE = "com.gallerex.gallano.android.purchase";

        public DataStore()
        {
            //Do nothing
        }

        public static void WritePurchase(string purchase)
        {
            PlayerPrefs.SetString(ANDROID_PURCHASE, purchase);
        }

        /// <summary>
        /// Returns an empty string when WritePurchase has never been called, since
        /// PlayerPrefs.GetString defaults to empty; the other string readers here behave the same.
        /// </summary>
        public static string ReadPurchase()
        {
            return PlayerPrefs.GetString(ANDROID_PURCHASE);
        }

        public static void WriteTransaction(string transaction)
        {
            PlayerPrefs.SetString(TRANSACTION_KEY, transaction);
        }

        public static string ReadTransaction()
        {
            return PlayerPrefs.GetString(TRANSACTION_KEY);
        }

        public static void WriteStatus(TransactionStatus param)
        {
            PlayerPrefs.SetInt(STATUS_KEY, (int)param);
        }

        public static TransactionStatus ReadStatus()
        {
            // The status is stored as its underlying int, and GetInt returns 0 when nothing was
            // written, so in that case the enum member numbered 0 comes back.
            TransactionStatus status = (TransactionStatus) PlayerPrefs.GetInt(STATUS_KEY);
            return status;
        }

        /// <summary>
        /// Builds a per-month key from the local clock: the prefix plus the four-digit year and
        /// two-digit month, so each calendar month gets its own counter.
        /// </summary>
        private static string getDateKey()
        {
            DateTime now = DateTime.Now;
            string key = string.Format("{0}.{1}", "com.gallerex.gallano", now.ToString("yyyyMM"));
            return key;
        }

        /// <summary>
        /// Read-add-write on the current month's counter: with 500 already stored and param 300,
        /// 800 is saved. A new month reads 0 from its fresh key, which restarts the total; keys for
        /// earlier months stay in PlayerPrefs.
        /// </summary>
        public static void AddMonthlyPurchase(int param)
        {
            int point = readMonthlyPurchase();
            point += param;
            PlayerPrefs.SetInt(getDateKey(), point);
        }

        public static int readMonthlyPurchase()
        {
            return PlayerPrefs.GetInt(getDateKey());
        }

        public static void WritePurchaseProductID(int s)
        {
            PlayerPrefs.SetInt(PRODUCT_ID, s);
        }

        public static int ReadPurchaseProductID()
        {
            int proId = PlayerPrefs.GetInt(PRODUCT_ID);
            return proId;

        }

        public static void WriteAndroidStoreToken(string s)
        {
            // Logs only whether a token is present, printing three asterisks in place of the
            // value; the order ID below is logged as it is.
            Logger.Log("Android token is" + (string.IsNullOrEmpty(s) ? "" : "***"));
            PlayerPrefs.SetString(ANDROID_TOKEN, s);

        }

        public static string ReadAndroidStoreToken()
        {
            string token = PlayerPrefs.GetString(ANDROID_TOKEN);
            return token;
        }
        public static void WriteAndroidStoreOrderID(string s)
        {
            Logger.Log("Android OrderID is:" + s);
            PlayerPrefs.SetString(ANDROID_ORDER_ID, s);

        }

        public static string ReadAndroidStoreOrderID()
        {
            string id = PlayerPrefs.GetString(ANDROID_ORDER_ID);
            return id;
        }
    }


}
