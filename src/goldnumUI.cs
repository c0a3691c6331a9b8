/*
 * Shows the player's gold count, refreshed at most every 0.24 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class goldnumUI : MonoBehaviour
{

	public Anim ContainAnim;
	Text gold;
	float lastUpdate = 0;
    float intervalUpdate = 0.24f;
	void Start ()
	{
		gold = GetComponentInChildren<Text> ();
	}

	void Update ()
	{
		if (Time.time > lastUpdate + intervalUpdate) {
			gold.text = Tuner.Singleton<DataPool>.Instance.Gold.ToString ();
			lastUpdate = Time.time; 
		}
	}
    

	/// <summary>
	/// Empty, so GamingUI.OnDisable calling MoveToPos1 changes nothing.
	/// </summary>
	public void MoveToPos1 ()
	{
	}

	public void MoveToPos2 ()
	{
	}


}
