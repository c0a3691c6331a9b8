/*
 * Title logo: on enable picks the Chinese, traditional Chinese or fallback English sprite from the
 * current language; Hide fires the animator's hide trigger and deactivates the object through a
 * zero-delay Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;


using Tuner.Event;

public class TitleUI : MonoBehaviour 
{
	Animator anim;
	public Sprite chs;
	public Sprite eng;
	public Sprite tra;
	
	public Image Logo;
	void  Awake (){
		anim = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start (){
	}
	
	void OnEnable(){
		switch (DataPool.Instance.Language) {
		case (int)ELanguageType.Cn:
			Logo.sprite = chs;
			break;
		case (int)ELanguageType.Tw:
			Logo.sprite = tra;
			break;
		default:
			Logo.sprite = eng;
			break;
		}
	}

	
	public void Hide (){

		anim.SetTrigger ("hide");
		Invoke ("DoHide",0f);
	}
	public void DoHide(){
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {}
}
