/*
 * Runs a minutes, seconds and hundredths clock while a global flag is set and shows it on two text
 * fields. It saves the time as the best whenever its whole-second score passes the stored best,
 * and EndTime adds the run's length to a stored total. Start clears the flag, so another script
 * must set it before counting begins.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopWatch : Singleton<StopWatch>
{
    public Text CurTimeScoreText;
    public Text ResultCurTimeScoreText;
    public Text ResultBestTimeScoreText;
    public Text BestTimeScoreText;
    /// <summary>
    /// Whole seconds elapsed plus one; only this value decides the best score, so 0.4 seconds
    /// already scores 1.
    /// </summary>
    int CurTimeScore;
    int BestTimeScore;
    string BestTimeScoreStr;
    float CurScoreF;
    float MillisecValue;
    int SecValue;
    int MinValue;
    int _TotalPlayTime;
    void Start()
    {
        GlobalData.IsStopWatchGo = false;

        BestTimeScoreStr = PlayerPrefs.GetString("BestTimeScoreStr");
        BestTimeScore = PlayerPrefs.GetInt("BestTimeScore");
        CurTimeScoreText.text = "00 :00 :00";
        ResultCurTimeScoreText.text = "00 :00 :00";
        BestTimeScoreText.text = BestTimeScoreStr;
        ResultBestTimeScoreText.text = BestTimeScoreStr;
    }
    // Update is called once per frame
    void Update()
    {
        if (GlobalData.IsStopWatchGo)
        {
            CurScoreF = CurScoreF + Time.deltaTime;
            CurTimeScore = (int)CurScoreF;
            CurTimeScore = CurTimeScore + 1;

            // Hundredths of a second: they carry into a second at 100, and seconds into a minute
            // at 60.
            MillisecValue = MillisecValue + Time.deltaTime * 100;

            if (MillisecValue >= 100)
            {
                SecValue = SecValue + 1;
                // At most one carry happens per frame: 98.5 plus a 0.02-second frame gives 100.5,
                // which becomes one more second and 0.5.
                MillisecValue = MillisecValue - 100;
            }
            if (SecValue >= 60)
            {
                MinValue = MinValue + 1;
                SecValue = 0;
            }
        }
        else {
            // Drops the fraction once stopped, so counting resumes from a whole hundredth.
            MillisecValue = (int)MillisecValue;
        }

        string _CurTimeScoreStr = string.Format("{0:00} : {1:00} : {2:00}", MinValue, SecValue, (int)MillisecValue);
        CurTimeScoreText.text = _CurTimeScoreStr;
        ResultCurTimeScoreText.text = _CurTimeScoreStr;

        // Runs every frame even while stopped; a higher score saves both the int and the formatted
        // text.
        if (BestTimeScore < CurTimeScore)
        {
            BestTimeScore = CurTimeScore;
            BestTimeScoreStr = _CurTimeScoreStr;
            BestTimeScoreText.text = _CurTimeScoreStr;
            ResultBestTimeScoreText.text = _CurTimeScoreStr;
            PlayerPrefs.SetInt("BestTimeScore", BestTimeScore);
            PlayerPrefs.SetString("BestTimeScoreStr", BestTimeScoreStr);
            PlayerPrefs.Save();
        }
    }

    public void EndTime() {
        GlobalData.IsStopWatchGo = false;

        _TotalPlayTime = PlayerPrefs.GetInt("TotalPlayTime");
        // Adds the whole minutes and seconds the counters show.
        int _PlayTime = MinValue * 60 + SecValue;
        int _TotalTimeAdd = _TotalPlayTime + _PlayTime;
        PlayerPrefs.SetInt("TotalPlayTime", _TotalTimeAdd);
        PlayerPrefs.Save();
    }
}
