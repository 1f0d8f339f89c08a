/*
 * Runs the character selection grid: it reads progress values from PlayerPrefs, marks each slot as
 * locked, unlocked, new or selected, and opens a lock popup with progress gauges when a locked
 * slot is tapped. A character unlocks when all four progress values reach its GlobalData
 * thresholds, or when its stored "AdsCount" value reaches a nonzero GlobalData.WatchAds entry.
 * PuchaseCheck is the tap entry point: it calls either SetChar, which stores the choice, flags the
 * character and refreshes other controllers, or LabelLockCheck behind LockBox. _CharNum, set by
 * PuchaseCheck, is the index that PlayAdsGetChar and AdsWatchCheck act on, so a tap has to come
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCharCtrl : Singleton<SelectCharCtrl>
{
    /// <summary>
    /// Slot order matches the GlobalData threshold arrays. Each slot needs an Image on itself and
    /// children in this order: 0 colour box, 1 selection marker, 2 new badge, 3 lock icon.
    /// </summary>
    public GameObject[] Item_Character;

    int _BestScore;
    int _StageLv;
    int _TotalScore;
    int _PlayDayTime;
    int _CharNum;
    int _SelectCharNum;
    /// <summary>
    /// Holds the "Character"+index value; SetChar writes 1 on first selection, and 1 keeps the new
    /// badge hidden.
    /// </summary>
    int PuchaceInt;
    /// <summary>
    /// Holds whichever "AdsCount"+index value was read last, so its meaning depends on the most
    /// recent method that ran.
    /// </summary>
    int WatchAdsCount;

    public GameObject LockBox;
    public GameObject LockBox_Unlock;
    public GameObject LockBox_ADS_Unlock;
    GameObject IconLock;
    public GameObject NewCharIconLobby;
    public Text Text_LabelLock;
    public Text Text_LabelAdsLock;

    public Slider LockGageBar;
    float LockGageValue;
    public Text Text_LockCount;

    public Slider AdsLockGageBar;
    float AdsLockGageValue;
    public Text Text_AdsLockCount;

    string BestScoreString;
    string TotalScoreString;
    string PlayTimeString;
    int SelectedLanguageNum;

    public string[] _TitleTxt;

    void Start()
    {
        // Flagging slot 0 on every start means the first character never shows a new badge.
        PlayerPrefs.SetInt("Character0", 1);
        Start_Setting();
    }

    /// <summary>
    /// Closes the popup, reloads progress and draws the stored selection; SetChar then saves it
    /// again and refreshes the other controllers. Also called after an ad unlock completes.
    /// </summary>
    public void Start_Setting()
    {
        LockBox.SetActive(false);
        GlobalData.IsCharWinPopUpOpen = false;
        PlayerPrefsGet();
        Character_Setting(_SelectCharNum);
        SetChar(_SelectCharNum);
    }

    /// <summary>
    /// Missing keys read as 0, so on a fresh install all progress and the selected index start at
    /// 0.
    /// </summary>
    void PlayerPrefsGet()
    {
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");
        _BestScore = PlayerPrefs.GetInt("BestScore");
        _StageLv = PlayerPrefs.GetInt("StageLv");
        _TotalScore = PlayerPrefs.GetInt("TotalScore");
        _PlayDayTime = PlayerPrefs.GetInt("PlayDayTime");
        _SelectCharNum = PlayerPrefs.GetInt("SelectCharacter");
    }

    /// <summary>
    /// Hides every selection marker by setting its alpha to 0, then shows only the one at the given
    /// index.
    /// </summary>
    void Character_Setting(int _CheckCharNum)
    {
        for (int i = 0; i < Item_Character.Length; i++)
        {
            // 모든 캐릭의 선택아이콘,<< 이렇게 반복해서
            GameObject SelectedIcon = Item_Character[i].transform.GetChild(1).gameObject;
            Image _ColorZeroObj = SelectedIcon.GetComponent<Image>();
            _ColorZeroObj.color = (new Color32(255, 255, 255, 0));
        }

        // #13 선택된 캐릭 인덱스 <,눈동자 흰색 표시 
        GameObject _SelectedIcon = Item_Character[_CheckCharNum].transform.GetChild(1).gameObject;
        Image _ColorWhiteObj = _SelectedIcon.GetComponent<Image>();
        _ColorWhiteObj.color = (Color.white);
    }

    /// <summary>
    /// Resets every slot to grey, locked and without a badge, then unlocks slots that pass the
    /// progress test or the ad test. An unlocked slot whose flag is not 1 gets a badge and raises
    /// the count. The count is only compared with zero, so a slot that passes both tests and adds
    /// two changes nothing.
    /// </summary>
    public void NewCharCheck()
    {
        NewCharIconLobby.SetActive(false); // #21.로비 느낌표

        int NewCharCount = 0;
        for (int i = 0; i < Item_Character.Length; i++)
        {
            string GetProKey = "Character" + i;
            PuchaceInt = PlayerPrefs.GetInt(GetProKey);
            string GetAdsKey = "AdsCount" + i;
            WatchAdsCount = PlayerPrefs.GetInt(GetAdsKey);
            GameObject _CharIconColor = Item_Character[i].transform.GetChild(0).gameObject;
            GameObject _NewCharIcon = Item_Character[i].transform.GetChild(2).gameObject;
            GameObject _charIconLock = Item_Character[i].transform.GetChild(3).gameObject;

            Image _CharIconColorBoxObj = _CharIconColor.GetComponent<Image>();
            _CharIconColorBoxObj.color = (new Color32(120, 120, 120, 120));
            _charIconLock.SetActive(true);
            _NewCharIcon.SetActive(false);

            // All four thresholds must be met; thresholds of (500, 0, 0, 0) unlock the slot once
            // the best score is at least 500.
            if (_BestScore >= GlobalData.BestScore[i] &&
                _StageLv >= GlobalData.StageLv[i] &&
                _TotalScore >= GlobalData.TotalScore[i] &&
                _PlayDayTime >= GlobalData.PlayDayTime[i])
            {
                _CharIconColorBoxObj.color = (Color.white);
                _charIconLock.SetActive(false);
                if (PuchaceInt != 1)
                {
                    _NewCharIcon.SetActive(true);
                    NewCharCount++;
                }
            }

            // A WatchAds entry of 0 means the slot has no ad path; otherwise the stored count must
            // reach it.
            if (GlobalData.WatchAds[i] != 0 && GlobalData.WatchAds[i] <= WatchAdsCount)
            {
                _CharIconColorBoxObj.color = (Color.white);
                _charIconLock.SetActive(false);
                if (PuchaceInt != 1)
                {
                    _NewCharIcon.SetActive(true);
                    NewCharCount++;
                }
            }
        } //(새로운 캐릭터의 느낌표 체크)  for문 마지막

        if (NewCharCount > 0)
        {
            NewCharIconLobby.SetActive(true); // #21.로비 느낌표
        }
    } // NewCharCheck() closer

    // 1. 캐릭 선택, 캐릭 획득 체크 
    public void PuchaseCheck(int _CheckCharNum)
    {
        Singleton<SoundMgr>.Instance.PlaySound("BtnB");

        // Reloads progress so the thresholds are compared against the latest saved values.
        PlayerPrefsGet();

        _CharNum = _CheckCharNum;
        string GetProKey = "Character" + _CheckCharNum;
        PuchaceInt = PlayerPrefs.GetInt(GetProKey);
        string GetAdsKey = "AdsCount" + _CharNum;
        WatchAdsCount = PlayerPrefs.GetInt(GetAdsKey);

        // Exact negation of the test at the bottom, so per tap either the progress path here runs
        // or the ad-unlock branch below does, never both.
        if (GlobalData.WatchAds[_CheckCharNum] == 0 || GlobalData.WatchAds[_CheckCharNum] > WatchAdsCount)
        {
            if (_BestScore >= GlobalData.BestScore[_CheckCharNum] && 
                _StageLv >= GlobalData.StageLv[_CheckCharNum] && 
                _TotalScore >= GlobalData.TotalScore[_CheckCharNum] && 
                _PlayDayTime >= GlobalData.PlayDayTime[_CheckCharNum])//1.1 캐릭선택 true 
            {
                SetChar(_CheckCharNum);
            }//1.1 캐릭선택 true
            else
            {
                LockBox.SetActive(true);
                // The unlock panel moves to y 20 when the ad panel is hidden and to y 150 when it
                // is shown above it.
                RectTransform _UnlockTF = LockBox_Unlock.GetComponent<RectTransform>();
                
                if (GlobalData.WatchAds[_CheckCharNum] == 0)
                {
                    LockBox_ADS_Unlock.SetActive(false); //광고할부 process 진행 안함. 
                    _UnlockTF.localPosition = new Vector3(0f, 20f, 0f); //광고할부 process 진행 안함. 
                }
                if (GlobalData.WatchAds[_CheckCharNum] != 0)
                {
                    LockBox_ADS_Unlock.SetActive(true);
                    _UnlockTF.localPosition = new Vector3(0f, 150f, 0f); // 조건 미충족시 광고할부 진행 해야함.
                }
                GlobalData.IsCharWinPopUpOpen = true;
                // LabelLockCheck reads _CharNum for the ad gauge and label, which was set to this
                // same index above.
                LabelLockCheck(_CheckCharNum);
            }
        }

        if (GlobalData.WatchAds[_CheckCharNum] != 0 && GlobalData.WatchAds[_CheckCharNum] <= WatchAdsCount)
        {
            SetChar(_CheckCharNum); // 1.2 광고보기 횟수 true
        } //1.2 광고보기 횟수 true

    } // 캐릭터 획득

	//------------------2. 캐릭선택 되다.----------------------------
    void SetChar(int Set_CharNum)
    {
        // The flag is read before SetChar writes 1 below, so the code can tell whether this is the
        // character's first selection.
        string GetProKey = "Character" + Set_CharNum; //2.1 캐릭 획득
        PuchaceInt = PlayerPrefs.GetInt(GetProKey);

        GlobalData.IsCharWinPopUpOpen = false; //2.2 캐릭창 닫기

        // Stored and saved before the other controllers are refreshed, so the stored selection is
        // already the new one when they run.
        PlayerPrefs.SetInt("SelectCharacter", Set_CharNum); // 이 값이 gamepage로간다.
        PlayerPrefs.Save();

        Singleton<CharSetCtrl>.Instance.Start_Setting(); //2.3 캐릭 선택 했으니 즉시 변경

        for (int i = 0; i < Item_Character.Length; i++)
        {
            //2.4 선택되면 모든 캐릭의 선택아이콘,<< 이렇게 반복해서
            GameObject SelectedIcon = Item_Character[i].transform.GetChild(1).gameObject;
            Image _ColorZeroObj = SelectedIcon.GetComponent<Image>();
            _ColorZeroObj.color = (new Color32(255, 255, 255, 0));

            //2.5 모든 캐릭 i上の Button compornent color setting
            Image _Character_Color = Item_Character[i].GetComponent<Image>();
            // Every slot background is dimmed to black at alpha 30; the chosen slot is then raised
            // to white at alpha 160.
            _Character_Color.color = (new Color32(0, 0, 0, 30));
        }

        GameObject _SelectedIcon = Item_Character[Set_CharNum].transform.GetChild(1).gameObject;
        Image _ColorWhiteObj = _SelectedIcon.GetComponent<Image>();
        _ColorWhiteObj.color = (Color.white); //2.6 선택된 항목 눈동자 흰색상 변경

        Image _SelectedCharColor = Item_Character[Set_CharNum].GetComponent<Image>();
        _SelectedCharColor.color = (new Color32(255, 255, 255, 160));//"2.7 선택된 button color 변경 ! "

        // The flag must be written before NewCharCheck runs, so the badge of a newly chosen
        // character clears in the same call.
        if (PuchaceInt != 1)
        {
            PlayerPrefs.SetInt(GetProKey, 1);
            PlayerPrefs.Save();
        }

        NewCharCheck(); // #19 로비 뉴 여부 체크

        Singleton<CharColorCtrl>.Instance.ColorSet();//2.8 컬러 checking 다시

    } // void SetChar(int Set_CharNum) 

    /// <summary>
    /// Each of the four blocks handles characters with exactly one nonzero threshold and fills that
    /// requirement's label, count text and gauge. A character with several nonzero thresholds
    /// matches no block, so those labels are left as they were.
    /// </summary>
    void LabelLockCheck(int i)
    {
        PlayerPrefsGet();
        // Runs first so the ad gauge and count for _CharNum are current when the popup opens.
        AdsWatchCheck();

        if(GlobalData.BestScore[i] > 0 &&
            GlobalData.StageLv[i] == 0 &&
            GlobalData.TotalScore[i] == 0 &&
            GlobalData.PlayDayTime[i] == 0)
        {
            if (SelectedLanguageNum == 0)//English
            {//point
                Text_LabelLock.text = "Get [" + (GlobalData.BestScore[i]).ToString() + "] Points";
            }
            if (SelectedLanguageNum == 1)//Korean
            {//점 획득
                Text_LabelLock.text = "[" + (GlobalData.BestScore[i]).ToString() + "]점 획득";
            }
            if (SelectedLanguageNum == 2)//Japanese
            {//の點スコアを獲得しよう。
                Text_LabelLock.text = "[" + (GlobalData.BestScore[i]).ToString() + "]点スコアを\n獲得しよう。";
            }
            if (SelectedLanguageNum == 3)//Germen
            {//획득
                Text_LabelLock.text = "Erhalte [" + (GlobalData.BestScore[i]).ToString() + "] Punkte";
            }
            if (SelectedLanguageNum == 4)//tw
            {//點 획득
                Text_LabelLock.text = "獲得[" + (GlobalData.BestScore[i]).ToString() + "]分";
            }
            if (SelectedLanguageNum == 5)//cn
            {
                Text_LabelLock.text = "获得[" + (GlobalData.BestScore[i]).ToString() + "]分";
            }
            // For example, a best score of 300 against a threshold of 500 shows "300/500".
            Text_LockCount.text = _BestScore.ToString() + "/" + GlobalData.BestScore[i].ToString();

            // The gauge works on a 0 to 100 scale; 300 of 500 gives 60.
            LockGageValue = (_BestScore * 100f) / GlobalData.BestScore[i];
            LockGageBar.value = LockGageValue;          
        } 

        if(GlobalData.BestScore[i] == 0 &&
            GlobalData.StageLv[i] > 0 &&
            GlobalData.TotalScore[i] == 0 &&
            GlobalData.PlayDayTime[i] == 0)
        {
            if (SelectedLanguageNum == 0)//English
            {//레벨
                Text_LabelLock.text = "Clear Level [" + (GlobalData.StageLv[i]).ToString() + "]";
            }
            if (SelectedLanguageNum == 1)//Korean
            {//레벨 클리어
                Text_LabelLock.text = "레벨 [" + (GlobalData.StageLv[i]).ToString() + "] 클리어";
            }
            if (SelectedLanguageNum == 2)//Japanese
            {//レベル到達しよう。
                Text_LabelLock.text = "レベル[" + (GlobalData.StageLv[i]).ToString() + "]に到達しよう。";
            }
            if (SelectedLanguageNum == 3)//Germen
            {//Absolviere  Stufe 
                Text_LabelLock.text = "Absolviere Stufe [" + (GlobalData.StageLv[i]).ToString() + "]";
            }
            if (SelectedLanguageNum == 4)//tw
            {//升級至 레벨
                Text_LabelLock.text = "升級至[" + (GlobalData.StageLv[i]).ToString() + "]級";
            }
            if (SelectedLanguageNum == 5)//cn
            {
                Text_LabelLock.text = "升级至[" + (GlobalData.StageLv[i]).ToString() + "]级";
            }
            Text_LockCount.text = _StageLv.ToString() + "/" + GlobalData.StageLv[i].ToString();

            // Same scale for stage levels; level 4 against a threshold of 10 gives 40.
            LockGageValue = (_StageLv * 100f) / GlobalData.StageLv[i];
            LockGageBar.value = LockGageValue;
        }

        if (GlobalData.BestScore[i] == 0 &&
            GlobalData.StageLv[i] == 0 &&
            GlobalData.TotalScore[i] > 0 &&
            GlobalData.PlayDayTime[i] == 0)
        {
            if (SelectedLanguageNum == 0)//English
            {//점수 Accumulate
                  Text_LabelLock.text = "Accumulate [" + (GlobalData.TotalScore[i]).ToString() + "]\nTotal Points";
            }
            if (SelectedLanguageNum == 1)//Korean
            {//누적 점수 점 획득
                Text_LabelLock.text = "누적 점수 [" + (GlobalData.TotalScore[i]).ToString() + "]점 획득";
            }
            if (SelectedLanguageNum == 2)//Japanese
            {//して到達しよう。
                Text_LabelLock.text = "[" + (GlobalData.TotalScore[i]).ToString() + "]点の\nトータルスコアに到達しよう。";
            }
            if (SelectedLanguageNum == 3)//Germen
            {
                Text_LabelLock.text = "Sammle insg.\n[" + (GlobalData.TotalScore[i]).ToString() + "] Punkte";
            }
            if (SelectedLanguageNum == 4)//tw
            {//請獲得 點 累計分數
                Text_LabelLock.text = "請獲得累計分數[" + (GlobalData.TotalScore[i]).ToString() + "]";
            }
            if (SelectedLanguageNum == 5)//cn
            {
                Text_LabelLock.text = "请获得累计分数[" + (GlobalData.TotalScore[i]).ToString() + "]";
            }
            Text_LockCount.text = _TotalScore.ToString() + "/" + GlobalData.TotalScore[i].ToString();

            // Total score uses the same scale; 2500 against a threshold of 10000 gives 25.
            LockGageValue = (_TotalScore * 100f) / GlobalData.TotalScore[i];
            LockGageBar.value = LockGageValue;
        }

        // Day time
        if (GlobalData.BestScore[i] == 0 &&
            GlobalData.StageLv[i] == 0 &&
            GlobalData.TotalScore[i] == 0 &&
            GlobalData.PlayDayTime[i] > 0)
        {
            /* plese 일 수 플레이 */
            if (SelectedLanguageNum == 0)//English
            {
                // _TitleTxt is indexed by the language, so it needs an entry for each language
                // index from 0 to 5.
                Text_LabelLock.text = "Play [" + (_TitleTxt[0]) + "]\n[" + (GlobalData.PlayDayTime[i]).ToString() + "] days in a Row";
            }
            if (SelectedLanguageNum == 1)//Korean
            {//을 [] 일 연속 플레이 
                Text_LabelLock.text = "[" + (_TitleTxt[1]) + "]을\n[" + (GlobalData.PlayDayTime[i]).ToString() + "]일 연속 플레이 ";
            }
            if (SelectedLanguageNum == 2)//Japanese
            {//을 [] 일 연속 プレイ。
                Text_LabelLock.text = "[" + (_TitleTxt[2]) + "]を\n[" + (GlobalData.PlayDayTime[i]).ToString() + "]日連続でプレイしよう。";
            }
            if (SelectedLanguageNum == 3)//Germen
            {
                Text_LabelLock.text = "Spiele [" + (_TitleTxt[3]) + "] an [" + (GlobalData.PlayDayTime[i]).ToString() + "]\naufeinanderfolgenden Tagen";
            }
            if (SelectedLanguageNum == 4)//tw
            { 
                Text_LabelLock.text = "請連續[" + (GlobalData.PlayDayTime[i]).ToString() + "]天登陸\n[" + (_TitleTxt[4]) + "]";
            }
            if (SelectedLanguageNum == 5)//cn
            {
                Text_LabelLock.text = "请连续[" + (GlobalData.PlayDayTime[i]).ToString() + "]天登陆\n[" + (_TitleTxt[5]) + "]";
            }
            /* plese 일 수 플레이 */
            Text_LockCount.text = _PlayDayTime.ToString() + "/" + GlobalData.PlayDayTime[i].ToString();

            // Consecutive play days use the same scale; 3 days of 7 gives about 42.9.
            LockGageValue = (_PlayDayTime * 100f) / GlobalData.PlayDayTime[i];
            LockGageBar.value = LockGageValue;
        }

        //광고見為鎖
        if (SelectedLanguageNum == 0)//English
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "Watch an ad to unlock";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "Watch ad(s) to unlock";
            }
        }
        if (SelectedLanguageNum == 1)//Korean
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "광고 보고 잠금 해제";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "광고 보고 잠금 해제";
            }
        }
        if (SelectedLanguageNum == 2)//Japanese
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "広告の視聴でアンロック。";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "広告の視聴でアンロック";
            }
        }
        if (SelectedLanguageNum == 3)//Germen
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "Per Werbeclip freischalten";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "Per Werbeclip freischalten";
            }
        }
        if (SelectedLanguageNum == 4)//tw
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "廣告結束後解鎖";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "廣告結束後解鎖";
            }
        }
        if (SelectedLanguageNum == 5)//cn
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "广告结束后解锁";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "广告结束后解锁";
            }
        }
    }

    /// <summary>
    /// Closes the popup and clears the open flag, the same two steps SetChar and PlayAdsGetChar
    /// take.
    /// </summary>
    public void LockBoxExitGo()
    {
        LockBox.SetActive(false);
        GlobalData.IsCharWinPopUpOpen = false;
    }

    /// <summary>
    /// When ADXCtrl reports that no rewarded video was played, this clears IsContinueAdsView and
    /// shows the no-reward popup. The ad count is advanced only in PlayAdsGetChar.
    /// </summary>
    public void PlayAdsGo()
    {
        if (!Singleton<ADXCtrl>.Instance.PlayRewardedVideoCharUnLock())
        {
            GlobalData.IsContinueAdsView = false; // 광고부족에 따른 기능 막기위해
            Singleton<UICtrl>.Instance.NoRewardAVPopUpGo();
            Debug.Log("팝업 나오고 OK 누르면 ReviveSkip() 호출");
        }
    }

    /// <summary>
    /// Adds one watched ad for _CharNum, saves it and refreshes the gauge. When the requirement is
    /// reached, it closes the popup and redraws the grid through Start_Setting, which reselects the
    /// stored character while the ad-unlocked slot now shows as unlocked.
    /// </summary>
    public void PlayAdsGetChar()
    {
        string AdsGet_Name = "AdsCount" + _CharNum;
        WatchAdsCount = PlayerPrefs.GetInt(AdsGet_Name);

        WatchAdsCount += 1;
        // Caps the count at the requirement; with WatchAds at 3 and a stored 3, another call still
        // stores 3.
        if(WatchAdsCount >= GlobalData.WatchAds[_CharNum])
        {
            WatchAdsCount = GlobalData.WatchAds[_CharNum];
        }

        PlayerPrefs.SetInt(AdsGet_Name, WatchAdsCount); // 광고보기
        PlayerPrefs.Save();

        AdsWatchCheck();

        // Example: with a requirement of 3 and a stored 2, the count becomes 3, and the popup
        // closes.
        if (WatchAdsCount >= GlobalData.WatchAds[_CharNum])//캐릭 획득 완전 광고로
        {
            LockBox.SetActive(false);
            GlobalData.IsCharWinPopUpOpen = false;
            Start_Setting();
        }
    } //public void PlayAdsGetChar()

    /// <summary>
    /// Reads the saved count for _CharNum and shows it as a 0 to 100 gauge plus "n / m" text; 1 of
    /// 3 gives about 33.3 and "1 / 3".
    /// </summary>
    void AdsWatchCheck()
    {// 광고보기 카운트
        
        string AdsGet_Name = "AdsCount" + _CharNum;
        WatchAdsCount = PlayerPrefs.GetInt(AdsGet_Name);

        AdsLockGageValue = (WatchAdsCount * 100f) / GlobalData.WatchAds[_CharNum]; // 광고
        AdsLockGageBar.value = AdsLockGageValue;
        Text_AdsLockCount.text =  WatchAdsCount + " / " + GlobalData.WatchAds[_CharNum];
    }
}
