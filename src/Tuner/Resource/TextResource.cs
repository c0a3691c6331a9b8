/*
 * Decodes the bytes of a finished WWW download as UTF-8 text, returns that string as the
 * resource's value and clears it when the resource is released.
 */
namespace Tuner.Resource {
    class TextResource : Resource {
        public string mText;

        public override void OnDownloadComplete(UnityEngine.WWW www) {
            base.OnDownloadComplete(www);
            byte[] bytes= www.bytes;
            this.mText = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        public override object GetValue() {
            return this.mText;
        }

        public override void Relase() {
            base.Relase();
            this.mText = null;
        }
    }
}
