/*
 * Runs the level as a singleton set in Awake. ChangeStyle reads a style row and loads its colour
 * LUT, rebuilding the lighting, big fish and island, sea and cloud spawners only where a part's id
 * changed, then broadcasts StyleChanged so spawned objects swap models. Each frame it spawns
 * queued enemies, pools retired big fish, drives the island and sea spawners, spawns a far fish on
 * a timer and advances crossingTM along its ThunderMatrix chain. GoldBallCtrl keeps its walk state
 * in LastGoldBallXY.
 */
using Tuner.Data;


using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// A queued enemy spawn. AddEnemy fills Positon, and CreateEnemy consumes it.
/// </summary>
public class EnemyCreateInfo
{
    public Vector3 Positon;
}

public class LevelMgr : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so whichever LevelMgr awakes last is the one every other script reaches.
    /// </summary>
    public static LevelMgr Instance = null;
    public Vector3 mLastPos;

    public GameObject container;
    public ThunderMatrix crossingTM;
    /// <summary>
    /// With FarFishLastTime at 0, the first far fish appears once Time.time reaches
    /// FarFishIntervalTime.
    /// </summary>
    public float FarFishLastTime = 0;
    public ThunderMatrix LastTM = null;
    public GameObject bigfish;
    public TDStruct.level LevelData;
    public TDStruct.level NextLevelData;
    
    public InLandCtrl inland;
    public SeaCtrl sea;
    public CloudCtrl cloud;

    public GameObject lighting;
    //深海
    public float SeaInterval = 33f;
    public float SeaIntervalOffset = 3f;

    public float FarFishIntervalTime = 15f;
    public Vector2 LastGoldBallXY = Vector2.zero;
    public int FarFishId = 1;
    public int obstacleId = 1;
    public int WaterEffectId = 1;

    private Vector3 createEnemyPos;
    private GameObject CreateEnemyContainer;

    private void Awake()
    {
        // The obstacles root exists from Awake, before any spawner created by a style change
        // parents items to it.
        Instance = this;
        container = new GameObject("obstacles");
    }

    /// <summary>
    /// Caches LUT textures by GroupName1, so each is loaded from Resources once. A failed load
    /// caches null.
    /// </summary>
    Dictionary<string,Texture2D> lutmap = new Dictionary<string, Texture2D>();
    public int lastStypeId = -1;
    // Use this for initialization

    public List<EnemyCreateInfo> enemyCreateInfoList = new List<EnemyCreateInfo>();
    void Start () {

        // The player's starting position becomes the first lastZ for the island and cloud
        // spawners, so PlayerCtrl.Instance must exist by this Start.
        mLastPos = PlayerCtrl.Instance.transform.position;

    }

    public void TimeCreateEnemy(float time)
    {
        // Invoke is by name. Each pending call pops one queue entry when it fires.
        Invoke("CreateEnemy", time);
    }

    /// <summary>
    /// Places the first queued enemy: an EnemyContainer at its position, filled from an Enemy row picked from the
    /// level row's EnemyId list ('|' separated), the way EnemyCtrl.OnHitChange fills a replacement.
    /// </summary>
    public void CreateEnemy()
    {
        // The queue is first in, first out, and an empty queue makes a pending call a no-op.
        if (enemyCreateInfoList.Count == 0)
        {
            return;
        }
        EnemyCreateInfo info = enemyCreateInfoList[0];
        enemyCreateInfoList.RemoveAt(0);
        // Example: EnemyId "3|7" picks row 3 or 7 with equal odds, since integer Random.Range
        // excludes its upper bound. A non-numeric entry makes Convert.ToInt32 throw.
        string[] ids = LevelData.EnemyId.Split('|');
        TDStruct.Enemy data = Tuner.Singleton<TDRoot>.Instance.getTable("Enemy").GetStruct<TDStruct.Enemy>(Convert.ToInt32(ids[UnityEngine.Random.Range(0, ids.Length)]));
        GameObject enemyContainer = ObjectPool.InstancePrefab("EnemyContainer", info.Positon);
        EnemyCtrl enemy = enemyContainer.GetComponentInChildren<EnemyCtrl>();
        enemy.EnemyId = data.ID;
        enemy.hp = data.Hp;
        enemy.PopUpName = data.Pop;
        enemy.AwardScore = data.M;
        enemy.AwardCoin = data.G;
        enemy.IsAwardGodPower = data.Item == 1;
        // RemoveEmptyEntries makes an empty DontAttack add nothing, and "1||2" adds 1 and 2.
        foreach (string id in data.DontAttack.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            enemy.dontAttack.Add(Convert.ToInt32(id));
        }
        enemy.SetView(data.ActorId);
    }

    public GameObject CreateObject(string name)
    {
        return ObjectPool.InstancePrefab(name);
    }

    private int ChangeStyleIdBake;
    /// <summary>
    /// Only one pending id is kept: a second call before the first fires overwrites it, so both
    /// invokes apply the latest id.
    /// </summary>
    public void TimeChangeStyle(int dataId,float time)
    {
        ChangeStyleIdBake = dataId;
        Invoke("ChangeStyleNone", time);
    }

    public void ChangeStyleNone()
    {
        this.ChangeStyle(ChangeStyleIdBake);
    }

    private Texture2D tempLut;
    private GameObject oldamplify;
    public void ChangeStyle(int dataid)
    {
        TDStruct.style styleRow = Tuner.Singleton<Tuner.Data.TDRoot>.Instance.getTable("style").GetStruct<TDStruct.style>(dataid);
        if (lutmap.ContainsKey(styleRow.GroupName1) == false)
        {
            tempLut = Resources.Load("Lut/" + styleRow.GroupName1) as Texture2D;
            lutmap.Add(styleRow.GroupName1, tempLut);
        }
        else
        {
            tempLut = lutmap[styleRow.GroupName1];
        }
        
        // The LUT is assigned before the volume object is cloned, so the clone that replaces it
        // carries the new texture. Destroy takes effect at the end of the frame.
        if (StartUp.Instance.startAmplifyColor != null)
        {
            StartUp.Instance.startAmplifyColor.LutTexture = tempLut;
            
            oldamplify = StartUp.Instance.startAmplifyColor.gameObject;

            StartUp.Instance.startAmplifyColor = 
                Instantiate(StartUp.Instance.startAmplifyColor.gameObject).GetComponent<AmplifyColorVolume>();
            
            Destroy(oldamplify);
        }

        // Passes the style row's per-part ids. The overload applies only the parts that differ
        // from the last applied ids.
        ChangeStyle(styleRow.FarFish, styleRow.NearFish,styleRow.Cloud, styleRow.Sea, styleRow.Island, styleRow.Light, styleRow.ObstacleSkin, styleRow.Water_Effect);
        lastStypeId = dataid;
    }


    /// <summary>
    /// Always loads lighting prefab 0 and tweens from the previous light's values in 0.1 s, without
    /// the skybox step of ChangeLighting. SetGameLighting goes back to the style's lighting.
    /// </summary>
    public void SetUILighting()
    {
        int id = 0;
        if (lighting != null)
        {
            lastLight = lighting.GetComponentInChildren<Light>();
            lastLightColor = lastLight.color;
            lastLightPower = lastLight.intensity;
            Destroy(lighting);
        }

        lighting = GUtil.InstancePrefab("lighting/lighting" + id);
        currentLight = GUtil.FindGameObjectInChildren("Directional light", lighting.transform).GetComponent<Light>();
        targetLightColor = currentLight.color;
        targetLightPower = currentLight.intensity;


        if (lastLight != null)
        {
            currentLight.color = lastLightColor;
            currentLight.intensity = lastLightPower;
            currentLight.enabled = true;
            DOTween.To(() => { return CurrentLightPower; }, x => { CurrentLightPower = x; },
            targetLightPower, 0.1f);
            DOTween.To(() => { return CurrentLightColor; }, y => { CurrentLightColor = y; },
                targetLightColor, 0.1f);
        }
        else
        {
            currentLight.enabled = true;
        }
    }

    public void SetGameLighting()
    {
        // Reloads the last style lighting id, using the full lightChangeTime transition.
        ChangeLighting(lastlighting);
    }
    public void ChangeStyle(int farfish, int bigfish, int cloud, int sea, int island, int lighting, int obstacle, int watereffect)
    {
        // Each last* id starts at -1, so the first call rebuilds every part whose id is not -1,
        // and later calls rebuild only changed parts.
        if (farfish != lastfarfish)
        {
            lastfarfish = farfish;
            ChangeFarfish(farfish);
        }

        if (bigfish != lastbigfish)
        {
            lastbigfish = bigfish;
            ChangeBigFish(bigfish);
        }
        if (cloud != lastcloud)
        {
            lastcloud = cloud;
            ChangeCloud(cloud);
        }
        if (sea != lastsea)
        {
            lastsea = sea;
            ChangeSea(sea);
        }
        if (island != lastisland)
        {
            lastisland = island;
            ChangeIsLand(island);
        }
        if (lighting != lastlighting)
        {
            lastlighting = lighting;
            ChangeLighting(lighting);
        }

        if (obstacle != lastobstacle)
        {
            lastobstacle = obstacle;
            ChangeObstacle(obstacle);
        }

        if (watereffect != lastwatereffect)
        {
            lastwatereffect = watereffect;
            ChangeWaterEffect(watereffect);
        }
        

        // The event is dispatched on every call, even when nothing changed; listeners rely on
        // their own name checks.
        Tuner.Singleton<Tuner.Event.TunerEventMgr>.Instance.DispatchEvent((int)Tuner.Event.TunerEventType.StyleChanged, null);
    }

    private int lastfarfish = -1;
    private int lastbigfish = -1;
    private int lastcloud = -1;
    private int lastsea = -1;
    private int lastisland = -1;
    private int lastlighting = -1;
    private int lastobstacle = -1;
    private int lastwatereffect = -1;
    public void ChangeWaterEffect(int id)
    {
        this.WaterEffectId = id;
    }
    public void ChangeObstacle(int id)
    {
        this.obstacleId = id;
    }

    Color lastLightColor;
    float lastLightPower;

    Color targetLightColor;
    float targetLightPower;

    /// <summary>
    /// Getter/setter pairs let DOTween tween whichever light is current.
    /// </summary>
    public Color CurrentLightColor
    {
        get
        {
            return currentLight.color;
        }
        set
        {
            currentLight.color = value;
        }
    }

    public float CurrentLightPower
    {
        get
        {
            return currentLight.intensity;
        }
        set
        {
            currentLight.intensity = value;
        }
    }

    Light currentLight;
    Light lastLight;
    public float lightChangeTime = 2f;
    /// <summary>
    /// Captures the old light's colour and intensity, replaces the lighting prefab, starts the new
    /// light at the old values and tweens to the prefab's own values. Example: old intensity 1, new
    /// 0.5 and lightChangeTime 2 give a fade from 1 to 0.5 over 2 seconds.
    /// </summary>
    public void ChangeLighting(int id)
    {
        if (lighting != null)
        {
            lastLight = lighting.GetComponentInChildren<Light>();
            lastLightColor = lastLight.color;
            lastLightPower = lastLight.intensity;
            // The old values are read before Destroy; destruction is deferred to the end of the
            // frame anyway.
            Destroy(lighting);
        }

        lighting = GUtil.InstancePrefab("lighting/lighting" + id);
        currentLight = GUtil.FindGameObjectInChildren("Directional light", lighting.transform).GetComponent<Light>();
        targetLightColor = currentLight.color;
        targetLightPower = currentLight.intensity;
        

        // lastLight stays set after the first change, so only the very first lighting appears
        // without a tween.
        if (lastLight != null)
        {
            currentLight.color = lastLightColor;
            currentLight.intensity = lastLightPower;
            currentLight.enabled = true;
            DOTween.To(() => { return CurrentLightPower; }, x => { CurrentLightPower = x; },
            targetLightPower, lightChangeTime);
            DOTween.To(() => { return CurrentLightColor; }, y => { CurrentLightColor = y; },
                targetLightColor, lightChangeTime);
            lighting.GetComponent<SkyboxInit>()._Time = 0.1f;
            lighting.GetComponent<SkyboxInit>().change();
        }
        else
        {
            lighting.GetComponent<SkyboxInit>()._Time = 0.1f;
            lighting.GetComponent<SkyboxInit>().change();
            currentLight.enabled = true;
        }
    }

    public void ChangeIsLand(int id)
    {

        if (!inland)
        {
            inland = gameObject.AddComponent<InLandCtrl>();
            // Created on the first call, spaced 18 apart from the player's start z. Later calls
            // only rename, so spacing and last z carry on, and only newly spawned islands use the
            // new folder.
            inland.Init(18, 0, "IsLand/IsLand" + id + "/", mLastPos.z);
        }
        else
        {
            inland.mName = "IsLand/IsLand" + id + "/";
        }
    }

    public void ChangeSea(int id)
    {
        if (!sea)
        {
            sea = gameObject.AddComponent<SeaCtrl>();
            // A lastZ of -SeaInterval puts the first sea at -33 + 33 + 3 = 3 with the defaults.
            sea.Init(SeaInterval, SeaIntervalOffset, "Sea/Sea" + id, -SeaInterval);
        }
        else
        {
            sea.mName = "Sea/Sea" + id;
        }
    }

    public float CloudInterval = 32;
    public float CloudFarOffset = 20;

    public float CloudMinX = -5;
    public float CloudMaxX = 5;
    public float CloudMinY = 0f;
    public float CloudMaxY = 0f;
    public void ChangeCloud(int id)
    {
        if (!cloud)
        {
            cloud = gameObject.AddComponent<CloudCtrl>();
            // The far offset is added to every step, so with defaults clouds sit 52 apart, while
            // the spawn check uses only the 32 interval. Bounds are copied once here; later edits
            // to CloudMin/Max do not reach the spawner.
            cloud.Init(CloudInterval, CloudFarOffset, "Cloud/Cloud" + id + "/", mLastPos.z);
            cloud.minX = this.CloudMinX;
            cloud.maxX = this.CloudMaxX;
            cloud.minY = this.CloudMinY;
            cloud.maxY = this.CloudMaxY;
        }
        else
        {
            cloud.mName = "Cloud/Cloud" + id + "/";
        }
    }

    public void ChangeFarfish(int id)
    {
        this.FarFishId = id;
    }

    public void ChangeBigFish(int id)
    {

        if (bigfish != null)
        {
            // The old big fish goes to deleteList and is pooled on the next Update.
            deleteList.Add(bigfish);
        }
        bigfish = GUtil.InstancePrefab("bigfish/bigfish" + id);
    }

    public void CreateOneView()
    {

    }

    public List<GameObject> deleteList = new List<GameObject>();
    // Update is called once per frame
    float enemyCreateCheckInterval = 0.3f;
    float lastEnemyCreateCheck = 0;
    void Update()
    {
        // At most one spawn is scheduled per 0.3 s, each firing 0.2 s later. The timer only resets
        // while the queue has entries, so the first enemy added after a quiet spell is scheduled
        // at once.
        if (Time.time > lastEnemyCreateCheck + enemyCreateCheckInterval)
        {
            if (enemyCreateInfoList.Count > 0)
            {
                lastEnemyCreateCheck = Time.time;
                TimeCreateEnemy(0.2f);
            }
        }

        if (deleteList.Count > 0)
        {
            foreach (GameObject go in deleteList)
            {
                // Retired objects are pooled under their own names, and the list is cleared
                // afterwards.
                Tuner.Singleton<ObjectPool>.Instance.Add(go.name, go);
            }
            deleteList.Clear();
        }

        // Unity also calls Update on these added components, so island and sea spawn checks run
        // twice per frame, while clouds rely on Unity's call alone.
        if (inland != null)
        {
            inland.Update();
        }

        if (sea != null)
        {
            sea.Update();
        }

        if (Time.time >= (FarFishLastTime + FarFishIntervalTime))
        {
            CreateFarFish();
            FarFishLastTime = Time.time;
        }

        CheckCross();
    }

    public void CreateFarFish()
    {
        float y = -2f;
        // Integer Random.Range gives x from -8 to 1 and a z offset of 22 to 25 ahead of the
        // player.
        float x = UnityEngine.Random.Range(-8, 2);
        float z = PlayerCtrl.Instance.transform.position.z + UnityEngine.Random.Range(22, 26);
        GameObject fish = ObjectPool.InstancePrefab("FarFish/FarFish" + FarFishId, new Vector3(x, y, z));
        // Each far fish is removed 5 seconds after it spawns.
        Destroy(fish, 5);
    }

    /// <summary>
    /// Moves crossingTM to the next link once the player passes it, at most one link per frame, and
    /// clears it after the last link.
    /// </summary>
    public void CheckCross()
    {
        if (LevelMgr.Instance.crossingTM != null)
        {
            if (PlayerCtrl.Instance.transform.position.z > LevelMgr.Instance.crossingTM.transform.position.z)
            {
                if (LevelMgr.Instance.crossingTM.next != null)
                {
                    LevelMgr.Instance.crossingTM = LevelMgr.Instance.crossingTM.next;
                }
                else
                {
                    LevelMgr.Instance.crossingTM = null;
                }
            }
        }
    }

    /// <summary>
    /// Queues an enemy at x 0, y 2; Update spawns it on a later check.
    /// </summary>
    public void AddEnemy(float z)
    {
        EnemyCreateInfo info = new EnemyCreateInfo();
        info.Positon = new Vector3(0, 2, z);
        Instance.enemyCreateInfoList.Add(info);
    }




    public ThunderMatrix RandomCreateThunderAndGoldBall()
    {
        return null;
    }

    

    public void Create1(string prefabName, float offsetZ)
    {

    }

    public GameObject CreateAt0(string prefabName)
    {
        

        return null;
    }

    public void Create(string prefabName)
    {
        Debug.Log(prefabName);
    }

    public void CreateSea()
    {

    }

    public void CreateIsLand()
    {
        
    }

}
