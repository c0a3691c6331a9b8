/*
 * When a Feet- or Head-tagged collider enters while the player has god or hit-enemy power and
 * IsGodRecover allows, records the hit time and sends OnHitGod up that collider's hierarchy.
 */
using UnityEngine;

public class GodColider : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Feet" || other.tag == "Head")
        {
            if (PlayerCtrl.Instance.GodPower || PlayerCtrl.Instance.HitEnemyPower)
            {
                if (!PlayerCtrl.Instance.IsGodRecover()) return;
                PlayerCtrl.Instance.lastHitGod = Time.time;
                other.SendMessageUpwards("OnHitGod", PlayerCtrl.Instance);
            }

        }
    }
}
