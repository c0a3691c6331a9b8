/*
 * Adds num to shared gold and saves the new total to player prefs under "gold".
 */
using UnityEngine;
using UnityEngine.UI ;

public class buygold_buy : MonoBehaviour {

	public buygold_buy(){
	}
	// Use this for initialization
	void Start () {
	
	}
	
        public void Buy (int  num)
        {
                DataPool.Instance.Gold += num;
                PlayerPrefs.SetInt ("gold", DataPool.Instance.Gold);
        }

}
