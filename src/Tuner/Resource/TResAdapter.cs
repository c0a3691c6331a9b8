namespace Tuner.Resource {
    /// <summary>
    /// How TResRoot loads a URL and which Resource wraps each type. A subclass can load another
    /// way or add types.
    /// </summary>
    public class TResAdapter {
        public virtual UnityEngine.WWW Load(string url) {
            return new UnityEngine.WWW(url);
        }

        /// <summary>
        /// "bin" gives a BinaryResource (bytes), "text" a TextResource (a UTF-8 string), "ab" an
        /// ABResource (an asset bundle's main asset). Any other type gives null.
        /// </summary>
        public virtual Resource CreateResource(string resourceType) {
            switch (resourceType) {
                case "bin":
                    return new BinaryResource();
                case "text":
                    return new TextResource();
                case "ab":
                    return new ABResource();
                default:
                    return null;
            }
        }
    }
}
