/*
 * Keeps the AssetBundle from a finished WWW download, returns its main asset as the value and
 * unloads the bundle on release.
 */
namespace Tuner.Resource {
    public class ABResource : Resource {
        UnityEngine.AssetBundle ab;

        public override void OnDownloadComplete(UnityEngine.WWW www) {
            base.OnDownloadComplete(www);
            this.ab = www.assetBundle;
        }

        public override object GetValue() {
            return this.ab.mainAsset;
        }

        public override void Relase() {
            base.Relase();
            if (this.ab!= null) {
                // Unload(false) frees the bundle while keeping assets already loaded from it.
                this.ab.Unload(false);
            }
            this.ab = null;
        }
    }
}
