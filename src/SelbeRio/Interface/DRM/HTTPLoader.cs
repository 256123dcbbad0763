/*
 * Downloads one URL through Unity's WWW in a coroutine and gives the error text, plus the body on
 * success, to LoadComplete subscribers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace SelbeRio.Interface.DRM {
    public class HTTPLoader {

        public class HTTPResult {
            public string error;
            public string content;
        }

        private string url;

        public event UnityAction<HTTPLoader, HTTPResult> LoadComplete;

        public HTTPLoader(string url) {
            this.url = url;
        }

        public IEnumerator load() {
            WWW www = new WWW(url);
            // Yields once per frame until the request is done, so load must be run as a coroutine.
            while (!www.isDone)
                yield return null;
            HTTPResult result = new HTTPResult();
            result.error = www.error;
            // content stays null whenever error is non-empty, so listeners should check error
            // first.
            if (string.IsNullOrEmpty(www.error))
                result.content = www.text;
            if (LoadComplete != null)
                LoadComplete(this, result);
        }
    }
}
