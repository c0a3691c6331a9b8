/*
 * Trigger volume that dispatches the big-fish event when a living Player enters and the out event
 * when a Player leaves; the exit event fires even after death.
 */
using UnityEngine;
using Tuner.Event;
public class BigFishColider : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (DataPool.Instance.isDie)
        {
            return;
        }
        if (other.tag == "Player")
        {
            TunerEventMgr.Instance.DispatchEvent(ELobbyEvent.EVENT_CHECK_BIGFISH,"bigfish");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            TunerEventMgr.Instance.DispatchEvent(ELobbyEvent.EVENT_CHECK_BIGFISH_OUT, "bigfish");
        }
    }
}
