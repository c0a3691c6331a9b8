/*
 * Boots the game and then runs its screen flow as a single scene-level singleton. Awake restores
 * saved player values, builds a pool of AudioPlayer components and, on iPhone, signs in to the
 * platform leaderboard. Start queues the binary data tables through TResRoot and shows the splash,
 * which leads to loading the "Game" scene. CheckLoadingDone waits for both the scene load and
 * every table load before it builds the level objects and starts or restarts play. Curtain and
 * loading transitions are chained through Invoke timers and Animator triggers, and Update maps the
 * Escape key to whichever panel is open.
 */
using UnityEngine;
using System.Collections.Generic;
using VacuumShaders.CurvedWorld;
using Tuner.Resource;
using Tuner.Event;
using Tuner;
using Tuner.Data;
using UnityEngine.UI;
using System.IO;

using UnityEngine.SocialPlatforms;

/// <summary>
/// Holds the UI panels and prefabs wired in the Inspector. Most methods reach them through the
/// static Instance rather than through this.
/// </summary>
public class StartUp : MonoBehaviour
{
	public GameObject IapLoading;
	public GameObject RestoreLoading;
	public float GodRecoverTime = 5f;
	public int ScorePerLevel = 300;
	public bool IsFirstStart = true;
	public bool IsEnemyHitBlitzball = false;			//敌人是否撞到肉团的开关;//false时，敌人不撞到肉团 ；true时，敌人可以撞到肉团
	public bool IsEnemyHitEachOther = false;			//敌人之间是否能碰撞；//false时，敌人不互相碰撞 ；true时，敌人可以互相碰撞
	public bool IsGodMode = true;
	/// <summary>
	/// Assigned in Awake, so it points at the last StartUp whose Awake ran.
	/// </summary>
	public static StartUp Instance;
	public GameObject ExitUI;
	public MessageUI messageUI;
	public GameObject loadingUI;
	public GameObject splashGO;
	public GameObject requestTips;
	public GameObject requestEnd;
	public PrepareUI prepareUI;
	public goldnumUI GoldUI;
	public SelectUI selectUI;
	public GameObject buyGoldUI;
	public GameObject gamingUI;
	/// <summary>
	/// Each object here is marked DontDestroyOnLoad in Start, so it survives the load of the "Game"
	/// scene.
	/// </summary>
	public GameObject[] donot_destory_list;
	public SelectView selectVIEW;
	public GiftView giftVIEW;
	public TunerDebug tunerDebug;
	public GameObject SelectViewBar;
	public ClearingUI clearingUI;
	public GameObject pauseUI;
	public GameObject returngameUI;
	public GameObject reliveUI;
	public GameObject giftUI;
	public GameObject FPS;
	public GameObject SettingUI;
	public GameObject languageUI;
	public GameObject creditsUI;
	public GameObject thomasUI;
	public PlayerContainer playerContainer;
	public ThomasView thomasView;
	/// <summary>
	/// A separate AudioPlayer added in Awake and used only by the one-argument PlayAudio. It is not
	/// part of audioList.
	/// </summary>
	private AudioPlayer audioplay;
	public GameObject tip;
	public Follow popNumber;
	public bool tipShowed = false;
	public EnemyCtrl enemy;
	public GameObject headpop_fish;
	public GameObject headpop_pop;
	public Texture2D ColorActorTexture;
	public Texture2D NoColorActorTexture;
	public Texture2D ShareImg;
	public AmplifyColorVolume startAmplifyColor;
	public bool SocalIsActived = false;
	public GameObject curtain;
	public ScreenDebugUI screenDebugUI;
    public LanguageText battletips1;
    public LanguageText battletips2;
    public LanguageText battletips3;
    public float battleTipsDistance1 = 22;
    public float battleTipsDistance2 = 22;
    public bool battleTips1Showed = false;
    public bool battleTips2Showed = false;
    public bool battleTips3Showed = false;
	public RenderTexture shareTexture;
	/// <summary>
	/// Counts table loads that succeeded. It is compared with targetStaticNum in CheckLoadingDone,
	/// and a failed load never adds to it.
	/// </summary>
	private int staticNum = 0;
	/// <summary>
	/// Raised once for each LoadStaticData call, before the request is queued.
	/// </summary>
	private int targetStaticNum = 0;
	/// <summary>
	/// Seconds that doLoadLevel and ReStartLoadingGame wait before LoadLevel swaps in the "Game"
	/// scene.
	/// </summary>
	public float delayLoadLevel;
	private float startLoadingTime;
	/// <summary>
	/// Cleared before each scene load and set again by OnLevelWasLoaded. It is half of the
	/// condition in CheckLoadingDone.
	/// </summary>
	public bool isLevelLoaded;
	/// <summary>
	/// Set by ReFlushCurtain and run once by OpenCurtain, which then clears it.
	/// </summary>
	public System.Action lastAction;
	public float UIBgmVolume = 0.5f;
	/// <summary>
	/// Starts with six players added in Awake. PlayAudio reorders it and grows it when every player
	/// is busy.
	/// </summary>
	public List<AudioPlayer> audioList = new List<AudioPlayer>();
	//重置金币
	public void ResetGame() {
		DataPool.Instance.setGold(0);
	}
	public void PlayAudio(string name)
	{
		audioplay.Play(name);
	}
	public void ScreenDebug(string txt) {
		Debug.Log ("ScreenDebug:"+txt);
	}
	public void ReLive(){
		reliveUI.GetComponent<reliveUI>().relive();
	}
	//广告播放失败的回调
	public void ADReLiveFailed() {
		reliveUI.GetComponent<reliveUI>().OnAdFailed();
	}
	public void OpenGift(){
		Instance.giftUI.SetActive(true); 
		Instance.prepareUI.gameObject.SetActive(false);
	}
	public void openEndGameGift(){
		Instance.clearingUI.gameObject.SetActive(false);
		OpenGift ();
	}
	public void openShopGift(){
		Instance.buyGoldUI.SetActive(false);
		OpenGift ();
	}
	/// <summary>
	/// Callback for Social.localUser.Authenticate in Awake. Scores are requested only after a
	/// successful sign-in.
	/// </summary>
	public void ProcessAuthentication (bool success)
	{
		if (success) {
			SocalIsActived = true;
			Social.LoadScores ("3dballoon_topscore", this.ProcessLoadScores);
		}
	}
	/// <summary>
	/// Reconciles the first returned leaderboard score with the local best. If local Top is 500 and
	/// the remote score is 300, 500 is reported. If local is 200 and remote is 300, Top becomes
	/// 300, and equal values take the SetTop path. With no scores, nothing changes and the
	/// leaderboard button stays as it was.
	/// </summary>
	public void ProcessLoadScores (IScore[] scores)
	{
		if (scores.Length > 0) {
			int top = System.Convert.ToInt32 (scores [0].value);
			if (DataPool.Instance.Top > top) {
				Social.ReportScore (DataPool.Instance.Top, "3dballoon_topscore", this.ProcessReportScore);
			} else {
				DataPool.Instance.SetTop (top);
			}
			prepareUI.LeaderBoardBtn.gameObject.SetActive (true);
		}
	}
	public void ProcessReportScore (bool success)
	{
	}
	void Awake()
	{
		// "hasactor" + 1 builds the key "hasactor1". A stored 0, or a missing key, is rewritten as
		// 1.
		int hasReset = PlayerPrefs.GetInt ("hasactor" + 1);
		if (hasReset == 0)
		{
			PlayerPrefs.SetInt("hasactor"+1,1);
		}
        float aspectRatio = (float)Screen.height / (float)Screen.width;
        float standardWidth = 800;
        float height = standardWidth * aspectRatio;
        DataPool.Instance.Score = 0;
		Application.targetFrameRate = 120;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Social.localUser.Authenticate (this.ProcessAuthentication);
		}
		// Six pooled players for PlayAudio(name, loop, isGameing), plus one more kept apart in
		// audioplay.
		for(int i = 0;i<6;i++) {
			audioList.Add(gameObject.AddComponent<AudioPlayer>());
		}
		audioplay = gameObject.AddComponent<AudioPlayer> ();
		Instance = this;
		// A stored 0 is replaced by 1, so the following read returns 1 in that case. With no key
		// at all, the default 1 is used.
		int createPlayerId = PlayerPrefs.GetInt ("UsingPlayerId", 1);
		if (createPlayerId == 0) {
			PlayerPrefs.SetInt ("UsingPlayerId", 1);		
		}
		DataPool.Instance.UsingPlayerId = PlayerPrefs.GetInt ("UsingPlayerId",1);
		// The saved best score, or 0 on first run. ProcessLoadScores may later replace it with the
		// leaderboard value.
		DataPool.Instance.Top = PlayerPrefs.GetInt ("top", 0);
	}
	/// <summary>
	/// Looks for the first player that is not playing, sets it up and moves it to the end of
	/// audioList. Recently used players are therefore checked last. For example, with [A,B,C] and A
	/// idle, A plays and the list becomes [B,C,A]. When all are busy, a new AudioPlayer is added
	/// and kept, so the pool only grows.
	/// </summary>
	public AudioPlayer PlayAudio(string name,bool loop,bool isGameing){
		for(int i = 0;i<audioList.Count;i++) {
			if(!audioList[i].IsPlaying()) {
				audioList[i].loop(loop);
				audioList[i].Isgaming = isGameing;
				audioList[i].Play(name);
				AudioPlayer player = audioList[i];
				audioList.Remove(player);
				audioList.Add(player);
				return player;
			}
		}
		AudioPlayer newPlayer = gameObject.AddComponent<AudioPlayer>();
		newPlayer.loop (loop);
		newPlayer.Play (name);
		newPlayer.Isgaming = isGameing;
		audioList.Add(newPlayer);
		return newPlayer;
	}
	// Use this for initialization
	void Start()
	{
		// Must run before LoadLevel replaces the scene, or these objects would be destroyed with
		// it.
		if(donot_destory_list.Length > 0) {
			foreach(GameObject item in donot_destory_list) {
				DontDestroyOnLoad(item);
			}
		}
		// Each call raises targetStaticNum and queues an asynchronous request. The table name
		// travels as the user object so ResourceCallback knows which table the bytes belong to.
		// These 29 calls leave targetStaticNum at 29 unless it was raised earlier.
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "character.byte", "character");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "AwardInterval.byte", "AwardInterval");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "audio.byte","audio");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "style.byte","style");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "Constants.byte", "Constants");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "language.byte","language");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level1.byte", "level1");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level2.byte", "level2");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level3.byte", "level3");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level4.byte", "level4");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level5.byte", "level5");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level6.byte", "level6");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level7.byte", "level7");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level8.byte", "level8");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level9.byte", "level9");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level10.byte", "level10");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level11.byte", "level11");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level12.byte", "level12");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level13.byte", "level13");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level14.byte", "level14");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level15.byte", "level15");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level16.byte", "level16");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level17.byte", "level17");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level18.byte", "level18");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level19.byte", "level19");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level20.byte", "level20");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level21.byte", "level21");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "level22.byte", "level22");
		LoadStaticData(Path.DirectorySeparatorChar + "assets" + Path.DirectorySeparatorChar + "bytes" + Path.DirectorySeparatorChar + "Enemy.byte", "Enemy");
		// Called after every table request is queued, so targetStaticNum is already complete
		// before any scene load can finish.
		showSplash ();
	}
	/// <summary>
	/// The splash stays up for 1.4 seconds before StartLoadingGame hides it.
	/// </summary>
	void showSplash() {
		splashGO.SetActive (true);
		Invoke ("StartLoadingGame", 1.4f);
	}
	public void pause(){
		SpeedCtrlJust.Instance.Stop ();
		Instance.pauseUI.SetActive(true);
	}
	/// <summary>
	/// Calls TResRoot.Init again with a fresh TResAdapter on every request. The path is turned into
	/// a URL by LocationHelper and requested as "bin".
	/// </summary>
	public void LoadStaticData(string path, string tableName)
	{
		targetStaticNum ++ ;
		Singleton<TResRoot>.Instance.Init (new TResAdapter ());
		print (LocationHelper.GetLoadFileURL(path));
		Singleton<TResRoot>.Instance.AddRequest(LocationHelper.GetLoadFileURL(path), "bin", new ResourceCallback(ResourceCallback), tableName);
	}
	/// <summary>
	/// On success, the bytes are opened in TDRoot under the table name, counted, and loading
	/// completion is checked. On any error code, the result is dropped without counting, so
	/// CheckLoadingDone never sees all tables.
	/// </summary>
	public void ResourceCallback(string url, object value, E_Resource_ErrorCode result, string message, object obj)
	{
		if (result == E_Resource_ErrorCode.E_Resource_ErrorCode_NO_ERROR)
		{
			Singleton<TDRoot>.Instance.Open((byte[])value, obj.ToString());
			staticNum ++;
			CheckLoadingDone ();
			// Runs after TDRoot.Open, so the character table is already registered when the select
			// view refreshes and purchasing starts.
			if (obj.ToString () == "character") {
				selectVIEW.Refresh ();
				PurchaseManager.me.InitializePurchasing ();
			}
		}
	}
	/// <summary>
	/// Closes the curtain, then reopens it after Constants.CurtainCloseTime plus delay and runs
	/// action at that moment. With delay 0.5, the action runs CurtainCloseTime + 0.5 seconds later.
	/// A second call before then replaces lastAction, so only the later action runs.
	/// </summary>
	public void ReFlushCurtain(System.Action action,float delay) {
		lastAction = action;
		CloseCurtain ();
		Invoke ("OpenCurtain", Constants.CurtainCloseTime + delay);
	}
	//打开
	public void OpenCurtain() {
		if (lastAction != null) {
			lastAction ();
			lastAction = null;
		}
		curtain.SetActive (true);
		Animator animator = curtain.GetComponent<Animator> ();

		//动画状态机触发Trigger参数的Bool值，
		animator.SetTrigger ("Open");

		Invoke ("DoCloseCurtainUI", 0.67f);
	}
	//关闭
	public void CloseCurtain() {
		curtain.SetActive (true);
		Animator animator = curtain.GetComponent<Animator> ();
		//动画状态机触发Trigger参数的Bool值，
		
		animator.SetTrigger ("Close");
	}
	public void DoCloseCurtainUI() {
		curtain.SetActive (false);
	}
	/// <summary>
	/// Reload path used by ReStart. It schedules the "Game" scene load and resets the panels so
	/// that only the prepare screen is shown.
	/// </summary>
	public void ReStartLoadingGame(){
		isLevelLoaded = false;
		startLoadingTime = Time.time; 
		//re load level
		Invoke("LoadLevel",delayLoadLevel);
		Instance.selectUI.gameObject.SetActive(false);
		Instance.selectVIEW.gameObject.SetActive(false);
		Instance.prepareUI.gameObject.SetActive(true);
		Instance.clearingUI.gameObject.SetActive(false);
		Instance.thomasUI.gameObject.SetActive(false);
		Instance.pauseUI.SetActive(false);
		Instance.gamingUI.SetActive(false);
	}
	/// <summary>
	/// If permissions are still pending, the request layout appears 2 seconds later, and the scene
	/// load waits for onPermissionEnd. Otherwise, loading starts at once.
	/// </summary>
	public void StartLoadingGame()
	{
		splashGO.SetActive (false);
		ShowLoadingUI ();
		//下面原本动画是加载结束才开始请求权限（1.4左右），这样不知道是onStart卡了还是动画效果被吃掉了，为了保证动画播放，因此延迟2秒
		if (PrironorSDKManager.getInstance ().PermissionsNum () > 0) {
			Invoke ("showRequestPermissionLayout", 2f);
		} else {
			doLoadLevel ();
		}
	}
	private void doLoadLevel(){
		isLevelLoaded = false;
		startLoadingTime = Time.time; 
		Invoke("LoadLevel",delayLoadLevel);
	}
	/// <summary>
	/// Adds onPermissionEnd to the SDK event on each call. Nothing here removes it.
	/// </summary>
	private void showRequestPermissionLayout(){
		loadingUI.SetActive (false);
		PrironorSDKManager.getInstance().onPermissionEnd_event += onPermissionEnd;
		requestTips.SetActive (true);
	}
	/// <summary>
	/// If permissions are still missing, the request tips are swapped for requestEnd and no scene
	/// load starts. Otherwise the level load begins.
	/// </summary>
	public void onPermissionEnd(){
		if (PrironorSDKManager.getInstance ().PermissionsNum () > 0) {
			requestTips.SetActive (false);
			requestEnd.SetActive (true);
		} else {
			doLoadLevel ();
		}
	}
	private void hideReqPermission(){
		requestTips.SetActive (false);
		requestEnd.SetActive (false);
	}
	/// <summary>
	/// Replaces the current scene with "Game". Unity then calls OnLevelWasLoaded.
	/// </summary>
	private void LoadLevel() {
		Application.LoadLevel("Game");
	}
	/// <summary>
	/// Blocks repeat ReStart calls until closed runs, 0.77 seconds after the first call.
	/// </summary>
	bool isClosing = false;
	/// <summary>
	/// Stores a new best score, resets the run counters and clears TunerEventMgr. It then closes
	/// the curtain and reloads the scene once the curtain has had CurtainCloseTime to close.
	/// </summary>
	public void ReStart()
	{
		if (isClosing) {
			return;
		}
		isClosing = true;
		if (DataPool.Instance.Score > DataPool.Instance.Top) {
			DataPool.Instance.SetTop (DataPool.Instance.Score);
		}
		// LevelID is a '|' separated list, and one entry is chosen at random. "2|5|7" yields "2",
		// "5" or "7", and a value with no '|' yields itself.
		string[] leveltypeid = DataPool.Instance.SelectCharacterData.LevelID.Split('|');
		DataPool.Instance.LevelTypeId = (leveltypeid[Random.Range(0, leveltypeid.Length)]);
		DataPool.Instance.levelId = 1;
		DataPool.Instance.Score = 0;
		DataPool.Instance.reliveNum = 0;
		DataPool.Instance.LevelNumber = 1;
		DataPool.Instance.lastAddLevelNumberScore = 0;
		Singleton<TunerEventMgr>.Instance.Clear();
		CloseCurtain();
		Invoke("ReStartLoadingGame",Constants.CurtainCloseTime);
		Invoke("closed", 0.77f);
	}
	void closed() {
		isClosing = false;
	}
	/// <summary>
	/// The trigger is set only when loadingUI exists, and only after the object is activated.
	/// </summary>
	void ShowLoadingUI()
	{
		if (loadingUI != null) { //如果loadingUI对象存在
			loadingUI.SetActive (true);
			Animator loadingAnimator = loadingUI.GetComponent<Animator> (); //获取动画控制器
			loadingAnimator.SetTrigger ("t_Show");
		}

	}
	void PlayBgMusic() {
		Bgmusic.Instance.Play ();
	}
	/// <summary>
	/// The path CheckLoadingDone takes on loads after the first. It reopens the curtain and replays
	/// the UI animation after 0.1 seconds instead of 0.5.
	/// </summary>
	void ReStartGame() {
		Debug.Log ("cnbe");
		DataPool.Instance.Score = 0;
		PlayerCtrl.Instance.camCtrl.startmove ();
		Invoke ("PlayBgMusic",0.5f);
		DataPool.Instance.GamingVolume = 1;
		Invoke("OpenCurtain",0.1f);
		Invoke ("ShowUIAnimation",0.1f);
	}
	void OnPlayerConnected() {
		ScreenDebug ("Player Connected");
	}
	void OnPlayerDisconnected() {
		ScreenDebug ("Player Disconnected");
	}
	/// <summary>
	/// The first-load path. It clears IsFirstStart so that later loads go to ReStartGame, and it
	/// hides the loading UI.
	/// </summary>
	void StartGame()
	{
		if (IsFirstStart == true) {
			IsFirstStart = false;
		}

		Invoke ("PlayBgMusic",0.5f);
		DataPool.Instance.GamingVolume = 1;
		HideLoadingUI ();
		PlayerCtrl.Instance.camCtrl.startmove ();
		Invoke("OpenCurtain",0.5f);
		Invoke ("ShowUIAnimation",0.5f);
		Invoke ("Login",1f);
	}

	public void Login() {

	}

	/// <summary>
	/// Each call creates a new GameObject carrying a UIShowAnimator, with timings taken from
	/// Constants.
	/// </summary>
	public void ShowUIAnimation(){
		GameObject animationTarget = new GameObject("ShowUIAnimation");
		UIShowAnimator uiAnim = animationTarget.AddComponent<UIShowAnimator>();
		uiAnim.Show (Constants.ShowUIAnimationTime, Constants.ShowUIAnimationDelayTime);
	}

	/// <summary>
	/// Same as above, but with caller-given timings and the two name lists passed on to
	/// UIShowAnimator.Show.
	/// </summary>
	public void ShowUIAnimation(float spanTime, float delaytime, List<string> dolist, List<string> expectlist) {
		GameObject animationTarget = new GameObject("ShowUIAnimation");
		UIShowAnimator uiAnim = animationTarget.AddComponent<UIShowAnimator>();
		uiAnim.Show (spanTime, delaytime, dolist, expectlist);
	}

	/// <summary>
	/// Starts the hide animation and deactivates the object, along with the permission panels,
	/// after Constants.loadingCloseTime.
	/// </summary>
	void HideLoadingUI()
	{
		if (loadingUI != null) { //如果loadingUI对象存在
			Animator loadingAnimator = loadingUI.GetComponent<Animator> (); //获取动画控制器
			loadingAnimator.SetTrigger ("t_Hide");
			Invoke ("DoHideLOadingUI", Constants.loadingCloseTime);
		}
	}
	void DoHideLOadingUI() {
		loadingUI.SetActive (false);
		hideReqPermission ();
	}
	/// <summary>
	/// Called from both ResourceCallback and OnLevelWasLoaded, because either the last table or the
	/// scene may finish last. With 29 tables and the scene loaded while 27 are done, the 29th
	/// callback is the one that passes. On a restart, staticNum already meets the target, so
	/// OnLevelWasLoaded alone passes.
	/// </summary>
	void CheckLoadingDone()
	{
		if (isLevelLoaded == true && staticNum >= targetStaticNum )
		{
			prepareUI.gameObject.SetActive(true);
			GoldUI.gameObject.SetActive(true);
			// The level manager and player container are created on every pass, because the scene
			// reload discards the previous ones.
			GUtil.InstancePrefab("LevelMgr");
			GUtil.InstancePrefab("PlayerContainer", Vector3.zero);
			Yomob.Instance.Init ();
			// IsFirstStart stays true until StartGame runs, so prefab preloading happens only on
			// the first pass.
			if (IsFirstStart == true)
			{
				PreLoad();
				Invoke("StartGame",1.4f);
			}
			else
			{
				Invoke("ReStartGame",0.1f);
			}
		}
	}
	/// <summary>
	/// Creates each prefab once by numbered path and adds it to ObjectPool under the created
	/// object's name. Loop bounds are inclusive, so 1 to 7 tries lighting1 through lighting7. A
	/// null result is skipped.
	/// </summary>
	private void PreLoad(){
		GameObject target = null;
		for(int i =1;i<=7;i++){
			target = GUtil.InstancePrefab("lighting/lighting" + i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=24;i++){
			target = GUtil.InstancePrefab("Players/player" + i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=10;i++){
			// Sea prefabs go through ObjectPool.InstancePrefab rather than GUtil.
			target = ObjectPool.InstancePrefab("Sea/Sea" + i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=4;i++){
			target = GUtil.InstancePrefab("IsLand/IsLand1/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=4;i++){
			target = GUtil.InstancePrefab("IsLand/IsLand4/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=4;i++){
			target = GUtil.InstancePrefab("IsLand/IsLand0/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		// Only FarFish0, FarFish1 and FarFish3 are requested.
		target = GUtil.InstancePrefab ("farfish/FarFish" + 0);
		if (target != null) {
			Singleton<ObjectPool>.Instance.Add (target.name, target);
		}
		target = GUtil.InstancePrefab ("farfish/FarFish" + 1);
		if (target != null) {
			Singleton<ObjectPool>.Instance.Add (target.name, target);
		}
		target = GUtil.InstancePrefab ("farfish/FarFish" + 3);
		if (target != null) {
			Singleton<ObjectPool>.Instance.Add (target.name, target);
		}

		for(int i =1;i<=3;i++){
			target = GUtil.InstancePrefab("cloud/Cloud0/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=3;i++){
			target = GUtil.InstancePrefab("cloud/Cloud1/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=2;i++){
			target = GUtil.InstancePrefab("cloud/Cloud2/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for(int i =1;i<=3;i++){
			target = GUtil.InstancePrefab("cloud/Cloud7/"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add(target.name, target);
			}
		}
		for (int i = 1; i <= 5; ++i) {
			target = GUtil.InstancePrefab ("Level/Lava/Lava"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 9; ++i) {
			target = GUtil.InstancePrefab ("Level/1B0D/1B0D"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		// Starts at 0, so 73 paths, 1B1D0 through 1B1D72, are tried.
		for (int i = 0; i <= 72; ++i) {
			target = GUtil.InstancePrefab ("Level/1B1D/1B1D"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 42; ++i) {
			target = GUtil.InstancePrefab ("Level/1B2D/1B2D"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 58; ++i) {
			target = GUtil.InstancePrefab ("Level/1B3D/1B3D"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 3; ++i) {
			target = GUtil.InstancePrefab ("Level/big/big"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 0; i <= 7; ++i) {
			target = GUtil.InstancePrefab ("Water_Effect/Water_Effect"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 14; ++i) {
			target = GUtil.InstancePrefab ("Level/NewCastle"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 11; ++i) {
			target = GUtil.InstancePrefab ("Level/NewForest"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 14; ++i) {
			target = GUtil.InstancePrefab ("Level/NewLava"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 11; ++i) {
			target = GUtil.InstancePrefab ("Level/NewSea"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		for (int i = 1; i <= 11; ++i) {
			target = GUtil.InstancePrefab ("Level/NewSnow"+i);
			if (target != null) {
				Singleton<ObjectPool>.Instance.Add (target.name, target);
			}
		}
		// These two effects are added without a null check, unlike the other prefabs.
		target = GUtil.InstancePrefab ("DieEffect/20000V_Effect");
		Singleton<ObjectPool>.Instance.Add (target.name, target);
		target = GUtil.InstancePrefab ("DieEffect/DieLava");
		Singleton<ObjectPool>.Instance.Add (target.name, target);
		target = GUtil.InstancePrefab ("Level/NewStart1");
		if (target != null) {
			Singleton<ObjectPool>.Instance.Add (target.name, target);
		}
	}
	/// <summary>
	/// Stops the player and every object tagged "Enemy" before restarting: it zeroes their velocity
	/// and gravity and disables their control, state machine and animator components.
	/// </summary>
	public void GameToTitle()
	{
		
		SpeedCtrlJust.Instance.Begin ();
		PlayerCtrl.Instance.gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		PlayerCtrl.Instance.gameObject.GetComponent<Rigidbody>().useGravity = false;		
		PlayerCtrl.Instance.moveCtrl.mSpeed = 0;
		// FindGameObjectsWithTag returns an empty array when nothing matches, so the loop simply
		// does not run.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if (enemies.Length != 0) {
			for (int i=0; i<enemies.Length; i++) {
				enemies[i].GetComponent<PlayMakerFSM>().enabled=false;
				enemies[i].GetComponent<Rigidbody>().velocity=Vector3.zero;
				enemies[i].GetComponent<Rigidbody>().useGravity = false;		
				enemies[i].GetComponent<EnemyCtrl>().moveCtrl.enabled=false;
				enemies[i].GetComponent<EnemyCtrl>().enabled=false;
				enemies[i].GetComponentInChildren<Animator>().enabled=false;
			}
		}
		// Does nothing if a restart began less than 0.77 seconds ago. Score is still reset on the
		// next line.
		Instance.ReStart();
		DataPool.Instance.Score = 0;
	}
	public void OpenMainCamera()
	{
		PlayerCtrl.Instance.camCtrl.gameObject.SetActive(true);
	}
	public void CloseMainCamera()
	{
		PlayerCtrl.Instance.camCtrl.gameObject.SetActive(false);
	}
	/// <summary>
	/// Escape is handled only while the loading UI is hidden. The first active panel in this chain
	/// takes the key, so its order sets the priority.
	/// </summary>
	void Update()
	{
		
		if(!loadingUI.activeInHierarchy){
			if (Input.GetKeyDown (KeyCode.Escape)){
				if(Instance.pauseUI.activeInHierarchy ){
					Instance.pauseUI.GetComponent<PauseUI>().Continue (); //继续按钮事件
				}
				else if(Instance.selectUI.gameObject.activeInHierarchy){
					Instance.selectUI.Close ();
				}
				else if(Instance.thomasUI.activeInHierarchy){
					Instance.thomasUI.GetComponent<ThomasUI>().ReStart ();
				}
				else if(Instance.reliveUI.activeInHierarchy){
					Instance.reliveUI.GetComponent<reliveUI>().closeReliveUI();
				}
				else if(Instance.selectUI.gameObject.activeInHierarchy){
					Instance.selectUI.Close();
				}
				else if(Instance.languageUI.gameObject.activeInHierarchy){
					Instance.languageUI.GetComponent<LanguageUI>().Close();
				}
				else if(Instance.SettingUI.gameObject.activeInHierarchy && !Instance.languageUI.gameObject.activeInHierarchy){
					Instance.SettingUI.GetComponent<SettingUI>().Close();
				}
				else if(Instance.creditsUI.activeInHierarchy){
					Instance.creditsUI.GetComponent<creditsUI>().Close();
				}
				else if(Instance.buyGoldUI.activeInHierarchy){
					Instance.buyGoldUI.SetActive(false);
					Instance.prepareUI.gameObject.SetActive(true);
				}
				else if(Instance.clearingUI.gameObject.activeInHierarchy){
					Instance.ReStart ();
				}
				else if( Instance.gamingUI.activeInHierarchy && !pauseUI.activeInHierarchy){
					if(returngameUI.activeInHierarchy){ //如果返回游戏通知栏停留
						returngameUI.SetActive(false); //停留消失
					}
					pause ();
				}
				else {
					ExitUI.SetActive (true);
				}
			}
		}
		// Runs every frame, outside the Escape check, so the resource root keeps updating while
		// the loading UI is shown.
		Singleton<TResRoot>.Instance.Update();
	}
	/// <summary>
	/// Unity message sent after LoadLevel finishes. It supplies the scene half of the
	/// CheckLoadingDone condition.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		isLevelLoaded = true;
		CheckLoadingDone ();
	}
	
}
