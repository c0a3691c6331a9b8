/*
 * One entry of the character list on the selection screen: it spawns the character model under its
 * "offset" child and can lift that model into a separate container for display. Awake creates that
 * container under selectVIEW with an Anim. Show reparents the model into it and animates it to
 * ShowingPositon and ShowingScale, while recover animates it back to follow this item and returns
 * the model after the same 0.2 s. SelectView fills CameraPos and the showing pose and calls Show
 * and recover as the nearest item changes.
 */
using Tuner;
using UnityEngine;

public class SelectActorItem : MonoBehaviour
{
	private Animator anim;

	public Vector3 CameraPos;

	public Transform core;

	public GameObject ShowingContain;

	public Vector3 ShowingPositon;

	public Vector3 ShowingScale;

	public TDStruct.character mData;

	private Vector3 vec3_1 = new Vector3(1f, 1f, 1f);

	private void Awake()
	{
		core = GUtil.FindGameObjectInChildren("offset", base.transform).transform;
		ShowingContain = new GameObject(base.gameObject.name + "_Showing");
		ShowingContain.transform.parent = StartUp.Instance.selectVIEW.transform;
		ShowingContain.AddComponent<Anim>();
	}

	private void Start()
	{
	}

	public void SetData(TDStruct.character data)
	{
		mData = data;
		RefreshActor();
	}

	public void RefreshActor()
	{
		// Loads the prefab named by the data's ID and resets its local pose under core; its
		// Animator is what StartTurn and StopTurn drive.
		GameObject actor = GUtil.InstancePrefab("Actors/actor" + mData.ID);
		actor.transform.parent = core.transform;
		anim = actor.GetComponent<Animator>();
		actor.transform.localPosition = Vector3.zero;
		actor.transform.localRotation = Quaternion.identity;
		actor.transform.localScale = vec3_1;
	}

	public float getDistance()
	{
		// Only the x axis counts, matching the list laid out along x.
		return Mathf.Abs(base.transform.position.x - CameraPos.x);
	}

	public void SetNoColor()
	{
		// Assigning through .material gives each renderer its own material copy, so every mesh
		// under core gets the NoColor texture without changing shared materials.
		SkinnedMeshRenderer[] componentsInChildren = core.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].material.mainTexture = StartUp.Instance.NoColorActorTexture;
		}
		MeshRenderer[] componentsInChildren2 = core.gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			componentsInChildren2[j].material.mainTexture = StartUp.Instance.NoColorActorTexture;
		}
	}

	public void SetColor()
	{
		SkinnedMeshRenderer[] componentsInChildren = core.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].material.mainTexture = StartUp.Instance.ColorActorTexture;
		}
		MeshRenderer[] componentsInChildren2 = core.gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			componentsInChildren2[j].material.mainTexture = StartUp.Instance.ColorActorTexture;
		}
	}

	public void Show()
	{
		if (!(ShowingContain == null))
		{
			ShowingContain.transform.position = base.transform.position;
			ShowingContain.transform.localScale = base.transform.localScale;
			core.transform.parent = ShowingContain.transform;
			core.transform.localPosition = Vector3.zero;
			core.transform.localScale = vec3_1;
			ShowingContain.GetComponent<Anim>().Begin(base.transform.position, ShowingPositon, base.transform.localScale, ShowingScale, 0.2f);
			StartTurn();
		}
	}

	public void StartTurn()
	{
		anim.SetBool("is_selected", value: true);
	}

	public void StopTurn()
	{
		anim.SetBool("is_selected", value: false);
	}

	public void recover()
	{
		// Passing this item's GameObject makes the container track the item's current place even
		// if the list scrolls during the 0.2 s.
		ShowingContain.GetComponent<Anim>().Begin(base.gameObject, ShowingPositon, ShowingScale, 0.2f);
		// The model goes back under this item only after the return animation has had its 0.2 s.
		Invoke("SetCoreToList", 0.2f);
		StopTurn();
	}

	public void SetCoreToList()
	{
		core.transform.parent = base.transform;
		core.transform.localPosition = Vector3.zero;
		core.transform.localScale = vec3_1;
	}

	private void Update()
	{
	}
}
