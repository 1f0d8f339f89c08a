using UnityEngine;

public class VersionChecker : MonoBehaviour
{
    void Awake() // 앱 로딩 할 때 최우선으로 실행.
    {
        int _VersionNum = PlayerPrefs.GetInt("VersionNum");

        // Any stored number other than 2, including a missing key read as 0, wipes all saved data
        // once.
        if (_VersionNum != 2)
        { // playerprefs의 게임버전넘버가 새로운 버전넘버와 일치하지 않다면
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("VersionNum", 2); //deleteall을 한후 새버전의 버전숫자로 변경
            PlayerPrefs.Save();
        }
    }

}
