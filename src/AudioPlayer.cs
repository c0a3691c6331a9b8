/*
 * Wraps an AudioSource that it creates itself and plays clips by name from AudioClipCache. The
 * volume is the global Volume, times GamingVolume while isgaming is set, times this component's
 * own volume. Awake subscribes to the volume-changed event so that ReflashVolume reapplies this
 * formula whenever the settings change, and OnDestroy unsubscribes. Play recomputes the volume
 * before each clip, so a change to volume takes effect at the next play.
 */
using UnityEngine;
using Tuner;
using Tuner.Audio;
using Tuner.Event;
public class AudioPlayer : MonoBehaviour
{
    private AudioSource source;
    public float volume = 1f;

    public bool isgaming = true;

    public bool Isgaming
    {
        get
        {
            return isgaming;
        }
        set
        {
            isgaming = value;
            if (isgaming)
            {
                source.volume = DataPool.Instance.Volume * DataPool.Instance.GamingVolume * volume;
            }
            else
            {
                source.volume = DataPool.Instance.Volume * volume;
            }
        }
    }

	void Awake()
    {
        TunerEventMgr.Instance.addEventCallBack(ELobbyEvent.EVENT_VALUME_CHANGED, ReflashVolume, false);
        // The AudioSource is created here, so Play, Stop, loop and the Isgaming setter must not be
        // called before Awake has run.
        source = gameObject.AddComponent<AudioSource>();
	}

    public bool IsPlaying()
    {
        return source.isPlaying;
    }

    public void ReflashVolume(int id, object value)
    {
        // Unity's overloaded bool check covers a source that was never created or has already been
        // destroyed.
        if (!source)
        {
            return;
        }
        else
        {
            if (isgaming)
            {
                source.volume = DataPool.Instance.Volume*DataPool.Instance.GamingVolume*volume;
            }
            else
            {
                source.volume = DataPool.Instance.Volume*volume;
            }
        }   
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnDestroy()
    {
        TunerEventMgr.Instance.removeEventListener(ELobbyEvent.EVENT_VALUME_CHANGED, ReflashVolume);
    }

    public void StopPlay(string name)
    {
        source.Stop();
        Play(name);
    }

    public void Stop()
    {
        source.Stop();
    }

    public void loop(bool loop)
    {
        source.loop = loop;
    }

    public void Play(string name)
    {

        if (isgaming)
        {
            source.volume = DataPool.Instance.Volume * DataPool.Instance.GamingVolume * volume;
        }
        else
        {
            source.volume = DataPool.Instance.Volume * volume;
        }
        source.clip = AudioClipCache.Instance.GetClip(name);
        source.Play();

    }
}
