// The two scenes the game's code expects, built as blank placeholders that hold only what
// the code needs: the boot scene ("Boot", with StartUp,
// the Canvas and its screens, and the other roots StartUp keeps across loads) and the "Game"
// scene (start ground, water, skybox). Named children, the game's own components, the fields a
// scene would set, colliders and tags; no game logic.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its scene's root objects with new GameObject and wires component fields by
/// direct assignment, so every reference a component receives points at an object made in the same
/// builder call.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The builders are passed as delegates, so they run when Engine calls them, not here. The
    /// strings must match the names the code loads the scenes by.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Boot", BuildBoot);
        Engine.RegisterScene("Game", BuildGame);
    }

    // ---- helpers ----

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Assigning transform.parent keeps the world position, so the next line resets the local
        // position to put the child on its parent's origin. Any offset a caller wants must
        // therefore be set after Child returns, as BuildSelectView and BuildGiftView do.
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        // Hidden returns the same object, so it can wrap a constructor or Child call inline, as in
        // Hidden(new GameObject(...)).
        go.SetActive(false);
        return go;
    }

    static Text Label(GameObject parent, string name)
    {
        // Label returns the Text component rather than the object, so a caller can store it in a
        // Text field or set .text in the same expression.
        return Child(parent, name).AddComponent<Text>();
    }

    static GameObject ButtonGo(GameObject parent, string name)
    {
        // ButtonGo returns the GameObject, so callers reach its Button or RectTransform through
        // GetComponent, as BuildPrepareUI and BuildSelectUI do.
        GameObject go = Child(parent, name);
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>A screen: a direct child of the Canvas, inactive until the code opens it.</summary>
    static GameObject NewScreen(GameObject canvas, string name)
    {
        // Because every screen starts inactive, a component added to it afterwards, such as Exit
        // or PauseUI, is added to an inactive object.
        return Hidden(Child(canvas, name));
    }

    // ---- the boot scene ----

    static void BuildBoot()
    {
        // Only objects made with new GameObject and left unparented are roots here: StartUp,
        // Canvas, PurchaseManager, Bgmusic and the four views. Everything else is built under the
        // Canvas.
        GameObject startUpGo = new GameObject("StartUp");
        StartUp startUp = startUpGo.AddComponent<StartUp>();

        GameObject canvasGo = new GameObject("Canvas");
        Canvas canvas = canvasGo.AddComponent<Canvas>();

        GameObject purchase = new GameObject("PurchaseManager");
        purchase.AddComponent<PurchaseManager>();

        GameObject music = new GameObject("Bgmusic");
        music.AddComponent<Bgmusic>();

        // The views are built before the screens because GiftViewUI and ThomasUI below take
        // references to the GiftView and ThomasView made here.
        SelectView selectView = BuildSelectView();
        GiftView giftView = BuildGiftView();
        ThomasView thomasView = BuildThomasView();
        Follow popNumber = BuildPopNumber();

        // Loading, splash, permission prompts and the curtain.
        GameObject splash = NewScreen(canvasGo, "Splash");
        GameObject loading = NewScreen(canvasGo, "LoadingUI");
        loading.AddComponent<Animator>();
        GameObject requestTips = NewScreen(canvasGo, "RequestTips");
        requestTips.AddComponent<Exit>();
        ButtonGo(requestTips, "Btn_Request");
        GameObject requestEnd = NewScreen(canvasGo, "RequestEnd");
        requestEnd.AddComponent<Exit>();
        ButtonGo(requestEnd, "Btn_Setting");
        GameObject curtain = NewScreen(canvasGo, "Curtain");
        curtain.AddComponent<Animator>();

        // Each builder returns what StartUp's matching field holds, which is the component where
        // the field is typed by one and the GameObject otherwise. selectViewBar comes back through
        // an out parameter because BuildSelectUI already returns the SelectUI.
        PrepareUI prepareUI = BuildPrepareUI(canvasGo);
        goldnumUI goldUI = BuildGoldUI(canvasGo);
        GameObject selectViewBar;
        SelectUI selectUI = BuildSelectUI(canvasGo, out selectViewBar);
        GameObject gamingUI = BuildGamingUI(canvasGo);
        ClearingUI clearingUI = BuildClearingUI(canvasGo);
        GameObject reliveUI = BuildReliveUI(canvasGo);

        GameObject pauseUI = NewScreen(canvasGo, "PauseUI");
        pauseUI.AddComponent<PauseUI>();

        GameObject returnGameUI = NewScreen(canvasGo, "ReturnGameUI");
        returnGameUI.AddComponent<ReturnGameUI>();
        Label(returnGameUI, "time");

        GameObject giftUI = NewScreen(canvasGo, "GiftUI");
        GiftViewUI giftViewUI = giftUI.AddComponent<GiftViewUI>();
        // The view field links this Canvas screen to the GiftView root, which lives outside the
        // Canvas.
        giftViewUI.view = giftView;
        giftViewUI.gobackbtn = ButtonGo(giftUI, "gobackbtn");
        giftViewUI.gobtn = ButtonGo(giftUI, "gobtn");
        giftViewUI.OK = ButtonGo(giftUI, "OK");
        // The view's close button is the same OK button.
        giftView.okBtn = giftViewUI.OK;

        GameObject thomasUI = NewScreen(canvasGo, "ThomasUI");
        ThomasUI thomasUIComponent = thomasUI.AddComponent<ThomasUI>();
        thomasUIComponent.view = thomasView;
        thomasUIComponent.gobackbtn = ButtonGo(thomasUI, "gobackbtn");
        thomasUIComponent.gobtn = ButtonGo(thomasUI, "gobtn");

        GameObject buyGoldUI = BuildBuyGoldUI(canvasGo);
        GameObject settingUI = BuildSettingUI(canvasGo);

        GameObject languageUI = NewScreen(canvasGo, "LanguageUI");
        languageUI.AddComponent<LanguageUI>();

        GameObject creditsUIGo = NewScreen(canvasGo, "CreditsUI");
        creditsUIGo.AddComponent<creditsUI>();

        GameObject exitUI = NewScreen(canvasGo, "ExitUI");
        exitUI.AddComponent<Exit>();

        GameObject messageGo = NewScreen(canvasGo, "MessageUI");
        MessageUI messageUI = messageGo.AddComponent<MessageUI>();
        Label(messageGo, "txt");

        GameObject restoreLoading = NewScreen(canvasGo, "RestoreLoading");
        restoreLoading.AddComponent<RestoreLoadingUI>();
        // IapLoading, and Tip below, get no component; StartUp receives them as bare GameObjects.
        GameObject iapLoading = NewScreen(canvasGo, "IapLoading");

        GameObject tip = NewScreen(canvasGo, "Tip");

        GameObject headpopPop = NewScreen(canvasGo, "headpop_pop");
        // Both head pops receive the same root Canvas component.
        headpopPop.AddComponent<HeadPop>().canvas = canvas;
        GameObject headpopFish = NewScreen(canvasGo, "headpop_fish");
        headpopFish.AddComponent<HeadPop>().canvas = canvas;

        // Their language rows: gold balls (YelloPop), lightning (FlashHit), enemies (PlayerCtrl).
        LanguageText battletips1 = BuildBattleTip(canvasGo, "battletips1", 30);
        // The ids follow the order of the comment above: battletips2 reads row 31 and battletips3
        // reads row 32.
        LanguageText battletips2 = BuildBattleTip(canvasGo, "battletips2", 31);
        LanguageText battletips3 = BuildBattleTip(canvasGo, "battletips3", 32);

        // Every StartUp field is filled in this one block, after all objects exist. A screen added
        // to the Canvas but not assigned here cannot be reached through StartUp.
        startUp.loadingUI = loading;
        startUp.splashGO = splash;
        startUp.requestTips = requestTips;
        startUp.requestEnd = requestEnd;
        startUp.curtain = curtain;
        startUp.prepareUI = prepareUI;
        startUp.GoldUI = goldUI;
        startUp.selectUI = selectUI;
        startUp.selectVIEW = selectView;
        startUp.giftVIEW = giftView;
        startUp.thomasView = thomasView;
        startUp.clearingUI = clearingUI;
        startUp.reliveUI = reliveUI;
        startUp.pauseUI = pauseUI;
        startUp.returngameUI = returnGameUI;
        startUp.gamingUI = gamingUI;
        startUp.giftUI = giftUI;
        startUp.buyGoldUI = buyGoldUI;
        startUp.SettingUI = settingUI;
        startUp.languageUI = languageUI;
        startUp.creditsUI = creditsUIGo;
        startUp.thomasUI = thomasUI;
        startUp.ExitUI = exitUI;
        startUp.messageUI = messageUI;
        startUp.tip = tip;
        startUp.popNumber = popNumber;
        startUp.headpop_pop = headpopPop;
        startUp.headpop_fish = headpopFish;
        startUp.battletips1 = battletips1;
        startUp.battletips2 = battletips2;
        startUp.battletips3 = battletips3;
        startUp.SelectViewBar = selectViewBar;
        // A 512 by 512 render texture with a 24-bit depth buffer, created here because no scene
        // object provides one.
        startUp.shareTexture = new RenderTexture(512, 512, 24);
        startUp.RestoreLoading = restoreLoading;
        startUp.IapLoading = iapLoading;
        // The battle tips show when a gold ball or a thunder piece comes this close; the first
        // piece sits 20 ahead of the start, so the tips wait for play rather than show on the
        // title screen.
        startUp.battleTipsDistance1 = 15f;
        startUp.battleTipsDistance2 = 15f;
        // God mode (every death offers a relive, and a coin relive revives even a player short of
        // gold, while the gold shop has the camera off, which fails) reads as the code's testing
        // default; the scene plays without it: one relive a run, paid or watched.
        startUp.IsGodMode = false;
        // The Canvas entry carries every screen with it. The views and the pop number are listed
        // through .gameObject because their builders return components.
        startUp.donot_destory_list = new GameObject[]
        {
            startUpGo, canvasGo, purchase, music, selectView.gameObject, giftView.gameObject,
            thomasView.gameObject, popNumber.gameObject
        };

        // The select view has to wake (its Awake finds its camera and template) and then be
        // hidden before the first frame.
        GameObject selectViewGo = selectView.gameObject;
        // The view is copied to a local so that the delegate captures the GameObject. Calling
        // SetActive(false) directly here instead would switch the view off before it wakes.
        Engine.Later(delegate { selectViewGo.SetActive(false); });
    }

    static SelectView BuildSelectView()
    {
        // Unlike the gift and Thomas views, this root is not passed through Hidden, so it starts
        // active, and BuildBoot hides it later.
        GameObject root = new GameObject("SelectView");
        SelectView view = root.AddComponent<SelectView>();
        GameObject cameraGo = Child(root, "Camera");
        cameraGo.transform.localPosition = new Vector3(0f, 1f, -6f);
        cameraGo.AddComponent<Camera>();
        GameObject selecting = Child(root, "Selecting");
        // The camera sits 6 units behind the root and 1 above it, and Selecting sits 2 behind the
        // root at 1.5 times scale, so Selecting lies 4 units in front of the camera along z.
        selecting.transform.localPosition = new Vector3(0f, 0f, -2f);
        selecting.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        view.listview = Child(root, "listview");
        return view;
    }

    static GiftView BuildGiftView()
    {
        // The root starts inactive, so the view stays off until code activates it.
        GameObject root = Hidden(new GameObject("GiftView"));
        GiftView view = root.AddComponent<GiftView>();
        // The Animator sits on its own child with the receiver, so the clip's end event reaches
        // GiftAnimReceiver once (GiftView has a method of the same name).
        GameObject animGo = Child(root, "giftball_anim");
        view.anim = animGo.AddComponent<Animator>();
        animGo.AddComponent<GiftAnimReceiver>();
        // The event is placed at the time Prefabs.GiftReadyClipTime in the "ready" clip and calls
        // OnReadyAnimEnd on the child's receiver.
        view.anim.AddClipEvent("ready", "OnReadyAnimEnd", Prefabs.GiftReadyClipTime);
        view.ball = Child(root, "ball");
        // The ball sits 10 units ahead of the root along z.
        view.ball.transform.localPosition = new Vector3(0f, 0f, 10f);
        view.txtNum = Label(root, "txtNum");
        return view;
    }

    static ThomasView BuildThomasView()
    {
        GameObject root = Hidden(new GameObject("ThomasView"));
        ThomasView view = root.AddComponent<ThomasView>();
        // The capsule's Animator and its receiver. "push" plays the capsule clip, whose end
        // (OnThomasAnimEnd) makes ThomasView spawn the EggOpen egg.
        GameObject animGo = Child(root, "thomas");
        Animator animator = animGo.AddComponent<Animator>();
        animGo.AddComponent<ThomasAnimReceiver>();
        animator.AddClipEvent("push", "OnThomasAnimEnd", Prefabs.ThomasPushClipTime);
        // ThomasBox and eggpos are stored in no field, so nothing reaches them except by their
        // names.
        Child(root, "ThomasBox");
        GameObject eggpos = Child(root, "eggpos");
        eggpos.transform.localPosition = new Vector3(0f, -1f, 2f);
        return view;
    }

    static Follow BuildPopNumber()
    {
        GameObject root = new GameObject("PopNumber");
        // Follow sits on the root, while the TextMesh and PopBallNumberUI share the child "num",
        // so the number is drawn as world-space text rather than on the Canvas.
        Follow follow = root.AddComponent<Follow>();
        GameObject number = Child(root, "num");
        number.AddComponent<TextMesh>();
        number.AddComponent<PopBallNumberUI>();
        return follow;
    }

    static LanguageText BuildBattleTip(GameObject canvas, string name, int langId)
    {
        // Each tip is a hidden Canvas screen whose Text is added before the LanguageText that
        // carries the row id.
        GameObject go = NewScreen(canvas, name);
        go.AddComponent<Text>();
        LanguageText text = go.AddComponent<LanguageText>();
        text.langId = langId;
        return text;
    }

    static PrepareUI BuildPrepareUI(GameObject canvas)
    {
        GameObject go = NewScreen(canvas, "PrepareUI");
        PrepareUI ui = go.AddComponent<PrepareUI>();
        ui.LeaderBoardBtn = ButtonGo(go, "LeaderBoardBtn").GetComponent<RectTransform>();
        ui.SettingBtn = ButtonGo(go, "SettingBtn").GetComponent<RectTransform>();
        ui.OtherGameBtn = ButtonGo(go, "OtherGameBtn").GetComponent<RectTransform>();
        ui.UpBtn = ButtonGo(go, "UpBtn").GetComponent<RectTransform>();
        ui.DownBtn = ButtonGo(go, "DownBtn").GetComponent<RectTransform>();
        // The side buttons share x -60 and stack 80 apart at y 40, 120, 200 and 280; UpBtn and
        // DownBtn both sit at y 40, on the same spot.
        ui.SettingBtn.anchoredPosition = new Vector2(-60f, 120f);
        ui.LeaderBoardBtn.anchoredPosition = new Vector2(-60f, 200f);
        ui.OtherGameBtn.anchoredPosition = new Vector2(-60f, 280f);
        ui.UpBtn.anchoredPosition = new Vector2(-60f, 40f);
        ui.DownBtn.anchoredPosition = new Vector2(-60f, 40f);
        ui.gift_yes = ButtonGo(go, "gift_yes");

        GameObject title = Child(go, "Title");
        title.AddComponent<Animator>();
        TitleUI titleUI = title.AddComponent<TitleUI>();
        titleUI.Logo = Child(title, "Logo").AddComponent<Image>();
        // The logo's sprites: Simplified Chinese, English, Traditional Chinese.
        titleUI.chs = new Sprite();
        titleUI.eng = new Sprite();
        titleUI.tra = new Sprite();
        ui.title = title;

        GameObject start = ButtonGo(go, "StartBtn");
        // The start button receives the TitleUI built just above, so the title must be built
        // first.
        start.AddComponent<StartButton>().title = titleUI;
        ui.StartBtnImg = Child(start, "StartBtnImg");
        ui.StartBtnImg.AddComponent<Image>();
        GameObject tryNumber = Child(start, "TryNumberTxt");
        // TryNumberTxt holds both the Text that PrepareUI keeps and the TryNumber component, on
        // the same object.
        ui.TryNumberTxt = tryNumber.AddComponent<Text>();
        tryNumber.AddComponent<TryNumber>();

        ButtonGo(go, "SelectBtn").AddComponent<title_select>();
        ButtonGo(go, "GetGoldBtn").AddComponent<GetGold_Btn>();
        return ui;
    }

    static goldnumUI BuildGoldUI(GameObject canvas)
    {
        GameObject go = NewScreen(canvas, "GoldUI");
        goldnumUI ui = go.AddComponent<goldnumUI>();
        // GoldAnim.me has to exist before the first gold gain (DataPool triggers "set" on it).
        go.AddComponent<Animator>();
        go.AddComponent<GoldAnim>();
        Label(go, "gold");
        return ui;
    }

    static SelectUI BuildSelectUI(GameObject canvas, out GameObject selectViewBar)
    {
        // None of the labels or buttons below except tryActorBtn and try_noAD are kept in fields,
        // so they are reached only by their names.
        GameObject go = NewScreen(canvas, "SelectUI");
        SelectUI ui = go.AddComponent<SelectUI>();
        Label(go, "name");
        Label(go, "description");
        ButtonGo(go, "select_it");
        GameObject buy = ButtonGo(go, "buy_it");
        buy.AddComponent<buy_it>();
        Label(buy, "buy_num");
        GameObject iapBuy = ButtonGo(go, "iap_buy_it");
        Label(iapBuy, "iap_txt");
        ui.tryActorBtn = ButtonGo(go, "tryActorBtn").GetComponent<Button>();
        ui.try_noAD = Child(go, "try_noAD");

        GameObject scrollGo = Child(go, "ScrollView");
        ScrollRect scrollRect = scrollGo.AddComponent<ScrollRect>();
        GameObject scrollbarGo = Child(scrollGo, "Scrollbar");
        // The scroll view's horizontal scrollbar is its own child; SelectViewBar is a sibling of
        // the scrollbar, sized 100 by 100.
        scrollRect.horizontalScrollbar = scrollbarGo.AddComponent<Scrollbar>();
        selectViewBar = Child(scrollGo, "SelectViewBar");
        selectViewBar.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
        ui.scrollRect = scrollRect;
        // The scroll view's value-changed event, wired in the scene, moves the character list.
        scrollRect.onValueChanged = value => StartUp.Instance.selectVIEW.SetValue(value);
        return ui;
    }

    static GameObject BuildGamingUI(GameObject canvas)
    {
        GameObject go = NewScreen(canvas, "GamingUI");
        go.AddComponent<GamingUI>();
        ButtonGo(go, "pauseBtn").AddComponent<pauseBtn>();
        // Each of the three readouts gets its Text first and then its own component on the same
        // object.
        GameObject score = Child(go, "Score");
        score.AddComponent<Text>();
        score.AddComponent<Score>();
        GameObject level = Child(go, "leveltxt");
        level.AddComponent<Text>();
        level.AddComponent<leveltxt>();
        GameObject top = Child(go, "topNum");
        top.AddComponent<Text>();
        top.AddComponent<topNum>();
        return go;
    }

    static ClearingUI BuildClearingUI(GameObject canvas)
    {
        GameObject go = NewScreen(canvas, "ClearingUI");
        ClearingUI ui = go.AddComponent<ClearingUI>();

        GameObject notTop = Child(go, "not_top");
        // not_top and is_top share the anchored position (0, 300), so the two sit on the same
        // spot.
        notTop.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 300f);
        Label(notTop, "not_scoretxt");
        Label(notTop, "not_toptxt");
        GameObject isTop = Child(go, "is_top");
        isTop.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 300f);
        Label(isTop, "is_toptxt");
        GameObject shareImg = Child(go, "shareImg");
        shareImg.AddComponent<Image>();

        // Every option goes to y 100, so all six overlap.
        ui.func_freegold = Func(go, "func_freegold", 100f);
        ui.func_ad = Func(go, "func_ad", 100f);
        ui.func_thomas = Func(go, "func_thomas", 100f);
        ui.func_thomasgold = Func(go, "func_thomasgold", 100f);
        // func_thomasgold and func_freetime get a Text and a text component on the option itself,
        // which is why they are left out of the captions below.
        ui.func_thomasgold.gameObject.AddComponent<Text>();
        ui.func_thomasgold.gameObject.AddComponent<needgold_txt>();
        ui.func_freetime = Func(go, "func_freetime", 100f);
        ui.func_freetime.gameObject.AddComponent<Text>();
        ui.func_freetime.gameObject.AddComponent<needtime_txt>();
        ui.func_try = Func(go, "func_try", 100f);
        // The captions of the options whose text the code does not set.
        Label(ui.func_freegold.gameObject, "caption").text = "Free gift";
        Label(ui.func_ad.gameObject, "caption").text = "Free coins for an ad";
        Label(ui.func_thomas.gameObject, "caption").text = "Open a capsule";
        Label(ui.func_try.gameObject, "caption").text = "Try this hero";

        GameObject restart = ButtonGo(go, "Btn_ReStart");
        restart.AddComponent<ExitGameBtn>();
        // The two end buttons sit at y -300, 100 units either side of the centre.
        restart.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100f, -300f);
        GameObject share = ButtonGo(go, "Btn_Share");
        share.AddComponent<ShareUI>();
        share.GetComponent<RectTransform>().anchoredPosition = new Vector2(100f, -300f);
        // buttonlist holds the restart button first and the share button second.
        ui.buttonlist = new GameObject[] { restart, share };

        GameObject tryView = Hidden(Child(go, "TryView"));
        ui.tryview = tryView.AddComponent<ClearingTryView>();
        // The actor container is a child of the hidden TryView, so it stays hidden while TryView
        // is off.
        ui.tryview.ActorCotainer = Child(tryView, "ActorCotainer").transform;

        // The frame starts inactive, with its Image already in place.
        ui.Frame = Hidden(Child(go, "Frame"));
        ui.Frame.AddComponent<Image>();
        return ui;
    }

    static ClearingUI_Func Func(GameObject parent, string name, float y)
    {
        GameObject go = Child(parent, name);
        // Func anchors the option at (0, y) and returns the ClearingUI_Func added to it, so
        // callers reach the option's object through its gameObject.
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, y);
        return go.AddComponent<ClearingUI_Func>();
    }

    static GameObject BuildReliveUI(GameObject canvas)
    {
        // Only the reliveUI component is added; the buttons and labels below are stored in no
        // field, and is_top gets no label, unlike not_top.
        GameObject go = NewScreen(canvas, "ReliveUI");
        go.AddComponent<reliveUI>();
        ButtonGo(go, "Btn_AdRelive");
        GameObject coin = ButtonGo(go, "Btn_Coin");
        Label(coin, "Btn_Coin_txt");
        Label(go, "score");
        Child(go, "is_top");
        GameObject notTop = Child(go, "not_top");
        Label(notTop, "not_top_txt");
        Label(go, "time");
        return go;
    }

    static GameObject BuildBuyGoldUI(GameObject canvas)
    {
        GameObject go = NewScreen(canvas, "BuyGoldUI");
        buygoldUI ui = go.AddComponent<buygoldUI>();
        // Each price label is nested under its buy button, and only the Text is kept.
        ui.g1000Text = Label(ButtonGo(go, "buy1000"), "g1000Text");
        ui.g2000Text = Label(ButtonGo(go, "buy2000"), "g2000Text");
        ui.g3000Text = Label(ButtonGo(go, "buy3000"), "g3000Text");
        ui.titleGo = Child(go, "title");
        ButtonGo(go, "close").AddComponent<buygold_Close>();
        return go;
    }

    static GameObject BuildSettingUI(GameObject canvas)
    {
        GameObject go = NewScreen(canvas, "SettingUI");
        SettingUI ui = go.AddComponent<SettingUI>();
        GameObject sound = ButtonGo(go, "soundBtn");
        ui.soundTxt = Label(sound, "soundTxt");
        // Both sound images are plain children of the sound button, kept as GameObjects.
        ui.soundOnImg = Child(sound, "soundOnImg");
        ui.soundOFFImg = Child(sound, "soundOFFImg");
        ui.UI_Restore = ButtonGo(go, "UI_Restore");
        return go;
    }

    // ---- the "Game" scene ----

    static void BuildGame()
    {
        // The start ground under the player (who starts at y -3, its feet at -3.6), with the
        // marker that applies the first style once the level row is known.
        GameObject ground = new GameObject("StartGround");
        // The box is 1 high with its centre at y -4.1, so its top face is at -4.1 + 0.5 = -3.6,
        // exactly where the player's feet rest. It is 12 units wide and 8 deep, centred at z -1.
        ground.transform.position = new Vector3(0f, -4.1f, -1f);
        BoxCollider groundBox = ground.AddComponent<BoxCollider>();
        groundBox.size = new Vector3(12f, 1f, 8f);
        ground.AddComponent<ChangeSkin>();

        // The sea surface at y -7.5, long enough for any run along +z.
        GameObject water = new GameObject("Water");
        water.transform.position = new Vector3(0f, -8.5f, 0f);
        BoxCollider waterBox = water.AddComponent<BoxCollider>();
        // As a trigger, the water stops nothing; objects pass into it, and WaterColider is the
        // component placed on it.
        waterBox.isTrigger = true;
        waterBox.size = new Vector3(200f, 2f, 200000f);
        // The box is 2 high with its centre at y -8.5, which puts its top at -7.5. Along z it
        // spans 99000 ± 100000, from -1000 to 199000.
        waterBox.center = new Vector3(0f, 0f, 99000f);
        water.AddComponent<WaterColider>();

        RenderSettings.skybox = new Material();
        GameObject sky = new GameObject("ChangeSkyBox");
        ChangeSkyBox changeSkyBox = sky.AddComponent<ChangeSkyBox>();
        changeSkyBox.cubes = new Cubemap[8];
        for (int i = 0; i < changeSkyBox.cubes.Length; i++)
        {
            // Every one of the eight slots is filled, so none of the entries in cubes is null.
            changeSkyBox.cubes[i] = new Cubemap();
        }
    }
}
