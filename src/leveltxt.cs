/*
 * Shows "LEVEL n" once the player is past z 2, hidden before that; each frame where Score exceeds
 * lastAddLevelNumberScore plus ScorePerLevel adds one to LevelNumber.
 */
using UnityEngine;
using UnityEngine.UI ;


public class leveltxt : MonoBehaviour {
	private Text txt;
	public leveltxt(){
	}
	
	void Awake(){
		txt = GetComponent<Text>();
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerCtrl.Instance.transform.position.z>2){
			if(!txt.enabled){txt.enabled = true;}
		}else{
			txt.enabled = false;
			return;
		}
		if(DataPool.Instance.Score>DataPool.Instance.lastAddLevelNumberScore+StartUp.Instance.ScorePerLevel){
			DataPool.Instance.LevelNumber +=1;
		}
		txt.text = "LEVEL "+DataPool.Instance.LevelNumber.ToString();
	}
}
