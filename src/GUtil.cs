/*
 * Collects static helpers used across the game. They convert times and text, look up localized
 * strings through the table data, and walk or search transform hierarchies. They also create
 * objects from Resources prefabs or from scratch, raycast for a component type, and play cached
 * audio clips. The only shared state is the static languageText, which GetLanguageString
 * overwrites on each call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Tuner;
using Tuner.Audio;
using Tuner.Data;

public class GUtil
{
    private static String languageText = String.Empty;
    /// <summary>
    /// Reverses GetTimeBinaryString. long.Parse throws on text that is not an integer.
    /// </summary>
    public static DateTime GetTimeFromBinaryString(string str)
    {
        return DateTime.FromBinary(long.Parse(str));
    }

    /// <summary>
    /// Writes every byte as %xx in lowercase hex, letters included, with the bytes taken from
    /// Encoding.Default. A byte of 65 becomes "%41", and a byte of 10 becomes "a", padded to "%0a".
    /// Null or empty input gives an empty string.
    /// </summary>
    public static String UrlEncode(String input)
    {
        if (input == null || String.Empty.Equals(input))
            return String.Empty;
        StringBuilder strBuilder = new StringBuilder();
        byte[] bytes = System.Text.Encoding.Default.GetBytes(input);
        for (int i = 0; i < bytes.Length; i++)
        {
            strBuilder.Append("%" + Convert.ToString(bytes[i], 16).PadLeft(2, '0'));
        }
        return strBuilder.ToString();
    }

    /// <summary>
    /// GetUTF8
    /// </summary>
    /// <param name="str"></param>
    public static string GetUTF8(string str)
    {
    	// Takes the bytes of str under the default encoding and reads them back as UTF-8.
    	return Encoding.UTF8.GetString(Encoding.Default.GetBytes(str));
    }

    public static string GetTimeBinaryString(DateTime dt)
    {
        // ToBinary packs the ticks together with the DateTime's Kind into one long, and this
        // writes it as decimal text.
        return dt.ToBinary().ToString();
    }

    /// <summary>
    /// »ñµÃ¶àÓï¿Æ
    /// </summary>
    /// <returns>¶ÔÓ¦µÄÓïÑÔ</returns>
    /// <param name="id">ÓïÑÔÎÄ×ÖµÄid</param>
    public static string GetLanguageString(int id)
    {
		// Fetches the language row for id, then picks one column of it by the current language
		// setting in DataPool.
		TDStruct.language cur = TDRoot.Instance.getTable("language").GetStruct<TDStruct.language>(id);
        switch (DataPool.Instance.Language)
        {
            case 2: // Ê¹ÓÃº£ÍâµÄ¼òÌåÐÎÊ½
                languageText = cur.SimplifiedChinese; 
                break;
            case 3: // French
                languageText = cur.French; 
                break;
            case 4: // Japanese
                languageText = cur.Japanese; 
                break;
            case 5: // German
                languageText = cur.German; 
                break;
            case 6: // Korean
                languageText = cur.Korean; 	
                break;
            case 7: // Russian
                languageText = cur.Russian; 
                break;
            case 8: // Ê¹ÓÃº£ÍâµÄÕýÌåÐÎÊ½
                languageText = cur.TraditionalChinese;
                break;
            // Any setting other than 2 to 8, including 0 and 1, falls back to the English column.
            default: // Ò»¿ªÊ¼ÄÜ·ñ²»Âäµ½ÒÔÉÏÕâÀàÇé¿ö
                languageText = cur.English;
                break;
        }
        return languageText;
    }

    /// <summary>
    /// »ñÈ¡transformµÄËùÓÐ×ÓÎïÌå
    /// </summary>
    public static List<GameObject> GetAllChild(Transform trans)
    {
        // Only direct children are collected, in sibling order. Grandchildren and trans itself are
        // left out.
        var list = new List<GameObject>();


        foreach (Transform child in trans)
        {
            list.Add(child.gameObject);
        }

        return list;
    }

    /// <summary>
    /// µÝ¹é»ñÈ¡µ±Ç°½ÚµãtransformµÄËùÓÐ×ÓÎïÌå
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="list"></param>
    public static void GetAllChildRecursive(Transform trans, List<GameObject> list)
    {
        // Appends to the caller's list in depth-first pre-order: each child, then its whole
        // subtree, then the next sibling. trans itself is not added, and list must not be null.
        foreach (Transform child in trans)
        {
            list.Add(child.gameObject);

            if (child.childCount != 0)
            {
                GetAllChildRecursive(child, list);
            }
        }
    }

    /// <summary>
    /// ÔÚtrans¸ù½Úµãµ×ÏÂËÑË÷Ö¸¶¨Ãû×ÖµÄ×ÓÎïÌå
    /// </summary>
    /// <param name="gameObjectName"></param>
    /// <param name="trans"></param>
    /// <returns></returns>
    public static GameObject FindGameObjectInChildren(string gameObjectName, Transform trans)
    {
        if (trans == null)
        {
            return null;
        }

        // The search goes depth first, so a match deep under an early child wins over a direct
        // child further along. trans's own name is never checked.
        foreach (Transform child in trans)
        {
            if (child.name == gameObjectName)
            {
                return child.gameObject;
            }

            var go = FindGameObjectInChildren(gameObjectName, child);

            if (go != null)
            {
                return go;
            }
        }

        return null;
    }

    public static float Distance(float a, float b)
    {
        return Mathf.Abs(a - b);
    }

    //·µ»Ø¹éÒ»»¯ÌØÕ÷
    public static float Normalized(float a)
    {
        // Acts as a sign function: positive gives 1, negative gives -1. Zero, and NaN because both
        // comparisons are false, give 0.
        if (a > 0)
        {
            return 1;
        }

        if (a < 0)
        {
            return -1;
        }

        return 0;
    }

    /*///////////////////
    //description£º´ÓResouceÎÄ¼þ¼ÐÏÂÊµÀý»¯Ô¤ÖÆÌå
	/////////////////////*/
    public static GameObject InstancePrefab(string path, Vector3 pos, Quaternion rot)
    {
        // Returns null when nothing is at path or when the asset loaded there is not a GameObject.
        GameObject prefab = Resources.Load(path) as GameObject;

        if (prefab != null)
        {
            return UnityEngine.Object.Instantiate(prefab, pos, rot) as GameObject;
        }

        return null;
    }

    public static GameObject InstancePrefab(string path, Vector3 pos)
    {
        return InstancePrefab(path, pos, Quaternion.identity);
    }

    /// <summary>
    /// Éè¶¨ÓÐÈÅÂÒÕÒ×ø±êµã
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static GameObject InstancePrefab(string path)
    {
        // Range with integer bounds excludes the maximum, so rnd is 5 to 99. The same value goes
        // on all three axes, so rnd 7 places the object at (5007, 5007, 5007), far from the scene
        // origin.
        int rnd = UnityEngine.Random.Range(5, 100);

        return InstancePrefab(path, new Vector3(5000 + rnd, 5000 + rnd, 5000 + rnd), Quaternion.identity);
    }

    /// <summary>
    /// »ñÈ¡Éä¼üT Pos:ÆÁÄ»×ø±ê
    /// </summary>
    public static T GetRayCast<T>(Vector2 ScreenPos, out RaycastHit hitInfo, Camera cam, float dis = 1000) where T : MonoBehaviour
    {
        var t = (T)null;

        hitInfo = new RaycastHit();

        Ray ray = cam.ScreenPointToRay(ScreenPos);

        // Result is the first hit in the returned array whose object has a T. When none has one,
        // the method returns null and hitInfo stays an empty RaycastHit.
        RaycastHit[] hits = Physics.RaycastAll(ray, dis);

        foreach (RaycastHit hit in hits)
        {
            t = hit.collider.gameObject.GetComponent<T>();

            if (t != null)
            {
                hitInfo = hit;
                break;
            }
        }

        return t;
    }

    /// <summary>
    /// ¶à¸ö
    /// </summary>
    /// <param name="ray"></param>
    /// <param name="dis"></param>
    /// <returns></returns>
    public static T[] GetRayCastAll<T>(Ray ray, float dis = 100000) where T : MonoBehaviour
    {
        var list = new List<T>();
     
        // Every hit whose object carries a T is added. An object hit through several colliders can
        // therefore appear more than once.
        RaycastHit[] hits = Physics.RaycastAll(ray, dis);

        foreach (RaycastHit hit in hits)
        {
            T t = hit.collider.gameObject.GetComponent<T>();
            if (t != null)
            {
                list.Add(t);
            }  
        }

        return list.ToArray();
    }


    public static T InstancePrefab<T>(string path, string name, Transform parent, Vector3 position) where T : MonoBehaviour
    {
        UnityEngine.Debug.Log(path);
        var prefab = UnityEngine.Resources.Load(path) as GameObject;

        if (prefab != null)
        {
            // Parent is set before position. Assigning transform.parent keeps the world position,
            // so position is a world-space point.
            var go = GameObject.Instantiate(prefab);


            go.transform.parent = parent;
            go.transform.position = position;
            go.name = name;

            // AddComponent always attaches a new T, even when the prefab already carries one.
            return go.AddComponent<T>();
        }
        UnityEngine.Debug.Log("null");

        return null;
    }

    public static T InstanceBehaviour<T>(string name) where T : MonoBehaviour
    {
        var go = new GameObject(name);

        return go.AddComponent<T>();
    }

    public static T InstanceBehaviour<T>(string name, Transform parent) where T : MonoBehaviour
    {
        var go = new GameObject(name);

        go.transform.parent = parent;

        return go.AddComponent<T>();
    }

    public static T InstanceBehaviour<T>(string name, Transform parent, Vector3 position) where T : MonoBehaviour
    {
        var go = new GameObject(name);

        // Here position is set before parenting. Parenting keeps the world position, so the result
        // matches the order used in InstancePrefab<T>.
        go.transform.position = position;
        go.transform.parent = parent;

        return go.AddComponent<T>();
    }

    /// <summary>
    /// Get-or-add: returns the existing T on go, or adds one, so repeated calls never stack
    /// duplicates.
    /// </summary>
    public static T GetSingletonComponent<T>(GameObject go) where T : Component
    {
        T t = go.GetComponent<T>();
        if (t == null)
        {
            t = go.AddComponent<T>();
        }

        return t;
    }


    /* ==============================================================
     * description£ºÍ¨¹ýypaxisËðÖÍx,z¸ø¶¨µÄ½Ç¶È¼ÆËãy×ø±ê
     * ==============================================================*/
    public static Vector3 pointYaxisRotate(float x, float z, float angel)
    {
        // Converts degrees to radians, then rotates (x, z) about the Y axis the way
        // Quaternion.Euler(0, angel, 0) would in Unity's left-handed space. With x 1, z 0 and
        // angel 90, this gives (0, 0, -1). Y is always set to 0.
        float a = (float)Math.PI / 180 * angel;
        float cosa = Mathf.Cos(a);
        float sina = Mathf.Sin(a);

        float xValue = x * cosa + z * sina;
        float zValue = z * cosa - x * sina;

        return new Vector3(xValue, 0, zValue);
    }

    public static string ConvertTimeToString(Int64 time)
    {
        string result = string.Empty;
        // time is read as milliseconds: ×10000 turns it into 100-ns ticks. For 3,723,000 the
        // result is 1 hour, 2 minutes, 3 seconds, each followed by its unit text. Zero parts and
        // milliseconds are left out, so 0 gives an empty string.
        TimeSpan timeSpan = new TimeSpan(time * 10000);
        if (timeSpan.Days != 0)
        {
            result = result + timeSpan.Days + "ÌÒ";
        }
        if (timeSpan.Hours != 0)
        {
            result = result + timeSpan.Hours + "Ê±";
        }
        if (timeSpan.Minutes != 0)
        {
            result = result + timeSpan.Minutes + "·Ö";
        }
        if (timeSpan.Seconds != 0)
        {
            result = result + timeSpan.Seconds + "Ãë";
        }
        return result;
    }

    /// <summary>
    /// ²»ÖØ¸´Ìí¼Ó
    /// </summary>
    /// <param name="gameObject"></param>
    public static void AddNoRepeatComponent<T>(GameObject gameObject) where T : MonoBehaviour
    {
        // Same get-or-add check as GetSingletonComponent, but the component is not returned.
        if (gameObject.GetComponent<T>() == null)
        {
            gameObject.AddComponent<T>();
        }
    }
    

    /// <summary>
    /// ²¥·ÅÒôÊÂ¼þ£¬ÔÚ.....²¥·ÅÒôÆµ
    /// </summary>
    /// <param name="audioName"></param>
    /// <param name="pos"></param>
    public static void PlayAudioAtPot(string audioName, Vector3 pos, float volume)
    {
        var clip = Singleton<AudioClipCache>.Instance.GetClip(audioName);
        // PlayClipAtPoint creates a temporary audio source at pos that plays the cached clip.
        AudioSource.PlayClipAtPoint(clip, pos, volume);
    }
}
