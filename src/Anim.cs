/*
 * Moves and scales the GameObject it sits on from a start pose to a target pose over a set number
 * of seconds. Either Begin overload arms a run, and Update then lerps position and localScale each
 * frame until the time runs out, when it snaps to the target. The second overload follows a live
 * object, rereading that object's position and scale every frame so the motion ends wherever it
 * is.
 */
using UnityEngine;

public class Anim : MonoBehaviour
{
	private Vector3 targetPosition;

	private Vector3 targetScale;

	private Vector3 startPosition;

	private Vector3 startScale;

	private bool isStart;

	private float startTime;

	private float time;

	private GameObject targetObject;

	private void Start()
	{
	}

	public void Begin(Vector3 a_startPos, Vector3 a_targetPos, Vector3 a_startScale, Vector3 a_targetScale, float t)
	{
		isStart = true;
		startPosition = a_startPos;
		startScale = a_startScale;
		targetPosition = a_targetPos;
		targetScale = a_targetScale;
		startTime = Time.time;
		time = t;
	}

	public void Begin(GameObject target, Vector3 a_startPos, Vector3 a_startScale, float t)
	{
		isStart = true;
		startPosition = a_startPos;
		startScale = a_startScale;
		targetObject = target;
		targetPosition = targetObject.transform.position;
		targetScale = targetObject.transform.localScale;
		startTime = Time.time;
		time = t;
	}

	private void Update()
	{
		if (isStart)
		{
			if (targetObject != null)
			{
				targetPosition = targetObject.transform.position;
				targetScale = targetObject.transform.localScale;
			}
			// On expiry it snaps to the target and stops.
			if (Time.time > startTime + time)
			{
				base.transform.position = targetPosition;
				base.transform.localScale = targetScale;
				isStart = false;
				targetObject = null;
				return;
			}
			// t runs from 0 to 1 across the duration; e.g. time 0.2 with 0.1 s elapsed gives t
			// 0.5, halfway between start and target.
			float t = (Time.time - startTime) / time;
			Vector3 position = Vector3.Lerp(startPosition, targetPosition, t);
			Vector3 localScale = Vector3.Lerp(startScale, targetScale, t);
			base.transform.position = position;
			base.transform.localScale = localScale;
		}
	}
}
