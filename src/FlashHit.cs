/*
 * Acts as an electric hazard. The first time any FlashHit comes within StartUp.battleTipsDistance2
 * of the player, a battle tip fades in once. A trigger from the player, or from an enemy when
 * StartUp.IsEnemyHitBlitzball is set, either sends Fly while the player has GodPower or plays the
 * hit sounds, sends onElectrocute to the entering object and optionally hides the hazard.
 */
using UnityEngine;

public class FlashHit : MonoBehaviour
{
    public string DieEffectPrefabName = "20000V_Effect";
    public float DieAnimationTime = 0.7f;
    public string DieAnimationTrigger;
    public bool IsHidePlayerOnDie = true;

    public string DropAnimationTrigger;
    public string DropEffectPrefabName;
    public bool IsHidePlayerOnDrop;
    public AudioClip clip;
    AudioPlayer audioplay;


    private void Awake()
    {
        audioplay = gameObject.AddComponent<AudioPlayer>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // battleTips2Showed lives on StartUp, so the tip appears once for all hazards together,
        // not once per hazard.
        if (Vector3.Distance(gameObject.transform.position, PlayerCtrl.Instance.transform.position) < StartUp.Instance.battleTipsDistance2 && !StartUp.Instance.battleTips2Showed)
        {
            StartUp.Instance.battleTips2Showed = true;
            StartUp.Instance.battletips2.FadeShow();
        }

    }
    public bool HideOnHit;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || (StartUp.Instance.IsEnemyHitBlitzball && other.tag == "Enemy"))
        {
            // The GodPower and isDead checks read the player even when the entering collider is an
            // enemy.
            if (PlayerCtrl.Instance.GodPower)//无敌状态
            {
                gameObject.SendMessageUpwards("Fly");
                GUtil.PlayAudioAtPot(DataPool.Instance.SelectCharacterData.audio_win,CameraCtrl.Instance.transform.position, DataPool.Instance.Volume * DataPool.Instance.GamingVolume);
            }
            else
            {
                if (!PlayerCtrl.Instance.isDead)
                {
                    audioplay.Play(DataPool.Instance.SelectCharacterData.audio_e);

                    if (clip != null)
                    {
                        AudioSource.PlayClipAtPoint(clip, PlayerCtrl.Instance.camCtrl.transform.position, 1);
                    }

                    // SendMessage targets the entering object and passes this component. With
                    // default options it logs an error if nothing there handles onElectrocute.
                    other.SendMessage("onElectrocute", this);
                    // Deactivating the whole object also stops its Update and further triggers.
                    if (HideOnHit)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
