/*
 * Keeps this UI element pinned near the player's head by projecting the head bone's world position
 * onto the canvas every frame.
 */
using UnityEngine;

public class HeadPop : MonoBehaviour
{
	// 需要移动的世界空间的物体的Transform
	public Transform targetTransform;

	// 持有 CanvasRenderMode == Camera 的画布
	public Canvas canvas;

	// 画布所对应的相机
	public Camera uiObjectCamera;

	// 游戏游戏，例如3D景
	public Camera worldCamera;

    RectTransform _targetRect;

    RectTransform _thisRect;

	Animator anim;

	bool isPop = false;
	bool isFish = false;
	bool isShowing = false;

    void Start()
    {
		anim = GetComponent<Animator> ();
    }

    private void Update()
    {
		if (PlayerCtrl.Instance != null)
		{
			// The head bone is looked up only while targetTransform is null. Once it is found, the
			// setup below is not repeated, even if canvas is missing.
			if (targetTransform == null)
			{
				GameObject head = GUtil.FindGameObjectInChildren("Bip001 Head", PlayerCtrl.Instance.ViewObject.transform);
				if (head == null)
				{
					return;
				}
				targetTransform = head.transform;
				_thisRect = transform as RectTransform;
				Canvas tempcav = canvas;
				if (tempcav != null)
				{
					_targetRect = tempcav.transform as RectTransform;
					if (uiObjectCamera == null)
					{
						uiObjectCamera = tempcav.worldCamera;
					}
				}


				if (worldCamera == null)
				{
					worldCamera = PlayerCtrl.Instance.camCtrl.GetComponent<Camera>();
				}
			}

			if (targetTransform == null)
			{
				return;
			}
			if (worldCamera == null)
			{
				return;
			}
			// With no canvas assigned, _targetRect stays null and every later frame returns here
			// without moving the element.
			if (_targetRect == null)
			{
				return;
			}
			if (_thisRect == null)
			{
				return;
			}

			// The (0.3, 0.7, 0) world offset puts the anchor above and to the right of the head
			// before it is projected to screen space.
			Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(worldCamera, targetTransform.position + new Vector3(0.3f, 0.7f, 0));

			Vector3 UIPoint;

			// Converts the screen point into a world position on the canvas plane through the UI
			// camera. The element moves only when that conversion succeeds.
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_targetRect, screenPoint, uiObjectCamera, out UIPoint))
			{
				_thisRect.position = UIPoint;
			}
		}
	
		
        
    } 
}
