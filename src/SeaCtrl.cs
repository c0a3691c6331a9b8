/*
 * Attaches a SeaObject that carries the postfix and name to each created piece, along with a
 * PassDestory set to distance 40.
 */
using UnityEngine;
using Tuner;
using Tuner.Data;
using Tuner.Event;

public class SeaCtrl : LevelItem
{
    public override void OnCreated(GameObject go, string post, string name, GameObject view)
    {
        SeaObject seaObject = go.AddComponent<SeaObject>();
        seaObject.postfix = post;
        seaObject.mName = name;

        PassDestory passDestory = go.AddComponent<PassDestory>();
        passDestory.distance = 40;
    }
}
