using UnityEngine;
using Tuner;
public class CreateEnemy : MonoBehaviour {

    public float distance=100;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {             
        if(transform.position.z > PlayerCtrl.Instance.transform.position.z)
        {
            // Spawns only when the marker is ahead of the player by less than distance. For
            // example, with the player at z 50 and distance 100, z must be between 50 and 150.
            if(PlayerCtrl.Instance.transform.position.z+distance > transform.position.z)
            {
                LevelMgr.Instance.AddEnemy(transform.position.z);    
            }
            else
            {
                return;
            }
        }
        // Removes itself once it has queued its enemy, or once the player has passed it.
        Destroy(this);
	}

}
