/*
 * Localizes the permission screen's texts. Awake reads the saved language name and index from
 * PlayerPrefs; when no name is saved, it picks one of six languages from the device language,
 * fills the permission and denial texts, and saves that choice. The confirm buttons are then
 * labelled from the index, and with MultiFont set, every Text under the Canvas gets the matching
 * font. The index links the tables: 0 English, 1 Korean, 2 Japanese, 3 German, 4 traditional and 5
 * simplified Chinese.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPermissionLocalize : Singleton<CheckPermissionLocalize>
{
    /// <summary>
    /// English and German insert Title[0] and Korean inserts Title[1], wrapped in angle brackets,
    /// into the permission text.
    /// </summary>
    [Header("언어별 제목")]
    public string[] Title;

    /// <summary>
    /// When false, the fonts below are ignored and every text keeps the font set in the scene.
    /// </summary>
    [Header("언어별 폰트 적용여부")]
    public bool MultiFont = false;

    [Header("언어별 폰트")]
    public Font CommonFont;
    public Font KoreanFont;
    public Font JapaneseFont;
    public Font GermanFont;
    public Font ChineseTraditionalFont;
    public Font ChineseSimplifiedFont;
    private Font SetFont;


    private string StartLanguage;
    private string SelectedLanguage;
    /// <summary>
    /// PlayerPrefs yields 0, meaning English, when "LanguageNum" was never saved.
    /// </summary>
    private int SelectedLanguageNum;
    private string DeviceLanguage;

    [Header("Localizing TextBox")]
    public Text Text_Permissions;
    public Text Text_DeniedWarning;
    public Text Text_DeniedGo;
    public Text Text_ConfirmA;
    public Text Text_ConfirmB;
    public Text Text_ConfirmC;


    // 퍼미션 문구는 영문, 한국어, 일본어, 독어, 중국어 번체, 중국어 간체 만 지원
    string[] Permissions = new string[]
        {
        "*점퐁에서는 인앱 광고 캐시 저장을 위해 사진/미디어/파일 저장소 접근 권한을 필요로합니다.",
        "* Jumppong: The Cutest Jumper requires permission to access photos, media, and files on your device to save cache files for our in-game advertisements.",
        "* このアプリは広告をキャッシュするためにストレージのアクセス権限が必要です。",
        "* Hinweis: Jumppong kann nur mit Speicherzugriffs-Rechten ausgeführt werden, da diese zum Zwischenspeichern der im Spiel angezeigten Werbung nötig sind.",
        "*為存儲遊戲內廣告緩存，需要照片、視頻、文件存儲空間的訪問權限",
        "*为存储游戏内广告缓存，需要照片、视频、文件存储空间的访问权限"
        };

    /// <summary>
    /// The colour tag draws the message in orange when the Text has rich text enabled.
    /// </summary>
    string[] DeniedWarning = new string[]
        {
        "<color=#ffa500ff>Restart the game\nto apply the changes.</color>",
        "<color=#ffa500ff>변경사항을 적용하려면\n게임을 재시작하세요.</color>",
        "<color=#ffa500ff>設定変更のために\n再起動が必要です。</color>",
        "<color=#ffa500ff>Zur Änderung ist ein Neustart notwendig.</color>",
        "<color=#ffa500ff>應用變更設置請重新啟動遊戲。</color>",
        "<color=#ffa500ff>为应用变更设置将重新启动游戏。</color>"
        };

    /// <summary>
    /// Holds the same messages as DeniedWarning, so both denial panels ask for a restart in the
    /// chosen language.
    /// </summary>
    string[] DeniedGo = new string[]
        {
        "<color=#ffa500ff>Restart the game\nto apply the changes.</color>",
        "<color=#ffa500ff>변경사항을 적용하려면\n게임을 재시작하세요.</color>",
        "<color=#ffa500ff>設定変更のために\n再起動が必要です。</color>",
        "<color=#ffa500ff>Zur Änderung ist ein Neustart notwendig.</color>",
        "<color=#ffa500ff>應用變更設置請重新啟動遊戲。</color>",
        "<color=#ffa500ff>为应用变更设置将重新启动游戏。</color>"
        };

    /// <summary>
    /// Only Korean differs here; every other language labels the buttons in English.
    /// </summary>
    string[] Confirm = new string[]
        {
        "Confirm",
        "확인",
        "Confirm",
        "Confirm",
        "Confirm",
        "Confirm"
        };

    string[] LanguageType = new string[]
    {
        "English",
        "한국어",
        "日本語",
        "Deutsch",
        "繁體中文",
        "简体中文"
    };

    void Awake()
    {
        // GetString returns an empty string for a key that was never saved, and the check below
        // treats that as a first run.
        SelectedLanguage = PlayerPrefs.GetString("LANGUAGE");
        // Gives the enum name, for example "Korean" or "ChineseSimplified", which is compared as
        // text below.
        DeviceLanguage = Application.systemLanguage.ToString(); //.ChineseTraditional, ChineseSimplified
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

        // The texts are filled only on a first run. Once a language is saved, the permission and
        // denial texts keep their scene contents, and only the confirm labels and fonts follow the
        // saved index.
        if (SelectedLanguage == string.Empty)
        {
            //게임언어 설정초기화 : 디바이스 기준
            SelectedLanguage = "English"; //Default is English
            SelectedLanguageNum = 0;

            if (DeviceLanguage == "English") //영어
            {
                SelectedLanguage = "English";
                SelectedLanguageNum = 0;
                Text_Permissions.text = "<" + Title[0] + "> requires permission to access photos, media, and files on your device to save cache files for our in-game advertisements.";
                Text_DeniedWarning.text = DeniedWarning[SelectedLanguageNum];
                Text_DeniedGo.text = DeniedGo[SelectedLanguageNum];
            }
            if (DeviceLanguage == "Korean") //한국어
            {
                SelectedLanguage = "Korean";
                SelectedLanguageNum = 1;
                Text_Permissions.text = "<" + Title[1] + "> 에서는 인앱 광고 캐시 저장을 위해 사진/미디어/파일 저장소 접근 권한을 필요로합니다.";
                Text_DeniedWarning.text = DeniedWarning[SelectedLanguageNum];
                Text_DeniedGo.text = DeniedGo[SelectedLanguageNum];
            }
            if (DeviceLanguage == "Japanese") //일본어
            {
                SelectedLanguage = "Japanese";
                SelectedLanguageNum = 2;
                Text_Permissions.text = "* このアプリは広告をキャッシュするためにストレージのアクセス権限が必要です。";
                Text_DeniedWarning.text = DeniedWarning[SelectedLanguageNum];
                Text_DeniedGo.text = DeniedGo[SelectedLanguageNum];
            }
            if (DeviceLanguage == "German") //독일어
            {
                SelectedLanguage = "German";
                SelectedLanguageNum = 3;
                Text_Permissions.text = "* Hinweis: <" + Title[0] + "> kann nur mit Speicherzugriffs-Rechten ausgeführt werden, da diese zum Zwischenspeichern der im Spiel angezeigten Werbung nötig sind.";
                Text_DeniedWarning.text = DeniedWarning[SelectedLanguageNum];
                Text_DeniedGo.text = DeniedGo[SelectedLanguageNum];
            }
            if (DeviceLanguage == "ChineseTraditional") //중국어번체
            {
                SelectedLanguage = "ChineseTraditional";
                SelectedLanguageNum = 4;
                Text_Permissions.text = "*為存儲遊戲內廣告緩存，需要照片、視頻、文件存儲空間的訪問權限";
                Text_DeniedWarning.text = DeniedWarning[SelectedLanguageNum];
                Text_DeniedGo.text = DeniedGo[SelectedLanguageNum];
            }
            if (DeviceLanguage == "ChineseSimplified") //중국어간체
            {
                SelectedLanguage = "ChineseSimplified";
                SelectedLanguageNum = 5;
                Text_Permissions.text = "*为存储游戏内广告缓存，需要照片、视频、文件存储空间的访问权限";
                Text_DeniedWarning.text = DeniedWarning[SelectedLanguageNum];
                Text_DeniedGo.text = DeniedGo[SelectedLanguageNum];
            }

            // Saving both keys sends every later launch down the saved path, skipping this device
            // check.
            PlayerPrefs.SetString("LANGUAGE", SelectedLanguage);
            PlayerPrefs.SetInt("LanguageNum", SelectedLanguageNum);
            PlayerPrefs.Save();
        }

        if (MultiFont == true)
        {
            FontSetUp();
        }

        // The saved index must lie in 0..5 for these lookups.
        Text_ConfirmA.text = Confirm[SelectedLanguageNum];
        Text_ConfirmB.text = Confirm[SelectedLanguageNum];
        Text_ConfirmC.text = Confirm[SelectedLanguageNum];

    }
    void FontSetUp()
    {
        // An index outside 0..5 leaves SetFont unset, which is null on first use.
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

        // The true argument includes inactive children, so panels hidden at this point also get
        // the font. The scene needs an object named "Canvas".
        Text[] texts = GameObject.Find("Canvas").GetComponentsInChildren<Text>(true);
        foreach (Text text in texts)
        {
            text.font = SetFont;
        }

    }

}
