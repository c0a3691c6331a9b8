/*
 * Holds one character view's physics, jump and coin magnet settings; PlayerCtrl.refreshPlayer
 * reads this component from the view object and copies the values into the player.
 */
using UnityEngine;

public class PlayerParam : MonoBehaviour {
	public float ForceVertical;
	public float ForceHorizontal;
	public float Mass = 1f;
	public float Drag = 0.5f;
	public float JumpForceVertical = 150f;
	public float JumpForgeHorizontal = 75f;
	public float MaxVelocity = 8f;
	/// <summary>
	/// Held-input jumps per second; at 7, repeats are about 0.143 s apart.
	/// </summary>
	public float HoldTouchTimePreSecond = 7f;
	[Tooltip("金币磁力碰撞体X轴大小")]
	public float magnetDistanceX = 3f;
	[Tooltip("金币磁力碰撞体y轴大小")]
	public float magnetDistanceY = 3f;
	[Tooltip("金币磁力碰撞体z轴大小")]
	public float magnetDistanceZ = 2f;
	[Tooltip("金币被吸时的移动速度 米/每秒")]
	public float magnetSpeed = 10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
