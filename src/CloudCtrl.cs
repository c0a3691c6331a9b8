/*
 * Spawns cloud scenery on top of LevelItem. Each cloud uses one of three model variants and is
 * placed at a random X/Y inside the minX..maxX and minY..maxY bounds. Creation randomizes the
 * model's rotation and attaches CloudObject, so the cloud can swap models on a style change, and
 * PassDestory at distance 5.
 */
using UnityEngine;

public class CloudCtrl : LevelItem {

    public float minY = 0;
    public float maxY = 0;

    public float minX = -2;
    public float maxX = 3;

    public override string GetNamePostfix()
    {
        // Integer Random.Range excludes its upper bound, so the postfix is "1", "2" or "3".
        return Random.Range(1, 4).ToString();
    }

    public override void OnCreated(GameObject go,string post, string name, GameObject view)
    {
        if (view)
        {
            RandomRotation randomRotation = view.GetComponent<RandomRotation>();
            if (randomRotation)
            {
                randomRotation.RandomRot();
            }
        }

        CloudObject cloudObject = go.AddComponent<CloudObject>();
        cloudObject.postfix = post;
        cloudObject.mName = name;

        PassDestory passDestory = go.AddComponent<PassDestory>();
        passDestory.distance = 5f; 
    }

    public override Vector2 GetXY()
    {
        float x = Random.Range(minX, maxX);
        float y = Random.Range(minY, maxY);
        return new Vector2(x, y);
    }
}
