/*
 * Sends a product key to the activation service and reports the outcome. Activate pairs the key
 * with the highest-order auth type and ID from IDProvider and sends them as a query string. It
 * runs an HTTPLoader coroutine on the supplied MonoBehaviour and remembers which request belongs
 * to which loader. When the load finishes, the JSON reply is mapped to a Status kept in lastStatus
 * and lastResult, and ActivationStatusChanged receives that status with the original request.
 */
using SelbeRio.Interface.DRM.Helpers;
using SelbeRio.Data;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

namespace SelbeRio.Interface.DRM {
    public class Activator {
        
        public static string activationUrl = "https://activation.example/scripts/android/activate.php";
        private string packageName;
        public string lastUsedKey;
        public CodeAuthType lastAuthType;
        /// <summary>
        /// Stays ERROR until a reply parses. A transport error leaves the previous status in place,
        /// and that is what the event then reports.
        /// </summary>
        public Activator.Status lastStatus = Activator.Status.ERROR;
        public ActivationResult lastResult;
        private MonoBehaviour loaderHelper;
        private Dictionary<HTTPLoader, ActivationRequest> requests = new Dictionary<HTTPLoader, ActivationRequest>();
        private String activationMeta = string.Empty;
        public Activator(MonoBehaviour loaderHelper) {
            packageName = ProductConfig.getInstance().PACKAGE_NAME;
            this.loaderHelper = loaderHelper;
        }

        public event UnityEngine.Events.UnityAction<Activator.Status,Activator,ActivationRequest> ActivationStatusChanged;


        private string getSoftMinorId() {
            // Returns the last dot-separated part of the package name, so "a.b.c" gives "c".
            return packageName.Split('.')[packageName.Split('.').Length-1];
        }

        public void Activate(string key) {
            lastUsedKey = key;
            ActivationRequest request = new ActivationRequest(key,IDProvider.getInstance().getHighestOrderType(),IDProvider.getInstance().getHighestOrderID());
            Activate(request);
        }


        private void Activate(ActivationRequest request) {
            // Only the auth value is URL-escaped; the type is sent as its enum name.
            string callParams = "key=" + request.key + "&auth=" + WWW.EscapeURL(request.auth) + "&type=" + request.authType.ToString() + "&package=" + packageName;
            // The random r value makes every request URL distinct.
            callParams += "&v2=true&r=" + UnityEngine.Random.Range(0f, 1f);
            string called = activationUrl + "?" + callParams;
            // Logs the address without the query, so key and auth stay out of the log.
            Debug.Log(called.Substring(0, called.IndexOf('?')));
            HTTPLoader loader = new HTTPLoader(called);
            requests.Add(loader, request);
            loader.LoadComplete += Loader_LoadComplete;
            loaderHelper.StartCoroutine(loader.load());
        }

        private void Loader_LoadComplete(HTTPLoader loader, HTTPLoader.HTTPResult result) {
            if(string.IsNullOrEmpty(result.error)) {
                ActivationResult actRes = JsonUtility.FromJson<ActivationResult>(result.content);
                lastResult = actRes;
                // Order matters: the error flag wins over activated, and a not-activated reply
                // whose metadata is "ACTIVATION_FAIL_LT_A_ID" becomes RELOAD rather than DEMO.
                if(lastResult.error) {
                    lastStatus = Status.ERROR;
                } else {
                    if (lastResult.activated) {
                        lastStatus = Status.ACTIVATED;
                    } else {
                        if (lastResult.metadata == "ACTIVATION_FAIL_LT_A_ID") {
                            lastStatus = Status.RELOAD;
                        } else {
                            lastStatus = Status.DEMO;
                        }
                    }
                }
            }

            if (ActivationStatusChanged != null)
                ActivationStatusChanged(lastStatus, this,requests[loader]);
        }

        public string getMeta() {
            if (!string.IsNullOrEmpty(activationMeta))
                return activationMeta;
            // Built once and cached, so IDProvider is queried only on the first call.
            activationMeta = IDProvider.getInstance().getHighestOrderType().ToString() + "(" + IDProvider.getInstance().getHighestOrderID()+"," + this.getSoftMinorId();
            return activationMeta;
        }

        public struct ActivationRequest {
            public string key;
            public CodeAuthType authType;
            public string auth;
            public ActivationRequest(string key,CodeAuthType authType,string auth) {
                this.key = key;
                this.authType = authType;
                this.auth = auth;
            }
        }

        public enum Status {
            ACTIVATED, DEMO ,RELOAD,ERROR
        }

    }
}
