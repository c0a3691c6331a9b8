using UnityEngine;

/// <summary>
/// Keeps its object hidden while IsEnable is set; the object pool sets it on the objects it parks and clears it when
/// it hands one out.
/// </summary>
public class StartHide : MonoBehaviour
{
	[SerializeField]
	bool isEnable;

	public bool IsEnable
	{
		get { return isEnable; }
		set
		{
			isEnable = value;
			if (isEnable)
			{
				gameObject.SetActive(false);
			}
		}
	}

	void Update()
	{
		if (isEnable)
		{
			gameObject.SetActive(false);
		}
	}
}
