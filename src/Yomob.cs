/*
 * Wraps the ad manager in a lazily created singleton that persists across scene loads, checks
 * whether a video ad is cached, shows it with a five-second throttle, and grants the reward for
 * its type when playback completes. The completion callback reads the stored ad type rather than
 * the call's argument.
 */
using UnityEngine;

public class Yomob : MonoBehaviour{

    private static Yomob instance;

    public static Yomob Instance
    {
        get
        {
            // The first access creates a GameObject carrying this component, and Awake then keeps
            // it across scene loads.
            if (instance == null)
            {
                GameObject obj = new GameObject("Yomob");

                instance = obj.AddComponent<Yomob>();
            }
            return instance;
        }
    }

   


    LD_AdManager.VoideAdEnum adwardType;
    bool isAward = false;

    float lastShowAd = 0;

    public void Init()
    {
		//初始化SDK
        LD_AdManager.getInstance().initVideoSdk();
	}

    

    public void Log(string message)
    {

    }


	void Awake()
    {
		DontDestroyOnLoad(this.gameObject);
    }

    //查询指定类型广告是否有缓存
    public bool CouldShowAd(LD_AdManager.VoideAdEnum type)
    {
        return LD_AdManager.getInstance().isAdReady(type);
    }

    //观看展示固定类型广告
    public void ShowAd(LD_AdManager.VoideAdEnum type)
    {
        // A call within 5 seconds of the previous call is dropped and also restarts the window.
        // For example, a call at 10 shows an ad, a call at 13 is dropped and resets the time to
        // 13, and a call at 17 is also dropped.
        if(Time.time<lastShowAd+5)
        {
            lastShowAd=Time.time;
            return;
        }
        lastShowAd=Time.time;

        // The callback switches on this field, so the reward follows the most recent request that
        // passed the throttle.
        adwardType = type;
        LD_AdManager.getInstance().showVedioAd(type, (bool iscomplete) => {
            if (iscomplete)
            {
                //正常奖励
				switch(adwardType)
				{
					case LD_AdManager.VoideAdEnum.relive:
                    StartUp.Instance.ReLive();
					break;
                    
                    case LD_AdManager.VoideAdEnum.FreeCoinEndGame:
                    StartUp.Instance.openEndGameGift();
					break;
                    case LD_AdManager.VoideAdEnum.FreeCoinShop:
                    StartUp.Instance.openShopGift();
					break;
                    case LD_AdManager.VoideAdEnum.FreePlayerEndGame:
                    case LD_AdManager.VoideAdEnum.FreePlayerShop:
					// Grants 3 tries of the trial actor, makes it the active player (saved under
					// "UsingPlayerId") and restarts the game.
					Tuner.Singleton<DataPool>.Instance.SetTryNumber( Tuner.Singleton<DataPool>.Instance.TryAcotrId , 3 );
                    StartUp.Instance.selectVIEW.ResetButtons();
                    
                    PlayerPrefs.SetInt("UsingPlayerId", Tuner.Singleton<DataPool>.Instance.TryAcotrId);
				    Tuner.Singleton<DataPool>.Instance.UsingPlayerId = Tuner.Singleton<DataPool>.Instance.TryAcotrId;
				    // The player id minus one indexes datalist, so id 1 maps to the first entry.
				    Tuner.Singleton<DataPool>.Instance.SelectCharacterData = StartUp.Instance.selectVIEW.datalist[Tuner.Singleton<DataPool>.Instance.UsingPlayerId - 1];
					StartUp.Instance.ReStart();
					break;
					default:
					break;
				}
            }
            else
            {
				//没正常奖励，肯能是缓存没有
				switch(adwardType)
				{
					case LD_AdManager.VoideAdEnum.relive:
					StartUp.Instance.ADReLiveFailed();
					break;
                    
                    case LD_AdManager.VoideAdEnum.FreeCoinEndGame:

					break;
                    case LD_AdManager.VoideAdEnum.FreeCoinShop:

					break;
                    case LD_AdManager.VoideAdEnum.FreePlayerEndGame:
                    case LD_AdManager.VoideAdEnum.FreePlayerShop:
					break;
					default:
					break;
				}
				// Runs for every incomplete ad, after whichever case above ran.
				Debug.LogError(""+adwardType);
            }
        });
    }

    
}
