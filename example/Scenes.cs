/*
 * Builds the game's two scenes in code and registers their builders with Engine under the scene
 * names, so Engine.LoadScene can run one after removing the previous scene's objects. Each builder
 * makes GameObjects, adds the game's scripts and fills their fields: public ones by assignment,
 * private serialized ones through Set by reflection. Engine holds every Awake until the builder
 * returns, so each script wakes with all its fields already filled. Objects are awakened, started
 * and updated in creation order, so the order of calls in a builder is also the order its scripts
 * run each frame.
 */
using System;
using System.Linq;
using System.Reflection;
using Pritavel.ADxEvent;
using Pritavel.AppsFlyerEvent;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's scenes, built in code from the game's components with the objects and inspector values
/// that each one looks up. Missing art (sprites, fonts, textures, clips) is blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene name under which BuildGate is registered; the gate object in BuildGate gets the same
    /// text as its own literal name, so renaming one does not rename the other.
    /// </summary>
    public const string Gate = "CheckAndroidPermission";
    /// <summary>
    /// Scene name under which BuildMain is registered, and the scene the gate is given as its
    /// nextSceneName.
    /// </summary>
    public const string Main = "Main";
    /// <summary>
    /// The only permission the gate is given to ask for.
    /// </summary>
    public const string StoragePermission = "android.permission.WRITE_EXTERNAL_STORAGE";
    public const string NoAdsProduct = "no_ads";
    public const string BannerUnit = "banner-unit";

    /// <summary>One per language, in the game's order; names the placeholder fonts and logos.</summary>
    static readonly string[] Languages = { "Common", "Korean", "Japanese", "German", "ChineseTraditional", "ChineseSimplified" };
    /// <summary>
    /// Six titles in Languages order, given to both the gate's CheckPermissionLocalize and the
    /// lobby's SelectCharCtrl.
    /// </summary>
    static readonly string[] Titles = { "Runner", "러너", "ランナー", "Läufer", "跑者", "跑者" };

    /// <summary>
    /// Must run before a scene is loaded by name, because Engine.LoadScene indexes Scenes directly
    /// and an unregistered name throws KeyNotFoundException. Assigning through the indexer replaces
    /// any earlier builder, so calling this twice is harmless, and Engine.Reset leaves Scenes as it
    /// is.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[Gate] = BuildGate;
        Engine.Scenes[Main] = BuildMain;
    }

    /// <summary>The permission gate: the version check first, then the permission dialogs.</summary>
    public static void BuildGate()
    {
        // Created first, so its Awake, Start and Update run ahead of the gate's scripts in every
        // frame, because Engine walks objects in creation order.
        new GameObject("VersionChecker").AddComponent<VersionChecker>();
        // The three panels are children of this root canvas, and each label below sits under the
        // panel it is shown on, so deactivating a panel also takes its labels out of the active
        // hierarchy.
        var canvas = Ui("Canvas", null);
        var description = Ui("PermissionDescription", canvas);
        var warning = Ui("DeniedWarning", canvas);
        var preferences = Ui("DeniedPreferences", canvas);

        var gate = new GameObject("CheckAndroidPermission").AddComponent<CheckAndroidPermissionScene>();
        // Private serialized fields set by name; a misspelt or renamed field makes Set throw while
        // the scene is being built.
        Set(gate, "nextSceneName", Main);
        Set(gate, "permissions", new[] { StoragePermission });
        Set(gate, "goPermissionDescription", description.gameObject);
        Set(gate, "goDeniedWarning", warning.gameObject);
        Set(gate, "goDeniedPreferences", preferences.gameObject);

        var localize = new GameObject("CheckPermissionLocalize").AddComponent<CheckPermissionLocalize>();
        localize.Title = Titles;
        localize.MultiFont = true;
        // Fills one font field per entry of Languages, from CommonFont to ChineseSimplifiedFont,
        // each with its own blank Font.
        SetFonts(localize);
        localize.Text_Permissions = Label("Text_Permissions", description);
        localize.Text_ConfirmA = Label("Text_ConfirmA", description);
        localize.Text_DeniedWarning = Label("Text_DeniedWarning", warning);
        localize.Text_ConfirmB = Label("Text_ConfirmB", warning);
        localize.Text_DeniedGo = Label("Text_DeniedGo", preferences);
        localize.Text_ConfirmC = Label("Text_ConfirmC", preferences);
    }

    /// <summary>The main scene: lobby, track, character, scoring, sound and ads.</summary>
    public static void BuildMain()
    {
        // The AudioListener lives on its own object and is handed to AudioMgr in BuildLobby.
        var listener = new GameObject("Main Camera").AddComponent<AudioListener>();
        // Its transform is handed to BuildTrack at the end, which gives it to GimmickCtrl and to
        // every hit piece as CharPos.
        var character = BuildCharacter();
        var canvas = Ui("Canvas", null);

        var sound = new GameObject("SoundMgr").AddComponent<SoundMgr>();
        // Four sounds, each with a blank clip named after it plus Clip (PointGet gets
        // PointGetClip); SoundMgr receives them in this order.
        sound.sounds = new[] { "BtnA", "BtnB", "PointGet", "Destroy" }
            .Select(n => new Sound { name = n, clip = Blank<AudioClip>(n + "Clip") }).ToArray();

        var bgm = new GameObject("BGMCtrl").AddComponent<BGMCtrl>();
        // Each track is an inactive child of the BGMCtrl object with its own AudioSource; BGMNum
        // gets BGM_Stage0 to BGM_Stage2 in that order.
        bgm.BGM_Menu = Music("BGM_Menu", bgm.transform);
        bgm.BGM_Fever = Music("BGM_Fever", bgm.transform);
        bgm.BGMNum = Enumerable.Range(0, 3).Select(i => Music("BGM_Stage" + i, bgm.transform)).ToArray();
        bgm.ChangeSpeed = 0.5f;
        bgm.StageLvPer = 5;

        // Ads are built before the lobby, so ADxEvent and ADXCtrl are awakened, started and
        // updated ahead of UICtrl and the other lobby scripts.
        BuildAds();
        BuildLobby(canvas, listener);
        BuildCharacterSelect(canvas);

        var frameRate = new GameObject("FrameRateCtrl").AddComponent<FrameRateCtrl>();
        frameRate.TargetFrameRate = 60;
        frameRate.IstimeScaleSet = true;
        frameRate._TimeScale = 1f;
        frameRate.IsDisplay = true;
        var resolution = new GameObject("ResolutionCtrl").AddComponent<ResolutionCtrl>();
        resolution.UseSetResolution = true;
        resolution.WidthPer = 2;
        resolution.HeightPer = 2;
        new GameObject("PlayDaysCtrl").AddComponent<PlayDaysCtrl>();

        // Sky, TrackSurface and Water are root objects, each with a MeshRenderer and its own blank
        // material from Mesh; the script goes on the same object as that renderer.
        var sky = Mesh("Sky", null).gameObject.AddComponent<UVAnimCtrl>();
        sky.IsAutoOffSet = true;
        sky.ScrollSpeed = 0.1f;
        var track = Mesh("TrackSurface", null).gameObject.AddComponent<UVAnimCtrl>();
        track.OffSetDist = 0.25f;
        Mesh("Water", null).gameObject.AddComponent<WaterMover>();

        // Track and scoring come last, so their scripts run after every lobby and character-select
        // script within each frame.
        BuildTrack(character.transform);
        BuildScoring(canvas);
    }

    /// <summary>
    /// Builds the player root, tagged Player and given a Collider, with one model child per entry
    /// of GlobalData.BestScore. BuildCharacterSelect makes the same number of buttons, so model i
    /// and button i match. Each model carries a CharDeadCtrl with its own textures; CharModel2, for
    /// example, gets Idle2 and Dead2.
    /// </summary>
    static GameObject BuildCharacter()
    {
        var character = new GameObject("Character") { tag = "Player" };
        character.AddComponent<Collider>();
        var set = character.AddComponent<CharSetCtrl>();
        set.Item_Character = new GameObject[GlobalData.BestScore.Length];
        for (int i = 0; i < set.Item_Character.Length; i++)
        {
            var model = Mesh("CharModel" + i, character.transform);
            var dead = model.gameObject.AddComponent<CharDeadCtrl>();
            dead.IdleTexture = Blank<Texture>("Idle" + i);
            dead.DeadTexture = Blank<Texture>("Dead" + i);
            set.Item_Character[i] = model.gameObject;
        }
        return character;
    }

    /// <summary>
    /// Sets up the ad and tracking objects: ADxEvent with its unit ids and all four switches on,
    /// and ADXCtrl pointing at the ADxEvent GameObject rather than the component, with the no-ads
    /// product id; the AppsFlyerEvent's fields are private, so they go through Set.
    /// </summary>
    static void BuildAds()
    {
        var adx = new GameObject("ADxEvent");
        var ads = adx.AddComponent<ADxEvent>();
        ads.Android_appId = "app-id";
        ads.Android_bannerAdUnitID = BannerUnit;
        ads.Android_InterstitialAdUnitID = "interstitial-unit";
        ads.Android_admobRvAdUnitID = "rewarded-unit";
        ads.Android_Test_admobRvAdUnitID = "rewarded-test-unit";
        // One chained assignment sets all four flags to true.
        ads.AutoPlayBanner = ads.UseBanner = ads.UseInterstitial = ads.UseRewaredVideo = true;
        var ctrl = new GameObject("ADXCtrl").AddComponent<ADXCtrl>();
        ctrl.ADx = adx;
        ctrl.ProductsID = NoAdsProduct;

        // Has no components; only its name and its presence in the scene are set here.
        new GameObject("AppsFlyerTrackerCallbacks");
        var flyer = new GameObject("AppsFlyerEvent").AddComponent<AppsFlyerEvent>();
        Set(flyer, "autoInit", true);
        Set(flyer, "androidPackageName", "com.example.runner");
        Set(flyer, "appsFlyerDevKey", "dev-key");
    }

    /// <summary>
    /// Builds the lobby UI under the canvas together with the scripts that drive it. The language
    /// window and the three pop-ups start inactive, so lookups that skip inactive objects, such as
    /// GameObject.Find or GetComponentInChildren, do not see them or their labels until something
    /// activates them.
    /// </summary>
    static void BuildLobby(Transform canvas, AudioListener listener)
    {
        var ui = new GameObject("UICtrl").AddComponent<UICtrl>();
        var window = Ui("SelectLanguageWin", canvas);
        window.gameObject.SetActive(false);
        ui.SelectLanguageWin = window.gameObject;
        ui.ContinuePopUp = Ui("ContinuePopUp", canvas).gameObject;
        ui.NoRewardAVPopUp = Ui("NoRewardAVPopUp", canvas).gameObject;
        ui.Text_NoRewardAV = Label("Text_NoRewardAV", ui.NoRewardAVPopUp.transform);
        ui.NoRewardAVPopUp.SetActive(false);
        ui.NoADSPopUp = Ui("NoADSPopUp", canvas).gameObject;
        ui.Text_NoADS = Label("Text_NoADS", ui.NoADSPopUp.transform);
        ui.NoADSPopUp.SetActive(false);

        var localize = new GameObject("LocalizeCtrl").AddComponent<LocalizeCtrl>();
        localize.MultiFont = true;
        SetFonts(localize);
        localize.LanguageBtn_Selected = Blank<Sprite>("LanguageBtn_Selected");
        localize.LanguageBtn_Unselected = Blank<Sprite>("LanguageBtn_Unselected");
        // One button per entry of Languages, in that order, so LanguageBtn_Korean is the second.
        // Each gets an Image, a Text child named Label (child 0) and a Check child with its own
        // Image (child 1).
        localize.LanguageBtn = Languages.Select(l =>
        {
            var button = Ui("LanguageBtn_" + l, window);
            button.gameObject.AddComponent<Image>();
            Label("Label", button);
            Ui("Check", button).gameObject.AddComponent<Image>();
            return button.gameObject;
        }).ToArray();
        localize.ChangeLanguagePopUpText = Label("ChangeLanguagePopUpText", window);
        localize.Text_LanguageBtn = Label("Text_LanguageBtn", canvas);
        localize.Text_Start = Label("Text_Start", canvas);
        localize.Text_Tutorial = Label("Text_Tutorial", canvas);
        localize.Text_Fever = Label("Text_Fever", canvas);
        localize.Text_Retry = Label("Text_Retry", canvas);
        localize.Text_ContinueStart = Label("Text_ContinueStart", ui.ContinuePopUp.transform);
        localize.Text_Continue = Label("Text_Continue", ui.ContinuePopUp.transform);
        localize.Text_Or = Label("Text_Or", ui.ContinuePopUp.transform);
        localize.Text_Nothanks = Label("Text_Nothanks", ui.ContinuePopUp.transform);
        localize.Text_DeviceLanguage = Label("Text_DeviceLanguage", canvas);
        ui.ContinuePopUp.SetActive(false);

        var audio = new GameObject("AudioMgr").AddComponent<AudioMgr>();
        audio._AudioListener = listener;
        audio.SFXOnBtn = Ui("SFXOnBtn", canvas).gameObject;
        audio.SFXOffBtn = Ui("SFXOffBtn", canvas).gameObject;
        var vibe = new GameObject("VibeMgr").AddComponent<VibeMgr>();
        vibe.VibrateOnButton = Ui("VibrateOnBtn", canvas).gameObject;
        vibe.VibrateOffButton = Ui("VibrateOffBtn", canvas).gameObject;

        var sprites = new GameObject("UISpriteCtrl").AddComponent<UISpriteCtrl>();
        sprites.TitleLogoImgObje = Ui("TitleLogo", canvas).gameObject;
        sprites.TitleLogoImgObje.AddComponent<Image>();
        // One title logo per language, TitleLogo_Common to TitleLogo_ChineseSimplified, in
        // Languages order.
        sprites.TitleLogoImg = Languages.Select(l => Blank<Sprite>("TitleLogo_" + l)).ToArray();
        // ImageObje, IosImg and AndroidImg are parallel: index 0 is the store button and index 1
        // the rank button, so adding a button needs an entry in all three.
        sprites.ImageObje = new[] { "StoreBtn", "RankBtn" }.Select(n =>
        {
            var image = Ui(n, canvas).gameObject;
            image.AddComponent<Image>();
            return image;
        }).ToArray();
        sprites.IosImg = new[] { Blank<Sprite>("StoreBtn_iOS"), Blank<Sprite>("RankBtn_iOS") };
        sprites.AndroidImg = new[] { Blank<Sprite>("StoreBtn_Android"), Blank<Sprite>("RankBtn_Android") };

        var watch = new GameObject("StopWatch").AddComponent<StopWatch>();
        watch.CurTimeScoreText = Label("CurTimeScoreText", canvas);
        watch.BestTimeScoreText = Label("BestTimeScoreText", canvas);
        watch.ResultCurTimeScoreText = Label("ResultCurTimeScoreText", canvas);
        watch.ResultBestTimeScoreText = Label("ResultBestTimeScoreText", canvas);
    }

    /// <summary>
    /// Builds the character window with one button per entry of GlobalData.BestScore, matching the
    /// models from BuildCharacter. Each button has an Image and four Image children in the order
    /// Icon, Selected, New, Lock (child indexes 0 to 3).
    /// </summary>
    static void BuildCharacterSelect(Transform canvas)
    {
        var select = new GameObject("SelectCharCtrl").AddComponent<SelectCharCtrl>();
        var window = Ui("CharacterWin", canvas);
        select.Item_Character = Enumerable.Range(0, GlobalData.BestScore.Length).Select(i =>
        {
            var button = Ui("CharBtn" + i, window);
            button.gameObject.AddComponent<Image>();
            foreach (var part in new[] { "Icon", "Selected", "New", "Lock" })
                Ui(part, button).gameObject.AddComponent<Image>();
            return button.gameObject;
        }).ToArray();
        select.NewCharIconLobby = Ui("NewCharIconLobby", canvas).gameObject;
        select.LockBox = Ui("LockBox", canvas).gameObject;
        // The lock box holds two parts with the same shape, LockBox_Unlock and LockBox_ADS_Unlock;
        // each has a label, a count label and a Slider gauge.
        select.LockBox_Unlock = Ui("LockBox_Unlock", select.LockBox.transform).gameObject;
        select.Text_LabelLock = Label("Text_LabelLock", select.LockBox_Unlock.transform);
        select.Text_LockCount = Label("Text_LockCount", select.LockBox_Unlock.transform);
        select.LockGageBar = Ui("LockGageBar", select.LockBox_Unlock.transform).gameObject.AddComponent<Slider>();
        select.LockBox_ADS_Unlock = Ui("LockBox_ADS_Unlock", select.LockBox.transform).gameObject;
        select.Text_LabelAdsLock = Label("Text_LabelAdsLock", select.LockBox_ADS_Unlock.transform);
        select.Text_AdsLockCount = Label("Text_AdsLockCount", select.LockBox_ADS_Unlock.transform);
        select.AdsLockGageBar = Ui("AdsLockGageBar", select.LockBox_ADS_Unlock.transform).gameObject.AddComponent<Slider>();
        select._TitleTxt = Titles;

        var colors = new GameObject("CharColorCtrl").AddComponent<CharColorCtrl>();
        // ColorImage holds the Background and Frame images, in that order.
        colors.ColorImage = new[] { "Background", "Frame" }.Select(n => Ui(n, canvas).gameObject.AddComponent<Image>()).ToArray();
        colors.CharColor = new[]
        {
            new Color(1f, 0.8f, 0.2f), new Color(0.3f, 0.7f, 1f), new Color(1f, 0.4f, 0.6f),
            new Color(0.5f, 0.9f, 0.4f), new Color(0.7f, 0.5f, 1f), new Color(1f, 0.5f, 0.2f)
        };
    }

    /// <summary>GimmickCtrl's sets, each with a moving block, a spreading block with a wall, and two
    /// item slots (one random, one point ring).</summary>
    static void BuildTrack(Transform character)
    {
        var gimmick = new GameObject("GimmickCtrl").AddComponent<GimmickCtrl>();
        // GimmickCtrl and every hit piece below get the character's transform as CharPos.
        gimmick.CharPos = character;
        // Three root sets, GimmickSet0 to GimmickSet2. Along local x, the rising block sits at 2,
        // Slot0 at 4, the spread block at 6 and Slot1 at 8.
        gimmick.GimmickSet = Enumerable.Range(0, 3).Select(i =>
        {
            var set = new GameObject("GimmickSet" + i);
            set.AddComponent<GimmickMoveCtrl>();
            var rising = Block("RisingBlock", set.transform, new Vector3(2, 0, 0));
            rising.IsUseRanPos = true;
            rising.MinRanPos = 0;
            rising.MaxRanPos = 2;
            rising.IncreaseAnimStageStep = 5;
            rising.MinAnimSpeed = 1f;
            rising.MaxAnimSpeed = 2f;
            // Body is created first, so it is child 0 of the rising block, ahead of PropA and
            // PropB, which are also listed in ChildObje.
            Mesh("Body", rising.transform);
            rising.ChildObje = new[] { Mesh("PropA", rising.transform).gameObject, Mesh("PropB", rising.transform).gameObject };
            var spread = Block("SpreadBlock", set.transform, new Vector3(6, 0, 0));
            spread.IsUseChildRanPos = true;
            spread.ChildRanPos_Stage = 3;
            spread.MaxChildRanPos = 2;
            // The spread block's children are Pair (holding Lower and Upper) first and Wall
            // second; Wall sits 2 above the block and is the only entry of ResetItem.
            var pair = Mesh("Pair", spread.transform);
            Mesh("Lower", pair);
            Mesh("Upper", pair);
            var wall = Piece("Wall", spread.transform, new Vector3(0, 2, 0), character);
            wall.IsWall = true;
            spread.ResetItem = new[] { wall.gameObject };
            // Slot0 is built with isPoint false and Slot1 with isPoint true; only Slot1's returned
            // point piece is kept, for the tutorial hint.
            Slot("Slot0", set.transform, new Vector3(4, 1, 0), character, false);
            var ring = Slot("Slot1", set.transform, new Vector3(8, 1, 0), character, true);
            // Only the first set gets the tap hint, which becomes child 2 of Slot1's point piece,
            // after its Mesh and FXGet children.
            if (i == 0)
            {
                ring.TutorialObje = new[] { Mesh("TapHint", ring.transform).gameObject };
                ring.TutorialSet_StageLv = 1;
            }
            return set;
        }).ToArray();
    }

    static void BuildScoring(Transform canvas)
    {
        var score = new GameObject("ScoreCtrl").AddComponent<ScoreCtrl>();
        score.Text_Score = Label("Text_Score", canvas);
        var fever = new GameObject("FeverCtrl").AddComponent<FeverCtrl>();
        fever.FeverGage = Ui("FeverGage", canvas).gameObject.AddComponent<Slider>();

        var combo = new GameObject("ScoreCtrlAddCtrl").AddComponent<ScoreCtrlAddCtrl>();
        combo.StepSetTime = 1f;
        combo.StepReduceTime = 1f;
        combo.FeverAddMax = 10;
        combo.FXStepA = Particles("FXStepA", combo.transform);
        combo.FXStepB = Particles("FXStepB", combo.transform);
        combo.FXStepC = Particles("FXStepC", combo.transform);

        var fx = new GameObject("ScoreFxCtrl").AddComponent<ScoreFxCtrl>();
        fx.IsUseLocalCombo = true;
        fx.IsUseLocalFontCombo = true;
        // Six combo prefabs in this order, FXCombo_Cool to FXCombo_Marvelous, each a bare asset
        // with a one-second Destroyer and no children.
        fx.FXCombo = new[] { "Cool", "Great", "Awesome", "Amazing", "Fantastic", "Marvelous" }.Select(w => Prefab("FXCombo_" + w)).ToArray();
        // FXStep has a Text child with a TextMesh and a Color child that is only a mesh;
        // FXStepPoint has just the Text child.
        fx.FXStep = Prefab("FXStep", "Text", "Color");
        fx.FXStepPoint = Prefab("FXStepPoint", "Text");
        fx.FxComboSetPos = new Vector3(0, 2, 0);
        fx.FxStepPointPos = new Vector3(0, 1, 0);
        // Six step text colours, with blue dropping by 0.15 per step: i = 0 gives (1, 1, 1) and i
        // = 5 gives (1, 1, 0.25).
        fx.FXStepText = Enumerable.Range(0, 6).Select(i => new Color(1, 1, 1 - i * 0.15f)).ToArray();
        // Six step colours, red rising and blue falling by 0.2 per step: from (0, 0.5, 1) at i = 0
        // to (1, 0.5, 0) at i = 5.
        fx.FXStepColor = Enumerable.Range(0, 6).Select(i => new Color(i * 0.2f, 0.5f, 1 - i * 0.2f)).ToArray();
        // Fonts and font materials follow Languages order, so index 1 is KoreanFont and
        // KoreanFontMat.
        fx.Fonts = Languages.Select(l => Blank<Font>(l + "Font")).ToArray();
        fx.FontMats = Languages.Select(l => Blank<Material>(l + "FontMat")).ToArray();
    }

    /// <summary>
    /// Creates a child of the set at the given local position with an Animator, and returns its
    /// GimmickResetCtrl so the caller can fill that script's fields.
    /// </summary>
    static GimmickResetCtrl Block(string name, Transform set, Vector3 position)
    {
        var block = new GameObject(name);
        block.transform.SetParent(set);
        block.transform.localPosition = position;
        block.AddComponent<Animator>();
        return block.AddComponent<GimmickResetCtrl>();
    }

    /// <summary>A slot with its point ring, fever item and monster (children 0, 1, 2); returns the ring.</summary>
    static PointCollCheck Slot(string name, Transform set, Vector3 position, Transform character, bool isPoint)
    {
        var slot = new GameObject(name);
        slot.transform.SetParent(set);
        slot.transform.localPosition = position;
        var item = slot.AddComponent<ItemCtrl>();
        item.isPoint = isPoint;
        // All three pieces sit at the slot's own origin, so they share one spot.
        var point = Piece("Point", slot.transform, new Vector3(), character);
        point.IsPoint = true;
        var fever = Piece("Fever", slot.transform, new Vector3(), character);
        fever.IsFever = true;
        var mon = Piece("Mon", slot.transform, new Vector3(), character);
        mon.IsMon = true;
        item._Point = point.gameObject;
        item._Fever = fever.gameObject;
        item._Mon = mon.gameObject;
        return point;
    }

    /// <summary>A piece that can be hit: collider, animator, its mesh (child 0) and pickup effect (child 1).</summary>
    static PointCollCheck Piece(string name, Transform parent, Vector3 position, Transform character)
    {
        var piece = new GameObject(name);
        piece.transform.SetParent(parent);
        piece.transform.localPosition = position;
        piece.AddComponent<Collider>();
        piece.AddComponent<Animator>();
        var check = piece.AddComponent<PointCollCheck>();
        check.CharPos = character;
        check._Mesh = Mesh("Mesh", piece.transform).gameObject;
        check._FXGet = Mesh("FXGet", piece.transform).gameObject;
        // The pickup effect starts inactive and stays so until something turns it on.
        check._FXGet.SetActive(false);
        return check;
    }

    /// <summary>A prefab asset destroyed one second after it is placed; its children carry text meshes.</summary>
    static GameObject Prefab(string name, params string[] children)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<Destroyer>().Timer = 1f;
        foreach (var child in children)
        {
            var part = Mesh(child, prefab.transform).gameObject;
            if (child == "Text")
                part.AddComponent<TextMesh>();
        }
        // Engine.Asset takes the whole tree out of the scene, so this Destroyer never wakes or
        // updates; only copies made by Instantiate are awakened and run.
        return Engine.Asset(prefab);
    }

    static GameObject Music(string name, Transform parent)
    {
        var music = new GameObject(name);
        music.transform.SetParent(parent);
        music.AddComponent<AudioSource>().clip = Blank<AudioClip>(name + "Clip");
        // Starts inactive; nothing in this file turns it back on.
        music.SetActive(false);
        return music;
    }

    static ParticleSystem Particles(string name, Transform parent)
    {
        var fx = new GameObject(name);
        fx.transform.SetParent(parent);
        return fx.AddComponent<ParticleSystem>();
    }

    static Transform Mesh(string name, Transform parent)
    {
        var mesh = new GameObject(name);
        mesh.transform.SetParent(parent);
        // Each call makes its own blank material named after the object plus Mat (Sky gets
        // SkyMat); a null parent leaves the object at the scene root.
        mesh.AddComponent<MeshRenderer>().sharedMaterial = Blank<Material>(name + "Mat");
        return mesh.transform;
    }

    static Transform Ui(string name, Transform parent)
    {
        // Passing typeof(RectTransform) gives the object a RectTransform as its transform, as UI
        // objects have.
        var ui = new GameObject(name, typeof(RectTransform));
        ui.transform.SetParent(parent);
        return ui.transform;
    }

    static Text Label(string name, Transform parent)
    {
        var label = Ui(name, parent).gameObject.AddComponent<Text>();
        label.text = "";
        return label;
    }

    /// <summary>
    /// Sets one field per entry of Languages, named after it plus Font (such as GermanFont), so the
    /// target type must declare all six or Set throws.
    /// </summary>
    static void SetFonts(object target)
    {
        foreach (var language in Languages)
            Set(target, language + "Font", Blank<Font>(language + "Font"));
    }

    /// <summary>
    /// Makes a bare object of type T that carries only its name; the new() constraint limits T to
    /// types with a public parameterless constructor.
    /// </summary>
    static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>Sets a field as the inspector does, private [SerializeField] ones included.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
