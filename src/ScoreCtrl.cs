using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds up the run's score and keeps the best and total scores that unlock characters.
/// </summary>
public class ScoreCtrl : Singleton<ScoreCtrl>
{
    public Text Text_Score;
    int Score;

    public void ScoreCheck(int _Point, Vector3 _ScorePos, bool _IsFx)
    {
        Score += _Point;
        Text_Score.text = Score.ToString();

        if (_IsFx)
        {
            ScoreFxCtrl.Instance.FxStepPoint(_Point, _ScorePos);
        }

        if (Score > PlayerPrefs.GetInt("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", Score);
        }
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + _Point);
        PlayerPrefs.Save();
    }
}
