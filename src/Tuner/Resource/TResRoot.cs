using System.Collections.Generic;

namespace Tuner.Resource {
    /// <summary>
    /// The download queue. AddRequest only queues; each Update starts every queued request
    /// through the adapter's WWW, and every download that is done is wrapped in the Resource its
    /// type names and answered through its callback. A request added by a callback waits for
    /// the next Update.
    /// </summary>
    public class TResRoot : Singleton<TResRoot> {
        class Loading {
            public RequestInfo info;
            public System.Action<RequestInfo, Resource, E_Resource_ErrorCode, string> done;
            public UnityEngine.WWW www;
            public string error;
        }

        TResAdapter mAdapter = new TResAdapter();
        List<Loading> mQueue = new List<Loading>();
        List<Loading> mLoading = new List<Loading>();

        /// <summary>
        /// Sets the adapter; queued requests are kept. StartUp calls it before every request.
        /// </summary>
        public void Init(TResAdapter adapter) {
            if (adapter != null) {
                this.mAdapter = adapter;
            }
        }

        public void AddRequest(string url, string type, ResourceCallback cb, object obj) {
            RequestInfo info = new RequestInfo();
            info.url = url;
            info.resourceType = type;
            info.completeCallback = cb;
            info.obj = obj;
            this.AddRequest(info, null);
        }

        /// <summary>
        /// Queues a request whose outcome goes to done (with the Resource, kept by the caller)
        /// instead of straight to its callback. ResourceGroup uses it.
        /// </summary>
        internal void AddRequest(RequestInfo info, System.Action<RequestInfo, Resource, E_Resource_ErrorCode, string> done) {
            Loading loading = new Loading();
            loading.info = info;
            loading.done = done;
            this.mQueue.Add(loading);
        }

        public void Update() {
            while (this.mQueue.Count > 0) {
                Loading loading = this.mQueue[0];
                this.mQueue.RemoveAt(0);
                try {
                    loading.www = this.mAdapter.Load(loading.info.url);
                } catch (System.Exception e) {
                    loading.error = e.Message;
                }
                this.mLoading.Add(loading);
            }
            // Each finished item leaves the list before its callback runs, so a callback that
            // throws loses only its own answer; the rest are answered on the next Update.
            int i = 0;
            while (i < this.mLoading.Count) {
                Loading loading = this.mLoading[i];
                if (loading.www != null && !loading.www.isDone) {
                    i++;
                    continue;
                }
                this.mLoading.RemoveAt(i);
                this.Finish(loading);
            }
        }

        void Finish(Loading loading) {
            RequestInfo info = loading.info;
            Resource resource = null;
            E_Resource_ErrorCode result = E_Resource_ErrorCode.E_Resource_ErrorCode_NO_ERROR;
            string message = string.Empty;
            if (loading.error == null && !string.IsNullOrEmpty(loading.www.error)) {
                loading.error = loading.www.error;
            }
            if (loading.error != null) {
                result = E_Resource_ErrorCode.E_Resource_ErrorCode_LOAD_FAILED;
                message = loading.error;
            } else {
                resource = this.mAdapter.CreateResource(info.resourceType);
                if (resource == null) {
                    result = E_Resource_ErrorCode.E_Resource_ErrorCode_UNKNOWN_TYPE;
                    message = "unknown resource type '" + info.resourceType + "'";
                } else {
                    resource.mUrl = info.url;
                    try {
                        resource.OnDownloadComplete(loading.www);
                        if (resource.GetValue() == null) {
                            message = "no " + info.resourceType + " content";
                        }
                    } catch (System.Exception e) {
                        message = e.Message;
                    }
                    if (message.Length > 0) {
                        resource = null;
                        result = E_Resource_ErrorCode.E_Resource_ErrorCode_LOAD_FAILED;
                    }
                }
            }
            if (result == E_Resource_ErrorCode.E_Resource_ErrorCode_NO_ERROR) {
                UnityEngine.Debug.Log("TResRoot loaded " + info.url);
            } else {
                UnityEngine.Debug.LogWarning("TResRoot " + result + " " + info.url + ": " + message);
            }
            if (loading.done != null) {
                loading.done(info, resource, result, message);
            } else if (info.completeCallback != null) {
                info.completeCallback(info.url, resource != null ? resource.GetValue() : null, result, message, info.obj);
            }
        }
    }
}
