/*
 * Animates the button only when the player has at least 100 gold.
 */
using UnityEngine;

public class OpenThomasButton : MonoBehaviour
{

	Animator anim;

	void Awake ()
	{
		anim = GetComponent<Animator> ();
	}

	void OnEnable ()
	{
		// Checked only on enable, so gold gained while the button is visible does not start the
		// animation until it is enabled again.
		if (Tuner.Singleton<DataPool>.Instance.Gold >= 100) {
			anim.enabled = true;
		} else {
			anim.enabled = false;
		}
	}

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
