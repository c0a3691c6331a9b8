/*
 * Drives the egg machine, which spends 100 gold on a character. GO pays, and after 0.5 s AnimPush
 * starts the "push" animation. ThomasAnimReceiver forwards its end to OnThomasAnimEnd, which hides
 * the box and spawns the opening egg; EggAnimReceiver then forwards the egg's end to OnEggAnimEnd.
 * That method picks an unowned id from the Constants list, or else makes a weighted draw over the
 * character table. It marks the id owned under the "hasactor" PlayerPrefs key and opens the
 * selection screen focused on it.
 */
using UnityEngine;
using Tuner.Data;
using Tuner.Audio;
using System.Collections.Generic;


public class ThomasView : MonoBehaviour
{
    public Animator anim;
    AudioPlayer audioplay;
    AudioPlayer audioplay2;
    public GameObject egg;
    public GameObject box;
    private AudioPlayer animAudio;

    public void Awake()
    {
        // Two players are kept: audioplay2 loops the track started in OnEnable, and audioplay is
        // used to stop row 2 in GO.
        audioplay = gameObject.AddComponent<AudioPlayer>();
        audioplay.Isgaming = false;
        audioplay2 = gameObject.AddComponent<AudioPlayer>();
        audioplay2.Isgaming = false;
        anim = GetComponentInChildren<Animator>();
        box = GUtil.FindGameObjectInChildren("ThomasBox", transform);
    }
    // Use this for initialization
    void Start()
    {
        // Looks up rows 9, 3 and 4 through AudioClipCache ahead of AnimPush and EggBombAudio,
        // which play them; the returned clips are not kept.
        TDStruct.audio sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(9);
        AudioClip aSound = AudioClipCache.Instance.GetClip(sa.Name);
        sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(3);
        aSound = AudioClipCache.Instance.GetClip(sa.Name);
        sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(4);
        aSound = AudioClipCache.Instance.GetClip(sa.Name);
    }

    // Update is called once per frame
    void Update()
    {
    }

	public void OnEnable()
	{
        // Pairs with ThomasUI.OnDisable, which reopens the main camera.
        StartUp.Instance.CloseMainCamera();
        LevelMgr.Instance.SetUILighting();
        TDStruct.audio sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(1);
        audioplay2.loop(true);
        audioplay2.Play(sa.Name);

        if (box)
        {
            box.SetActive(true);
        }
	}

    public void GO()
    {
        // Score is reported as the new top only when it beats it, and it is reset whether or not
        // gold suffices.
        if (DataPool.Instance.Score > DataPool.Instance.Top)
        {
            DataPool.Instance.SetTopAndRoport(DataPool.Instance.Score);
        }
        DataPool.Instance.Score = 0;

        audioplay2.Stop();
        // Uses the same price ThomasUI checks; the ReStart branch covers a call made without
        // enough gold.
        if (DataPool.Instance.Gold >= 100)
        {
            DataPool.Instance.setGold(DataPool.Instance.Gold - 100);
            StartUp.Instance.GoldUI.gameObject.SetActive(false);
            Invoke("AnimPush", 0.5f);
            TDStruct.audio sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(2);
            audioplay.StopPlay(sa.Name);
        }
        else
        {
            StartUp.Instance.ReStart();
        }
    }

    public void AnimPush()
    {
        anim.SetTrigger("push");
        TDStruct.audio sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(9);
        // The handle is kept so ShowEgg can stop this sound when the egg appears; row 3 is not
        // tracked.
        animAudio = StartUp.Instance.PlayAudio(sa.Name, true, false);
        sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(3);
        StartUp.Instance.PlayAudio(sa.Name, false, false);
    }

    public void ShowEgg()
    {
        HideThomas();
        if (animAudio != null && animAudio.IsPlaying())
            animAudio.Stop();

        GameObject eggPos = GUtil.FindGameObjectInChildren("eggpos", transform);
        egg = ObjectPool.InstancePrefab("EggOpen", eggPos.transform.position);
    }

    
    public void EggBombAudio()
    {
        TDStruct.audio sa = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(4);
        StartUp.Instance.PlayAudio(sa.Name, false, false);
    }
  
    public void HideThomas()
    {
        if (box)
        {
            box.SetActive(false);
        }
    }

    public void OnThomasAnimEnd()
    {
        ShowEgg();

    }

    public int GetFirstListId()
    {
        TDStruct.Constants c = TDRoot.Instance.getTable("Constants").GetStruct<TDStruct.Constants>(1);
        // Constants row 1 holds comma-separated character ids, and ids whose "hasactor" key is
        // still 0 are the candidates. For "3,5,7" with 5 owned it returns 3 or 7; if all are owned
        // it returns -1.
        string[] actors = c.Value.Split(char.Parse(","));
        Debug.LogError(c.Value);
        List<int> list = new List<int>();
        for (int i = 0; i < actors.Length; i++)
        {
            int hasActor = PlayerPrefs.GetInt("hasactor" + System.Convert.ToInt32(actors[i]), 0);
            if (hasActor == 0)
            {
                list.Add(System.Convert.ToInt32(actors[i]));
            }
        }

        if (list.Count > 0)
        {
            return list[Random.Range(0, list.Count)];
        }

        return -1;
    }


    public void OnEggAnimEnd()
    {
        if (egg != null)
        {
            Destroy(egg, 0.1f);
        }

        int p_id = GetFirstListId();
        if (p_id == -1)
             p_id = GetRandomId();
        EggBombAudio();
        // Marks the chosen id owned under the same key that GetFirstListId and buy_it read.
        PlayerPrefs.SetInt("hasactor" + p_id.ToString(), 1);
        StartUp.Instance.selectUI.fromThomas = true;
        StartUp.Instance.thomasUI.SetActive(false);
        StartUp.Instance.gamingUI.SetActive(false);
        StartUp.Instance.GoldUI.gameObject.SetActive(true);
        StartUp.Instance.selectVIEW.gameObject.SetActive(true);
        StartUp.Instance.selectUI.gameObject.SetActive(true);
        StartUp.Instance.selectVIEW.FocusByIndex(p_id);
        StartUp.Instance.selectVIEW.ResetButtons();
    }

    public int GetRandomId()
    {
        int id=1;
        TDStruct.character[] allactor = TDRoot.Instance.getTable("character").GetAllStruct<TDStruct.character>();
        // Each Vector3 packs an id with its lower and upper bound as x, y and z.
        List<Vector3> items = new List<Vector3>();
        int totalNum = 0;
        for (int i = 0; i < allactor.Length; i++ )
        {
            // Weights are Thomas * 100 truncated, and each id owns the range totalNum+1 to
            // totalNum+val. Weights 0.5, 0.3 and 0.2 give 1-50, 51-80 and 81-100. A weight of 0
            // makes an empty range that never matches.
            int val = (int)(allactor[i].Thomas * 100);
            items.Add(new Vector3(allactor[i].ID, totalNum + 1, totalNum + val));
            totalNum += val;
        }
        // The int overload excludes the maximum, so this draws from 1 to totalNum. If no range matches, id stays 1.
        int selectNum = Random.Range(1, totalNum + 1);
        for (int i = 0; i < items.Count; i++ )
        {
            if (selectNum >= items[i].y && selectNum <= items[i].z)
            {
                id = (int)items[i].x;
                break;
            }
        }
        return id;
    }


}
