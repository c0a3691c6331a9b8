/*
 * Keeps the raw bytes of a finished WWW download as the resource's value and drops the reference
 * when the resource is released.
 */
namespace Tuner.Resource {
    public class BinaryResource : Resource {
        public byte[] mBytes;

        public override void OnDownloadComplete(UnityEngine.WWW www) {
            base.OnDownloadComplete(www);
            this.mBytes = www.bytes;
        }

        public override object GetValue() {
            return this.mBytes;
        }

        public override void Relase() {
            base.Relase();
            this.mBytes = null;
        }
    }
}
