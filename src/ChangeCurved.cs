using UnityEngine;
public class ChangeCurved : MonoBehaviour {

    public Vector3 TargetCurvedAxisBendSize;
    public float time;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (StartUp.Instance.isLevelLoaded)
        {
            // Once the level is loaded and the player is past this object's z, the camera bend is
            // tweened toward TargetCurvedAxisBendSize over time seconds.
            if (PlayerCtrl.Instance.transform.position.z > this.transform.position.z)//玩家当前位置Z大于脚本挂载的在场景布局时候的地板的位置
            {

                PlayerCtrl.Instance.camCtrl.ChangeCurved(TargetCurvedAxisBendSize,time);//改变视角弯曲效果
        
            }
        }
	}
}
