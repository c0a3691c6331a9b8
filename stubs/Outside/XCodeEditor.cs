// Stand-in for the XUPorter Xcode project editor's base types (UnityEditor.XCodeEditor): PBXObject
// keeps its fields in a PBXDictionary; PBXBuildPhase is a PBXObject; Add sets a field.
using System.Collections.Generic;

namespace UnityEditor.XCodeEditor
{
    public class PBXDictionary : Dictionary<string, object>
    {
    }

    public class PBXObject
    {
        private readonly PBXDictionary data;

        public PBXObject()
        {
            data = new PBXDictionary();
        }

        public PBXObject(string guid, PBXDictionary dictionary)
        {
            data = dictionary ?? new PBXDictionary();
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
