using UnityEngine;
using UnityEngine.UI ;


/// <summary>
/// pause喔
/// </summary>
public class pauseBtn : MonoBehaviour {
	public pauseBtn(){
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public  void pause (){
		// Pausing is ignored once the player has died.
		if ( !DataPool.Instance.isDie )
		{
						
			if(StartUp.Instance.tip.activeInHierarchy == true)StartUp.Instance.tip.SetActive(false);

			SpeedCtrlJust.Instance.Stop() ;
			StartUp.Instance.pauseUI.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Losing focus pauses once. The pauseUI check prevents a second pause when the screen is
	/// already open.
	/// </summary>
	public void OnApplicationFocus(bool focus)
	{
		
		if(!focus)
		{	
			if(!StartUp.Instance.pauseUI.activeSelf )
			{
				pause ();
			}			
		}
	}
}
