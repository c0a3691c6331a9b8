namespace Tuner.Resource {
    /// <summary>
    /// A loaded file in the form its type gives it. TResRoot creates one per finished download,
    /// hands it the WWW, then passes GetValue to the request's callback.
    /// </summary>
    public class Resource {
        public string mUrl;
        public bool mIsDone;

        public virtual void OnDownloadComplete(UnityEngine.WWW www) {
            this.mIsDone = true;
        }

        /// <summary>
        /// The base holds no value.
        /// </summary>
        public virtual object GetValue() {
            return null;
        }

        public virtual void Relase() {
            this.mIsDone = false;
        }
    }
}
