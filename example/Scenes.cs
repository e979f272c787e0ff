/*
 * Builds the game scene and the sample scene entirely in code and returns their root objects for
 * Device.Load to instantiate. Each public builder turns Engine.prefabMode on before its first
 * object and off just before returning. Small helpers make positioned children, text labels,
 * animators with clips, clickable buttons and self-contained effect objects. Objects made with new
 * GameObject and never parented stand apart as templates, held only by the fields they are
 * assigned to. Array orders here must agree with the indices in Level, NodeType and the
 * prize-level code.
 */
using System.Reflection;
using SonyMobile.AREffect.Theme.Unity;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Builds the game and sample scenes in code, as prefabs kept out of the running scene: engine scenes
/// are not written, and every piece of art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The child gets a local position under parent; with a null parent it stays a root, as
    /// RankEffect uses.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Labels sit at Constants.HudZ depth. Their text lives on the EffectManager, which Device.Show
    /// prints in quotes.
    /// </summary>
    static EffectManager Text(string name, Transform parent, string text, float x = 0, float y = 0)
    {
        var effect = Obj(name, parent, x, y, Constants.HudZ).AddComponent<EffectManager>();
        effect.text = text;
        return effect;
    }

    /// <summary>
    /// A counter is a label starting at "0", with a ScoreInterpolator on the same object set to the
    /// caller's mode.
    /// </summary>
    static ScoreInterpolator Counter(string name, Transform parent, ScoreInterpolator.Mode mode)
    {
        var counter = Text(name, parent, "0").gameObject.AddComponent<ScoreInterpolator>();
        counter.mode = mode;
        return counter;
    }

    static Animator Anim(GameObject go, params string[] clips)
    {
        var animator = go.AddComponent<Animator>();
        // Clips come in threes: a name, a length in seconds as text, and a handler name. For
        // example, "Open", "0.5", "OnEndOpen" adds one clip of 0.5 s.
        for (int i = 0; i < clips.Length; i += 3) animator.AddClip(clips[i], float.Parse(clips[i + 1]), clips[i + 2]);
        return animator;
    }

    /// <summary>A pressable object that calls the action through TouchEventer.</summary>
    static GameObject Button(string name, Transform parent, UnityAction action, float x, float y)
    {
        // A button's label is its own name.
        var go = Text(name, parent, name, x, y).gameObject;
        // The scale is 0.2 by 0.1, and the box collider added next is sized by that scale.
        go.transform.localScale = new Vector3(0.2f, 0.1f, 1);
        go.AddComponent<BoxCollider>();
        var onUp = new UnityEvent();
        onUp.AddListener(action);
        // TouchEventer keeps its release event in a private field, so reflection sets it. If that
        // field is renamed, GetField returns null and SetValue throws.
        typeof(TouchEventer).GetField("onMouseUpAsButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(go.AddComponent<TouchEventer>(), onUp);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A particle effect that removes itself once its particles are gone.</summary>
    static GameObject Effect(string name, float duration, AudioClip se = null)
    {
        var go = new GameObject(name);
        var particles = go.AddComponent<ParticleSystem>();
        particles.duration = duration;
        go.AddComponent<CoinEmitter>().particleSystem = particles;
        if (se != null)
        {
            var sound = go.AddComponent<SE>();
            sound.se = se;
            sound.playOnAwake = true;
        }
        return go;
    }

    /// <summary>Gives the enemy its body, a placeholder look and a collider tagged Target; returns the look.</summary>
    static GameObject Enemy(Uni uni, Transform parent, float scale, GameObject killParticle, AudioClip killSe)
    {
        var go = uni.gameObject;
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one * scale;
        go.tag = "Target";
        // NameToLayer finds Uni only because Game has already written it into LayerMask.names[8].
        go.layer = LayerMask.NameToLayer("Uni");
        // Gravity is off so enemies do not fall. PlayNode makes the boss's body kinematic after
        // this call.
        go.AddComponent<Rigidbody>().useGravity = false;
        // A flat sprite with a deep collider, like the walls, so shots flying towards the viewer still meet it.
        go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 30);
        // Every enemy built from the same caller shares one kill particle and one kill sound.
        uni.killParticlePrefab = killParticle;
        uni.killSe = killSe;
        // The look is a child named Body, with a renderer and a clipless animator. PlayNode reads
        // the boss's animator from it.
        var look = Obj("Body", go.transform);
        look.AddComponent<Renderer>();
        Anim(look);
        return look;
    }

    public static GameObject Game()
    {
        // Layers 8 to 10 are named here, before any Enemy call looks up Uni by name.
        LayerMask.names[8] = "Uni";
        LayerMask.names[9] = "Bullet";
        LayerMask.names[10] = "Face";
        // Set before the first object is made and reset at the end of Game, so every object of
        // this scene, level templates included, is built in this mode.
        Engine.prefabMode = true;
        var click = new AudioClip("click");
        var root = new GameObject("Game").transform;

        var globals = Obj("Globals", root).AddComponent<Globals>();
        var faceCamera = Obj("FaceCamera", root).AddComponent<Camera>();
        faceCamera.orthographic = true;
        // Orthographic size is half the view height, so the face camera spans 2 units from top to
        // bottom.
        faceCamera.orthographicSize = 1;
        faceCamera.gameObject.AddComponent<Wall>().wallMaterial = new PhysicMaterial();
        globals.faceCamera = faceCamera;
        globals.clickSe = click;
        globals.bombThrowSe = new AudioClip("bomb-throw");
        globals.playerDamagedSe = new AudioClip("player-damaged");
        var mainCamera = Obj("Main Camera", root);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        var client = mainCamera.AddComponent<AREffectClient>();
        // The client starts on camera 1, the same value Device reports while the back camera is
        // off.
        client.CameraId = 1;

        var menuUI = Obj("MenuUI", root).AddComponent<MenuUI>();
        // The sub menu starts hidden, and MenuUI holds it as menuObject.
        var subMenu = Hidden(Obj("SubMenu", menuUI.transform)).AddComponent<SubMenu>();
        menuUI.menuObject = subMenu;
        subMenu.signOutButton = Button("MenuSignOutButton", subMenu.transform, subMenu.SignOut, 0, 0.3f);
        Button("TermsButton", subMenu.transform, subMenu.ShowTermDialog, 0, 0);
        Button("LegalButton", subMenu.transform, subMenu.ShowRegalDialog, 0, -0.3f);
        Obj("MenuOutside", subMenu.transform).AddComponent<SubMenuOutSideHandler>().subMenu = subMenu;
        // Device's dialog command finds this object by the name TermsDialogManager, so the name
        // must stay.
        Obj("TermsDialogManager", root).AddComponent<TermsDialogManager>();
        Obj("AchieveManager", root).AddComponent<AchieveManager>();

        // The character stands 0.6 below centre, at FaceZ depth.
        var face = Obj("Unitychan", root, 0, -0.6f, Constants.FaceZ).AddComponent<FaceController>();
        face.sdUnityChanAnimator = Anim(Obj("Body", face.transform));
        // The three bomb markers sit 0.1 apart, 0.2 above the character.
        face.bomb1 = Obj("Bomb1", face.transform, -0.1f, 0.2f);
        face.bomb2 = Obj("Bomb2", face.transform, 0, 0.2f);
        face.bomb3 = Obj("Bomb3", face.transform, 0.1f, 0.2f);
        face.damageParticle = Obj("DamageParticle", face.transform).AddComponent<ParticleSystem>();
        face.damageParticle.playOnAwake = false;
        // Both balloons, open! and tap?, sit at the same spot (0.2, 0.3), each with its own empty
        // text label.
        foreach (var key in new[] { "open!", "tap?" })
        {
            var balloon = Obj("Balloon " + key, face.transform, 0.2f, 0.3f).AddComponent<Balloon>();
            Anim(balloon.gameObject);
            balloon.key = key;
            balloon.textEffect = Text("Text", balloon.transform, "");
        }

        var manager = Obj("GameManager", root).AddComponent<GameManager>();
        manager.client = client;
        // The order must match the indices used elsewhere. Level.Game is 3, which is GameLevel
        // here, and the prize levels at 4 to 7 are filled in below by index.
        manager.levels = new[]
        {
            new GameObject("TermLevel").AddComponent<TermLevel>().gameObject,
            new GameObject("TutorialLevel").AddComponent<TutorialLevel>().gameObject,
            StartLevel(),
            GameLevel(),
            new GameObject("BadPrizeLevel"),
            new GameObject("AlmostPrizeLevel"),
            new GameObject("NormalPrizeLevel"),
            new GameObject("GoodPrizeLevel"),
        };
        // The prize scripts are added by array index after the array is built, so moving an entry
        // changes which level these lines configure.
        var bad = manager.levels[4].AddComponent<BadPrizeLevel>();
        var parts = Prize(bad, "Bad...", "Sigh");
        bad.continueText = parts[0];
        bad.faceEffect = parts[1];
        bad.subModules = new[] { parts[2] };
        var almost = manager.levels[5].AddComponent<AlmostPrizeLevel>();
        parts = Prize(almost, "Almost!", "Sigh");
        almost.continueText = parts[0];
        almost.faceEffect = parts[1];
        almost.subModules = new[] { parts[2] };
        // The Good and Excellent levels leave faceEffect unset, though Prize still gives them a
        // hidden FaceEffect label.
        var normal = manager.levels[6].AddComponent<NormalPrizeLevel>();
        parts = Prize(normal, "Good!", "Confetti");
        normal.continueText = parts[0];
        normal.subModules = new[] { parts[2] };
        var good = manager.levels[7].AddComponent<GoodPrizeLevel>();
        parts = Prize(good, "Excellent!", "Confetti");
        good.continueText = parts[0];
        good.subModules = new[] { parts[2] };
        Engine.prefabMode = false;
        return root.gameObject;
    }

    static GameObject StartLevel()
    {
        var level = new GameObject("StartLevel").AddComponent<StartLevel>();
        var t = level.transform;
        // Tapping TapToStart calls GameStart on the level.
        level.tapToStart = Button("TapToStart", t, level.GameStart, 0, -0.5f);
        var buttons = Obj("Buttons", t).AddComponent<GooglePlayGameServicesButton>();
        level.buttons = buttons.gameObject;
        // SignedIn holds sign-out, achievements and leaderboard; SignedOut holds only sign-in.
        // HowTo sits outside both groups, on the left at x -0.45.
        buttons.authenticatedButtons = Obj("SignedIn", buttons.transform);
        Button("SignOutButton", buttons.authenticatedButtons.transform, level.SignOut, 0.45f, 0.8f);
        Button("AchievementsButton", buttons.authenticatedButtons.transform, level.ShowAchievement, 0.45f, 0.6f);
        Button("LeaderboardButton", buttons.authenticatedButtons.transform, level.ShowLeaderboard, 0.45f, 0.4f);
        buttons.notAuthenticatedButtons = Obj("SignedOut", buttons.transform);
        Button("SignInButton", buttons.notAuthenticatedButtons.transform, level.SignIn, 0.45f, 0.8f);
        Button("HowToButton", buttons.transform, level.ShowHowTo, -0.45f, 0.8f);
        var board = Obj("ScoreBoard", t);
        // Open and Close each last 0.5 s and name OnEndOpen and OnEndClose.
        Anim(board, "Open", "0.5", "OnEndOpen", "Close", "0.5", "OnEndClose");
        level.scoreBoard = board.AddComponent<ScoreBoard>();
        Text("HowTo", board.transform, "Open your mouth to shoot the enemies, tap to throw a bomb");
        return level.gameObject;
    }

    static GameObject GameLevel()
    {
        var level = new GameObject("GameLevel").AddComponent<GameLevel>();
        var t = level.transform;
        var combo = Obj("ComboHUD", t).AddComponent<ComboHUD>();
        combo.anchor = Obj("Anchor", combo.transform).transform;
        combo.scoreEffect = Counter("Combo", combo.anchor, ScoreInterpolator.Mode.PerUpdate);
        level.comboManager = Obj("ComboManager", t).AddComponent<ComboManager>();
        level.comboManager.comboHUD = combo;
        // ComboText is a 1 s effect template that also carries an EffectManager, so it can show
        // text.
        var comboText = Effect("ComboText", 1);
        level.comboManager.effectPrefab = comboText.AddComponent<EffectManager>();
        level.scoreHUD = Obj("ScoreHUD", t).AddComponent<ScoreHUD>();
        level.scoreHUD.anchor = Obj("Anchor", level.scoreHUD.transform).transform;
        // The three counters differ only in mode: combo uses PerUpdate, score OnEnd, and bombs
        // None.
        level.scoreHUD.scoreEffect = Counter("Score", level.scoreHUD.anchor, ScoreInterpolator.Mode.OnEnd);
        var timeHUD = Obj("RemainTimeHUD", t);
        timeHUD.AddComponent<AudioSource>();
        level.remainTimeHUD = timeHUD.AddComponent<RemainTimeHUD>();
        level.remainTimeHUD.anchor = Obj("Anchor", timeHUD.transform).transform;
        level.remainTimeHUD.remainEffect = Text("Time", level.remainTimeHUD.anchor, "");
        level.remainTimeHUD.watchRenderer = Obj("Watch", level.remainTimeHUD.anchor).AddComponent<Renderer>();
        level.remainTimeHUD.countDownSe = new AudioClip("countdown");
        level.bombHUD = Obj("BombHUD", t).AddComponent<BombHUD>();
        level.bombHUD.coin = Obj("Coin", level.bombHUD.transform).transform;
        level.bombHUD.scoreEffect = Counter("Bombs", level.bombHUD.transform, ScoreInterpolator.Mode.None);
        level.faceInHUD = Obj("FaceInHUD", t).AddComponent<FaceInHUD>();
        level.faceInHUD.anchor = Text("ShowYourFace", level.faceInHUD.transform, "Show your face").transform;
        // This overlay starts at opacity 0, while the score view's overlay starts at 0.5.
        level.screenOverlayQuad = Overlay(t, 0);

        var bomb = new GameObject("Bomb");
        bomb.AddComponent<Renderer>();
        bomb.AddComponent<Bomb>().explosionEffect = Effect("BombExplosion", 1, new AudioClip("explosion"));
        // Bomb is fetched again because the AddComponent result above was not kept.
        bomb.GetComponent<Bomb>().explosionEffect.AddComponent<GravitySource>();
        level.bombPrefab = bomb;

        var stage = Obj("Stage", t);
        // Enemies, the damage collider and the mouth effector are all children of Stage, which the
        // level holds as childGameObject.
        level.childGameObject = stage.transform;
        var killParticle = Effect("KillParticle", 0.5f);
        var killSe = new AudioClip("kill");
        // Six enemies, Uni1 to Uni6, are built at scale 0.3.
        for (int i = 1; i <= 6; i++) Enemy(new GameObject("Uni" + i).AddComponent<Uni>(), stage.transform, 0.3f, killParticle, killSe);
        Obj("DamegeCollider", stage.transform).AddComponent<DamegeCollider>().level = level;
        var effector = Obj("Effector", stage.transform).AddComponent<AREffectEffector>();
        // The mouth controller is a child of the effector, so a walk up its parents, as in
        // Util.SearchParentEffector, reaches it.
        var mouth = Obj("Mouth", effector.transform).AddComponent<RegionPointController>();
        // Shots are 0.1 cubes with a Rigidbody. Each carries a 0.3 s explosion with the hit sound.
        var shot = GameObject.CreatePrimitive(PrimitiveType.Cube);
        shot.name = "Shot";
        shot.transform.localScale = Vector3.one * 0.1f;
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<Shot>().explosionEffect = Effect("ShotExplosion", 0.3f, new AudioClip("hit"));
        mouth.bombPrefab = shot;
        mouth.RegionPointObject = GameObject.CreatePrimitive(PrimitiveType.Quad);

        var ready = new GameObject("ReadyNode").AddComponent<ReadyNode>();
        ready.readyTimeHUD = Obj("ReadyTimeHUD", ready.transform).AddComponent<ReadyTimeHUD>();
        ready.readyTimeHUD.gameObject.AddComponent<AudioSource>();
        ready.readyTimeHUD.anchor = ready.readyTimeHUD.transform;
        ready.readyTimeHUD.remainEffect = Text("Count", ready.readyTimeHUD.transform, "");
        ready.readyTimeHUD.countDownSe = new AudioClip("countdown");
        // The order must match NodeType: Play is 1, which is PlayNode here, with Ready, Finish and
        // ScoreView at 0, 2 and 3.
        level.nodes = new[] { ready.gameObject, PlayNode(killParticle, killSe), new GameObject("FinishNode").AddComponent<FinishNode>().gameObject, ScoreViewNode() };
        return level.gameObject;
    }

    static ScreenOverlayQuad Overlay(Transform parent, float opacity)
    {
        var overlay = Obj("Overlay", parent);
        // FadeOut and FadeIn each last 0.5 s and both name OnAnimationEnd.
        Anim(overlay, "FadeOut", "0.5", "OnAnimationEnd", "FadeIn", "0.5", "OnAnimationEnd");
        var quad = overlay.AddComponent<ScreenOverlayQuad>();
        quad.opacity = opacity;
        return quad;
    }

    static GameObject PlayNode(GameObject killParticle, AudioClip killSe)
    {
        var node = new GameObject("PlayNode");
        node.AddComponent<AudioSource>();
        var play = node.AddComponent<PlayNode>();
        // The anchor starts off the right edge; the boss stands inside the view from it.
        play.bossAnchor = Obj("BossAnchor", node.transform).transform;
        // The boss starts hidden, 0.5 to the left of its anchor.
        var boss = Hidden(Obj("Boss", play.bossAnchor, -0.5f)).AddComponent<BossUni>();
        play.bossUni = boss;
        boss.anchorAnimator = Anim(boss.gameObject, "Disappear", "1", "OnDesappearAnimationEnd");
        // The boss has 100 life and is worth 50 points.
        boss.life = 100;
        boss.score = 50;
        var look = Enemy(boss, play.bossAnchor, 0.5f, killParticle, killSe);
        // The boss is made kinematic after Enemy adds its Rigidbody, so physics no longer drives
        // it.
        boss.GetComponent<Rigidbody>().isKinematic = true;
        // uniAnimator is the Body look's animator, while anchorAnimator on the boss object holds
        // the 1 s Disappear clip.
        boss.uniAnimator = look.GetComponent<Animator>();
        boss.shaker = look.AddComponent<Shaker>();
        // The shaker starts disabled and shakes along x once enabled.
        boss.shaker.enabled = false;
        boss.shaker.axis = Vector3.right;
        return node;
    }

    static GameObject ScoreViewNode()
    {
        var view = new GameObject("ScoreViewNode").AddComponent<ScoreViewNode>();
        var t = view.transform;
        // Sparkle counts rise with rank: 1, 1, 3 and 5.
        view.badEffect = RankEffect("Bad", 1);
        view.almostEffect = RankEffect("Almost", 1);
        view.normalEffect = RankEffect("Good", 3);
        view.goodEffect = RankEffect("Excellent", 5);
        view.scoreEffect = Counter("Score", t, ScoreInterpolator.Mode.OnEnd);
        view.screenOverlayQuad = Overlay(t, 0.5f);
        view.gage = Obj("Gauge", t).AddComponent<Gauge2>();
        view.gage.pointer = Obj("Pointer", view.gage.transform).AddComponent<Pointer>();
        // The pointer travels across the gauge from x -0.4 to 0.4.
        view.gage.pointer.gaugeStartX = -0.4f;
        view.gage.pointer.gaugeEndX = 0.4f;
        var bar = Obj("Bar", t);
        bar.AddComponent<Renderer>();
        bar.AddComponent<Gage>();
        view.drumSe = new AudioClip("drum");
        return view.gameObject;
    }

    static GameObject RankEffect(string rank, int sparkles)
    {
        // With a null parent, each rank effect is a root of its own, apart from the score view.
        var effect = Text(rank + "Effect", null, rank);
        Anim(effect.gameObject, "Entry", "1", "OnAnimationEnd");
        var normal = effect.gameObject.AddComponent<NormalEffect>();
        normal.particleNum = sparkles;
        normal.particlePrefab = new GameObject("Sparkle");
        normal.particlePrefab.AddComponent<ParticleEmitter>();
        var activator = effect.gameObject.AddComponent<Activator>();
        // The Stars child starts hidden and is handed to the Activator with a 0.5 s delay.
        activator.target = Hidden(Obj("Stars", effect.transform));
        activator.delay = 0.5f;
        return effect.gameObject;
    }

    /// <summary>A prize level's title, its hidden continue text and face effect, and its sub-module prefab.</summary>
    static GameObject[] Prize(MonoBehaviour level, string title, string module)
    {
        // The title stays visible, while the continue and face-effect labels start hidden.
        Text("Title", level.transform, title);
        var sub = new GameObject(module);
        var se = sub.AddComponent<SE>();
        // The Sigh module plays the sigh clip; any other module plays the fanfare.
        se.se = new AudioClip(module == "Sigh" ? "sigh" : "fanfare");
        se.playOnAwake = true;
        // Only Confetti adds five 1 s coin effects and random cheers or whistles at a 1 s base
        // interval.
        if (module == "Confetti")
        {
            var placer = sub.AddComponent<Placer>();
            placer.prefab = Effect("Coin", 1);
            placer.placeNum = 5;
            var cheers = sub.AddComponent<RandomSEEmitter>();
            cheers.baseInterval = 1;
            cheers.intervalRandomizeLevel = 0.5f;
            cheers.clips = new[] { new AudioClip("cheer"), new AudioClip("whistle") };
        }
        // The parts come back in a fixed order: continue text, face effect, sub module. Game reads
        // them by these indices.
        return new[]
        {
            Hidden(Text("Continue", level.transform, "Tap to continue").gameObject),
            Hidden(Text("FaceEffect", level.transform, "(" + title + " face)").gameObject),
            sub,
        };
    }

    public static GameObject Sample()
    {
        Engine.prefabMode = true;
        var root = new GameObject("Sample").transform;
        // The camera sits 6 up and 8 back, pitched 35 degrees down toward the origin.
        var camera = Obj("Main Camera", root, 0, 6, -8);
        camera.tag = "MainCamera";
        camera.transform.localRotation = Quaternion.Euler(35, 0, 0);
        camera.AddComponent<Camera>();
        var client = camera.AddComponent<AREffectClient>();
        var touch = camera.AddComponent<TouchTest>();
        Obj("Ground", root).AddComponent<Renderer>();
        var controller = Obj("SceneController", root).AddComponent<SceneController>();
        var house = Obj("House", controller.transform);
        // Raising the centre by 0.5 puts the bottom of the unit box on the ground instead of half
        // below it.
        house.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        Anim(house);
        house.AddComponent<House>();
        // The fairy starts 3 units along z from the house.
        var fairy = Obj("Fairy", controller.transform, 0, 0, 3);
        fairy.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        Anim(fairy);
        var fairyScript = fairy.AddComponent<Fairy>();
        fairyScript.Touch = touch;
        fairyScript.Speed = 0.5f;
        fairyScript.MoveRadius = 2;
        fairyScript.MoveTime = 2;
        fairyScript.RotateTime = 1;
        var reset = Obj("ResetButton", root, 0, 0, -3);
        reset.AddComponent<BoxCollider>();
        // The controller's only children are House and Fairy, so these two are what a reset puts
        // back.
        reset.AddComponent<ResetScene>().Controller = controller;
        var music = Obj("Music", root).AddComponent<AudioSource>();
        music.clip = new AudioClip("music");
        music.loop = true;
        var landmarks = Obj("Landmarks", root).AddComponent<LandmarksController>();
        landmarks.Client = client;
        // LandmarkObject is an unparented template with a renderer.
        landmarks.LandmarkObject = new GameObject("Landmark");
        landmarks.LandmarkObject.AddComponent<Renderer>();
        // DebugText is a GUIText, whose text Device.Show prints in quotes.
        landmarks.DebugText = Obj("DebugText", landmarks.transform).AddComponent<GUIText>();
        Engine.prefabMode = false;
        return root.gameObject;
    }
}
