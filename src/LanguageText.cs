/*
 * Localizes a UI Text. Awake fills it from language-table row langId and subscribes to
 * DataPool.OnLanguageChanged, so the text follows later language switches; OnDestroy unsubscribes.
 * GetLanguageText is static and uses DataPool.Language to pick the column. FadeShow, FadeHide and
 * Hide form a timed chain: fade in over 0.5 s, start fading out at 3 s, deactivate at 3.6 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Tuner.Data;
public class LanguageText : MonoBehaviour {

    Text txt;
    public int langId;
    // Use this for initialization
    static string languageText = string.Empty;
        
    void Awake()
    {
        txt = GetComponent<Text>();
        // The text is set once before subscribing, so it is correct even if no language change
        // ever fires.
        SetText();
        DataPool.Instance.OnLanguageChanged += SetText;
    }
    
    void OnDestroy()
    {
        DataPool.Instance.OnLanguageChanged -= SetText;
    }
    void SetText()
    {
        // A langId of 0 or less leaves the Text's authored content untouched.
        if (langId > 0 && txt != null)
        {
            txt.text = GetLanguageText(this.langId);
        }
    }
    /// <summary>
    /// Language code 1 and any unlisted code fall back to English. If the row is missing, the
    /// result is empty.
    /// </summary>
    public static string GetLanguageText(int id)
    {
        // languageText is a static field shared by every call, so it is cleared first. This keeps
        // a previous call's text from leaking into this result.
        languageText = string.Empty;
        TDStruct.language languageRow = Tuner.Singleton<Tuner.Data.TDRoot>.Instance.getTable("language").GetStruct<TDStruct.language>(id);
        if (languageRow != null)
        {
            // Example: Language 4 reads the Japanese column of the row.
            switch (DataPool.Instance.Language)
            {
                case 2:
                    languageText = languageRow.SimplifiedChinese;
                    break;
                case 3:
                    languageText = languageRow.French;
                    break;
                case 4:
                    languageText = languageRow.Japanese;
                    break;
                case 5:
                    languageText = languageRow.German;
                    break;
                case 6:
                    languageText = languageRow.Korean;
                    break;
                case 7:
                    languageText = languageRow.Russian;
                    break;
                case 8:
                    languageText = languageRow.TraditionalChinese;
                    break;
                default:
                    languageText = languageRow.English;
                    break;
            }
        }
        return languageText;
    }

    void Start () {
        
    }

    public void FadeShow()
    {
        // Alpha is forced to 0 before the tween, so every show starts from transparent.
        gameObject.SetActive(true);
        Color color = txt.color;
        color.a = 0;
        txt.color = color;
        txt.DOFade(1, 0.5f);
        // Calling FadeShow again before Hide runs queues another FadeHide, and earlier pending
        // invokes still fire on their own schedule.
        Invoke("FadeHide", 3f);
    }
    public void FadeHide()
    {
        txt.DOFade(0, 0.5f);
        Invoke("Hide", 0.6f);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
