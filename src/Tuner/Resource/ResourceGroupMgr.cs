/*
 * Registers ResourceGroup objects by name and forwards requests, start, progress queries and
 * release to the group with that name. A group must be added with addGroup first; for an unknown
 * name addRequest and Start do nothing and Progress returns null. RequestInfo and GroupProgress
 * are plain data holders.
 */
namespace Tuner.Resource {
    public class RequestInfo {
        public string url;
        public string resourceType;
        public ResourceCallback completeCallback;
        public object obj;
    }

    public class GroupProgress {
        public int count;
        public int processed;
        public float currentItemProgress;
        public int errorNumber;
    }

    public class ResourceGroupMgr : Singleton<ResourceGroupMgr>
    {
        System.Collections.Generic.Dictionary<string,
        ResourceGroup> mGroups = new System.Collections.Generic.Dictionary<string, ResourceGroup>();

        /// <summary>
        /// Adding a name that already exists keeps the original group and ignores the new callback.
        /// </summary>
        public void addGroup(string groupName, ResourceGroupCallback callback) {
            ResourceGroup resourceGroup= null;
            this.mGroups.TryGetValue(groupName,out resourceGroup);
            if (resourceGroup== null) {
                resourceGroup = new ResourceGroup(callback);
                this.mGroups.Add(groupName, resourceGroup);
            }
        }

        public void addRequest(string groupName,
                               string url,
                               string resourceType,
                               ResourceCallback completeCallback,
                               object obj) {
            ResourceGroup resourceGroup= null;
            this.mGroups.TryGetValue(groupName,out resourceGroup);
            if (resourceGroup!= null) {
                resourceGroup.AddRequest(url, resourceType, completeCallback, obj);
            }
        }

        public void removeGroup(string groupName) {
            if (this.mGroups.ContainsKey(groupName)) {
                this.mGroups[groupName].Relase();
            }
            // Remove on a missing key returns false, so an unknown name is a no-op; Relase runs
            // only for a registered group.
            this.mGroups.Remove(groupName);
        }

        public void Start(string groupName) {
            ResourceGroup resourceGroup= null;
            this.mGroups.TryGetValue(groupName,out resourceGroup);
            if (resourceGroup!= null) {
                resourceGroup.Start();
            }
        }

        public GroupProgress Progress(string groupName) {
            GroupProgress result= null;
            ResourceGroup resourceGroup= null;
            this.mGroups.TryGetValue(groupName,out resourceGroup);
            if (resourceGroup!= null) {
                // Callers must check for null, since an unknown group leaves result unset.
                result = resourceGroup.Progress();
            }
            return result;
        }
    }
}
