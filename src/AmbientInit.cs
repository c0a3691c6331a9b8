/*
 * Fades the scene's ambient intensity and color from their current values to the serialized
 * targets over ChangeTime seconds on Awake, and sets the ambient mode. The two properties wrap
 * RenderSettings so DOTween's getter and setter delegates can drive these global values.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;

public class AmbientInit : MonoBehaviour
{
	private void Start()
	{
	}

	public float ambientIntensity
	{
		get
		{
			return RenderSettings.ambientIntensity;
		}
		set
		{
			RenderSettings.ambientIntensity = value;
		}
	}

	public Color ambientLight
	{
		get
		{
			return RenderSettings.ambientLight;
		}
		set
		{
			RenderSettings.ambientLight = value;
		}
	}

	private void Awake()
	{
		// Each tween reads its start value through the getter and writes through the setter every
		// frame until ChangeTime has elapsed.
		DOTween.To(() => this.ambientIntensity, delegate(float x)
		{
			this.ambientIntensity = x;
		}, this._AmbientIntensity, this.ChangeTime);
		DOTween.To(() => this.ambientLight, delegate(Color y)
		{
			this.ambientLight = y;
		}, this._AmbientColor, this.ChangeTime);
		RenderSettings.ambientMode = this._AmbientMode;
		RenderSettings.ambientLight = this._AmbientColor;
	}

	private void Update()
	{
	}

	public float ChangeTime = 2f;

	[SerializeField]
	public Color _AmbientColor = Color.black;

	[SerializeField]
	public AmbientMode _AmbientMode = AmbientMode.Flat;

	[SerializeField]
	public float _AmbientIntensity = 1f;
}
