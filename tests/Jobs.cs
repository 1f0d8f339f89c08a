/*
 * Drives the game's scripts through the Play base class. Each test loads a scene or launches the
 * game, calls a script method the way a button or Unity callback would, and then checks saved
 * PlayerPrefs, shown texts and sprites, active objects and timing. Settings that the start-up code
 * reads, such as PlayerPrefs keys or Application.systemLanguage, are written before Load so that
 * the loaded scripts see them. Effects that wait for a callback, a fade or a timer are checked
 * only after Engine.Frame or Engine.Run steps the game forward. Static GlobalData flags are set
 * directly to put the game into play, lobby or fever states.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Pritavel.ADxEvent;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>One test for each job the game's code offers, started where Unity or a button starts it.</summary>
public class Jobs : Play
{
    [Fact]
    public void PermissionGateAsksThenLoadsMain()
    {
        // The gate scene shows the permission text first. Confirming must both switch to Main and
        // leave the storage permission granted, so the grant is checked after the scene switch.
        Load(Scenes.Gate);
        Assert.NotNull(GameObject.Find("PermissionDescription"));
        Get<CheckAndroidPermissionScene>().OnClickConfirmPermissions();
        Assert.Equal(Scenes.Main, Engine.ActiveScene);
        Assert.True(AndroidPermissionsManager.IsPermissionGranted(Scenes.StoragePermission));
    }

    [Fact]
    public void PermissionTextsFollowThePhonesLanguageOnFirstLaunch()
    {
        // This is set before Load. With no LANGUAGE saved, the gate stores the phone's language as
        // the player's choice, and its texts and fonts switch to that language during the same
        // load.
        Application.systemLanguage = SystemLanguage.Korean;
        Load(Scenes.Gate);
        Assert.Equal("Korean", PlayerPrefs.GetString("LANGUAGE"));
        Assert.StartsWith("<러너> 에서는", Text("Text_Permissions").text);
        Assert.Contains("재시작", Text("Text_DeniedWarning").text);
        Assert.Equal("확인", Text("Text_ConfirmC").text);
        Assert.Equal("KoreanFont", Text("Text_ConfirmA").font.name);
    }

    [Fact]
    public void VersionCheckWipesOtherVersionsDataOnce()
    {
        // VersionNum 1 marks data saved under a different build number, so the first Load wipes
        // BestScore to 0. The second Load sees a matching number and must leave the newly saved
        // 500 alone, which shows that the wipe runs only once.
        PlayerPrefs.SetInt("VersionNum", 1);
        PlayerPrefs.SetInt("BestScore", 500);
        Load(Scenes.Gate);
        Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
        PlayerPrefs.SetInt("BestScore", 500);
        Load(Scenes.Gate);
        Assert.Equal(500, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void LanguageComesFromThePhoneAndChangesOnConfirm()
    {
        Application.systemLanguage = SystemLanguage.Japanese;
        Load(Scenes.Main);
        Assert.Equal("タップしてプレイ", Text("Text_Start").text);
        Assert.Equal("JapaneseFont", Text("Text_Start").font.name);
        // The chosen language is marked twice: its button gets the selected sprite, and its check
        // mark is fully opaque at alpha 1 while the other check marks stay at 0.
        Assert.Equal("LanguageBtn_Selected", Image("LanguageBtn_Japanese").sprite.name);
        Assert.Equal(1f, Image("LanguageBtn_Japanese/Check").color.a);
        Assert.Equal(0f, Image("LanguageBtn_Korean/Check").color.a);

        var notice = Text("ChangeLanguagePopUpText");
        var localize = Get<LocalizeCtrl>();
        // SelectLanguage and SelectLanguageNum only stage the choice. LanguageSet commits it,
        // saves LANGUAGE and shows a notice that mentions a restart.
        localize.SelectLanguage("German");
        localize.SelectLanguageNum(3);
        localize.LanguageSet();
        Assert.Contains("Neustart", notice.text);
        Assert.Equal("German", PlayerPrefs.GetString("LANGUAGE"));
        // The on-screen texts switch only on a later frame, so the start text and button label are
        // checked after Engine.Frame.
        Engine.Frame();
        Assert.Equal("Zum Spielen antippen", Text("Text_Start").text);
        Assert.Equal("Deutsch", Text("Text_LanguageBtn").text);
        // Every text has a column for each of the six languages.
        Assert.All(typeof(LocalizeData).GetFields(), f => Assert.Equal(6, ((string[])f.GetValue(null)).Length));
    }

    [Fact]
    public void TitleLogoAndStoreImagesFollowLanguageAndPlatform()
    {
        // Korean is saved as both a name and index 1, so the title logo picks its Korean sprite.
        // The store button follows Application.platform, which is fixed to Android here.
        PlayerPrefs.SetString("LANGUAGE", "Korean");
        PlayerPrefs.SetInt("LanguageNum", 1);
        Load(Scenes.Main);
        Assert.Equal("TitleLogo_Korean", Image("TitleLogo").sprite.name);
        Assert.Equal("StoreBtn_Android", Image("StoreBtn").sprite.name);
    }

    [Fact]
    public void PlayDaysCountTheFirstLaunchAndEachDayAfter()
    {
        Load(Scenes.Main);
        // A first launch counts as day 1. A PlayDate 25 hours back makes the next load count day 2
        // and save today's date, so a third load on the same day keeps 2.
        Assert.Equal(1, PlayerPrefs.GetInt("PlayDayTime"));
        PlayerPrefs.SetString("PlayDate", PlayDateHoursAgo(25));
        Load(Scenes.Main);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayDayTime"));
        Load(Scenes.Main);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayDayTime"));

        // The date saved under one phone locale reads the same under another.
        var culture = CultureInfo.CurrentCulture;
        // The date is saved under fa-IR and read back under en-US. Both loads fall on the same
        // day, so the count must stay 1. The finally block restores the culture so that other
        // tests are unaffected.
        try
        {
            // This clears the count from the first half, so the culture run starts as a first
            // launch.
            PlayerPrefs.DeleteAll();
            CultureInfo.CurrentCulture = new CultureInfo("fa-IR");
            Load(Scenes.Main);
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Load(Scenes.Main);
            Assert.Equal(1, PlayerPrefs.GetInt("PlayDayTime"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SoundSwitchIsRestoredAndSaved()
    {
        // SFX 1 means sound is off. After load, the listener volume is 0 and the off button shows.
        // SFXOn(true) turns sound on, swaps the buttons and saves 0.
        PlayerPrefs.SetInt("SFX", 1);
        Load(Scenes.Main);
        var audio = Get<AudioMgr>();
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(audio.SFXOffBtn.activeSelf);
        // The click count is read before the switch, so exactly one more BtnA play is expected
        // from SFXOn.
        int clicks = Sound("BtnA").PlayCount;
        audio.SFXOn(true);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(audio.SFXOnBtn.activeSelf);
        Assert.False(audio.SFXOffBtn.activeSelf);
        Assert.Equal(clicks + 1, Sound("BtnA").PlayCount);
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
    }

    [Fact]
    public void VibrationSwitchIsRestoredAndSaved()
    {
        // This follows the same scheme as sound. VIBRATE 1 restores the off state, and
        // VibrateOn(true) shows the on button and saves 0.
        PlayerPrefs.SetInt("VIBRATE", 1);
        Load(Scenes.Main);
        var vibe = Get<VibeMgr>();
        Assert.True(vibe.VibrateOffButton.activeSelf);
        Assert.False(vibe.VibrateOnButton.activeSelf);
        vibe.VibrateOn(true);
        Assert.True(vibe.VibrateOnButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("VIBRATE"));
    }

    [Fact]
    public void MusicSwitchesOnAndFadesToTheVolumeAsked()
    {
        // With StageLv 7 saved, the stage track expected is BGMNum[1].
        PlayerPrefs.SetInt("StageLv", 7);
        Load(Scenes.Main);
        var bgm = Get<BGMCtrl>();
        foreach (var (type, music) in new[] { ("Menu", bgm.BGM_Menu), ("Fever", bgm.BGM_Fever), ("Stage", bgm.BGMNum[1]) })
        {
            // Each BGMSet call must fade its track up to 0.6 within the 2.1 s run, to three
            // decimals, and leave exactly one of all the tracks active.
            bgm.BGMSet(type, 0.6f);
            Engine.Run(2.1f);
            Assert.True(music.activeSelf);
            Assert.Equal(0.6f, music.GetComponent<AudioSource>().volume, 3);
            Assert.Equal(1, new[] { bgm.BGM_Menu, bgm.BGM_Fever }.Concat(bgm.BGMNum).Count(m => m.activeSelf));
        }
        // With IsUseBGMSet cleared, BGMSet changes nothing. The menu track therefore stays off,
        // because the stage track was the last one chosen.
        GlobalData.IsUseBGMSet = false;
        bgm.BGMSet("Menu", 0.6f);
        Assert.False(bgm.BGM_Menu.activeSelf);
    }

    [Fact]
    public void SavedCharacterIsShownAndLooksDeadOrAlive()
    {
        PlayerPrefs.SetInt("SelectCharacter", 2);
        Load(Scenes.Main);
        var set = Get<CharSetCtrl>();
        // Only index 2 of the six character objects is active. CharDeadSet then swaps that
        // character's texture between Dead2 and Idle2.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => set.Item_Character[i].activeSelf));
        set.CharDeadSet(true);
        Assert.Equal("Dead2", set.Item_Character[2].GetComponent<Renderer>().material.mainTexture.name);
        set.CharDeadSet(false);
        Assert.Equal("Idle2", set.Item_Character[2].GetComponent<Renderer>().material.mainTexture.name);
    }

    [Fact]
    public void CharacterWithItsGoalMetIsSelectedOtherwiseLockPopupShows()
    {
        // A best score of 300 meets character 1's goal, so its New badge and the lobby badge show.
        // PuchaseCheck(1) selects it, saves 1, tints the background with its colour and clears the
        // badge.
        PlayerPrefs.SetInt("BestScore", 300);
        Load(Scenes.Main);
        Assert.True(Image("CharBtn1/New").gameObject.activeSelf);
        Assert.True(Get<SelectCharCtrl>().NewCharIconLobby.activeSelf);
        var select = Get<SelectCharCtrl>();
        select.PuchaseCheck(1);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectCharacter"));
        Assert.True(Get<CharSetCtrl>().Item_Character[1].activeSelf);
        Assert.Equal(Get<CharColorCtrl>().CharColor[1], Image("Background").color);
        Assert.False(Image("CharBtn1/New").gameObject.activeSelf);

        // Character 2's goal is not met. The lock box opens with the goal text and a 0/5 count,
        // and the saved selection stays 1.
        select.PuchaseCheck(2);
        Assert.True(select.LockBox.activeSelf);
        Assert.Equal("Clear Level [5]", select.Text_LabelLock.text);
        Assert.Equal("0/5", select.Text_LockCount.text);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectCharacter"));
        select.LockBoxExitGo();
        Assert.False(select.LockBox.activeSelf);
    }

    [Fact]
    public void WatchingAdsUnlocksTheCharacterAtItsGoal()
    {
        Launch();
        var select = Get<SelectCharCtrl>();
        // Character 5 unlocks by watching ads. Each PlayAdsGo followed by a short run counts one
        // view, and the third view closes the lock box and removes the lock.
        select.PuchaseCheck(5);
        Assert.True(select.LockBox_ADS_Unlock.activeSelf);
        for (int watched = 1; watched <= 3; watched++)
        {
            select.PlayAdsGo();
            Engine.Run(0.1f);
            Assert.Equal(watched + " / 3", select.Text_AdsLockCount.text);
        }
        Assert.False(select.LockBox.activeSelf);
        Assert.False(Image("CharBtn5/Lock").gameObject.activeSelf);
        // With NoFill set, no video is available. After one attempt and a short run, the next tap
        // on character 4's ad button opens the no-reward popup.
        GoogleMobileAds.Api.RewardBasedVideoAd.NoFill = true;
        select.PuchaseCheck(4);
        select.PlayAdsGo();
        Engine.Run(0.1f);
        select.PlayAdsGo();
        Assert.True(Get<UICtrl>().NoRewardAVPopUp.activeSelf);
    }

    [Fact]
    public void BannerShowsUntilNoAdsIsBought()
    {
        Launch();
        Assert.True(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));
        var ads = Get<ADXCtrl>();
        // A cancelled purchase leaves the banner up and opens no popup. A successful purchase
        // hides the banner and shows the success text, and NoAdsCheck keeps it hidden afterwards.
        ads.NoAdsBuyFailed(new Product(Scenes.NoAdsProduct), PurchaseFailureReason.UserCancelled);
        Assert.True(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));
        Assert.False(Get<UICtrl>().NoADSPopUp.activeSelf);
        ads.NoAdsBuySuccess(new Product(Scenes.NoAdsProduct));
        Assert.False(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));
        Assert.Equal("<color=#ffa500ff>Purchase Successful</color>", Get<UICtrl>().Text_NoADS.text);
        ads.NoAdsCheck();
        Assert.False(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));

        // Banner_Show still shows the banner when called directly, and OnTestNoADS hides it again.
        ads.Banner_Show();
        Assert.True(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));
        ads.OnTestNoADS();
        Assert.False(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));
        // Each ad reports its finish on a following frame with a log line that ends in a dash and
        // a newline. Carriage returns are stripped so that the match holds with Windows line
        // endings.
        string log = Log(() =>
        {
            ads.Interstitial_Show();
            Engine.Frame();
            ads.Video_Show();
            Engine.Frame();
        });
        Assert.Contains("ADXCtrl::OnFinishedInterstitial() - \n", log.Replace("\r", ""));
        Assert.Contains("ADXCtrl::OnFinishedRewardedVideo() - \n", log.Replace("\r", ""));
    }

    [Fact]
    public void InterstitialShowsEveryThirdDeathAndAnswersOnResume()
    {
        Launch();
        string answer = null;
        // A dieCount of 1 is not a third death. PlayInterstitial returns false and answers at once
        // with an empty string.
        GlobalData.dieCount = 1;
        Assert.False(Get<ADXCtrl>().PlayInterstitial(e => answer = e));
        Assert.Equal("", answer);
        answer = null;
        // At 3, PlayInterstitial returns true and leaves the answer null until a frame passes,
        // then answers with an empty string.
        GlobalData.dieCount = 3;
        Assert.True(Get<ADXCtrl>().PlayInterstitial(e => answer = e));
        Assert.Null(answer);
        Engine.Frame();
        Assert.Equal("", answer);
    }

    [Fact]
    public void RewardedVideoContinuesPlayWithTheCharacterAlive()
    {
        Launch();
        var ui = Get<UICtrl>();
        // The continue popup is open and the character is dead. After the video's callback on the
        // next frame, play resumes, the popup closes and character 0 shows Idle0 again.
        ui.ContinuePopUp.SetActive(true);
        Get<CharSetCtrl>().CharDeadSet(true);
        Assert.True(Get<ADXCtrl>().PlayRewardedVideo());
        Engine.Frame();
        Assert.True(GlobalData.PlayGameBool);
        Assert.False(ui.ContinuePopUp.activeSelf);
        Assert.Equal("Idle0", Get<CharSetCtrl>().Item_Character[0].GetComponent<Renderer>().material.mainTexture.name);
    }

    [Fact]
    public void TrackingStartsWithKeyAndPackageName()
    {
        // Loading Main must log the start of tracking with the configured key and the package
        // name.
        string log = Log(() => Load(Scenes.Main));
        Assert.Contains("AppsFlyer: tracking started for com.example.runner with key dev-key", log);
    }

    [Fact]
    public void TrackSetsAreLaidOutPreparedAndLeapfrog()
    {
        PlayerPrefs.SetInt("StageLv", 7);
        Load(Scenes.Main);
        var sets = Get<GimmickCtrl>().GimmickSet;
        // With StageLv 7, the three track sets are laid out 10 apart starting at 0. The first prop
        // plays at speed 1.1, its child starts between 0 and 2 high, and at least one of its
        // ChildObje is active. The second prop's pair sits at -2 and 2.
        Assert.Equal(new[] { 0f, 10f, 20f }, sets.Select(s => s.transform.position.x));
        var rising = sets[0].GetComponentsInChildren<GimmickResetCtrl>(true)[0];
        Assert.Equal(1.1f, rising.GetComponent<Animator>().speed, 3);
        Assert.InRange(rising.transform.GetChild(0).localPosition.y, 0, 2);
        Assert.Contains(rising.ChildObje, c => c.activeSelf);
        var pair = sets[0].GetComponentsInChildren<GimmickResetCtrl>(true)[1].transform.GetChild(0);
        Assert.Equal(-2f, pair.GetChild(0).localPosition.y);
        Assert.Equal(2f, pair.GetChild(1).localPosition.y);

        // With play on and the character at x 15, past the first set, that set leapfrogs to 30,
        // which is 10 beyond the last set. StartGimmickBoxSet then puts all three back at 0, 10
        // and 20.
        GlobalData.PlayGameBool = true;
        GameObject.Find("Character").transform.position = new Vector3(15, 0, 0);
        Engine.Frame();
        Assert.Equal(new[] { 30f, 10f, 20f }, sets.Select(s => s.transform.position.x));
        Get<GimmickCtrl>().StartGimmickBoxSet();
        Assert.Equal(new[] { 0f, 10f, 20f }, sets.Select(s => s.transform.position.x));

        // PlayAllPropAnimation must advance the animator, so its normalized time changes.
        var animator = rising.GetComponent<Animator>();
        float before = animator.NormalizedTime;
        Get<GimmickCtrl>().PlayAllPropAnimation();
        Assert.NotEqual(before, animator.NormalizedTime);
    }

    [Fact]
    public void ItemSlotShowsWhatItsFlagsAsk()
    {
        Load(Scenes.Main);
        // The piece at Slot(0, 1) is set up to show only _Point, with _Fever and _Mon hidden.
        var slot = Slot(0, 1);
        Assert.True(slot._Point.activeSelf);
        Assert.False(slot._Fever.activeSelf);
        Assert.False(slot._Mon.activeSelf);
    }

    [Fact]
    public void PlayerHitScoresByDistanceTierOncePerArming()
    {
        Load(Scenes.Main);
        GlobalData.PlayGameBool = true;
        // With the character at x 8, a hit on the ring scores 60. The ring hides its mesh and
        // shows its pickup effect, and a second hit scores nothing.
        GameObject.Find("Character").transform.position = new Vector3(8, 0, 0);
        var ring = Piece(0, 1, s => s._Point);
        Hit(ring, "Player");
        Assert.Equal("60", Get<ScoreCtrl>().Text_Score.text);
        Assert.False(ring._Mesh.activeSelf);
        Assert.True(ring._FXGet.activeSelf);
        Hit(ring, "Player");
        Assert.Equal("60", Get<ScoreCtrl>().Text_Score.text);
    }

    [Fact]
    public void PickupsBuildTheComboThatRunsDown()
    {
        Load(Scenes.Main);
        var combo = Get<ScoreCtrlAddCtrl>();
        // Two pickups at 6 raise the score to 120. The combo effects emit 8, 4 and 2, the fever
        // gauge reaches 0.2, and 120 is saved as both the best and the total score.
        combo.StepTimeGet(6, "Point", new Vector3());
        combo.StepTimeGet(6, "Point", new Vector3());
        Assert.Equal(8f, combo.FXStepA.emission.rateOverTime.constant);
        Assert.Equal(4f, combo.FXStepB.emission.rateOverTime.constant);
        Assert.Equal(2f, combo.FXStepC.emission.rateOverTime.constant);
        Assert.Equal("120", Get<ScoreCtrl>().Text_Score.text);
        Assert.Equal(0.2f, Get<FeverCtrl>().FeverGage.value, 3);
        Assert.Equal(120, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(120, PlayerPrefs.GetInt("TotalScore"));
        // After 2.1 s with no pickups, the combo runs down and step A stops emitting.
        Engine.Run(2.1f);
        Assert.Equal(0f, combo.FXStepA.emission.rateOverTime.constant);
    }

    [Fact]
    public void ComboWordAndPointNumberAppearAtThePickupAndGo()
    {
        PlayerPrefs.SetString("LANGUAGE", "Korean");
        PlayerPrefs.SetInt("LanguageNum", 1);
        Load(Scenes.Main);
        // The combo word spawns 2 above the pickup's y of 1, in the saved language's font, beside
        // a point number of 60. Both clones are gone after 1.1 s, and none spawn while IsLobby is
        // set.
        Get<ScoreCtrlAddCtrl>().StepTimeGet(6, "Point", new Vector3(5, 1, 0));
        var word = GameObject.Find("FXStep(Clone)");
        Assert.Equal("좋아", word.transform.GetChild(0).GetComponent<TextMesh>().text);
        Assert.Equal(3f, word.transform.position.y);
        Assert.Equal("KoreanFont", word.transform.GetChild(0).GetComponent<TextMesh>().font.name);
        Assert.Equal("60", GameObject.Find("FXStepPoint(Clone)").GetComponentInChildren<TextMesh>().text);
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("FXStep(Clone)"));
        Assert.Null(GameObject.Find("FXStepPoint(Clone)"));
        GlobalData.IsLobby = true;
        Get<ScoreCtrlAddCtrl>().StepTimeGet(6, "Point", new Vector3(5, 1, 0));
        Assert.Null(GameObject.Find("FXStep(Clone)"));
    }

    [Fact]
    public void FeverStartsAtAFullGaugeAndRunsOut()
    {
        Load(Scenes.Main);
        var fever = Get<FeverCtrl>();
        // 50 fills the gauge to half and leaves fever off. Another 60 fills it, which starts fever
        // and its music. After FeverTime, the gauge empties and the first stage track plays again.
        fever.FeverCheck(50);
        Assert.Equal(0.5f, fever.FeverGage.value, 3);
        Assert.False(GlobalData.isFeverOn);
        fever.FeverCheck(60);
        Assert.True(GlobalData.isFeverOn);
        Assert.True(Get<BGMCtrl>().BGM_Fever.activeSelf);
        Engine.Run(fever.FeverTime + 0.1f);
        Assert.False(GlobalData.isFeverOn);
        Assert.Equal(0f, fever.FeverGage.value);
        Assert.True(Get<BGMCtrl>().BGMNum[0].activeSelf);
    }

    [Fact]
    public void StopwatchRunsKeepsTheBestAndAddsPlayTime()
    {
        // A fresh prefs file is used so that Engine.Reset can later reload the same file, which
        // stands for a relaunch.
        string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Engine.Reset(prefs);
        Load(Scenes.Main);
        GlobalData.IsStopWatchGo = true;
        // 61.25 s at four frames a second: hundredths carry into seconds at 100, seconds into
        // minutes at 60, whatever the frame rate.
        for (int i = 0; i < 245; i++)
            Engine.Frame(0.25f);
        // EndTime stops the watch. The 61.25 s run shows as 01 minute, 01 second and 25
        // hundredths, and only the 61 whole seconds are added to TotalPlayTime.
        Get<StopWatch>().EndTime();
        Assert.Equal("01 : 01 : 25", Text("CurTimeScoreText").text);
        Assert.Equal(61, PlayerPrefs.GetInt("TotalPlayTime"));

        // A shorter run after Main loads again, then a relaunch: the first run's best stays.
        Load(Scenes.Main);
        GlobalData.IsStopWatchGo = true;
        Engine.Run(0.5f);
        Assert.Equal("01 : 01 : 00", Text("BestTimeScoreText").text);
        // The same prefs file is reloaded, and the shown best must survive the relaunch.
        Engine.Reset(prefs);
        Load(Scenes.Main);
        File.Delete(prefs);
        Assert.Equal("01 : 01 : 00", Text("BestTimeScoreText").text);
        Assert.Equal(62, PlayerPrefs.GetInt("BestTimeScore"));
    }

    [Fact]
    public void FrameRateIsSetAndShownDuringPlay()
    {
        // A timeScale left at 0.5 must be reset to 1 on load, and the frame rate target set to 60.
        // During play, the label shows the frame time in ms, a bracketed value and a worst value,
        // each to one decimal.
        Time.timeScale = 0.5f;
        Load(Scenes.Main);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1f, Time.timeScale);
        GlobalData.PlayGameBool = true;
        Engine.Frame();
        Assert.Matches(@"^\d+\.\dms \(\d+\.\d\) //worst : \d+\.\d$", GUI.LastLabel);
    }

    [Fact]
    public void ResolutionIsDividedOncePerLaunch()
    {
        // Two loads must halve the default 1080 by 1920 only once, giving 540 by 960.
        Load(Scenes.Main);
        Load(Scenes.Main);
        Assert.Equal(540, Screen.width);
        Assert.Equal(960, Screen.height);
    }

    [Fact]
    public void TextureScrollsOnItsOwnOrOneStepPerJump()
    {
        Load(Scenes.Main);
        // One frame with isJump set moves the track surface one step of 0.25 along x, and the run
        // after the jump adds nothing. The sky scrolls on its own at 0.1 times the elapsed time.
        GlobalData.isJump = true;
        Engine.Frame();
        GlobalData.isJump = false;
        Engine.Run(0.25f);
        Assert.Equal(0.25f, GameObject.Find("TrackSurface").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(Time.time * 0.1f, GameObject.Find("Sky").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 3);
    }

    [Fact]
    public void WaterFollowsTheCharacterAlongX()
    {
        Load(Scenes.Main);
        // The water takes only the character's x, so with the character at (12, 3, 4) the water is
        // at (12, 0, 0).
        GameObject.Find("Character").transform.position = new Vector3(12, 3, 4);
        Engine.Frame();
        Assert.Equal(new Vector3(12, 0, 0), GameObject.Find("Water").transform.position);
    }
}
