/*
 * Fades an object's materials as it falls behind the player. Each frame, while the object's z is
 * below the player's, alpha falls linearly from 1 at the player to 0 at the camera's distance.
 * Renderers are gathered once in Start, so setA needs Start to have run, and child renderers added
 * later are not faded. Once the object is level with or ahead of the player, alpha keeps its last
 * value.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour
{

    bool isStart = false;
    Color color;
    public float speed = 0.5f;
    float value = 0;
    public float t = 1f;
    // Use this for initialization
    void Awake()
    {

    }


    MeshRenderer[] meshRenders;
    SkinnedMeshRenderer[] skinRenders;

    // Use this for initialization
    void Start()
    {
        meshRenders = GetComponentsInChildren<MeshRenderer>();
        skinRenders = GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    float alpha = 1;

    public void setA(float value)
    {
        if(value != 0)
        {
            // t stretches the fade: with t = 0.5, an input of 0.25 becomes 0.5, and anything from
            // 0.5 up clamps to fully opaque.
            value = value / t;
        }

        alpha = Mathf.Clamp(value, 0, 1);
        for (int i = 0; i < meshRenders.Length; i++)
        {
            if (meshRenders[i] != null)
            {
                // Renderer.material gives this renderer its own material instance, so the fade
                // leaves other objects sharing the asset alone. Materials without _Color, which
                // Material.color reads, are skipped.
                if (meshRenders[i].material.HasProperty("_Color"))
                {
                    Color c = meshRenders[i].material.color;
                    c.a = alpha;
                    meshRenders[i].material.color = c;
                }
            }
        }
        for (int i = 0; i < skinRenders.Length; i++)
        {
            Color c = skinRenders[i].material.color;
            c.a = alpha;
            skinRenders[i].material.color = c;
        }
    }
    float updatemaxDistance = 0;
    float updateDistance = 0;
    // Update is called once per frame
    void Update()
    {
        if (PlayerCtrl.Instance != null && CameraCtrl.Instance != null)
        {
            // The player-to-camera z gap sets the fade length.
            updatemaxDistance = (PlayerCtrl.Instance.transform.position.z - CameraCtrl.Instance.transform.position.z);

            if (this.transform.position.z < PlayerCtrl.Instance.transform.position.z)
            {
                updateDistance = PlayerCtrl.Instance.transform.position.z -  this.transform.position.z;

                if (updateDistance > updatemaxDistance)
                {
                    updateDistance = updatemaxDistance;
                }
                // Example: with a gap of 10 and the object 4 behind the player, alpha is (10 - 4)
                // / 10 = 0.6. At 10 or more behind, the cap makes it 0.
                float value = (updatemaxDistance - updateDistance) / updatemaxDistance;
                setA(value);
            }
        }
    }
}
