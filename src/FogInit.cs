/*
 * Applies the serialized fog settings to RenderSettings on Awake. Fog is switched on or off from
 * _IsUse, and mode, density and start/end distances are set at once. Only the fog color changes
 * gradually, tweened through the FogColor property to _FogColor over ChangeTime seconds.
 */
using DG.Tweening;
using UnityEngine;

public class FogInit : MonoBehaviour
{
	public Color FogColor
	{
		get
		{
			return RenderSettings.fogColor;
		}
		set
		{
			RenderSettings.fogColor = value;
		}
	}

	private void Awake()
	{
		RenderSettings.fog = this._IsUse;
		DOTween.To(() => this.FogColor, delegate(Color x)
		{
			this.FogColor = x;
		}, this._FogColor, this.ChangeTime);
		RenderSettings.fogMode = this._FogMode;
		// Unity uses density only in the exponential modes and the start/end distances only in
		// Linear mode.
		RenderSettings.fogDensity = this._Density;
		RenderSettings.fogStartDistance = this._FogStartDistance;
		RenderSettings.fogEndDistance = this._FogEndDistance;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	[SerializeField]
	public bool _IsUse;

	[SerializeField]
	public Color _FogColor;

	public float ChangeTime = 2f;

	[SerializeField]
	public FogMode _FogMode = FogMode.ExponentialSquared;

	[SerializeField]
	public float _Density = 0.01f;

	[SerializeField]
	public float _FogStartDistance = 25f;

	[SerializeField]
	public float _FogEndDistance = 40f;
}
