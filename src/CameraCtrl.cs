/*
 * Follows the focus object: each frame the camera is placed at a scaled share of the focus's x/y
 * movement, looks at a point drawn part of the way toward it, and, once ready, keeps a constant z
 * gap to it. startmove pushes the camera back along z, and Update then slides it forward with
 * decaying speed until it reaches the z recorded in Awake. Bend passes through to the curved-world
 * controller so that DOTween can animate it.
 */
using UnityEngine;
using DG.Tweening;
using VacuumShaders.CurvedWorld;
public class CameraCtrl : MonoBehaviour {
    public static CameraCtrl Instance;
    public float MovePercentX = 0.8f;   // 镜头移动幅度相对xz轴变化的比例
    public float MovePercentY = 0.5f;
    public float LookPercentX = 3;    // 镜头处于画面中央相对xz轴变化的比例
    public float LookPercentY = 20;
    public GameObject FocusObject;
    Vector3 mFocusOriginalPosition;
    Vector3 mSelfOriginalPosition;
    public Vector3 FocusOffset = Vector3.zero;
    public float StartMove_Speed = 5.5f;
    public float StartMove_Zoffset = -5f;
    private bool isReady;
    private float speed;
    CurvedWorld_Controller curvedCtrl;
  
    public void Awake()
    {

        Instance = this;

        mSelfOriginalPosition = transform.position;
        // beforeZ is both the end z of the intro slide and, once isReady is set, the constant
        // offset added to the focus's z.
        beforeZ = transform.position.z;
        mSelfOriginalPosition.z = 0f;
        curvedCtrl = GetComponent<CurvedWorld_Controller>();
    }


    public Vector3 Bend
    {
        get
        {
            return curvedCtrl.GetBend();

        }
        set
        {
            curvedCtrl.SetBend(value);
        }

    }
	// Use this for initialization
	void Start () {

        
	}

    public void ChangeCurved(Vector3 AxisBendSize,float time) //改变视角弯曲效果
    {
        DOTween.To(() => Bend, x => Bend = x, AxisBendSize,time);

    }

    public void startmove() //让视野从近到永到达当前位置
    {
        speed = StartMove_Speed;
        isReady = false;
        Vector3 target = transform.position;
        target.z += StartMove_Zoffset;
        transform.position = target;
    }

    public void SetFocus(GameObject focus)
    {
        FocusObject = focus;
        mFocusOriginalPosition = FocusObject.transform.position;
        mFocusOriginalPosition.x = 0f;
        mFocusOriginalPosition.y = 0f;
    }
    float beforeZ;
	// Update is called once per frame
	void Update () {
        if (FocusObject != null)
        {
            Vector3 offset = (FocusObject.transform.position - mFocusOriginalPosition);
            //放大x,y移动幅度
            offset.x *= MovePercentX;
            offset.y *= MovePercentY;
            offset.z = 0f;
            // The offset is clamped so it never goes more than 4 units down. For example, a focus
            // at y -12 with MovePercentY 0.5 gives -6, which is clamped to -4.
            if (offset.y < -4)
            {
                offset.y = -4;
            }
            mSelfOriginalPosition.z = transform.position.z;
            float z;
            if (isReady)
            {
                z = FocusObject.transform.position.z + beforeZ;
            }
            else
            {
                z = transform.position.z;
            }
            transform.position = new Vector3(mFocusOriginalPosition.x, mFocusOriginalPosition.y, z) + offset + FocusOffset;
            // 看向大的方位
            
            Vector3 lookPos = FocusObject.transform.position + FocusOffset;
            // The look point moves from the camera toward the focus by 1/LookPercent of the gap:
            // with LookPercentX 3 and a 6-unit x gap, it sits 2 units across.
            lookPos.x = transform.position.x + (FocusObject.transform.position.x - transform.position.x) / LookPercentX;
            lookPos.y = transform.position.y + (FocusObject.transform.position.y - transform.position.y) / LookPercentY;
            if (lookPos.y < -4)
            {
                lookPos.y = -4;
            }
            transform.LookAt(lookPos);
            
        }
        if (!isReady)
        {
            if (beforeZ != transform.position.z)
            {
                // Snaps to beforeZ once the remaining gap is shorter than one frame's step, which
                // avoids overshooting, and ends the intro.
                if (Mathf.Abs(transform.position.z - beforeZ) < speed * Time.deltaTime)
                {
                    Vector3 target = transform.position;
                    target.z = beforeZ;
                    print(beforeZ);
                    transform.position = target;
                    isReady = true;
                }
                else
                {
                    Vector3 target = transform.position;
                    // Steps toward beforeZ at speed units per second while speed decays by 40% per
                    // second; for example, 5.5 becomes about 5.46 after a 1/60 s frame.
                    target.z = target.z + (beforeZ > target.z ? speed : - speed) * Time.deltaTime;
                    transform.position = target;
                    speed = speed - speed * 0.4f * Time.deltaTime;
                }
            }
            

        }
      

    }
}
