using System.Collections.Generic;

namespace Tuner.Resource {
    /// <summary>
    /// A set of requests loaded together. Requests wait until Start, which hands them all to
    /// TResRoot; each one's own callback runs as it finishes, and the group's callback once all
    /// have. The group keeps the loaded resources until Relase.
    /// </summary>
    public class ResourceGroup {
        ResourceGroupCallback mCallback;
        List<RequestInfo> mWaiting = new List<RequestInfo>();
        List<Resource> mResources = new List<Resource>();
        GroupProgress mProgress = new GroupProgress();
        bool mStarted;
        bool mReleased;

        public ResourceGroup(ResourceGroupCallback callback) {
            this.mCallback = callback;
        }

        /// <summary>
        /// After Start, a new request is sent at once and the group's callback waits for it too.
        /// </summary>
        public void AddRequest(string url, string resourceType, ResourceCallback completeCallback, object obj) {
            RequestInfo info = new RequestInfo();
            info.url = url;
            info.resourceType = resourceType;
            info.completeCallback = completeCallback;
            info.obj = obj;
            this.mProgress.count++;
            this.mWaiting.Add(info);
            if (this.mStarted) {
                this.SendWaiting();
            }
        }

        /// <summary>
        /// A second Start does nothing. A group with no requests calls back at once.
        /// </summary>
        public void Start() {
            if (this.mStarted || this.mReleased) {
                return;
            }
            this.mStarted = true;
            if (this.mProgress.count == 0) {
                this.CallBack();
                return;
            }
            this.SendWaiting();
        }

        /// <summary>
        /// A copy: count of requests, how many are processed and how many of those failed.
        /// currentItemProgress is 1 once the latest item has finished.
        /// </summary>
        public GroupProgress Progress() {
            GroupProgress progress = new GroupProgress();
            progress.count = this.mProgress.count;
            progress.processed = this.mProgress.processed;
            progress.currentItemProgress = this.mProgress.currentItemProgress;
            progress.errorNumber = this.mProgress.errorNumber;
            return progress;
        }

        /// <summary>
        /// Releases every loaded resource. Requests still loading are answered to nobody.
        /// </summary>
        public void Relase() {
            this.mReleased = true;
            foreach (Resource resource in this.mResources) {
                resource.Relase();
            }
            this.mResources.Clear();
            this.mWaiting.Clear();
        }

        void SendWaiting() {
            this.mProgress.currentItemProgress = 0f;
            foreach (RequestInfo info in this.mWaiting) {
                Singleton<TResRoot>.Instance.AddRequest(info, this.OnRequestDone);
            }
            this.mWaiting.Clear();
        }

        void OnRequestDone(RequestInfo info, Resource resource, E_Resource_ErrorCode result, string message) {
            if (this.mReleased) {
                if (resource != null) {
                    resource.Relase();
                }
                return;
            }
            this.mProgress.processed++;
            this.mProgress.currentItemProgress = 1f;
            if (result != E_Resource_ErrorCode.E_Resource_ErrorCode_NO_ERROR) {
                this.mProgress.errorNumber++;
            }
            if (resource != null) {
                this.mResources.Add(resource);
            }
            // The counts are updated first, so the item's callback sees itself processed.
            if (info.completeCallback != null) {
                info.completeCallback(info.url, resource != null ? resource.GetValue() : null, result, message, info.obj);
            }
            if (this.mProgress.processed == this.mProgress.count) {
                this.CallBack();
            }
        }

        void CallBack() {
            if (this.mCallback != null) {
                this.mCallback(this.Progress());
            }
        }
    }
}
