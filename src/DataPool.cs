/*
 * Singleton store for game state. Gold, score, top, die count, volume, language, try counts and
 * award timing live in PlayerPrefs and so persist, while the death flag, level counters, gaming
 * volume and selected character stay in memory. Both volume setters dispatch the volume-changed
 * event that AudioPlayer instances listen to, and language and try-count changes raise C# events.
 * Award timing reads an interval table and compares the saved last award time with the current
 * time.
 */
using UnityEngine;
using TDStruct;
using Tuner;
using Tuner.Audio;
using Tuner.Event;
using Tuner.Data;
using System;

public class DataPool : Singleton<DataPool> {

    public event Action OnTryNumberChange;

    public bool isDie = false;
    public int TryAcotrId = 0;

    public string LevelTypeId;
    public int UsingPlayerId = 1;
    int usingEnemyId = 2;

    public int GetTryNumber(int id)
    {
        // Each actor id has its own key, and an unset key returns 0.
        return PlayerPrefs.GetInt("actor_try"+id,0);
    }
    public void SetTryNumber(int id, int number)
    {
        PlayerPrefs.SetInt("actor_try" + id, number);
        if (OnTryNumberChange != null)
        {
            OnTryNumberChange();
        }
    }
    /// <summary>
    /// 金钱
    /// </summary>
    public int Gold
    {
        get
        {
            // Returns the stored gold, or 999999999 if no value has been saved.
            return PlayerPrefs.GetInt("gold", 999999999);
        }
        set
        {
            // An increase plays a clip from the audio table at the camera and fires the gold
            // animation trigger before the new value is saved; a decrease is saved silently.
            if (value > Gold)
            {
                audio table = Tuner.Singleton<TDRoot>.Instance.getTable("audio").GetStruct<audio>(13);
                AudioClip clip = AudioClipCache.Instance.GetClip(table.Name);
                AudioSource.PlayClipAtPoint(clip, PlayerCtrl.Instance.camCtrl.transform.position, Volume);
                GoldAnim.me.anim.SetTrigger("set");
                PlayerPrefs.SetInt("gold", Gold);
            }
            PlayerPrefs.SetInt("gold", value);
        }
    }

    public void setGold(int number)
    {
        Gold = number;
    }
    private int levelNumber = 1;//当前场景段数
    public int levelId = 1;
    /// <summary>
    /// 关卡数
    /// </summary>
    public int LevelNumber
    {
        get
        {
            return levelNumber;
        }
        set
        {
            levelNumber = value;
            // Setting the level number also snapshots the current score into
            // lastAddLevelNumberScore.
            lastAddLevelNumberScore = Score;
        }
    }

    /// <summary>
    /// 分数
    /// </summary>
    public int Score
    {
        get
        {
            return PlayerPrefs.GetInt("Score", 0);
        }
        set
        {

            PlayerPrefs.SetInt("Score", value);
        }

    }
    /// <summary>
    /// 死亡次数
    /// </summary>
    public int DieCount
    {
        get
        {
            return PlayerPrefs.GetInt("DieCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("DieCount", value);
        }
    }
    /// <summary>
    /// 游戏音量
    /// </summary>
    public float Volume
    {
        get
        {
            return PlayerPrefs.GetFloat("volume", 1f);
        }
        set
        {
            PlayerPrefs.SetFloat("volume", value);
            Tuner.Event.TunerEventMgr.Instance.DispatchEvent(ELobbyEvent.EVENT_VALUME_CHANGED, null);
        }
    }

    public int Language
    {
        get
        {
            int result;
            if (Application.systemLanguage == SystemLanguage.Chinese
                || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                result = (int)ELanguageType.Cn;
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                result = (int)ELanguageType.Tw;
            }
            else
            {
                result = (int)ELanguageType.En;
            }
            // The system-language choice is only the default; a saved language overrides it.
            return PlayerPrefs.GetInt("language", result);
        }
        set
        {
            PlayerPrefs.SetInt("language", value);
            if (OnLanguageChanged != null)
            {
                OnLanguageChanged();
            }
        }
    }
    /// <summary>
    /// 游戏中NPC音量
    /// </summary>
    public float GamingVolume
    {
        get
        {
            return gamingvolume;
        }
        set
        {
            gamingvolume = value;
            Tuner.Event.TunerEventMgr.Instance.DispatchEvent(ELobbyEvent.EVENT_VALUME_CHANGED, null);
        }
    }

    /// <summary>
    /// 历史分数
    /// </summary>
    public int Top
    {
        get
        {
            return PlayerPrefs.GetInt("top", 0);
        }
        set
        {

            PlayerPrefs.SetInt("top", value);
        }
    }

    public event Action OnLanguageChanged;

    public DateTime LastAwardTime()
    {
        // When no time has been saved, the string "0" is passed to GUtil for conversion.
        return GUtil.GetTimeFromBinaryString(PlayerPrefs.GetString("LastAwardTime", "0"));
    }

    public void LastAwardTime(DateTime time)
    {
        PlayerPrefs.SetString("LastAwardTime", GUtil.GetTimeBinaryString(time));
    }

    public int AwardTimes()
    {
        return PlayerPrefs.GetInt("AwardTimes", 1);
    }

    public void AwardTimes(int times)
    {
        PlayerPrefs.SetInt("AwardTimes", times);
    }

    public int getAwardInterval()
    {
        int times = AwardTimes();
        // Clamps the award count to the table's record count, so with 3 records any count above 3
        // reads record 3's interval.
        if (times > Tuner.Singleton<TDRoot>.Instance.getTable("AwardInterval").RecordNum)
        {
            times = Tuner.Singleton<TDRoot>.Instance.getTable("AwardInterval").RecordNum;
        }
        return Tuner.Singleton<TDRoot>.Instance.getTable("AwardInterval").GetStruct<AwardInterval>(times).Interval;
    }

    /// <summary>
    /// 是否可以免费领取
    /// </summary>
    /// <returns></returns>
    public bool IsCanAward()
    {
        int interval = getAwardInterval();
        // A free award is allowed only strictly after the last award time plus the interval in
        // minutes; at exactly that moment Compare returns 0 and this returns false.
        int result = DateTime.Compare(System.DateTime.Now, LastAwardTime().AddMinutes(interval));
        if (result > 0)
        {
            return true;
        }
        return false;
    }

    public void SetTop(int number)
    {
        PlayerPrefs.SetInt("top", number);
        Top = number;
    }
    
    public void SetTopAndRoport(int number)
    {
        PlayerPrefs.SetInt("top", number);
        Top = number;
        // The score is reported only when the platform's local user is signed in, and the callback
        // is null, so the result is ignored.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(Tuner.Singleton<DataPool>.Instance.Top, "3dballoon_topscore", null);
        }
    }

    /// <summary>
    /// Gaming volume is kept only in memory and is not written to PlayerPrefs.
    /// </summary>
    private float gamingvolume = 1f;

    public TDStruct.character SelectCharacterData;
    public int reliveNum = 0;

    public bool ClickReiveAd = false;

    public int lastAddLevelNumberScore = 0;
}
