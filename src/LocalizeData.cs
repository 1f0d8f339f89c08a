/*
 * Holds the game's UI text as static string tables, one array per phrase. Every array has six
 * entries in the column order named by the header comment, so one language index picks the same
 * language from every table. Some entries carry Unity rich-text color tags or embedded line
 * breaks, and several columns reuse the English text.
 */
using UnityEngine;

/// <summary>
/// There is no instance state: all members are public static arrays read through the type name, and
/// because arrays are mutable, changing an element changes it for every reader.
/// </summary>
public class  LocalizeData  {

    //  en   Korea   jp    de  t-cn    s-cn
    
    public static string[] StartLocal           = { "Start",                                "시작",                 "スタート",      "Start",         "開始",                      "开始"};
    /// <summary>
    /// Adding a language means adding an entry at the same position in every array here; a shorter
    /// array would throw on that index.
    /// </summary>
    public static string[] FeverLocal           = { "Fever",                          "피버",                 "フィーバー",   "Euphorie",        "暴擊",                      "暴击"};
    public static string[] BestScoreLocal       = { "BestScore",                            "최고점수",             "ベストスコア",   "Beststand",        "最高分",                      "最高分"};
    /// <summary>
    /// Both Chinese columns fall back to the English word here, as they also do in LevelLocal.
    /// </summary>
    public static string[] BestLocal            = { "Best",                                   "최고",                 "ベスト",         "Rekord",        "Best",                      "Best"};
    public static string[] ScoreLocal           = { "Score",                           "점수",                 "スコア",        "Score",         "比分",                      "比分"};
    public static string[] LevelLocal           = { "Level",                           "레벨",                 "レベル" ,      "Stufe",          "Level",                     "Level"};
    /// <summary>
    /// The trailing space in the English and Chinese entries is part of the string, so text
    /// appended after it stays separated; the Korean, Japanese and German entries have none.
    /// CompleteLocal and BonusLocal follow the same pattern.
    /// </summary>
    public static string[] ClearLocal           = { "Clear ",                            "클리어",               "クリア",        "Abschluss",          "升級至 ",                     "升級至 "};
    public static string[] CompleteLocal        = { "Complete ",                     "완료",                 "コンプリート",   "Komplett",       "完成 ",                      "完成 "};
    public static string[] BonusLocal           = { "Bonus ",                         "보너스",               "ボーナス",       "Bonus",       "獎金 ",                      "奖励 "};
    /// <summary>
    /// StartLocal and GoLocal share the same Japanese word, so the two cannot be told apart by
    /// their text in that column.
    /// </summary>
    public static string[] GoLocal              = { "GO",                             "출발",                 "スタート",      "Los",       "出發",                      "出发"};
    public static string[] ReadyLocal           = { "Ready",                              "준비",                 "レディ",      "Vorbereitung",         "準備",                      "準備"};
    public static string[] OrLocal              = { "Or",                                "또는",                 "又は",      "oder",         "或",                      "或"};
    public static string[] ContinueQLocal       = { "Continue?",                       "이어하시겠습니까?",    "続けよう?",      "Fortfahren?",         "是否繼續？",                      "是否繼續？"};
    public static string[] ContinueLocal        = { "Continue",                       "이어하기",             "続けよう",      "Fortfahren",         "繼續",                      "继续"};
    public static string[] NothanksLocal        = { "No thanks",                       "괜찮습니다.",          "辞めよう",      "Aufhören",         "不，謝謝",                      "不，謝謝"};
    /// <summary>
    /// The German entry is the same phrase as TapStartLocal's German column, and the Chinese
    /// columns keep the English word.
    /// </summary>
    public static string[] TapLocal             = { "Tap",                                "탭",                    "タップ",          "Zum Spielen antippen",      "Tap",      "Tap"};
    /// <summary>
    /// English text is reused in most columns.
    /// </summary>
    public static string[] TapPressLocal        = { "Tap to dash, hold to keep going",      "탭 혹은 누르기",        "Tap to dash, hold to keep going",      "Tap to dash, hold to keep going",      "Tap to dash, hold to keep going",      "Tap to dash, hold to keep going"};
    public static string[] TapStartLocal        = { "Tap to start",                   "탭하여 시작",             "タップしてプレイ",      "Zum Spielen antippen",           "點擊開始遊戲",              "点击开始游戏"};
    public static string[] RetryLocal           = { "Retry",                          "재도전",                    "リトライ",      "Wiederholen",           "重試",              "重试"};
    /// <summary>
    /// Six rating words run from CoolLocal to MarvelousLocal; the Chinese columns keep English for
    /// all six.
    /// </summary>
    public static string[] CoolLocal            = { "Cool",                           "좋아" ,                    "上等",          "Sauber",      "Cool",              "Cool"};
    public static string[] GreatLocal           = { "Great",                           "굉장해",                    "うまい",          "Toll",      "Great",              "Great"};
    public static string[] AwesomeLocal         = { "Awesome",                           "대단해",                    "すごい",          "Hammer",      "Awesome",              "Awesome"};
    public static string[] AmazingLocal         = { "Amazing",                           "놀라워",                    "すばらしい",          "Allerliebst",      "Amazing",              "Amazing"};
    public static string[] FantasticLocal       = { "Fantastic",                           "대박",                    "完璧",          "Fantastisch",      "Fantastic",              "Fantastic"};
    public static string[] MarvelousLocal       = { "Marvelous",                           "환상적이야",                    "現実離れ",          "Potzdonner",      "Marvelous",              "Marvelous"};
    public static string[] ConnectLocal         = { "Connect",                              "연결하기",                 "接続する",        "Verbinden", "連接", "连接"};
    public static string[] ConnectedLocal       = { "Connected",                            "연결됨",                    "接続済み",       "Verbunden", "已連接", "已连接"};
    public static string[] LogInLocal           = { "Sign-In",                              "로그인",                    "ログイン",      "Anmelden", "登入", "登录"};
    /// <summary>
    /// In these short exclamations, only the Korean entries include an exclamation mark.
    /// </summary>
    public static string[] OopsLocal            = { "Oops",                              "어이쿠!",                    "おっと",        "Ups", "哎喲", "哎哟"};
    public static string[] SplashLocal          = { "Splash",                            "풍덩!",                 "どぶん",          "Platsch", "撲通" , "扑通"};
    public static string[] ThumpLocal           = { "Thump",                            "쿵!",                    "ドン",          "Bums" , "咚" , "咚"};
    public static string[] NewRecordLocal           = { "New Record",                            "기록 갱신",                    "記録更新",          "Neuer Rekord" , "刷新記錄" , "刷新记录"};
    /// <summary>
    /// The German entry is written in upper case, unlike the other columns.
    /// </summary>
    public static string[] NoADSLocal           = { "No Ads",                            "광고 제거",                    "広告なし",          "WERBEFREI" , "取消廣告" , "取消广告"};  

    /// <summary>
    /// Each entry is wrapped whole in a Unity rich-text color tag, so it renders colored only in a
    /// text component with rich text enabled; elsewhere the tag shows as literal text.
    /// </summary>
    public static string[] PurchaseSucess       = { "<color=#ffa500ff>Purchase Successful</color>",                        "<color=#ffa500ff>구매 성공</color>",      "<color=#ffa500ff>購入完了</color>",      "<color=#ffa500ff>Kauf erfolgreich</color>",            "<color=#ffa500ff>購買成功</color>", "<color=#ffa500ff>购买成功</color>"};
    public static string[] PurchaseFail         = { "<color=#ffa500ff>Purchase Failed</color>",                            "<color=#ffa500ff>구매 실패</color>",      "<color=#ffa500ff>購入エラー</color>" ,          "<color=#ffa500ff>Kauf unterbrochen</color>"  , "<color=#ffa500ff>購買失敗</color>" , "<color=#ffa500ff>购买失败</color>"};
    /// <summary>
    /// The English, Korean, Japanese and German entries put a blank line before the colored second
    /// sentence. The two Chinese entries are built by concatenation with a single line break.
    /// </summary>
    public static string[] RewardFail           = { "No available ads to show at the moment.\n\n<color=#ffa500ff>Please try again later.</color>",            "현재 표시 가능한 광고가 없습니다.\n\n<color=#ffa500ff>다음에 다시 시도해주세요.</color>", "現在は表示できる広告がありません。\n\n<color=#ffa500ff>後でもう一度試してください。</color>", "Derzeit keine Werbeclips verfügbar.\n\n<color=#ffa500ff>Bitte versuch es ein wenig später wieder.</color>" , "現在沒有可以顯示的廣告，\n" + "<color=#ffa500ff>請下次再嘗試。</color>" , "现在没有可以显示的广告，\n" + "<color=#ffa500ff>请下次再尝试。</color>"};

    /// <summary>
    /// Every entry lists banner and interstitial ads as removed and rewarded videos as kept. This
    /// matches ADXCtrl, where GlobalData.IsNoADS hides the banner and blocks PlayInterstitial but
    /// PlayRewardedVideo never checks it. Sections are separated by a blank line.
    /// </summary>
    public static string[] NoADSPopUpNotice     = { 
        "<color=#ffa500ff>NO ADS</color>" + "\n" + "<Ad types to be removed>" + "\n" + "Banner" + "\n" + "Fullscreen Interstitial" + "\n\n" + "<Ad types to be unaffected>" + "\n" + "Rewarded Videos" + "\n\n" + "<color=#ffa500ff>Purchase?</color>", 
        "<color=#ffa500ff>광고 제거</color>" + "\n" + "<제거되는 광고>" + "\n" + "띠배너광고" + "\n" + "전면광고" + "\n\n" + "<유지되는 광고>" + "\n" + "보상형 동영상 광고" + "\n\n" + "<color=#ffa500ff>구매하시겠습니까?</color>", 
        "<color=#ffa500ff>「広告なし」を購入すると</color>" + "\n" + "<非表示になる広告>" + "\n" + "バナー" + "\n" + "全画面広告" + "\n\n" + "<まだ表示される広告>" + "\n" + "報酬ゲット広告" + "\n\n" + "<color=#ffa500ff>購入しますか？</color>", 
        "<color=#ffa500ff>WERBEFREI</color>" + "\n" + "<Entfernt werden>" + "\n" + "Bannerwerbung" + "\n" + "Vollbildwerbung" + "\n\n" + "<Weiter nutzbar>" + "\n" + "Freiw. Clips mit Belohnung" + "\n\n" + "<color=#ffa500ff>Jetzt kaufen?</color>", 
        "<color=#ffa500ff>取消廣告</color>" + "\n" + "<會消除的廣告>" + "\n" + "橫幅廣告" + "\n" + "插頁式廣告" + "\n\n" + "<會保留的廣告>" + "\n" + "激勵視頻廣告" + "\n\n" + "<color=#ffa500ff>是否要購買？</color>", 
        "<color=#ffa500ff>取消广告</color>" + "\n" + "<会消除的广告>" + "\n" + "横幅广告" + "\n" + "插页式广告" + "\n\n" + "<会保留的广告>" + "\n" + "激励视频广告" + "\n\n" + "<color=#ffa500ff>是否要购买？</color>" };


}
