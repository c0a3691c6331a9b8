/*
 * Spawns level pieces one by one along +z and picks each piece's variant number either from
 * currentNumber or at random between StartNumber and EndNumber. CreateCheck builds the next piece
 * once the player is close enough and then advances currentNumber, so Create always sees the
 * number of the piece it is building. Create also queues enemy spawn points in LevelMgr, either
 * from IsHasEnemy or, on the last piece, from the next level's data.
 */
using System;
using UnityEngine;
using Tuner;
using System.Collections.Generic;

public class ThunderCtrl : LevelItem
{
    public int StartNumber
    {
        set
        {
            _startNumber = value;
        }

        get
        {
            return _startNumber;
        }
    }
    public int EndNumber
    {
        set
        {
            _endNumber = value;
        }

        get
        {
            // -1 means no end has been set, so the range runs up to GroupLength.
            if (_endNumber == -1)
            return GroupLength;
            return _endNumber;
        }

    }

    private int _startNumber = 1;
    private int _endNumber = -1;
    public int currentNumber = 1;
    public int GroupLength = 1;
    public LevelType type;
    public int LevelCount;
    public List<bool> IsHasEnemy;

    public override string GetNamePostfix()
    {
        switch (type)
        {
            case LevelType.edit:
                {
                    return postEdit();
                }

            case LevelType.random:
                {
                    return PostRandom();
                }
        }
        return postEdit();
    }

    public string postEdit()
    {
        return currentNumber.ToString();
    }

    public string PostRandom()
    {
        // The int overload of Random.Range excludes its maximum, which is why 1 is added. For
        // example, StartNumber 1 with GroupLength 3 gives 1, 2 or 3.
        int number = UnityEngine.Random.Range(StartNumber,EndNumber+1);
        return number.ToString();
    }


    public override GameObject Create()
    {
        Vector2 rp = GetXY();
        // Each piece sits mInterval plus mIntervalOffset beyond the previous one, and mLastZ
        // advances to match.
        float lastz = mLastZ + mInterval + mIntervalOffset;
        mLastZ = lastz;
        string post = GetNamePostfix();
        GameObject view = GUtil.InstancePrefab(mName + post);

        if (view != null)
        {
            GameObject head = new GameObject("contain");
            head.name = mName;
            head.transform.position = new Vector3(rp.x, rp.y, lastz);
            head.transform.parent = LevelMgr.Instance.container.transform;
            view.transform.parent = head.transform;
            view.transform.localPosition = UnityEngine.Vector3.zero;

            OnCreated(head, post, mName, view);
        }


        

        if(view)
        {
            // mLastPos changes only when a view was actually made, so the enemy positions below
            // can still be based on an earlier piece.
            LevelMgr.Instance.mLastPos = view.transform.position;
        }

        // On the last piece, an enemy is queued halfway into the next level's interval if that
        // level's Type is 2. Any other piece reads IsHasEnemy with a 1-based index.
        if (currentNumber == LevelCount)
        {
            if (LevelMgr.Instance.NextLevelData.Type == 2)
            {
                EnemyCreateInfo info = new EnemyCreateInfo();
                info.Positon = new Vector3(0, 2, LevelMgr.Instance.mLastPos.z + LevelMgr.Instance.NextLevelData.Interval / 2);
                LevelMgr.Instance.enemyCreateInfoList.Add(info);
            }

        }
        else
        {
            if (IsHasEnemy != null && IsHasEnemy[currentNumber-1])
            {
                EnemyCreateInfo info = new EnemyCreateInfo();
                info.Positon = new Vector3(0, 2, LevelMgr.Instance.mLastPos.z + LevelMgr.Instance.LevelData.Interval / 2);
                LevelMgr.Instance.enemyCreateInfoList.Add(info);
            }
        }
        return view;
    }

	public GameObject CreateCheck()
	{
		GameObject result = null;

        // For example, with mInterval 20 and mLastZ 100, a new piece is built once the player's z
        // passes 50.
        if (PlayerCtrl.Instance.transform.position.z + 60 + mInterval / 2 > mLastZ +mInterval)
        {
            result = this.Create();
            currentNumber++;
        }

        return result;
	}

    public override void OnCreated(GameObject go, string post, string name, GameObject view)
    {
        PassDestory passDestory = go.AddComponent<PassDestory>();
        // Pieces from this class are given a PassDestory distance of 200.
        passDestory.distance = 200;
    }

    public override GameObject CreateUpdate()
    {
        return null;
    }
}
