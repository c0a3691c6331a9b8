/*
 * Keeps a manifest of update files, each with a relative path, an MD5 string and a size, keyed by
 * path, and converts it to and from JSON via MiniJSON. Both directions use a root object whose
 * "assets" array holds objects with "subpath", "md5" and "size" keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using Tuner;
namespace Tuner.Resource
{
    public class UpdateFileInfo
    {
      public string subPath;
      public string md5;
      public long size;
    }


    public class VersionInfo
    {
        public Dictionary<string, UpdateFileInfo> infos = new Dictionary<string, UpdateFileInfo>();
        public VersionInfo()
        {

        }
        public VersionInfo(string json)
        {
            if (infos == null) infos = new Dictionary<string, UpdateFileInfo>();
            Deserialize(json);
        }
        public void Deserialize(string value)
        {

            Dictionary<string, object> dataDic = MiniJSON.Json.Deserialize(value) as Dictionary<string, object>;
            List<object> assets = dataDic["assets"] as List<object>;
            foreach (var item in assets)
            {
                UpdateFileInfo info = new UpdateFileInfo();
                Dictionary<string, object> asset = item as Dictionary<string, object>;
                info.subPath = asset["subpath"].ToString();
                info.md5 = asset["md5"].ToString();
                // This unboxing cast only succeeds when the parsed size is a boxed long; any other
                // numeric type throws InvalidCastException.
                info.size = (long)asset["size"];
                // Add throws on a repeated subpath, and calling Deserialize again appends to the
                // entries already held.
                infos.Add(info.subPath, info);
            }
        }


        public string Serialize()
        {
            string json = null;
            Dictionary<string, object> root = new Dictionary<string, object>();
            List<object> assets = new List<object>();
            root.Add("assets", assets);
            // Entries come out in dictionary order, which need not match the order they were read
            // in.
            foreach (var item in infos)
            {
                Dictionary<string, object> asset = new Dictionary<string, object>();
                asset.Add("subpath", item.Value.subPath);
                asset.Add("md5", item.Value.md5);
                asset.Add("size", item.Value.size);
                assets.Add(asset);
            }

            json = MiniJSON.Json.Serialize(root);
            return json;
        }

    }
}
