/*
 * Each frame, once the player's z passes this object's z plus distance (50 + 10 = 60, for
 * example), hands the object to ObjectPool under its name.
 */
using Tuner;
using UnityEngine;

public class PassDestory : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (PlayerCtrl.Instance.transform.position.z > base.transform.position.z + this.distance)
		{
			Singleton<ObjectPool>.Instance.Add(base.gameObject.name, base.gameObject);
		}
	}

	public float distance = 10f;
}
