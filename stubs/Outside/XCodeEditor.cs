// Stand-in for the XUPorter Xcode project editor's base types (UnityEditor.XCodeEditor): PBXObject
// keeps its guid and its fields in a PBXDictionary; PBXBuildPhase is a PBXObject; Add sets a field.
using System.Collections.Generic;

namespace UnityEditor.XCodeEditor
{
    public class PBXDictionary : Dictionary<string, object>
    {
    }

    public class PBXObject
    {
        private readonly string guid;
        private readonly PBXDictionary data;

        public PBXObject()
        {
            guid = string.Empty;
            data = new PBXDictionary();
        }

        public PBXObject(string guid, PBXDictionary dictionary)
        {
            this.guid = guid;
            data = dictionary ?? new PBXDictionary();
        }

        public string Guid
        {
            get { return guid; }
        }

        public PBXDictionary Data
        {
            get { return data; }
        }

        public void Add(string key, object obj)
        {
            data[key] = obj;
        }
    }

    public class PBXBuildPhase : PBXObject
    {
        public PBXBuildPhase()
        {
        }

        public PBXBuildPhase(string guid, PBXDictionary dictionary) : base(guid, dictionary)
        {
        }
    }
}
