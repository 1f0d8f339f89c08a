/// <summary>
/// Game-wide settings and the state shared between scenes and scripts.
/// </summary>
public static class GlobalData
{
    // 광고
    public static bool IsNoADS = false;
    public static int dieCount = 0;
    // Every PlayInterstitial_Count-th death shows an interstitial; must not be 0.
    public static int PlayInterstitial_Count = 3;
    public static bool IsContinueAdsView = false;

    // 사운드
    public static bool IsUseBGMSet = true;

    // 게임 진행
    public static bool PlayGameBool = false;
    public static bool IsLobby = false;
    public static bool IsSetComplete = false;
    public static bool IsCharWinPopUpOpen = false;
    public static bool IsStopWatchGo = false;
    public static bool isJump = false;

    // 트랙: a horizontal run, sets MoveDist apart
    public static int GimmickCount = 0;
    public static bool IsHMove = true;
    public static bool IsVMove = false;
    public static float MoveDist = 10f;
    public static float StartGroundPosX = 0f;
    public static float StartGroundPosZ = 0f;
    public static float WallSetDist = 20f;

    // 아이템
    public static bool IsUsePointItem = true;
    public static bool IsUseFeverItem = true;
    public static bool IsUseMaxFeverItem = false;
    public static bool IsFeverItemSet = false;
    public static int MoveWithFever = 0;
    public static int MoveWithFeverMax = 6;
    // No fever item within NoFeverDist x MoveDist of the start.
    public static int NoFeverDist = 3;
    public static int FeverOnTheGroundCount = 0;

    // 점수 및 피버
    public static bool isFeverOn = false;
    public static bool IsUseFeverGage = true;
    public static bool IsUseStraightPlay = false;
    public static bool IsUseMinnaNoStress = false;
    public static bool IsFxStepPoint = true;
    public static bool IsGetTimeFX = true;
    public static bool IsGetDistFX = false;
    public static bool IsGetTimeScore = false;
    public static bool IsGetDistScore = true;
    public static bool IsGetTimeFever = false;
    public static bool IsGetDistFever = true;
    public static float PointGetDouble = 10f;
    public static float FeverGetDouble = 2f;
    public static float ExplosionPoint_Fever = 5f;
    public static float ExplosionPoint_Mon = 10f;
    public static float ExplosionPoint_Wall = 20f;

    // 캐릭터 획득 조건: one goal per character (0 is free); WatchAds > 0 also unlocks by ads.
    public static int[] BestScore   = { 0, 300, 0, 0,    0, 1000 };
    public static int[] StageLv     = { 0, 0,   5, 0,    0, 0 };
    public static int[] TotalScore  = { 0, 0,   0, 3000, 0, 0 };
    public static int[] PlayDayTime = { 0, 0,   0, 0,    3, 0 };
    public static int[] WatchAds    = { 0, 0,   0, 0,    0, 3 };
}
