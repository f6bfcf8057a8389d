using System;
using System.Collections;
using UnityEngine;

using Gallerex.GALLANO;

namespace Gallerex.Impl
{
    /// <summary>
    /// One GET run as a coroutine on the behaviour that owns it. OnDone gets the answer, OnFail
    /// the error message, and OnDisposed is called instead when Timeout seconds (when above 0)
    /// pass with no answer.
    /// </summary>
    public class NetworkClient
    {
        public Action<WWW> OnDone;
        public Action<string> OnFail;
        public Action OnDisposed;
        public float Timeout { get; set; }

        readonly MonoBehaviour owner;
        readonly string url;
        bool debugMode;

        public NetworkClient(MonoBehaviour owner, string url)
        {
            this.owner = owner;
            this.url = url;
        }

        public void SetDebugMode(bool debug)
        {
            debugMode = debug;
        }

        public void Request()
        {
            owner.StartCoroutine(Get());
        }

        IEnumerator Get()
        {
            if (debugMode) Logger.Log("[NetworkClient] GET " + url);
            WWW www = new WWW(url);
            float limit = Time.time + Timeout;
            while (!www.isDone)
            {
                if (0 < Timeout && limit <= Time.time)
                {
                    if (OnDisposed != null) OnDisposed();
                    yield break;
                }
                yield return null;
            }
            if (debugMode) Logger.Log("[NetworkClient] " + (www.error ?? www.text));
            if (!string.IsNullOrEmpty(www.error))
            {
                if (OnFail != null) OnFail(www.error);
            }
            else if (OnDone != null)
            {
                OnDone(www);
            }
        }
    }
}
