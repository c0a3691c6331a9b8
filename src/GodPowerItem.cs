/*
 * When the living player enters, hides this pickup, clears reliveGodPower and sends GodPowerStart
 * to the player.
 */
using UnityEngine;

public class GodPowerItem : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !PlayerCtrl.Instance.isDead)
        {
            this.gameObject.SetActive(false);
            PlayerCtrl.Instance.reliveGodPower = false;
            other.SendMessage("GodPowerStart", null);
        }
    }


}
