/*
 * Obstacle that replaces its own mesh with a pooled model chosen by the level's obstacleId. On
 * trigger contact it electrocutes the player, and enemies too when StartUp allows it.
 */
using UnityEngine;
using Tuner;
using TDStruct;
using Tuner.Audio;
public class Blitzball : MonoBehaviour {

    public string DieEffectName = string.Empty;
    AudioPlayer audioplay;
    GameObject viewer;
    public Vector3 viewerScale = new Vector3(1, 1, 1);

    void Awake()
    { 
        //隐藏另外的外观
        MeshRenderer mr = GetComponent<MeshRenderer>();
        // Removing the MeshRenderer hides the placeholder look while the collider stays active.
        Destroy(mr);

        //实例化外观
        viewer = ObjectPool.InstancePrefab("obstacle/obstacle" + LevelMgr.Instance.obstacleId.ToString());
        viewer.transform.parent = transform;
        viewer.transform.localPosition = Vector3.zero;
        viewer.transform.localScale = viewerScale;
        viewer.transform.localRotation = Quaternion.identity;

        audioplay = gameObject.AddComponent<AudioPlayer>();
    }

    // Use this for initialization
    void Start () {
	
	}
	
    // Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || (StartUp.Instance.IsEnemyHitBlitzball && other.tag == "Enemy"))
        {
            if (!PlayerCtrl.Instance.isDead)
            {
                // The character's sound plays only while the player is alive, but onElectrocute is
                // still sent to every matching collider along with the effect name.
                audioplay.Play(DataPool.Instance.SelectCharacterData.audio_e);
            }
            other.SendMessage("onElectrocute", DieEffectName);
        }
    }
}
