/// <summary>
/// Stores GameObjects in lists keyed by a group name and hands them back for reuse. Add parents
/// each object under one container that survives scene loads, parks it at (9000, 9000, 9000) and
/// sets its StartHide component's IsEnable flag. Get takes the first stored object, activates it,
/// clears that flag, broadcasts "Reset" and detaches it from the container. The static
/// InstancePrefab overloads use the prefab path as the group name and call GUtil.InstancePrefab
/// only when Get returns null. Clear destroys every stored object and empties the map but keeps the
/// container.
/// </summary>
public class ObjectPool : Tuner.Singleton<ObjectPool> {
    UnityEngine.GameObject container;
    /// <summary>
    /// GetList and GetGo are fields shared by every Get call, so they keep the last lookup's values
    /// between calls.
    /// </summary>
    System.Collections.Generic.List<UnityEngine.GameObject> GetList;
    UnityEngine.GameObject GetGo;
    System.Collections.Generic.Dictionary<string,
    System.Collections.Generic.List<UnityEngine.GameObject>> cachemap =
        new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.GameObject>>();
    UnityEngine.Vector3 initPos = new UnityEngine.Vector3(9000f, 9000f, 9000f);

    public void Add(string groupName, UnityEngine.GameObject go) {
        // The container is created on the first Add, even when go is null, and DontDestroyOnLoad
        // keeps it alive across scene loads.
        if (container== null) {
            container = new UnityEngine.GameObject("ObjectPool");
            UnityEngine.Object.DontDestroyOnLoad(container);
            container.transform.position = new UnityEngine.Vector3(9000f, 9000f, 9000f);
        }
        if (go== null) {
            return;
        }
        System.Collections.Generic.List<UnityEngine.GameObject> gameObjectList =null;
        cachemap.TryGetValue(groupName,out gameObjectList);
        // A missing group leaves gameObjectList null, so a new list is made and registered under
        // that name.
        if (gameObjectList== null) {
            gameObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
            cachemap.Add(groupName, gameObjectList);
        }
        gameObjectList.Add(go);
        StartHide startHide= go.GetComponent<StartHide>();
        if (startHide== null) {
            startHide = go.AddComponent<StartHide>();
        }
        startHide.IsEnable = true;
        int num = UnityEngine.Random.Range(5, 100);
        go.transform.parent = container.transform;
        go.transform.position = initPos;
    }

    public UnityEngine.GameObject Get(string groupName) {
        cachemap.TryGetValue(groupName,out GetList);
        if (GetList!= null&& GetList.Count> 0) {
            GetGo= GetList[0];
            // An entry destroyed outside the pool compares equal to null; it is dropped and this
            // call returns null even if later entries are alive, so InstancePrefab then creates a
            // fresh instance.
            if (GetGo== null) {
                GetList.RemoveAt(0);
                return null;
            }
            GetGo.SetActive(true);
            StartHide startHide= GetGo.GetComponent<StartHide>();
            if (startHide!= null) {
                startHide.IsEnable = false;
            }
            // DontRequireReceiver lets objects with no Reset method pass without an error.
            GetGo.BroadcastMessage("Reset", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
            GetList.Remove(GetGo);
            // The object keeps the parking position at (9000, 9000, 9000) until the caller places
            // it.
            GetGo.transform.parent = null;
            return GetGo;
        }
        return null;
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, while the lists are emptied at once.
    /// </summary>
    public void Clear() {
        foreach (System.Collections.Generic.KeyValuePair<string,
        System.Collections.Generic.List<UnityEngine.GameObject>> current in cachemap) {
            foreach (UnityEngine.GameObject current2 in current.Value) {
                UnityEngine.Object.Destroy(current2);
            }
            current.Value.Clear();
        }
        cachemap.Clear();
    }

    public static UnityEngine.GameObject InstancePrefab(string path) {
        return ObjectPool.InstancePrefab(path, UnityEngine.Vector3.zero);
    }

    public static UnityEngine.GameObject InstancePrefab(string path, UnityEngine.Vector3 pos) {
        return ObjectPool.InstancePrefab(path, pos, UnityEngine.Quaternion.identity);
    }

    public static UnityEngine.GameObject InstancePrefab(string path,
                                                        UnityEngine.Vector3 pos,
                                                        UnityEngine.Quaternion rot) {
        // The path doubles as the group name. A pooled object is moved to pos and rot like a fresh
        // instance.
        UnityEngine.GameObject gameObject= Tuner.Singleton<ObjectPool>.Instance.Get(path);
        // On a miss a new instance is created directly at pos and rot, and the result may still be
        // null.
        if (gameObject== null) {
            gameObject = GUtil.InstancePrefab(path, pos, rot);
        } else {
            gameObject.transform.position = pos;
            gameObject.transform.rotation = rot;
        }
        if (gameObject!= null) {
            gameObject.name = path;
        }
        return gameObject;
    }
}
