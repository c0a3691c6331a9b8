using UnityEngine;

public class HeadColider : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Mirror of FeetColider: NPC feet landed on this head. Unlike FeetColider, there is no dead
    /// check here.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Feet")
        {
            NpcCtrl npc = other.GetComponentInParent<NpcCtrl>();
            if (npc)
            {
                SendMessageUpwards("OnHitFeet", npc);
            }
        }
    }
}
