/*
 * Keeps SDK-wide configuration in static members: Initialize records app ID, app UID, environment
 * and platform and derives MarketID from the platform, and other classes read these values
 * directly. The Instance singleton carries no data of its own; creating it only supplies the
 * default log color.
 */
using UnityEngine;

using Gallerex.Impl;

namespace Gallerex.GALLANO
{
    /// <summary>
    /// These values are cast to int and sent as market_id in the version check URL; they are chosen
    /// through the separate marketType field.
    /// </summary>
    public enum MARKET_TYPE : int
    {
        OTHERS = 0,
        GOOGLEPLAY = 2,
        GOOGLEPLAY_AMAZOM = 100,
        GOOGLEPLAY_AMAZON_SB = 1000,
        APPSTORE = 1
    };

    public class Settings
    {
        public const int version = 0;

        private static Settings mInstance = null;

        public static bool IsNetworkDebug = false;

        public static int AppID { get; set; }

        public static string AppUID { get; set; }

        public static int CurrentAppVersion { get; set; }

        /// <summary>
        /// Initialize does not touch this field, so it stays 0 (OTHERS) unless assigned.
        /// </summary>
        public static MARKET_TYPE marketType; //ここには環境毎にアプリの配布先を書いてください

        public static ENV_TYPE EnvType { get; private set; }

        public static RuntimePlatform TargetPlatform { get; private set; }

        public static long MarketID { get; private set; }

        public static bool DebugPurchase { get; set; }

        public static bool ShowDebugLog { get; set; }

        public static string DebugLogColor { get; set; }

        public static float NetworkTimeOut { get; set; }

 			/// <summary> Settingsのインスタンスを返す
 			/// </summary>
        /// <code>
        /// using Gallerex.GALLANO;
        /// 
        /// Settings settings = Settings.Instance;
        /// </code>
        /// <see cref="Gallerex.GALLANO.BaseClass">BaseClass</see>
        public static Settings Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new Settings();
                }
				return mInstance;
            }
        }
        /// <summary> Settingsのcontructor
        /// </summary>
        private Settings()
        {
            // Keeps a color assigned before the first instance is created, because DebugLogColor
            // is static; only a null value is replaced with green.
            if (DebugLogColor == null) DebugLogColor = "green";
        }
        /// <summary> Settingsの初期化
        /// </summary>
        /// <code>
        /// using Gallerex.GALLANO;
        /// 
        /// Settings.Initialize( 0, null, RuntimePlatform.Android, ENV_TYPE.PRODUCTION );
        /// </code>
        /// <see cref="Gallerex.GALLANO.BaseClass">BaseClass</see>
        public static void Initialize(int appID, string appUID, RuntimePlatform targetPlatform, ENV_TYPE env)
        {
            Logger.Log("Gallerex.GALLANO Initialized");
            if (mInstance == null)
            {
                mInstance = new Settings();
            }

            AppID = appID;
            AppUID = appUID;
            EnvType = env;
            TargetPlatform = targetPlatform;

            // MarketID becomes 1 for iPhone and 2 for Android, the same numbers APPSTORE and
            // GOOGLEPLAY use; other platforms leave the previous value, 0 if never set. ProductDTO
            // keeps only markets with this ID.
            if (targetPlatform == RuntimePlatform.IPhonePlayer)
            {
                MarketID = 1L;
            }
            else if (targetPlatform == RuntimePlatform.Android)
            {
                MarketID = 2L;
            }
        }
    }
}
