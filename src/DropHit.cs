/*
 * Hazard that reacts to contact with the player, or with an enemy when StartUp allows it. If the
 * player has GodPower, it makes its object chain fly; otherwise, while the player is alive, it
 * spawns a drop effect and sends onDropFly.
 */
using UnityEngine;
using Tuner;
using Tuner.Audio;
public class DropHit : MonoBehaviour {
    AudioPlayer audioplay;
    public string DropEffectName = string.Empty;
    public string DropHitAnimator = "zhuangfei";
	// Use this for initialization
	void Awake () {
        audioplay = gameObject.AddComponent<AudioPlayer>();
	}

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || (StartUp.Instance.IsEnemyHitBlitzball && other.tag == "Enemy"))
        {
            if (PlayerCtrl.Instance.GodPower)
            {
                // SendMessageUpwards calls Fly on this object and its ancestors, and the return
                // then skips the effect and the message.
                gameObject.SendMessageUpwards("Fly");
                return;
            }
            if (!PlayerCtrl.Instance.isDead)
            {
                GUtil.InstancePrefab(DropEffectName, other.transform.position);
                
                other.SendMessage("onDropFly", this);
            }
        }
    }
}
