/*
 * Spawns islands beside the track. Each island goes to the left (x -13..-11) or right (x 11..13)
 * at a fixed y of -10.2 and uses one of three model variants. It gets IsLandObject, so it can swap
 * models on a style change, and PassDestory at distance 5.
 */
using UnityEngine;

public class InLandCtrl : LevelItem
{


    // Use this for initialization
    public override void Start()
    {

    }

    public override void OnCreated(GameObject go, string post, string name, GameObject view)
    {
        IsLandObject lo = go.AddComponent<IsLandObject>();
        lo.postfix = post;
        lo.mName = name;
        PassDestory passDestory = go.AddComponent<PassDestory>();
        passDestory.distance = 5f; 
    }

    public override Vector2 GetXY()
    {
        float x = Random.Range(-13.0f, -11.0f);
        // The integer range gives 1 or 2, so each side is chosen with equal odds and the first x
        // is always replaced.
        int type = Random.Range(1, 3);
        switch (type)
        {
            case 1:
                x = Random.Range(-13.0f, -11.0f);
                break;
            case 2:
                x = Random.Range(11.0f, 13.0f);
                break;
            default:
                break;
        }

        float y = -10.2f;
        return new Vector2(x, y);
    }

    public override string GetNamePostfix()
    {
        return Random.Range(1, 4).ToString();
    }

}
