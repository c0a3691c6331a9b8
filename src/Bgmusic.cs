/*
 * Background-music player: Awake stores itself in the static Instance and adds an AudioPlayer
 * whose volume is copied from volume, 0.3 by default. Play loops the clip named intro with
 * gaming-volume scaling.
 */
using UnityEngine;

public class Bgmusic : MonoBehaviour {
    public static Bgmusic Instance = null;
    AudioPlayer audioplay;
    public float volume = 0.3f;
	// Use this for initialization
	void Awake () {
        Instance = this;
        audioplay = gameObject.AddComponent<AudioPlayer>();
        audioplay.volume = volume;
	}
	
    void Start()
    {
  
    }
	void Update () {
        
	}
    public void Play()
    {
        audioplay.loop(true);
        audioplay.Isgaming = true;
        audioplay.StopPlay("intro");
    }
    public void Stop()
    {
        audioplay.Stop();
    }


}
