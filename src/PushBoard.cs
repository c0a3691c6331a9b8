/*
 * Trigger volume that, when a Player- or Enemy-tagged collider enters, sends it the audio row 9
 * name via SendMessage("PlayAudio") and applies a one-off force of Force on y, -400 (downward) by
 * default.
 */
using UnityEngine;
using Tuner.Data;

public class PushBoard : MonoBehaviour {
	Vector3 ForceVector;
	public float Force = -400f; 
	// Use this for initialization
	void Start () {
		// Built once in Start, so changing Force later has no effect on the push.
		ForceVector = new Vector3(0f, Force, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" || other.tag == "Enemy")
		{
			TDStruct.audio structAudio = Tuner.Singleton<TDRoot>.Instance.getTable("audio").GetStruct<TDStruct.audio>(9);
			other.SendMessage("PlayAudio", structAudio.Name);
			other.GetComponent<Rigidbody>().AddForce(ForceVector);
		}
	}
}
