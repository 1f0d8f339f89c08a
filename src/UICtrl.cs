using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens and closes the main screen's windows and popups.
/// </summary>
public class UICtrl : Singleton<UICtrl>
{
    public GameObject SelectLanguageWin;
    public GameObject ContinuePopUp;

    public GameObject NoRewardAVPopUp;
    public Text Text_NoRewardAV;

    public GameObject NoADSPopUp;
    public Text Text_NoADS;

    public void SelectLanguageWinOpen(bool _Open)
    {
        SelectLanguageWin.SetActive(_Open);
    }

    public void NoRewardAVPopUpGo()
    {
        Text_NoRewardAV.text = LocalizeData.RewardFail[PlayerPrefs.GetInt("LanguageNum")];
        NoRewardAVPopUp.SetActive(true);
    }

    public void NoADSPurchase(bool _Success)
    {
        int _LanguageNum = PlayerPrefs.GetInt("LanguageNum");
        Text_NoADS.text = _Success ? LocalizeData.PurchaseSucess[_LanguageNum] : LocalizeData.PurchaseFail[_LanguageNum];
        NoADSPopUp.SetActive(true);
    }

    /// <summary>
    /// A reward earned closes the continue offer and resumes play with the character alive.
    /// </summary>
    public void OnFinishedRewardedVideoCheck(bool _Earned)
    {
        if (_Earned)
        {
            ContinuePopUp.SetActive(false);
            CharSetCtrl.Instance.CharDeadSet(false);
            GlobalData.PlayGameBool = true;
        }
        else
        {
            NoRewardAVPopUpGo();
        }
    }
}
