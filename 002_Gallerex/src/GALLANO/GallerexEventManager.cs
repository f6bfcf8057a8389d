/*
 * Hosts the SDK's callback events on a Unity component that persists across scenes. Every event is
 * a static field, so all instances and all callers share one set of subscribers, and subscribers
 * register on the class itself rather than on a component. Awake gives the component's GameObject
 * its full type name and keeps it alive across scene loads. The private purchase handlers each
 * pass their single argument on to the matching static Action when one is registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Gallerex.GALLANO
{
	public class GallerexEventManager : MonoBehaviour
	{
	    /// <summary>
	    /// Unlike the delegate fields below, these three Actions start out null, so each is invoked
	    /// only after a null check.
	    /// </summary>
	    public static Action<string> purchaseSuccessEvent;
        public static Action<long> purchaseErrorEvent;
        public static Action<long> purchaseCancelEvent;

	    // Event Delegates
	    public delegate void GetBalanceSuccessEvent(Balance[] balance);
        private static GetBalanceSuccessEvent getBalanceSuccessCallback;
        /// <summary>
        /// Initialized to an empty lambda so that invoking it with no subscribers does nothing
        /// instead of throwing. Assigning with = instead of += replaces every existing subscriber,
        /// and assigning null brings back the risk of a NullReferenceException.
        /// </summary>
        public static GetBalanceSuccessEvent getBalanceSuccessEvent = (Balance[] balance) => {};

	    public delegate void GetBalanceErrorEvent(long errorCode);
        private static GetBalanceErrorEvent getBalanceErrorCallback;
        public static GetBalanceErrorEvent getBalanceErrorEvent = (long ErrorCode) => {};

	    public delegate void GetMonthlyPurchaseLimitSuccessEvent(List<PurchaseLimit> limitList);
        private static GetMonthlyPurchaseLimitSuccessEvent getMonthlyPurchaseLimitSuccessCallback;
        public static GetMonthlyPurchaseLimitSuccessEvent getMonthlyPurchaseLimitSuccessEvent = (List<PurchaseLimit> limitList) => {};

	    public delegate void GetMonthlyPurchaseLimitErrorEvent(long errorCode);
        private static GetMonthlyPurchaseLimitErrorEvent getMonthlyPurchaseLimitErrorCallback;
        public static GetMonthlyPurchaseLimitErrorEvent getMonthlyPurchaseLimitErrorEvent = (long errorCode) => {};

        public delegate void GetPurchaseProductSuccessEvent(List<Product> productList);
        private static GetPurchaseProductSuccessEvent getPurchaseProductSuccessCallback;
        public static GetPurchaseProductSuccessEvent getPurchaseProductSuccessEvent = (List<Product> productList) => {};

	    public delegate void GetPurchaseProductErrorEvent(long errorCode);
        private static GetPurchaseProductErrorEvent getPurchaseProductErrorCallback;
        public static GetPurchaseProductErrorEvent getPurchaseProductErrorEvent = (long errorCode) => {};

	    public delegate void AuthAuthenticateSuccessEvent (string result);
        private static AuthAuthenticateSuccessEvent authAuthenticateSuccessCallback;
        public static AuthAuthenticateSuccessEvent authAuthenticateSuccessEvent = (string result) => {};

	    public delegate void AuthAuthenticateErrorEvent (long errorCode);
        private static AuthAuthenticateErrorEvent authAuthenticateErrorCallback;
        public static AuthAuthenticateErrorEvent authAuthenticateErrorEvent = (long errorCode) => {};

	    public delegate void GetPfuidByFBidSuccessEvent (List<FBUsers> fbUserList);
        private static GetPfuidByFBidSuccessEvent getPfuidByFBidSuccessCallback;
        public static GetPfuidByFBidSuccessEvent getPfuidByFBidSuccessEvent = (List<FBUsers> fbUserList) => {};

	    public delegate void GetPfuidByFBidErrorEvent (long errorCode);
        private static GetPfuidByFBidErrorEvent getPfuidByFBidErrorCallback;
        public static GetPfuidByFBidErrorEvent getPfuidByFBidErrorEvent = (long errorCode) => {};

	    public delegate void GetAppuidByPfidSuccessEvent (List<PlatformUsers> pfUserList);
        private static GetAppuidByPfidSuccessEvent getAppuidByPfidSuccessCallback;
        public static GetAppuidByPfidSuccessEvent getAppuidByPfidSuccessEvent = (List<PlatformUsers> pfUserList) => {};

	    public delegate void GetAppuidByPfidErrorEvent (long errorCode);
        private static GetAppuidByPfidErrorEvent getAppuidByPfidErrorCallback;
        public static GetAppuidByPfidErrorEvent getAppuidByPfidErrorEvent = (long errorCode) => {};
	    
	    public delegate void CheckUpdateSuccessEvent (int statusCode);
        private static CheckUpdateSuccessEvent checkUpdateSuccessCallback;
        public static CheckUpdateSuccessEvent checkUpdateSuccessEvent = (int statusCode) => { };

        public delegate void CheckUpdateErrorEvent(long errorCode);
        private static CheckUpdateErrorEvent checkUpdateErrorCallback;
        public static CheckUpdateErrorEvent checkUpdateErrorEvent = (long errorCode) => { };

        /// <summary>
        /// Renames the GameObject to "Gallerex.GALLANO.GallerexEventManager", the
        /// namespace-qualified name that GetType().ToString() returns. It then exempts the object
        /// from unloading so it survives scene loads.
        /// </summary>
        void Awake()
		{
			gameObject.name = GetType ().ToString ();
			DontDestroyOnLoad (this);
		}

        /// <summary>
        /// Passes the transaction ID to purchaseSuccessEvent; the null check skips the call when
        /// nothing has subscribed.
        /// </summary>
        private void onPurchaseSuccess(string transactionID)
        {
            if (purchaseSuccessEvent != null)
            {
                purchaseSuccessEvent(transactionID);
            }
        }

        /// <summary>
        /// Passes the code through unchanged, without any ErrorCode conversion, and only when a
        /// subscriber exists.
        /// </summary>
        private void onPurchaseError(long error)
        {
            if (purchaseErrorEvent != null)
            {
                purchaseErrorEvent(error);
            }
        }

        /// <summary>
        /// Same relay as onPurchaseError, but it targets purchaseCancelEvent.
        /// </summary>
        private void onPurchaseCancel(long error)
        {
            if (purchaseCancelEvent != null)
            {
                purchaseCancelEvent(error);
            }
        }
	}
}
