/*
 * The first time the player passes this object's z after the level has loaded, this applies the
 * current level data's style through LevelMgr with a 0.1 s argument. It does this only once per
 * instance.
 */
using UnityEngine;
using TDStruct;
using Tuner;
public class ChangeSkin : MonoBehaviour
{
    private bool isChanged = false;
    private int id = 0;
    // Use this for initialization

    void Start()
    {
       
    }

    // Update is called once per frame

    void Update()
    {
        if (StartUp.Instance.isLevelLoaded)
        {
            if (!isChanged && PlayerCtrl.Instance != null && PlayerCtrl.Instance.transform.position.z > this.transform.position.z)
            {
                // Past z 0, a style id that differs from lastStypeId counts as a new level
                // segment. At or before z 0, missing LevelData aborts the change, and it is
                // retried next frame because isChanged stays false.
                if (PlayerCtrl.Instance.transform.position.z > 0)
                {
                    id = LevelMgr.Instance.LevelData.StyleId;
                    if (LevelMgr.Instance.lastStypeId != id)
                    {
                        DataPool.Instance.LevelNumber += 1;
                    }
                }
                else
                {
                    if (LevelMgr.Instance.LevelData == null)
                    {
                        return;
                    }
                    id = LevelMgr.Instance.LevelData.StyleId;
                }
                LevelMgr.Instance.TimeChangeStyle(id, 0.1f);
                isChanged = true;

            }
        }

    }


}
