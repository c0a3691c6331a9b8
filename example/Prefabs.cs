// The Resources prefabs and assets the game loads by path, built as blank placeholders that hold
// only what the scripts need: named children, the game's own
// components, the fields a prefab would set, colliders, tags, the two PlayMaker graphs
// and the Animator clip events the scripts wait for. Any path not registered here
// loads as a blank GameObject in the engine stand-in.
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static class Prefabs
{
    // The player's and the enemies' body boxes, and the head and feet triggers above and below
    // them. Head and feet do not touch each other, so an object never stomps itself.
    static readonly Vector3 BodySize = new Vector3(0.8f, 1.2f, 0.8f);
    static readonly Vector3 HeadPosition = new Vector3(0f, 1.0f, 0f);
    static readonly Vector3 HeadSize = new Vector3(1.0f, 0.8f, 0.8f);
    static readonly Vector3 FeetPosition = new Vector3(0f, -0.75f, 0f);
    static readonly Vector3 FeetSize = new Vector3(0.8f, 0.3f, 0.8f);

    // Seconds from an Animator trigger to the event at the end of its clip.
    public const float GiftReadyClipTime = 1.0f;
    public const float ThomasPushClipTime = 1.5f;
    public const float EggOpenClipTime = 1.0f;

    public static void Register()
    {
        Engine.RegisterPrefab("LevelMgr", BuildLevelMgr);
        Engine.RegisterPrefab("PlayerContainer", BuildPlayerContainer);
        Engine.RegisterPrefab("Player", delegate (GameObject go) { BuildPlayer(go, null); });
        Engine.RegisterPrefab("Players/player*", BuildPlayerView);
        Engine.RegisterPrefab("EnemyContainer", BuildEnemyContainer);
        Engine.RegisterPrefab("SelectActorItem", BuildSelectActorItem);
        Engine.RegisterPrefab("Actors/actor*", BuildActor);
        Engine.RegisterPrefab("ZhengZhaCtrl", BuildZhengZha);
        Engine.RegisterPrefab("EggOpen", BuildEggOpen);
        Engine.RegisterPrefab("lighting/lighting*", BuildLighting);
        Engine.RegisterPrefab("bigfish/bigfish*", BuildBigFish);
        Engine.RegisterPrefab("headpop/*", BuildHeadPop);
        Engine.RegisterPrefab("Level/*", BuildThunderPiece);
        Engine.RegisterPrefab("GoldBall", BuildGoldBall);

        // Effects the code instantiates or parents without a null check: they only have to exist.
        Engine.RegisterPrefab("DieEffect/20000V_Effect", BuildEmpty);
        Engine.RegisterPrefab("DieEffect/DieLava", BuildEmpty);
        Engine.RegisterPrefab("Gold", BuildEmpty);
        Engine.RegisterPrefab("GiftBallEffect", BuildEmpty);
        Engine.RegisterPrefab("GoldFly_Effect", BuildEmpty);

        Engine.RegisterAsset("audio/*", MakeAudioClip);
        Engine.RegisterAsset("Lut/*", MakeLut);
    }

    // ---- helpers ----

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    static BoxCollider Box(GameObject go, Vector3 size, bool isTrigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = Vector3.zero;
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>The number at the end of a prefab name: "player12" gives 12, "1B1D0" gives 0,
    /// "lighting-1" gives -1; none gives 0.</summary>
    static int TrailingNumber(string name)
    {
        int start = name.Length;
        while (start > 0 && char.IsDigit(name[start - 1]))
        {
            start--;
        }
        if (start == name.Length)
        {
            return 0;
        }
        int number = int.Parse(name.Substring(start));
        if (start > 0 && name[start - 1] == '-')
        {
            number = -number;
        }
        return number;
    }

    static void BuildEmpty(GameObject go)
    {
    }

    static Object MakeAudioClip(string path)
    {
        AudioClip clip = new AudioClip();
        clip.name = path.Substring(path.LastIndexOf('/') + 1);
        return clip;
    }

    static Object MakeLut(string path)
    {
        Texture2D lut = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        lut.name = path.Substring(path.LastIndexOf('/') + 1);
        return lut;
    }

    // ---- LevelMgr and its level graph ----

    static void BuildLevelMgr(GameObject go)
    {
        go.AddComponent<LevelMgr>();
        PlayMakerFSM fsm = go.AddComponent<PlayMakerFSM>();
        // ResetLevel reads the current level row and finishes at once; Thunder spawns the row's
        // pieces (and the gold balls) until it raises ToTunder, then the next row is read.
        fsm.AddState("ResetLevel", new Action_ResetLevelData());
        fsm.AddState("Thunder", new Level_Thunder(), new Action_GoldBall());
        fsm.AddTransition("ResetLevel", "FINISHED", "Thunder");
        fsm.AddTransition("Thunder", "ToTunder", "ResetLevel");
    }

    // ---- the player ----

    static void BuildPlayerContainer(GameObject root)
    {
        root.AddComponent<PlayerContainer>();
        root.AddComponent<MoveCtrl>();

        GameObject cameraGo = Child(root, "Camera", new Vector3(0f, 1f, -8f));
        cameraGo.AddComponent<Camera>();
        cameraGo.AddComponent<CameraCtrl>();
        GameObject shareCam = Child(cameraGo, "sharecam", Vector3.zero);
        shareCam.AddComponent<Camera>();
        shareCam.SetActive(false);

        GameObject player = Child(root, "Player", new Vector3(0f, -3f, 0f));
        BuildPlayer(player, root);
    }

    /// <summary>The player body: as the PlayerContainer's child (container set) and as the
    /// standalone "Player" prefab relive instantiates (container left null, so the code falls back
    /// to StartUp.playerContainer).</summary>
    static void BuildPlayer(GameObject player, GameObject container)
    {
        player.tag = "Player";
        Rigidbody body = player.AddComponent<Rigidbody>();
        // The player floats: PlayerParam.ForceVertical pulls it down; the code turns gravity on
        // only for falls after death.
        body.useGravity = false;
        Box(player, BodySize, false);
        PlayerCtrl ctrl = player.AddComponent<PlayerCtrl>();
        ctrl.cotainner = container;
        player.AddComponent<AirPower>();
        player.AddComponent<BigFishCheck>();

        AddHeadAndFeet(player);

        // The god-power and replace bumpers wrap body, head and feet: with god power an enemy's
        // head or feet touching them knocks it away (or swaps it, for characters that swap).
        GameObject god = Child(player, "God", new Vector3(0f, 0.2f, 0f));
        Box(god, new Vector3(1.6f, 2.6f, 1.6f), true);
        god.AddComponent<GodColider>();

        GameObject replace = Child(player, "Replace", new Vector3(0f, 0.2f, 0f));
        Box(replace, new Vector3(1.6f, 2.6f, 1.6f), true);
        replace.AddComponent<ReplaceEnemyColider>();
    }

    /// <summary>A character's view, for the player, the enemies and the carried ZhengZha.</summary>
    static void BuildPlayerView(GameObject view)
    {
        view.AddComponent<Animator>();
        PlayerParam param = view.AddComponent<PlayerParam>();
        // A balloon's slow sink; each jump's force lifts against it.
        param.ForceVertical = -5f;

        Child(view, "ballRed_1", new Vector3(0f, 1.7f, 0f));
        Child(view, "ballRed_2A", new Vector3(-0.35f, 1.6f, 0f));
        Child(view, "ballRed_2B", new Vector3(0.35f, 1.6f, 0f));
        Child(view, "ballRed_3", new Vector3(0f, 2.0f, 0f));
        Child(view, "ballBlue_1", new Vector3(0f, 1.7f, 0f));
        Child(view, "ballBlue_2A", new Vector3(-0.35f, 1.6f, 0f));
        Child(view, "ballBlue_2B", new Vector3(0.35f, 1.6f, 0f));
        Child(view, "ballBlue_3", new Vector3(0f, 2.0f, 0f));
        Child(view, "Head1", new Vector3(0f, 0.9f, 0f));
        Child(view, "Head2", new Vector3(0f, 0.9f, 0f));
        // Not named "Head": the camera-focus lookup must find the collider.
        Child(view, "Bip001 Head", new Vector3(0f, 0.9f, 0f));
    }

    // ---- enemies ----

    static void BuildEnemyContainer(GameObject root)
    {
        root.AddComponent<MoveCtrl>();

        GameObject enemy = Child(root, "Enemy", Vector3.zero);
        enemy.tag = "Enemy";
        // Enemies fall under gravity and jump back up below their JumpHeight.
        enemy.AddComponent<Rigidbody>();
        Box(enemy, BodySize, false);
        EnemyCtrl ctrl = enemy.AddComponent<EnemyCtrl>();
        ctrl.cotainner = root;
        ctrl.PopUpName = "none";
        ctrl.hp = 3;
        // A jump's lift: one side jump a second (JumpInterval) has to outdo a second of gravity,
        // or the enemy sinks into the sea before the player reaches it.
        ctrl.velocityVertical = 6f;
        AddEnemyGraph(enemy.AddComponent<PlayMakerFSM>());

        AddHeadAndFeet(enemy);
    }

    /// <summary>The head and feet triggers a character's stomps and head hits go through.</summary>
    static void AddHeadAndFeet(GameObject body)
    {
        GameObject head = Child(body, "Head", HeadPosition);
        head.tag = "Head";
        Box(head, HeadSize, true);
        head.AddComponent<HeadColider>();

        GameObject feet = Child(body, "Feet", FeetPosition);
        feet.tag = "Feet";
        Box(feet, FeetSize, true);
        feet.AddComponent<FeetColider>();
    }

    static void AddEnemyGraph(PlayMakerFSM fsm)
    {
        // Hover: wait in place, facing and drifting toward the player, until the player passes.
        Enemy_SetJumpHeight hoverHeight = new Enemy_SetJumpHeight();
        hoverHeight.IsEnter = true;
        hoverHeight.JumpHeight = -4f;
        Enemy_SetSpeed hoverSpeed = new Enemy_SetSpeed();
        hoverSpeed.IsEnter = false;
        hoverSpeed.absoluteMode = true;
        hoverSpeed.speed = 0f;
        Enemy_PlayerDistanceTrigger passed = new Enemy_PlayerDistanceTrigger();
        passed.IsBack = true;
        passed.Distance = 0f;
        passed.onTrigger = new FsmEvent("passed");
        fsm.AddState("Hover", hoverHeight, hoverSpeed, new Enemy_FllowPlayer(), passed);

        // Chase: a little faster than the player, until 3 units ahead of it.
        Enemy_SetSpeed chaseSpeed = new Enemy_SetSpeed();
        chaseSpeed.IsEnter = false;
        chaseSpeed.absoluteMode = false;
        chaseSpeed.offset = 0.3f;
        Enemy_PlayerDistanceTrigger ahead = new Enemy_PlayerDistanceTrigger();
        ahead.IsBack = false;
        ahead.Distance = 3f;
        ahead.onTrigger = new FsmEvent("ahead");
        fsm.AddState("Chase", chaseSpeed, new Enemy_FllowPlayer(), ahead);

        fsm.AddTransition("Hover", "passed", "Chase");
        fsm.AddTransition("Chase", "ahead", "Hover");
        // Sent to the enemy that replaces a hit one (EnemyCtrl.OnHitChange).
        fsm.AddGlobalTransition("gofront", "Chase");
    }

    static void BuildZhengZha(GameObject go)
    {
        go.AddComponent<ZhengZhaCtrl>();
    }

    static void BuildHeadPop(GameObject go)
    {
        go.AddComponent<EnemyPop>();
    }

    // ---- character select, capsule and gift ----

    static void BuildSelectActorItem(GameObject go)
    {
        go.AddComponent<SelectActorItem>();
        Child(go, "offset", Vector3.zero);
    }

    static void BuildActor(GameObject go)
    {
        go.AddComponent<Animator>();
    }

    static void BuildEggOpen(GameObject go)
    {
        // The egg clip is the Animator's default state: it plays as soon as the egg appears and
        // ends in OnEggAnimEnd.
        go.AddComponent<Animator>().AddClipEvent(null, "OnEggAnimEnd", EggOpenClipTime);
        go.AddComponent<EggAnimReceiver>();
    }

    // ---- scenery ----

    static void BuildLighting(GameObject go)
    {
        SkyboxInit skybox = go.AddComponent<SkyboxInit>();
        // One skybox per lighting id, 1 to 8 (the Game scene's ChangeSkyBox holds 8 cubes).
        int id = TrailingNumber(go.name);
        skybox._SkyBox = id < 1 ? 1 : (id - 1) % 8 + 1;

        GameObject lightGo = Child(go, "Directional light", Vector3.zero);
        Light light = lightGo.AddComponent<Light>();
        light.color = Color.white;
        light.intensity = 1f;
    }

    /// <summary>The big fish: BigFish moves the whole fish 5 units ahead of a player flying low
    /// (below BigFishCheck's -5.5) and the mouth, just above the water, swallows a player still
    /// there.</summary>
    static void BuildBigFish(GameObject root)
    {
        root.tag = "BigFish";
        GameObject mouth = Child(root, "mouth", new Vector3(0f, -6.5f, 0f));
        mouth.tag = "BigFish";
        Box(mouth, new Vector3(4f, 3f, 10f), true);
        BigFish fish = mouth.AddComponent<BigFish>();
        fish.cotainner = root;
    }

    /// <summary>A gold ball: gold and air for the player who touches it or draws it in with the
    /// magnet box.</summary>
    static void BuildGoldBall(GameObject go)
    {
        Box(go, new Vector3(1f, 1f, 1f), true);
        go.AddComponent<YelloPop>();
    }

    /// <summary>A thunder piece (Level/{group}/{group}{n}, and the Level/New* pieces PreLoad
    /// pools): an electric ball beside the centre line, on the left for odd numbers and on the
    /// right for even ones, and on every third piece a gust above y 6 that blows away a player
    /// flying too high. Both fly off when a player with god power hits them. Every fifth piece
    /// holds a god-power item on the centre line, and each piece is a style gate: passing it
    /// applies the style of the level row being laid.</summary>
    static void BuildThunderPiece(GameObject piece)
    {
        int number = TrailingNumber(piece.name);
        piece.AddComponent<ChangeSkin>();
        if (number % 5 == 0)
        {
            GameObject item = Child(piece, "godpower", new Vector3(0f, 2f, 0f));
            Box(item, new Vector3(1.5f, 1.5f, 1f), true);
            item.AddComponent<GodPowerItem>();
        }

        float side = number % 2 == 0 ? 3f : -3f;
        GameObject thunder = Child(piece, "thunder", new Vector3(side, 1f, 0f));
        Box(thunder, new Vector3(2f, 2f, 1f), true);
        FlashHit flash = thunder.AddComponent<FlashHit>();
        if (piece.name.StartsWith("Lava") || piece.name.StartsWith("NewLava"))
        {
            flash.DieEffectPrefabName = "DieLava";
        }
        thunder.AddComponent<DropFly>();

        if (number % 3 == 0)
        {
            GameObject gust = Child(piece, "gust", new Vector3(0f, 26f, 0f));
            Box(gust, new Vector3(12f, 40f, 1f), true);
            gust.AddComponent<DropHit>();
            gust.AddComponent<DropFly>();
        }
    }
}
