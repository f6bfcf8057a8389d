/*
 * Checks the app's build number against the versions reported by the server. Both CheckUpdate
 * overloads request the app_version endpoint through NetworkClient, parse the reply with
 * AppVersionDTO and cache the result in the static appVersion; the obsolete one reports through
 * callbacks, the other through GallerexEventManager's static events. IsReleased and GetMarketURL
 * read that cache, so they only give meaningful answers after a check has completed.
 */
using System;
using UnityEngine;

using Gallerex.Impl;

namespace Gallerex.GALLANO
{
    /// <summary>最新バージョンのチェックを行います。
    /// </summary>
    /// <code>
    /// using UnityEngine;
    /// using Gallerex.GALLANO;
    ///
    /// public class VersionApp : MonoBehaviour
    /// {
    ///     private SettingsTest _settings = new SettingsTest();
    ///     AppVersion _appvVersion;
    ///
    ///     void Start ()
    ///     {
    ///         //バージョンチェック
    ///         Version.CheckUpdate(c => BuildingCheckAction(c), e => BuildingCheckErrorAction(e));
    ///     }
    /// }
    /// </code>
    /// <see cref="Gallerex.GALLANO.BaseClass">BaseClass</see>
    public class Version
    {
        /// <summary>
        /// Results of checkVersionType, passed to callers as ints.
        /// </summary>
        public enum UpdateType
        {
            nothing = 0,
            latest = 1,
            must = 2
        };

        static AppVersion appVersion;

        /// <summary>
        /// Both properties look up the scene object by the event manager's full type name each time
        /// they are read, so that object must carry exactly this name.
        /// </summary>
        public static GameObject EventManager
        {
            get { return GameObject.Find(typeof(GallerexEventManager).ToString()); }
        }

        public static GallerexEventManager gallerexEventManager
        {
            get { return GameObject.Find(typeof(GallerexEventManager).ToString()).GetComponent<GallerexEventManager>();  }
        }
        /// <summary> Version constructor.
        /// </summary>
        public Version()
        {

        }
        /// <summary>アップデートチェック
        /// </summary>
        /// <param name="success"></param>
        /// <param name="failed"></param>
        [Obsolete("This is deprecated, please use CheckUpdate() instead.")]
        public static void CheckUpdate(Action<int> success, Action<long> failed)
        {
            // Same format as ENV.GET_APP_VERSION_URL, with market_id taken from
            // Settings.marketType rather than Settings.MarketID.
            string url = String.Format("{0}/app_version/apps/{1}?market_id={2}", ENV.getBaseURL(), Settings.AppID, ((int)Settings.marketType));
            Logger.Log(url);
            NetworkClient client = new NetworkClient(gallerexEventManager, url);
            // This path calls success for any response that arrives, without reading the status
            // field, and fills the shared static struct in AppVersionDTO.
            client.OnDone = delegate(WWW www) {
                Logger.Log(www.text);
                Gallerex.Impl.AppVersionDTO.setAppVersionStruct(www.text);
                appVersion = Gallerex.Impl.AppVersionDTO.getAppVersionStruct();

                success(checkVersionType(appVersion));
            };

            client.OnFail = delegate(string error) {
                Logger.Log(error);
                failed(ErrorCode.NETWORK_ERROR);
            };

            // OnDisposed is treated as a timeout, but it is reported with the same NETWORK_ERROR
            // code as a failure.
            client.OnDisposed = delegate {
                Logger.Log("[zero]Version.cs# CheckUpdate(): Message= NETWORK TIMEOUT");
                failed(ErrorCode.NETWORK_ERROR);
            };

            // Debug mode and timeout are set before Request so that they apply to this call.
            client.SetDebugMode(Settings.IsNetworkDebug);
            client.Timeout = Settings.NetworkTimeOut;
            client.Request();

        }

        /// <summary>アップデートチェック二種類目
        /// </summary>
        public static void CheckUpdate()
        {

            string url = String.Format("{0}/app_version/apps/{1}?market_id={2}", ENV.getBaseURL(), Settings.AppID, ((int)Settings.marketType));

            Logger.Log(url);
            NetworkClient client = new NetworkClient(gallerexEventManager, url);
            client.OnDone = delegate(WWW www) {
                Logger.Log(www.text);
                Gallerex.Impl.AppVersionDTO dto = new Gallerex.Impl.AppVersionDTO();
                dto.Update(www.text); //結果をdtoに格納
                appVersion = dto.getAppVersion();

                // For a reply whose status is not "ok", the server code is mapped into dto.error,
                // which is only logged; listeners receive CONNECTION_ERROR either way. Each event
                // is null-checked because a listener need not be subscribed.
                if (dto.isOK())
                {
                    if(GallerexEventManager.checkUpdateSuccessEvent != null){
                        GallerexEventManager.checkUpdateSuccessEvent.Invoke(checkVersionType(appVersion));
                    }
                }
                else
                {
                    Logger.Log("[zero]Version.cs# CheckUpdate(): errorCode= " + dto.error.Message);
                    if (GallerexEventManager.checkUpdateErrorEvent != null)
                    {
                        GallerexEventManager.checkUpdateErrorEvent(ErrorCode.CONNECTION_ERROR);
                    }
                }
            };

            client.OnFail = delegate(string errorMessage) {
                Logger.Log("[zero]Version.cs# CheckUpdate(): Message= " + errorMessage);
                if (GallerexEventManager.checkUpdateErrorEvent != null)
                {
                    GallerexEventManager.checkUpdateErrorEvent(ErrorCode.CONNECTION_ERROR);
                }
            };
            // On this path timeouts get their own TIMEOUT_ERROR code.
            client.OnDisposed = delegate {
                Logger.Log("[zero]Version.cs# CheckUpdate(): Message= " + ErrorCode.GetErrorMessage(ErrorCode.TIMEOUT_ERROR));
                if (GallerexEventManager.checkUpdateErrorEvent != null)
                {
                    GallerexEventManager.checkUpdateErrorEvent(ErrorCode.TIMEOUT_ERROR);
                }
            };


            client.SetDebugMode(Settings.IsNetworkDebug);
            client.Timeout = Settings.NetworkTimeOut;
            client.Request();

        }

        /// <summary>
        /// Worked cases: current 5 with must 6 gives must (2); current 5 with must 4 and latest 7
        /// gives latest (1); current 7 with latest 7 gives nothing (0). A current version below
        /// must always takes precedence over latest.
        /// </summary>
        private static int checkVersionType(AppVersion _AppVersion)
        {
            int type = (int)UpdateType.nothing;
            if (Settings.CurrentAppVersion < _AppVersion.must)
            {
                //app is must
                type = (int)UpdateType.must;

            }
            else if (_AppVersion.must <= Settings.CurrentAppVersion && Settings.CurrentAppVersion < _AppVersion.latest)
            {
                type = (int)UpdateType.latest;

            }
            return type;
        }


        /// <summary>
        /// A null examination version means the cached data reports no build under review, so true
        /// is returned; otherwise the build counts as released only when it is lower than
        /// examination, so examination 8 with current 8 returns false.
        /// </summary>
        public static bool IsReleased()
        {

            if (appVersion.examination == null)
            {
                return true;
            }
            int exam = (int)appVersion.examination;
            return Settings.CurrentAppVersion < exam;

        }

        /// <summary>markeにアプリがある場合、自分(現在のバージョン)の_AppVersionをセットしたIDを返します
        /// </summary>
        /// <returns>URL</returns>
        public static string GetMarketURL()
        {
            // Returns an empty string with a warning when no market URL has been cached yet.
            if (appVersion.marketURL == null)
            {
                Debug.LogWarning("[zero]Version.cs# GetMarketURL(): CheckUpdate()を先に実行しておく必要があります。");
                return "";
            }
            return appVersion.marketURL;
        }


    }
}
