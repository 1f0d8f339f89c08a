/*
 * Handles language choice. On startup it reads the saved language name and index from PlayerPrefs;
 * on first run it derives them from the device language and saves them. It then fills the fixed UI
 * labels from the LocalizeData tables and, when MultiFont is set, puts one font on every Text
 * under the Canvas. The index order 0 English, 1 Korean, 2 Japanese, 3 German, 4 Chinese
 * Traditional, 5 Chinese Simplified is shared by LanguageType, ChangeLanguage, the LocalizeData
 * arrays, the font choice and LanguageBtn. Text and fonts are only set in Awake, so a new language
 * takes effect by saving it and reloading the Main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LocalizeCtrl : Singleton<LocalizeCtrl>
{
    [Header("언어별 폰트 적용")]
    public bool MultiFont;

    [Header("언어별 폰트 적용")]
    public Font CommonFont;
    public Font KoreanFont;
    public Font JapaneseFont;
    public Font GermanFont;
    public Font ChineseTraditionalFont;
    public Font ChineseSimplifiedFont;



    /// <summary>
    /// Stays null when SelectedLanguageNum is outside 0..5, and that null is then assigned to every
    /// Text.
    /// </summary>
    Font SetFont;

    /// <summary>
    /// The language name loaded at startup; LanguageSet compares it with SelectedLanguage to decide
    /// whether a reload is needed.
    /// </summary>
    string StartLanguage;
    /// <summary>
    /// Holds either a systemLanguage name such as "Korean" or whatever string SelectLanguage
    /// receives. The comparison in LanguageSet is plain string equality, so buttons must pass the
    /// same spelling for an unchanged choice to count as unchanged.
    /// </summary>
    string SelectedLanguage;
    int SelectedLanguageNum;
    string DeviceLanguage;
    
    public Sprite LanguageBtn_Selected;
    public Sprite LanguageBtn_Unselected;

    public GameObject[] LanguageBtn;

    [Header("언어변경 시 재시작 알림 문구")]
    string[] ChangeLanguage = { "<color=#ffa500ff>Restart the game\nto apply the changes.</color>"
        , "<color=#ffa500ff>변경사항을 적용하려면\n게임을 재시작하세요.</color>"
        , "<color=#ffa500ff>設定変更のために\n再起動が必要です。</color>"
         , "<color=#ffa500ff>Zur Änderung ist ein Neustart notwendig.</color>"
          , "<color=#ffa500ff>應用變更設置請重新啟動遊戲。</color>"
           , "<color=#ffa500ff>为应用变更设置将重新启动游戏。</color>"
    };

    string[] LanguageType = { "English", "한국어", "日本語", "Deutsch", "繁體中文", "简体中文" };

    public Text ChangeLanguagePopUpText;

    public Text Text_LanguageBtn;

    public Text Text_Start;
    public Text Text_ContinueStart;
    public Text Text_Fever;
    public Text Text_Tutorial;
    public Text Text_Continue;
    public Text Text_Nothanks;
    public Text Text_Retry;
    public Text Text_Or;

    public Text Text_DeviceLanguage;

    private void Awake()
    {
        // PlayerPrefs returns an empty string and 0 for missing keys, and the empty name is how a
        // first run is detected.
        SelectedLanguage = PlayerPrefs.GetString("LANGUAGE");
        DeviceLanguage = Application.systemLanguage.ToString();
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

        // First run defaults to English, index 0. The if chain overrides this for the five other
        // supported systemLanguage names, and the result is saved so later launches skip this
        // block.
        if (SelectedLanguage == string.Empty)
        {
            SelectedLanguage = "English";
            SelectedLanguageNum = 0;

            if (DeviceLanguage == "English")
            {
                SelectedLanguage = "English";
                SelectedLanguageNum = 0;
            }
            if (DeviceLanguage == "Korean")
            {
                SelectedLanguage = "Korean";
                SelectedLanguageNum = 1;
            }
            if (DeviceLanguage == "Japanese")
            {
                SelectedLanguage = "Japanese";
                SelectedLanguageNum = 2;
            }
            if (DeviceLanguage == "German")
            {
                SelectedLanguage = "German";
                SelectedLanguageNum = 3;
            }
            if (DeviceLanguage == "ChineseTraditional")
            {
                SelectedLanguage = "ChineseTraditional";
                SelectedLanguageNum = 4;
            }
            if (DeviceLanguage == "ChineseSimplified")
            {
                SelectedLanguage = "ChineseSimplified";
                SelectedLanguageNum = 5;
            }
            else
            {
                Text_DeviceLanguage.text = "Device=else=" + DeviceLanguage + "/Select=" + SelectedLanguage;
            }

            PlayerPrefs.SetString("LANGUAGE", SelectedLanguage);
            PlayerPrefs.SetInt("LanguageNum", SelectedLanguageNum);
            PlayerPrefs.Save();
        }
        Text_DeviceLanguage.text = "Device="+  DeviceLanguage + "/Select=" + SelectedLanguage;

        StartLanguage = SelectedLanguage;
        // After the first-run block this re-reads the value just saved, so the name and index stay
        // a matching pair.
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

        LanguageBtnTextSet(SelectedLanguageNum);


        // Fonts are swapped only here, so a font change needs the scene reload done by
        // ChangeLanguageGo.
        if(MultiFont)
        {
            FontSetUp();
        }
    }

    void Start()
    {
        // Highlights the saved language's button; SelectLanguageNum also plays the button sound,
        // so it sounds at startup too.
        SelectLanguageNum(SelectedLanguageNum);
    }

    /// <summary>
    /// Every LocalizeData array needs an entry for each index 0..5, otherwise the lookups throw
    /// IndexOutOfRangeException.
    /// </summary>
    public void LanguageBtnTextSet(int _SelectedNum)
    {
        Text_LanguageBtn.text = LanguageType[_SelectedNum];

        Text_Start.text = LocalizeData.TapStartLocal[_SelectedNum];
        Text_ContinueStart.text = LocalizeData.StartLocal[_SelectedNum];
        Text_Fever.text = LocalizeData.FeverLocal[_SelectedNum];
        Text_Tutorial.text = LocalizeData.TapPressLocal[_SelectedNum];
        Text_Continue.text = LocalizeData.ContinueLocal[_SelectedNum];
        Text_Nothanks.text = LocalizeData.NothanksLocal[_SelectedNum];
        Text_Retry.text = LocalizeData.RetryLocal[_SelectedNum];
        Text_Or.text = LocalizeData.OrLocal[_SelectedNum];

    }

    /// <summary>
    /// Only the name is stored here. SelectLanguageNum must also be called so that the name and
    /// index agree before LanguageSet saves them.
    /// </summary>
    public void SelectLanguage(string _ChooseLanguage)
    {
        SelectedLanguage = _ChooseLanguage;
    }

    void FontSetUp()
    {
        if (SelectedLanguageNum == 0)
        {
            SetFont = CommonFont;
        }
        if (SelectedLanguageNum == 1)
        {
            SetFont = KoreanFont;
        }
        if (SelectedLanguageNum == 2)
        {
            SetFont = JapaneseFont;
        }
        if (SelectedLanguageNum == 3)
        {
            SetFont = GermanFont;
        }
        if (SelectedLanguageNum == 4)
        {
            SetFont = ChineseTraditionalFont;
        }
        if (SelectedLanguageNum == 5)
        {
            SetFont = ChineseSimplifiedFont;
        }

        // Finds the object by the name "Canvas" and passes true so inactive children, such as
        // hidden popups, also get the font.
        Text[] Texts = GameObject.Find("Canvas").GetComponentsInChildren<Text>(true);

        foreach (Text _Text in Texts)
        {
            _Text.font = SetFont;
        }
    }

    public void SelectLanguageNum(int _SelectedNum)
    {
        SoundMgr.Instance.PlaySound("BtnB");

        SelectedLanguageNum = _SelectedNum;
        // Every button is first set to the unselected sprite, and its child 1 icon is made fully
        // transparent (alpha 0). Only the chosen button is then highlighted.
        for (int i = 0; i < LanguageBtn.Length; i++)
        {
            GameObject SelectedIcon = LanguageBtn[i].transform.GetChild(1).gameObject;
            Image BtnImage = LanguageBtn[i].GetComponent<Image>();
            BtnImage.sprite = LanguageBtn_Unselected;

            Image IconImage = SelectedIcon.GetComponent<Image>();
            IconImage.color = new Color32(255, 255, 255, 0);
        }

        GameObject _SelectedIcon = LanguageBtn[_SelectedNum].transform.GetChild(1).gameObject;
        Image _SelectedBtnImage = LanguageBtn[_SelectedNum].GetComponent<Image>();
        // Only the selected button's own colour is reset to opaque white; the others keep whatever
        // colour they had.
        _SelectedBtnImage.color = new Color32(255, 255, 255, 255);
        _SelectedBtnImage.sprite = LanguageBtn_Selected;

        Image _SelectedIconImage = _SelectedIcon.GetComponent<Image>();
        _SelectedIconImage.color = new Color32(255, 255, 255, 255);
    }

    public void LanguageSet()
    {
        if (StartLanguage != SelectedLanguage)
        {
            // The restart message is picked by index, while the change check above compares names.
            ChangeLanguagePopUpText.text = ChangeLanguage[SelectedLanguageNum];
            ChangeLanguageGo();
        }
        if (StartLanguage == SelectedLanguage)
        {
            UICtrl.Instance.SelectLanguageWinOpen(false);
        }
    }

    /// <summary>
    /// Both keys are saved before LoadScene. The reloaded scene's Awake reads them and relabels the
    /// UI and fonts.
    /// </summary>
    public void ChangeLanguageGo()
    {
        PlayerPrefs.SetString("LANGUAGE", SelectedLanguage);
        PlayerPrefs.SetInt("LanguageNum", SelectedLanguageNum);
        PlayerPrefs.Save();
        SceneManager.LoadScene("Main");
    }
}
