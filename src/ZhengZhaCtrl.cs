/*
 * Spawns a player model under this object, places it at offset, hides its red and blue ball parts
 * and fires the zhengzha animation trigger. After DestoryTime seconds Remove runs; Remove and Fly
 * both call ClearZhengZha on the player, add a Rigidbody so physics takes over, and destroy this
 * object five seconds later. Fly also pushes it downward.
 */
using UnityEngine;
using Tuner;

public class ZhengZhaCtrl : MonoBehaviour
{
    public GameObject ViewObject;
    public GameObject ball;
    public Animator anim;
    public float DestoryTime = 8.0f;
    public float ForgeVerticalPercent = 0.6f;
    public Vector3 offset;
    public int ActorId = 1;
    Rigidbody tempRig;

    public GameObject ball1_red;
    public GameObject ball2a_red;
    public GameObject ball2b_red;
    public GameObject ball3_red;
    public GameObject ball1_blue;
    public GameObject ball2a_blue;
    public GameObject ball2b_blue;
    public GameObject ball3_blue;

    // Use this for initialization
    void Start()
    {
        Init();
        Invoke("Remove", DestoryTime);
    }

    public void Remove()
    {
        PlayerCtrl.Instance.ClearZhengZha();
        gameObject.AddComponent<Rigidbody>();
        Destroy(gameObject, 5);
     
    }

    public void Fly()
    {
        PlayerCtrl.Instance.ClearZhengZha();
        tempRig = gameObject.AddComponent<Rigidbody>();
        // A single downward force of 100 in the default force mode.
        tempRig.AddForce(-Vector3.up * 100);
        Destroy(gameObject, 5);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ReSetBall()
    {
        ball1_red.SetActive(false);
        ball2a_red.SetActive(false);
        ball2b_red.SetActive(false);
        ball3_red.SetActive(false);
        ball1_blue.SetActive(false);
        ball2a_blue.SetActive(false);
        ball2b_blue.SetActive(false);
        ball3_blue.SetActive(false);
    }


    void Init()
    {
        if (ViewObject != null)
        {
            // A view object already assigned is handed back to the object pool under its name
            // before a new one is taken.
            Singleton<ObjectPool>.Instance.Add(ViewObject.name, ViewObject);
            ViewObject = null;
        }

        // The model path comes from ActorId, so 1 gives "Players/player1".
        ViewObject = ObjectPool.InstancePrefab("Players/player" + ActorId);
        ViewObject.transform.parent = transform;

        // ReSetBall calls SetActive on all eight fields, so each of these child names must resolve
        // under the model.
        ball1_red = GUtil.FindGameObjectInChildren("ballRed_1", ViewObject.transform);
        ball2a_red = GUtil.FindGameObjectInChildren("ballRed_2A", ViewObject.transform);
        ball2b_red = GUtil.FindGameObjectInChildren("ballRed_2B", ViewObject.transform);
        ball3_red = GUtil.FindGameObjectInChildren("ballRed_3", ViewObject.transform);
        ball1_blue = GUtil.FindGameObjectInChildren("ballBlue_1", ViewObject.transform);
        ball2a_blue = GUtil.FindGameObjectInChildren("ballBlue_2A", ViewObject.transform);
        ball2b_blue = GUtil.FindGameObjectInChildren("ballBlue_2B", ViewObject.transform);
        ball3_blue = GUtil.FindGameObjectInChildren("ballBlue_3", ViewObject.transform);
        ReSetBall();



        // Position is set to offset and scale reset to 1 so the model sits the same way under this
        // parent whatever transform it came with.
        Vector3 localPosition = ViewObject.transform.localPosition;
        anim = ViewObject.GetComponent<Animator>();
        localPosition.y = offset.y;
        localPosition.z = offset.z;
        localPosition.x = offset.x;
        ViewObject.transform.localPosition = localPosition;
        ViewObject.transform.localScale = new Vector3(1, 1, 1);
        anim.SetTrigger("zhengzha");
    }




}
