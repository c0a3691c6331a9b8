/*
 * Typed build-phase classes for an Xcode project model, each passing its guid and dictionary on to
 * PBXBuildPhase when an existing phase is loaded. PBXCopyFilesBuildPhase can also build a new
 * phase from scratch. In that case it fills in the keys that an "Embed Frameworks" copy phase
 * entry holds.
 */
using UnityEditor.XCodeEditor;

namespace UnityEditor.XCodeEditor {
	public class PBXFrameworksBuildPhase : PBXBuildPhase {
		public PBXFrameworksBuildPhase ( string guid, PBXDictionary dictionary ) : base( guid, dictionary ) {}
	}
	
	public class PBXResourcesBuildPhase : PBXBuildPhase {
		public PBXResourcesBuildPhase ( string guid, PBXDictionary dictionary ) : base( guid, dictionary ) {}
	}
	
	public class PBXShellScriptBuildPhase : PBXBuildPhase {
		public PBXShellScriptBuildPhase ( string guid, PBXDictionary dictionary ) : base( guid, dictionary ) {}
	}
	
	public class PBXSourcesBuildPhase : PBXBuildPhase {
		public PBXSourcesBuildPhase ( string guid, PBXDictionary dictionary ) : base( guid, dictionary ) {}
	}

    public class PBXCopyFilesBuildPhase : PBXBuildPhase
    {
        /// <summary>
        /// This constructor uses the base class's parameterless constructor, so no guid is set
        /// here. The caller's buildActionMask is stored as given, and the remaining keys get fixed
        /// values.
        /// </summary>
        public PBXCopyFilesBuildPhase(int buildActionMask)
        {
            Add("buildActionMask", buildActionMask);
            Add("dstPath", string.Empty);
            Add("dstSubfolderSpec", 10);
            Add("name", "Embed Frameworks");
            Add("runOnlyForDeploymentPostprocessing", 0);
        }

        public PBXCopyFilesBuildPhase(string guid, PBXDictionary dictionary) : base(guid, dictionary) { }
    }
}
