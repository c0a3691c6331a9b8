/*
 * Places gold balls as a bounded random walk. Each new point is drawn within half the area's width
 * and height around LevelMgr.LastGoldBallXY, clamped to x in [-5, 5] and y in [-6.5, 10], then
 * stored back for the next call.
 */
using UnityEngine;

public class GoldBallCtrl : LevelItem {
    float top = 10f;
    float bottom = -6.5f;
    float left = -5;
    float right = 5;
    public override Vector2 GetXY()
    {
        Vector2 last = LevelMgr.Instance.LastGoldBallXY;
        float width = right - left;
        float height = top - bottom;
        // Example: the width is 10 and the height 16.5. From a last x of 4, x is drawn from -1 to
        // 9, and anything above 5 clamps to 5.
        float x = Random.Range(last.x - width / 2, last.x + width / 2);
        float y = Random.Range(last.y - height / 2, last.y + height / 2);
        if (x < left)
        {
            x = left;
        }

        if (x > right)
        {
            x = right;
        }

        if (y > top)
        {
            y = top;
        }

        if (y < bottom)
        {
            y = bottom;
        }

        // The clamped value is stored, so the next draw always centres on a point inside the
        // bounds.
        LevelMgr.Instance.LastGoldBallXY = new Vector2(x, y);

        return LevelMgr.Instance.LastGoldBallXY;
    }

    public override void OnCreated(GameObject go, string post, string name, GameObject view)
    {
        PassDestory passDestory = go.AddComponent<PassDestory>();
        passDestory.distance = 5f; 
    }

}
