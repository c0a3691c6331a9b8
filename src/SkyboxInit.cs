/*
 * change() passes _SkyBox and LevelMgr's lightChangeTime to ChangeSkyBox.Instance.FadeSky.
 */
using UnityEngine;

public class SkyboxInit : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void change()
	{
		ChangeSkyBox.Instance.FadeSky(this._SkyBox, LevelMgr.Instance.lightChangeTime);
	}

	private void Update()
	{
	}

	[SerializeField]
	public int _SkyBox;

	[SerializeField]
	public float _Time = 2f;
}
