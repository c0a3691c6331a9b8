/*
 * Cross-fades the scene skybox: FadeSky loads a cubemap into the slot the blend is heading toward,
 * then tweens the shared _Blend value there.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeSkyBox : MonoBehaviour {

	public static ChangeSkyBox Instance;

	private float blend;

	/// <summary>
	/// Tweening this property, not the field, pushes each step to the skybox material.
	/// </summary>
	public float Blend {
		get{ return blend; }
		set{ 
			RenderSettings.skybox.SetFloat("_Blend", value);
			blend = value;
		}
	}

	public Cubemap[] cubes;

	void Awake ()
	{
		Instance = this;
	}
	
	void ChangeBlend(float value, float time) {
		DOTween.To(()=> Blend, x=> Blend = x, value, time);
	}

	public void FadeSky(int id, float time) {
		// ids are 1-based. Above 0.5, it fills _Skybox1 and tweens to 0; otherwise it fills
		// _Skybox2 and tweens to 1.
		if (blend > 0.5) {
			SetCube0(cubes [id-1]);
		} else {
			SetCube1(cubes [id-1]);
		}

		if(blend > 0.5f) ChangeBlend (0f, time);
		else ChangeBlend (1f, time);
	}

	void SetCube0(Cubemap cube) {
		RenderSettings.skybox.SetTexture("_Skybox1", cube);
	}

	void SetCube1(Cubemap cube) {
		RenderSettings.skybox.SetTexture("_Skybox2", cube);
	}

	void OnDisable() {
		SetCube0(cubes[0]);
	}

	void Update () {
		// The integer Random.Range excludes 9, so ids run 1 to 8 and need eight cubes.
		if(Input.GetKeyDown(KeyCode.S)) FadeSky(Random.Range(1,9), 2);
	}
}
