/*
 * Runs the game's scenes through the Play harness and checks its rules: the permission gate,
 * language choice, hit tiers, fever, monsters and walls, spawn weights, unlock popups and ad
 * paths. Each test first sets PlayerPrefs, GlobalData flags or fake platform answers, because the
 * scene reads them as it loads. It then calls controller methods directly and checks UI text,
 * active objects, sound play counts and animator triggers. Engine.Reset starts over within a test,
 * so a second Load behaves like a fresh install.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Rules : Play
{
    [Fact]
    public void PermissionDeniedShowsWarningOrSettingsNoticeAndHeldSkipsTheGate()
    {
        Load(Scenes.Gate);
        var gate = Get<CheckAndroidPermissionScene>();
        // The answer is set before the click, so the click sees a plain denial and shows the
        // warning.
        AndroidPermissionsManager.Answer = AndroidPermissionsManager.PhoneAnswer.Deny;
        gate.OnClickConfirmPermissions();
        Assert.NotNull(GameObject.Find("DeniedWarning"));
        gate.OnClickConfirmWarning();
        Assert.Null(GameObject.Find("DeniedWarning"));
        // Denying with "don't ask again" shows the settings notice instead of the warning.
        AndroidPermissionsManager.Answer = AndroidPermissionsManager.PhoneAnswer.DenyAndDontAskAgain;
        gate.OnClickConfirmPermissions();
        Assert.NotNull(GameObject.Find("DeniedPreferences"));
        gate.OnClickConfirmPreferences();
        Assert.Null(GameObject.Find("DeniedPreferences"));
        // After either kind of denial, the gate stays the active scene.
        Assert.Equal(Scenes.Gate, Engine.ActiveScene);

        Grant();
        // Once permission is granted, loading the gate goes straight on to Main.
        Load(Scenes.Gate);
        Assert.Equal(Scenes.Main, Engine.ActiveScene);
    }

    [Fact]
    public void SavedLanguageWinsOverThePhonesOnLaterLaunches()
    {
        // A stored LANGUAGE and LanguageNum, together with VersionNum, mark a later launch, so the
        // Japanese phone setting below is ignored.
        PlayerPrefs.SetString("LANGUAGE", "Korean");
        PlayerPrefs.SetInt("LanguageNum", 1);
        PlayerPrefs.SetInt("VersionNum", 2);
        Application.systemLanguage = SystemLanguage.Japanese;
        Load(Scenes.Gate);
        Assert.Equal("확인", Text("Text_ConfirmB").text);
        Assert.Equal("", Text("Text_Permissions").text);
        Assert.Equal("Korean", PlayerPrefs.GetString("LANGUAGE"));
        Load(Scenes.Main);
        Assert.Equal("탭하여 시작", Text("Text_Start").text);
    }

    [Fact]
    public void OtherPhoneLanguagesGetEnglishAndSimplifiedChineseGetsItsTexts()
    {
        // A phone language with no texts of its own falls back to English, and that choice is
        // saved.
        Application.systemLanguage = SystemLanguage.French;
        Load(Scenes.Main);
        Assert.Equal("English", PlayerPrefs.GetString("LANGUAGE"));
        Assert.Equal("Tap to start", Text("Text_Start").text);

        Engine.Reset();
        // Simplified Chinese is stored as LanguageNum 5 and also swaps the font; the tutorial line
        // stays English.
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Load(Scenes.Main);
        Assert.Equal(5, PlayerPrefs.GetInt("LanguageNum"));
        Assert.Equal("点击开始游戏", Text("Text_Start").text);
        Assert.Equal("Tap to dash, hold to keep going", Text("Text_Tutorial").text);
        Assert.Equal("简体中文", Text("Text_LanguageBtn").text);
        Assert.Equal("ChineseSimplifiedFont", Text("Text_Retry").font.name);
    }

    [Fact]
    public void ConfirmingTheSameLanguageOnlyClosesTheWindow()
    {
        Load(Scenes.Main);
        var ui = Get<UICtrl>();
        ui.SelectLanguageWinOpen(true);
        var localize = Get<LocalizeCtrl>();
        // Picking English, index 0, when English is already active makes LanguageSet close the
        // window only.
        localize.SelectLanguage("English");
        localize.SelectLanguageNum(0);
        localize.LanguageSet();
        Assert.False(ui.SelectLanguageWin.activeSelf);
        // The same LocalizeCtrl instance means the scene was not reloaded.
        Assert.Same(localize, Get<LocalizeCtrl>());
        Assert.Equal("", Text("ChangeLanguagePopUpText").text);
    }

    [Fact]
    public void PlayDayNeedsAWholeDay()
    {
        PlayerPrefs.SetInt("PlayDayTime", 4);
        // 23 hours is short of a whole day, so PlayDayTime stays at 4.
        PlayerPrefs.SetString("PlayDate", PlayDateHoursAgo(23));
        Load(Scenes.Main);
        Assert.Equal(4, PlayerPrefs.GetInt("PlayDayTime"));
    }

    [Fact]
    public void HitTiersFollowDistanceAndRearmFarAhead()
    {
        Load(Scenes.Main);
        GlobalData.PlayGameBool = true;
        var character = GameObject.Find("Character").transform;
        var ring = Piece(0, 1, s => s._Point);
        int total = 0;
        // Each pair is the character's distance back from x 8 and the tier it should earn: 0 gives
        // 6 and 11 gives 1, and each tier is worth ten points, so the total climbs 60, 110, 150,
        // 180, 200, 210.
        foreach (var (dx, tier) in new[] { (0, 6), (3, 5), (5, 4), (7, 3), (9, 2), (11, 1) })
        {
            character.position = new Vector3(8 - dx, 0, 0);
            // ResetColl re-arms the ring so the same ring can be scored again at the next
            // distance.
            ring.ResetColl();
            Hit(ring, "Player");
            total += tier * 10;
            Assert.Equal(total.ToString(), Get<ScoreCtrl>().Text_Score.text);
        }
        // Hitting again without re-arming adds nothing, so the total stays 210.
        Hit(ring, "Player");
        Assert.Equal(total.ToString(), Get<ScoreCtrl>().Text_Score.text);
        // Once the character is far behind at x -20, one frame re-arms the ring and shows its mesh
        // again.
        character.position = new Vector3(-20, 0, 0);
        Engine.Frame();
        Assert.False(ring.CollCheck);
        Assert.True(ring._Mesh.activeSelf);
    }

    [Fact]
    public void PointRingDuringFeverOnlySounds()
    {
        Load(Scenes.Main);
        // During fever a point ring adds no score; it only plays PointGet once, at pitch 0.8.
        GlobalData.PlayGameBool = GlobalData.isFeverOn = true;
        int plays = Sound("PointGet").PlayCount;
        Hit(Piece(0, 1, s => s._Point), "Player");
        Assert.Equal("", Get<ScoreCtrl>().Text_Score.text);
        Assert.Equal(plays + 1, Sound("PointGet").PlayCount);
        Assert.Equal(0.8f, Sound("PointGet").pitch);
    }

    [Fact]
    public void FeverItemFillsTheGaugeByTierOrAllOfIt()
    {
        Load(Scenes.Main);
        GlobalData.PlayGameBool = true;
        // At x 8 the item is hit at the top tier, which fills the gauge to 0.1 and hides the item.
        GameObject.Find("Character").transform.position = new Vector3(8, 0, 0);
        var item = Piece(0, 1, s => s._Fever);
        Hit(item, "Player");
        Assert.Equal(0.1f, Get<FeverCtrl>().FeverGage.value, 3);
        Assert.False(item._Mesh.activeSelf);
        // With IsUseMaxFeverItem set, one hit fills the whole gauge and turns fever on.
        GlobalData.IsUseMaxFeverItem = true;
        item.ResetColl();
        Hit(item, "Player");
        Assert.True(GlobalData.isFeverOn);
    }

    [Fact]
    public void MonsterBreaksOnlyInFeverOrByExplosion()
    {
        Load(Scenes.Main);
        GlobalData.PlayGameBool = true;
        GameObject.Find("Character").transform.position = new Vector3(8, 0, 0);
        var mon = Piece(0, 1, s => s._Mon);
        // Outside fever the player bounces off and the monster stays.
        Hit(mon, "Player");
        Assert.True(mon._Mesh.activeSelf);
        mon.ResetColl();
        // An explosion breaks the monster and disables its collider, and it adds no score.
        Hit(mon, "Explosion");
        Assert.False(mon._Mesh.activeSelf);
        Assert.False(mon.GetComponent<Collider>().enabled);
        Assert.Equal("", Get<ScoreCtrl>().Text_Score.text);

        GlobalData.isFeverOn = true;
        mon.ResetColl();
        int destroys = Sound("Destroy").PlayCount;
        // In fever the player breaks it, plays Destroy once and scores 60, which is tier 6 times
        // ten.
        Hit(mon, "Player");
        Assert.False(mon._Mesh.activeSelf);
        Assert.Equal(destroys + 1, Sound("Destroy").PlayCount);
        Assert.Equal("60", Get<ScoreCtrl>().Text_Score.text);
    }

    [Fact]
    public void WallSetsNearBouncesOutsideFeverAndBreaksInFever()
    {
        Load(Scenes.Main);
        var wall = Get<GimmickCtrl>().GimmickSet[0].GetComponentsInChildren<PointCollCheck>(true).Single(p => p.IsWall);
        var animator = wall.GetComponent<Animator>();
        GlobalData.PlayGameBool = true;
        // One frame of play fires the wall's Set trigger before any hit.
        Engine.Frame();
        Assert.Equal("Set", animator.LastTrigger);
        // Outside fever a hit bounces the player and scores nothing; in fever the same wall fires
        // Destroy and scores 60.
        Hit(wall, "Player");
        Assert.Equal("Bouncing", animator.LastTrigger);
        Assert.Equal("", Get<ScoreCtrl>().Text_Score.text);
        GlobalData.isFeverOn = true;
        wall.ResetColl();
        Hit(wall, "Player");
        Assert.Equal("Destroy", animator.LastTrigger);
        Assert.Equal("60", Get<ScoreCtrl>().Text_Score.text);
    }

    [Fact]
    public void TutorialShowsBelowItsStageLevelOnly()
    {
        Load(Scenes.Main);
        Assert.True(GameObject.Find("TapHint").activeSelf);
        // From stage level 1 on, the tap hint is no longer active, and GameObject.Find returns
        // null for it.
        PlayerPrefs.SetInt("StageLv", 1);
        Load(Scenes.Main);
        Assert.Null(GameObject.Find("TapHint"));
    }

    [Fact]
    public void ComboCapsAtSixAndEachKindGivesItsGains()
    {
        Load(Scenes.Main);
        var combo = Get<ScoreCtrlAddCtrl>();
        // A Fever step of 6 adds 0.1 to the gauge and no points.
        combo.StepTimeGet(6, "Fever", new Vector3());
        Assert.Equal(0.1f, Get<FeverCtrl>().FeverGage.value, 3);
        Assert.Equal("", Get<ScoreCtrl>().Text_Score.text);
        // An IsProgress step of 1 adds 0.02, making 0.12, and scores 6.
        combo.StepTimeGet(1, "IsProgress", new Vector3());
        Assert.Equal(0.12f, Get<FeverCtrl>().FeverGage.value, 3);
        Assert.Equal("6", Get<ScoreCtrl>().Text_Score.text);
        // Five Point steps at distance 1 add 50 in all, making 56, and raise the step effect's
        // emission to 24.
        for (int i = 0; i < 5; i++)
            combo.StepTimeGet(1, "Point", new Vector3());
        Assert.Equal(24f, combo.FXStepA.emission.rateOverTime.constant);
        Assert.Equal("56", Get<ScoreCtrl>().Text_Score.text);
        GlobalData.isFeverOn = true;
        // FeverEx at step 6 adds 30 during fever, making 86.
        combo.StepTimeGet(6, "FeverEx", new Vector3());
        Assert.Equal("86", Get<ScoreCtrl>().Text_Score.text);
        // A monster and a monster wall score by the distance step, as a point ring does.
        combo.StepTimeGet(1, "IsMon", new Vector3());
        // The monster and the monster wall add 50 between them, making 136.
        combo.StepTimeGet(2, "IsWallEx", new Vector3());
        Assert.Equal("136", Get<ScoreCtrl>().Text_Score.text);
    }

    [Fact]
    public void FeverItemsComeOneAtATimeAndNoneNearTheStart()
    {
        Load(Scenes.Main);
        // Both first slots are flagged for fever, but boxes set near the start still show point
        // rings.
        Slot(0, 0).isfever = Slot(1, 0).isfever = true;
        Get<GimmickCtrl>().GimmickSet[0].GetComponent<GimmickMoveCtrl>().GimmickBoxSet();
        Assert.True(Slot(0, 0)._Point.activeSelf);
        Assert.False(Slot(0, 0)._Fever.activeSelf);

        GlobalData.PlayGameBool = true;
        // With the character at 25, one frame moves the slots ahead to x 34 and 44. Only the first
        // shows its fever item, so the ground count is 1.
        GameObject.Find("Character").transform.position = new Vector3(25, 0, 0);
        Engine.Frame();
        Assert.Equal(34f, Slot(0, 0)._Fever.transform.position.x);
        Assert.True(Slot(0, 0)._Fever.activeSelf);
        Assert.Equal(44f, Slot(1, 0).transform.position.x);
        Assert.True(Slot(1, 0)._Point.activeSelf);
        Assert.False(Slot(1, 0)._Fever.activeSelf);
        Assert.Equal(1, GlobalData.FeverOnTheGroundCount);
    }

    [Fact]
    public void MonsterShareGrowsWithStageLevel()
    {
        Load(Scenes.Main);
        var slot = Slot(0, 0);
        // A fixed seed makes the spawn counts repeat from run to run.
        UnityEngine.Random.InitState(1);
        int Monsters()
        {
            int count = 0;
            for (int i = 0; i < 1800; i++)
            {
                slot.ItemSetting();
                // Each ItemSetting shows at most one of point, fever and monster.
                Assert.True(new[] { slot._Point, slot._Fever, slot._Mon }.Count(o => o.activeSelf) <= 1);
                count += slot._Mon.activeSelf ? 1 : 0;
            }
            return count;
        }
        // Weights 3 empty, MonPer monster and 12 fever: 1 in 16 below level 6, 3 in 18 at level 12.
        Assert.InRange(Monsters(), 80, 145);
        // ItemSetting reads the new stage level without a reload. The expected share rises from
        // about 112 of 1800 (1 in 16) to 300 (3 in 18).
        PlayerPrefs.SetInt("StageLv", 12);
        Assert.InRange(Monsters(), 255, 345);
    }

    [Fact]
    public void LockPopupNamesEachGoalKindWithItsProgress()
    {
        PlayerPrefs.SetInt("BestScore", 150);
        PlayerPrefs.SetInt("TotalScore", 600);
        Load(Scenes.Main);
        var select = Get<SelectCharCtrl>();
        // A best score of 150 against a goal of 300 shows "150/300" and a gauge of 50. The ad
        // unlock stays hidden and the unlock box sits at y 20.
        select.PuchaseCheck(1);
        Assert.Equal("Get [300] Points", select.Text_LabelLock.text);
        Assert.Equal("150/300", select.Text_LockCount.text);
        Assert.Equal(50f, select.LockGageBar.value);
        Assert.False(select.LockBox_ADS_Unlock.activeSelf);
        Assert.Equal(20f, select.LockBox_Unlock.transform.localPosition.y);
        // A total of 600 against 3000 gives a gauge of 20.
        select.PuchaseCheck(3);
        Assert.Equal("Accumulate [3000]\nTotal Points", select.Text_LabelLock.text);
        Assert.Equal(20f, select.LockGageBar.value);
        select.PuchaseCheck(4);
        Assert.Equal("Play [Runner]\n[3] days in a Row", select.Text_LabelLock.text);
        Assert.Equal("1/3", select.Text_LockCount.text);
        // Character 5 also shows the ad unlock with 0 of 3 ads watched, so the unlock box moves up
        // to y 150.
        select.PuchaseCheck(5);
        Assert.Equal("Get [1000] Points", select.Text_LabelLock.text);
        Assert.Equal("Watch ad(s) to unlock", select.Text_LabelAdsLock.text);
        Assert.Equal("0 / 3", select.Text_AdsLockCount.text);
        Assert.Equal(150f, select.LockBox_Unlock.transform.localPosition.y);
    }

    [Fact]
    public void AdCountAtItsGoalSelectsTheCharacter()
    {
        // An ad count already at its goal of 3 removes the lock on load, and PuchaseCheck then
        // selects the character and closes the lock box.
        PlayerPrefs.SetInt("AdsCount5", 3);
        Load(Scenes.Main);
        Assert.False(Image("CharBtn5/Lock").gameObject.activeSelf);
        Get<SelectCharCtrl>().PuchaseCheck(5);
        Assert.Equal(5, PlayerPrefs.GetInt("SelectCharacter"));
        Assert.False(Get<SelectCharCtrl>().LockBox.activeSelf);
    }

    [Fact]
    public void NoInterstitialWithNoAds()
    {
        Launch();
        GlobalData.IsNoADS = true;
        GlobalData.dieCount = 3;
        string answer = null;
        // With no-ads owned, PlayInterstitial returns false even after three deaths, but it still
        // runs the callback.
        Assert.False(Get<ADXCtrl>().PlayInterstitial(e => answer = e));
        Assert.Equal("", answer);
    }

    [Fact]
    public void VideoClosedEarlyOrUnfilledDoesNotContinue()
    {
        Launch();
        RewardBasedVideoAd.ClosedEarly = true;
        // The video does play, so the call returns true. Because it was closed early, the next
        // frame shows the no-reward popup and the game does not resume.
        Assert.True(Get<ADXCtrl>().PlayRewardedVideo());
        Engine.Frame();
        Assert.False(GlobalData.PlayGameBool);
        Assert.True(Get<UICtrl>().NoRewardAVPopUp.activeSelf);
        Assert.StartsWith("No available ads", Get<UICtrl>().Text_NoRewardAV.text);

        Engine.Reset();
        RewardBasedVideoAd.NoFill = true;
        Launch();
        // With no fill, the call returns false and play still does not resume.
        Assert.False(Get<ADXCtrl>().PlayRewardedVideo());
        Engine.Frame();
        Assert.False(GlobalData.PlayGameBool);
    }

    [Fact]
    public void OwnedNoAdsHidesTheBannerAndConsentPicksNonPersonalisedAds()
    {
        // Marking no-ads as owned before launch sets IsNoADS and keeps the banner hidden.
        CodelessIAPStoreListener.Instance.MarkOwned(Scenes.NoAdsProduct);
        ADXGDPRManager.ConsentState = 2;
        string log = Log(Launch);
        Assert.True(GlobalData.IsNoADS);
        Assert.False(MoPubAndroid.IsBannerShown(Scenes.BannerUnit));
        // Consent state 2 makes the ad request carry the npa flag set to 1.
        Assert.Contains("[npa, 1]", log);
    }
}
