using UnityEngine;

public class FeetColider : MonoBehaviour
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
    /// A stomp: these feet touched an NPC's head. Heads of dead NPCs are ignored so a corpse cannot
    /// be stomped again.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Head")
        {
            NpcCtrl npc = other.GetComponentInParent<NpcCtrl>();
            if (npc && !npc.isDead)
            {
                SendMessageUpwards("OnHitHead", npc);
            }
        }
    }

}
