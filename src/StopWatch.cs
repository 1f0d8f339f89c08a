using UnityEngine;
using UnityEngine.UI;

public class StopWatch : Singleton<StopWatch>
{
    public Text CurTimeScoreText;
    public Text ResultCurTimeScoreText;
    public Text ResultBestTimeScoreText;
    public Text BestTimeScoreText;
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
            // Whole seconds rounded up; this value decides a new best, not the displayed text.
            CurTimeScore = (int)CurScoreF;
            CurTimeScore = CurTimeScore + 1;

            MillisecValue = MillisecValue + Time.deltaTime;
            // The fraction is dropped every frame, so this counts frames rather than real
            // milliseconds.
            MillisecValue = (int)MillisecValue;

            // The counter rolls over into a second only after passing 100, and the seconds into a
            // minute only after passing 60, so displayed units do not match real time.
            if (MillisecValue > 100)
            {
                SecValue = SecValue + 1;
                MillisecValue = 0;
            }
            else
            {
                MillisecValue = MillisecValue + 1;
            }
            if (SecValue > 60)
            {
                MinValue = MinValue + 1;
                SecValue = 0;
            }
        }
        else {
            MillisecValue = (int)MillisecValue;
        }

        string text2 = string.Format("{0:00} : {1:00} : {2:00}", MinValue, SecValue, MillisecValue);
        CurTimeScoreText.text = text2;
        ResultCurTimeScoreText.text = text2;

        // Runs every frame even while stopped; a higher score saves both the int and the formatted
        // text.
        if (BestTimeScore < CurTimeScore)
        {
            BestTimeScore = CurTimeScore;
            BestTimeScoreStr = text2;
            BestTimeScoreText.text = text2;
            ResultBestTimeScoreText.text = text2;
            PlayerPrefs.SetInt("BestTimeScore", BestTimeScore);
            PlayerPrefs.SetString("BestTimeScoreStr", BestTimeScoreStr);
            PlayerPrefs.Save();
        }
    }

    public void EndTime() {
        GlobalData.IsStopWatchGo = false;

        _TotalPlayTime = PlayerPrefs.GetInt("TotalPlayTime");
        // Adds minutes and seconds as the counters show them, not real elapsed time.
        int _PlayTime = (int)Mathf.Round(MinValue * 60 + SecValue);
        int _TotalTimeAdd = _TotalPlayTime + _PlayTime;
        PlayerPrefs.SetInt("TotalPlayTime", _TotalTimeAdd);
        PlayerPrefs.Save();
    }
}
