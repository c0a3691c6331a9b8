/*
 * Plays a far fish's sounds and splash. Start looks up audio row 5 and passes its name to
 * StopPlay, then Invoke runs AudioIn (audio row 6) and WaterEffect one second later. Both rely on
 * the AudioPlayer added in Awake and the Bone001 bone found in Start.
 */
using UnityEngine;

public class FarFish : MonoBehaviour {
    AudioPlayer audioplay;

    private void Awake()
    {
        audioplay = gameObject.AddComponent<AudioPlayer>();
    }

    // Use this for initialization

    GameObject bone01;
    void Start () {
        TDStruct.audio audioRow = Tuner.Singleton<Tuner.Data.TDRoot>.Instance.getTable("audio").GetStruct<TDStruct.audio>(5);
        bone01 = GUtil.FindGameObjectInChildren("Bone001",transform);
        audioplay.StopPlay(audioRow.Name);
        Invoke("AudioIn",1);

        Invoke("WaterEffect", 1);
    
    }



    public void AudioIn()
    {
        TDStruct.audio audioRow = Tuner.Singleton<Tuner.Data.TDRoot>.Instance.getTable("audio").GetStruct<TDStruct.audio>(6);
        audioplay.StopPlay(audioRow.Name);
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void WaterEffect()
    {
        // WaterEffectId is read when the splash fires, so a style change during the one-second
        // delay picks the new variant.
        ObjectPool.InstancePrefab("Water_Effect/Water_Effect" + LevelMgr.Instance.WaterEffectId, bone01.transform.position);
    }
}
