/*
 * Sends OnHitChange up the hierarchy of an entering Feet- or Head-tagged collider, but only while
 * the selected character's ChangeEnemyID is nonzero.
 */
using UnityEngine;

public class ReplaceEnemyColider : MonoBehaviour
{
    private EnemyCtrl ctrl;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Feet" || other.tag == "Head")
        {
            if (Tuner.Singleton<DataPool>.Instance.SelectCharacterData.ChangeEnemyID != 0)
            {
                other.SendMessageUpwards("OnHitChange");
            }
        }
    }
}
