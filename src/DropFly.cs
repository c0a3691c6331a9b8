/*
 * Fly launches this object away from the player with a single physics impulse, spawns
 * DropEffectName at its position and, if CloseAnimtor is set, disables its Animator.
 */
using UnityEngine;
public class DropFly : MonoBehaviour {
	public string DropEffectName = string.Empty;
	public bool CloseAnimtor = true;
	
    // Use this for initialization
	void Start () {
	
	}
	
	void Fly()
	{
		var rigidbody = this.gameObject.AddComponent<Rigidbody> ();
		var direction = (this.transform.position - PlayerCtrl.Instance.gameObject.transform.position).normalized;
		float offsetX;
		float leftX = UnityEngine.Random.Range (-2f,-1f);
		float rightX = UnityEngine.Random.Range(1f,2f);
		// Integer Range excludes its maximum, so side is 0 or 1 and picks an x offset in -2..-1 or
		// 1..2.
		float side = UnityEngine.Random.Range(0,2);
		if(side == 0)
		{
			offsetX = leftX;
		}else
		{
			offsetX = rightX;
		}
		direction.x += offsetX;
		direction.y += UnityEngine.Random.Range(0f,2f);
		direction.z += 2;
		if (rigidbody) {
			rigidbody.AddForce (direction.normalized * 4000);
		}
		
		GUtil.InstancePrefab (DropEffectName, this.transform.position);
		
		if(CloseAnimtor)
		{
			var anim = this.GetComponent<Animator>();
			if(anim != null)
			{
				anim.enabled = false;
			}
		}
	}
}
