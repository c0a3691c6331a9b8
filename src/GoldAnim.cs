/*
 * Exposes the most recently awakened instance through the static `me`, together with its Animator,
 * for other code to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldAnim : MonoBehaviour
{

	public static GoldAnim me;
	public Animator anim; 

	public void Awake ()
	{
		me = this;
		anim = GetComponent<Animator> ();
	}

	void Start ()
	{
	 
	}


	void Update ()
	{
	
	}




}
