/*
 * End-of-run results screen that picks which panels to show and slides them in on a timed
 * sequence. Awake caches child references, records each animated element's resting
 * anchoredPosition in awakePosMap keyed by GameObject name, hides everything and parks the score
 * panels off screen at x = -640. Each time the object is enabled, OnEnable picks the score panel
 * and calls DoAnim. DoAnim runs Show1 at once and schedules Show2, Show3 and Show4 by Invoke; each
 * one moves elements away and then uses DOTween to slide them back to their recorded positions.
 * ResetFunction must run before Show2 fires, because it sets `function`, the one action panel
 * Show2 activates. OnDisable cancels the pending calls and restores the hidden, parked state.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class ClearingUI : MonoBehaviour
{

	/// <summary>
	/// Nonzero means OnEnable shows the trial view for this actor id. ResetFunction sets it to a
	/// random id from 2 to 24 that has no "hasactor" pref, or to 0 if there is none.
	/// </summary>
	public int TryId = 2;

	public Text not_scoretxt;
	public Text not_toptxt;
	public Text is_toptxt;
	public RectTransform isTop;
	public RectTransform notTop;
	public GameObject openThomas;

	public ClearingUI_Func func_freegold;
	public ClearingUI_Func func_ad;
	public ClearingUI_Func func_thomas;
	public ClearingUI_Func func_thomasgold;
	public ClearingUI_Func func_freetime;

	public GameObject[] buttonlist;

	/// <summary>
	/// Each delay is the Invoke offset in seconds from DoAnim. Each showtime is the tween duration
	/// of the matching step, for example Show3 starts at 1.5 s and lasts 0.3 s.
	/// </summary>
	public float delay1;
	public float showtime1 = 0.3f;
	public float showtime2 = 0.3f;
	public float delay2 = 0.7f;
	public float showtime3 = 0.3f;
	public float delay3 = 1.5f;
	public float showtime4 = 0.3f;
	public float delay4 = 1.9f;

	public GameObject shareimg;

	public ClearingTryView tryview;
	public ClearingUI_Func func_try;

	bool IsShowFrame = false;
	public GameObject Frame;

	Vector2 tempPos;

	void Awake ()
	{
		not_toptxt = GUtil.FindGameObjectInChildren ("not_toptxt", transform).GetComponent<Text> ();
		is_toptxt = GUtil.FindGameObjectInChildren ("is_toptxt", transform).GetComponent<Text> ();
		not_scoretxt = GUtil.FindGameObjectInChildren ("not_scoretxt", transform).GetComponent<Text> ();
		isTop = GUtil.FindGameObjectInChildren ("is_top", transform).GetComponent<RectTransform> ();
		notTop = GUtil.FindGameObjectInChildren ("not_top", transform).GetComponent<RectTransform> ();
		shareimg = GUtil.FindGameObjectInChildren ("shareImg", transform);

		// Keys are GameObject names, so every animated element needs a unique name. Dictionary.Add
		// throws on a duplicate, and two elements with the same name could not keep separate
		// positions.
		awakePosMap.Add (notTop.gameObject.name, notTop.anchoredPosition);
		awakePosMap.Add (isTop.gameObject.name, isTop.anchoredPosition);
		awakePosMap.Add (func_freegold.gameObject.name, func_freegold.gameObject.GetComponent<RectTransform> ().anchoredPosition);
		awakePosMap.Add (func_ad.gameObject.name, func_ad.gameObject.GetComponent<RectTransform> ().anchoredPosition);
		awakePosMap.Add (func_thomas.gameObject.name, func_thomas.gameObject.GetComponent<RectTransform> ().anchoredPosition);
		awakePosMap.Add (func_thomasgold.gameObject.name, func_thomasgold.gameObject.GetComponent<RectTransform> ().anchoredPosition);
		awakePosMap.Add (func_freetime.gameObject.name, func_freetime.gameObject.GetComponent<RectTransform> ().anchoredPosition);
		awakePosMap.Add (func_try.gameObject.name, func_try.gameObject.GetComponent<RectTransform>().anchoredPosition);
		awakePosMap.Add (shareimg.gameObject.name, shareimg.gameObject.GetComponent<RectTransform> ().anchoredPosition);
		for (int i = 0; i < buttonlist.Length; i++) {
			awakePosMap.Add (buttonlist [i].name, buttonlist [i].GetComponent<RectTransform> ().anchoredPosition);
		}

		func_freegold.gameObject.SetActive (false);
		func_ad.gameObject.SetActive (false);
		func_thomas.gameObject.SetActive (false);
		func_thomasgold.gameObject.SetActive (false);
		func_freetime.gameObject.SetActive (false);
		func_try.gameObject.SetActive (false);
		notTop.gameObject.SetActive (false);
		isTop.gameObject.SetActive (false);
		for (int i = 0; i < buttonlist.Length; i++) {
			buttonlist [i].SetActive (false);
		}

		// Parks both score panels off screen to the left so that Show1's slide-in starts out of
		// view.
		tempPos = awakePosMap [notTop.gameObject.name];
		tempPos.x = -640;
		notTop.GetComponent<RectTransform> ().anchoredPosition = tempPos;
		tempPos = awakePosMap [isTop.gameObject.name];
		tempPos.x = -640;
		isTop.GetComponent<RectTransform> ().anchoredPosition = tempPos;
	}

	/// <summary>
	/// Initialised as a field, so it already exists when Awake fills it, even though it is declared
	/// below Awake.
	/// </summary>
	public Dictionary<string,Vector2> awakePosMap = new Dictionary<string, Vector2> ();


	void Start ()
	{

	}

	public void OnShareBtnClick ()
	{
		RenderTexture shareTexture = StartUp.Instance.shareTexture;
		Texture2D png = new Texture2D (shareTexture.width, shareTexture.height, TextureFormat.ARGB32, false);

		// ReadPixels copies from the active render target, so the share texture is made active
		// first and reset to null afterwards.
		RenderTexture.active = shareTexture;
		png.ReadPixels (new Rect (0, 0, shareTexture.width, shareTexture.height), 0, 0);

		// Apply uploads the pixels just read before the texture is encoded.
		png.Apply ();

		// Sharing happens only on Android. The texture is destroyed on every platform so a new one
		// does not build up per click.
		if (UnityEngine.Application.platform == RuntimePlatform.Android) {
			PrironorSDKManager.getInstance ().shareImage ("Pixel Balloon Heros", "https://play.google.com/store/apps/details?id=com.zalrelix.ballonhero", png.EncodeToJPG());
		}
		RenderTexture.active = null;
		Destroy (png);
	}

	public void OnDisable ()
	{
		// Stops the ShowFrame and Show2 to Show4 calls still pending from OnEnable and DoAnim, so
		// none of them fires after the screen closes.
		CancelInvoke ();
		if (tryview) {
			tryview.gameObject.SetActive (false);
		}
		Frame.gameObject.SetActive (false);

		func_try.gameObject.SetActive (false);
		func_freegold.gameObject.SetActive (false);
		func_ad.gameObject.SetActive (false);
		func_thomas.gameObject.SetActive (false);
		func_thomasgold.gameObject.SetActive (false);
		func_freetime.gameObject.SetActive (false);
		notTop.gameObject.SetActive (false);
		isTop.gameObject.SetActive (false);
		for (int i = 0; i < buttonlist.Length; i++) {
			buttonlist [i].SetActive (false);
		}

		// Puts the score panels back at x = -640, matching the state Awake leaves, for the next
		// OnEnable.
		tempPos = awakePosMap [notTop.gameObject.name];
		tempPos.x = -640;
		notTop.GetComponent<RectTransform> ().anchoredPosition = tempPos;
		tempPos = awakePosMap [isTop.gameObject.name];
		tempPos.x = -640;
		isTop.GetComponent<RectTransform> ().anchoredPosition = tempPos;
	}

	/// <summary>
	/// Runs 0.7 s after OnEnable. Only when IsShowFrame is set does it show Frame and fade its
	/// Images to alpha 0.39 over 0.5 s.
	/// </summary>
	public void ShowFrame()
	{
		if (IsShowFrame)
		{
			Frame.SetActive(true);
			Image[] images = Frame.GetComponentsInChildren<Image>();
			CanvasRenderer[] crs = Frame.GetComponentsInChildren<CanvasRenderer>();
			for (int i = 0; i < images.Length; i++)
			{
				images[i].DOFade(0.39f, 0.5f);
			}
		}
		else
		{
            Frame.SetActive(false);
		}
	} 

	public void OnEnable ()
	{

		// TryId carries over from the last ResetFunction call, or keeps its inspector value if
		// that has not run.
		if (TryId != 0) {
			tryview.gameObject.SetActive (true);
			tryview.Init (TryId);
		} 

		IsShowFrame = false;
		// Checked before the increment below, so the frame appears only on the first results
		// screen, when DieCount is still 0.
		if (Tuner.Singleton<DataPool>.Instance.DieCount == 0)
		{
			IsShowFrame = true;
		}
		Invoke("ShowFrame",0.7f);

        
		Tuner.Singleton<DataPool>.Instance.DieCount++;

        // After the increment, a count of 3 is the third time the screen opens when counting
        // starts at 0, so the rating prompt shows once at that point.
        if (Tuner.Singleton<DataPool>.Instance.DieCount == 3)
		{
			PaperPlaneTools.RateBox.Instance.Show();
		}
		StartUp.Instance.thomasUI.GetComponent<ThomasUI> ().fromclearup = false;
        Tuner.Singleton<DataPool>.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;

        // Strictly greater picks the new-record panel; a score equal to Top uses the normal panel.
        // For example, score 120 against Top 150 shows "120" and "Top 150", where the word comes
        // from language text 12 or falls back to "Top" if that text is empty.
        if (Tuner.Singleton<DataPool>.Instance.Score > Tuner.Singleton<DataPool>.Instance.Top)
		{
			score = isTop.gameObject;
			is_toptxt.text = Tuner.Singleton<DataPool>.Instance.Score.ToString ();
		} else
		{
			score = notTop.gameObject;
			not_scoretxt.text = Tuner.Singleton<DataPool>.Instance.Score.ToString ();
			string txt = LanguageText.GetLanguageText (12);
			if (txt == string.Empty)
			{
				txt = "Top";
			}
			not_toptxt.text = txt + " " + Tuner.Singleton<DataPool>.Instance.Top.ToString ();
		}
        
		// Show1 runs at once inside DoAnim and activates `score`, so `score` must be assigned
		// before this call.
		DoAnim ();
	}

	public GameObject function;
	public GameObject score;

	public void DoAnim ()
	{
		notTop.gameObject.SetActive (false);
		isTop.gameObject.SetActive (false);
		Show1 ();
		Invoke ("Show2", delay2);
		Invoke ("Show3", delay3);
		Invoke ("Show4", delay4);

		// Moves the share image to x = -80 here; Show4 slides it back to its recorded position
		// after delay4.
		tempPos = awakePosMap [shareimg.gameObject.name];
		tempPos.x = -80;
		shareimg.GetComponent<RectTransform> ().anchoredPosition = tempPos;

		func_try.gameObject.SetActive (false);
		func_freegold.gameObject.SetActive (false);
		func_ad.gameObject.SetActive (false);
		func_thomas.gameObject.SetActive (false);
		func_thomasgold.gameObject.SetActive (false);
		func_freetime.gameObject.SetActive (false);
		for (int i = 0; i < buttonlist.Length; i++) {
			buttonlist [i].SetActive (false);
		}
        
	}

	void Show1 ()
	{
		// Only the chosen score panel is activated. Both panels are still reset and tweened, so
		// the hidden one also ends at its resting position.
		score.SetActive (true);
		//不管是不是Top，看不到的都移到左边去。
		tempPos = awakePosMap [notTop.gameObject.name];
		tempPos.x = -640;
		notTop.anchoredPosition = tempPos;
        notTop.DOAnchorPos(awakePosMap[notTop.gameObject.name], showtime1);
        
        
		tempPos = awakePosMap [isTop.gameObject.name];
		tempPos.x = -640;
		isTop.anchoredPosition = tempPos;
        isTop.DOAnchorPos(awakePosMap[isTop.gameObject.name], showtime1);
		StartUp.Instance.ShowUIAnimation (showtime1, 0, new List<string> (){ notTop.gameObject.name,isTop.gameObject.name}, new List<string> (){ "bg"});
	}

	void Show2 ()
	{
		// Only the panel that ResetFunction chose is activated. The other panels are repositioned
		// and tweened but stay inactive, so they remain invisible.
		function.SetActive (true);  
		tempPos = awakePosMap [func_freegold.gameObject.name];
		tempPos.x = -640;
		func_freegold.GetComponent<RectTransform> ().anchoredPosition = tempPos;
        func_freegold.GetComponent<RectTransform>().DOAnchorPos(awakePosMap[func_freegold.gameObject.name], showtime2);
        
        
		tempPos = awakePosMap [func_ad.gameObject.name];
		tempPos.x = -640;
		func_ad.GetComponent<RectTransform> ().anchoredPosition = tempPos;
        func_ad.GetComponent<RectTransform>().DOAnchorPos(awakePosMap[func_ad.gameObject.name], showtime2);
        
        

		tempPos = awakePosMap [func_thomas.gameObject.name];
		tempPos.x = -640;
		func_thomas.GetComponent<RectTransform> ().anchoredPosition = tempPos;
        func_thomas.GetComponent<RectTransform>().DOAnchorPos(awakePosMap[func_thomas.gameObject.name], showtime2);
        
        

		tempPos = awakePosMap [func_thomasgold.gameObject.name];
		tempPos.x = -640;
		func_thomasgold.GetComponent<RectTransform> ().anchoredPosition = tempPos;
        func_thomasgold.GetComponent<RectTransform>().DOAnchorPos(awakePosMap[func_thomasgold.gameObject.name], showtime2);
		
		
        
		tempPos = awakePosMap [func_freetime.gameObject.name];
		tempPos.x = -640;
		func_freetime.GetComponent<RectTransform> ().anchoredPosition = tempPos;
		func_freetime.GetComponent<RectTransform> ().DOAnchorPos (awakePosMap [func_freetime.gameObject.name], showtime2);
		
		tempPos = awakePosMap [func_try.gameObject.name];
		tempPos.x = -640;
		func_try.GetComponent<RectTransform> ().anchoredPosition = tempPos;
		func_try.GetComponent<RectTransform> ().DOAnchorPos (awakePosMap [func_try.gameObject.name], showtime2);
	
        StartUp.Instance.ShowUIAnimation(showtime2, 0, new List<string>() { func_freetime.gameObject.name, func_thomasgold.gameObject.name, func_thomas.gameObject.name, func_ad.gameObject.name, func_freegold.gameObject.name }, new List<string>() { "bg"});
	}

	void Show3 ()
	{ 
		for (int i = 0; i < buttonlist.Length; i++)
		{ 
			buttonlist [i].SetActive (true);
			tempPos = awakePosMap [buttonlist [i].name];
			// Buttons start at y = -63 and tween up to their recorded position. Each button is
			// activated before it moves.
			tempPos.y = -63;
			buttonlist [i].GetComponent<RectTransform> ().anchoredPosition = tempPos; 
			buttonlist [i].GetComponent<RectTransform> ().DOAnchorPos (awakePosMap [buttonlist [i].name], showtime3);
            StartUp.Instance.ShowUIAnimation(showtime3, 0, new List<string>() { buttonlist[i].name }, new List<string>() { "33"});
		}
	}

	void Show4 ()
	{
        shareimg.GetComponent<RectTransform>().DOAnchorPos(awakePosMap[shareimg.gameObject.name], showtime4);
	}

	public void ResetFunction ()
	{
		// TryId falls back to 0 when every actor from 2 to 24 has its "hasactor" pref set. 0 hides
		// the trial view and keeps func_try out of the candidates.
		TryId = 0;
	List<int> candidateIds = new List<int> ();
		// The loop bound of 25 makes the range 2 to 24 inclusive. Random.Range with int arguments
		// excludes the maximum, so every candidate index is valid.
		for (int i = 2; i < 25; i++) {
			int has = PlayerPrefs.GetInt ("hasactor" + i.ToString (), 0);
			if (has == 0) {
				candidateIds.Add (i);
			}
		}
		if (candidateIds.Count > 0) {
			TryId = candidateIds [UnityEngine.Random.Range (0, candidateIds.Count)];
		}
		funcCandidates.Clear ();

		// Exactly one of each pair is added: freegold or freetime, and thomas or thomasgold. For
		// example, with an award ready, an ad available, a trial id set and 50 gold, the list is
		// [freegold, ad, try, thomasgold] and one of the four is picked.
		if (Tuner.Singleton<DataPool>.Instance.IsCanAward()) {
			funcCandidates.Add (func_freegold);
		} else {
			funcCandidates.Add (func_freetime);
		}
        
		if (Yomob.Instance.CouldShowAd (LD_AdManager.VoideAdEnum.FreeCoinEndGame)) {
			funcCandidates.Add (func_ad);
			if (TryId != 0) {
				funcCandidates.Add (func_try);
			}
		}

		if (Tuner.Singleton<DataPool>.Instance.Gold >= 100) {
			funcCandidates.Add (func_thomas);
		} else {
			funcCandidates.Add (func_thomasgold);
		}
        
		// Hides every candidate. Show2 later activates only the chosen `function`.
		for (int i = 0; i < funcCandidates.Count; i++) {
			funcCandidates [i].gameObject.SetActive (false);
		}
		Debug.Log (funcCandidates.Count);  
		// DieCount 0 and 1 override the random pick with fixed panels, whatever the candidates
		// are.
		if (Tuner.Singleton<DataPool>.Instance.DieCount == 0) {
			function = func_freegold.gameObject;
			return;
		} else if (Tuner.Singleton<DataPool>.Instance.DieCount == 1) {
			function = func_thomas.gameObject;
			return;
		}
	
		// funcCandidates always has at least two entries here, so the index is valid.
		int index = UnityEngine.Random.Range (0, funcCandidates.Count);
		Debug.Log (index);
		function = funcCandidates [index].gameObject;
	}

    List<ClearingUI_Func> funcCandidates = new List<ClearingUI_Func>();


	void Update ()
	{

	}


	public void ReStart ()
	{ 
		StartUp.Instance.ReStart ();
	}

	public void OpenThomas ()
	{
        // Runs the curtain transition and calls DoOpenThomas from it, with 0 as the second
        // argument.
        StartUp.Instance.ReFlushCurtain(DoOpenThomas, 0);
	}

	public void DoOpenThomas ()
	{
		StartUp.Instance.clearingUI.gameObject.SetActive (false);
		StartUp.Instance.gamingUI.SetActive (false);
		// Set to true here so the target screen knows it was opened from the results screen.
		// OnEnable sets it back to false.
		StartUp.Instance.thomasUI.GetComponent<ThomasUI> ().fromclearup = true;
		StartUp.Instance.thomasUI.gameObject.SetActive (true); 
	}

	public void OpenGift ()
	{
		// When an ad can show, only the ad is started and the gift screen is not opened here.
		// Without an ad, the gift screen opens directly.
		if (Yomob.Instance.CouldShowAd (LD_AdManager.VoideAdEnum.FreeCoinEndGame)) {
			Yomob.Instance.ShowAd (LD_AdManager.VoideAdEnum.FreeCoinEndGame);
		} else {
			DoOpenGift ();
		}
	}

	public void DoOpenGift ()
	{
		DoShowGiftUI ();
	}

	public void DoShowGiftUI ()
	{
		StartUp.Instance.giftUI.SetActive (true);
		StartUp.Instance.clearingUI.gameObject.SetActive (false); 
	}

	public void TryAcotr()
	{
		if (TryId == 0)
		{
			return;
		}
        // The trial id is stored in DataPool before the ad starts. If no ad can show, nothing
        // happens and the trial is not granted.
        if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.FreePlayerEndGame))
		{
			Tuner.Singleton<DataPool>.Instance.TryAcotrId = TryId;
            Yomob.Instance.ShowAd(LD_AdManager.VoideAdEnum.FreePlayerEndGame); 
		}
	}
}
