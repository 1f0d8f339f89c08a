/*
 * Keeps the vibration setting in PlayerPrefs, where 0 means on and 1 means off, and shows
 * whichever of the two buttons matches it.
 */
using UnityEngine;


/*
 *  Vibrate Mgr
 */
public class VibeMgr : MonoBehaviour {
    public GameObject VibrateOnButton;
    public GameObject VibrateOffButton;

    int VibrateValue;
	// Use this for initialization
	void Start ()
    {
        VibrateValue = PlayerPrefs.GetInt("VIBRATE");
        if (VibrateValue == 0)
        {
            // A missing key reads as 0, so vibration defaults to on; this call also plays the
            // button sound.
            VibrateOn(true);
        }
        if (VibrateValue == 1)
        {
            VibrateOn(false);
        }
    }
	
    public void VibrateOn(bool _OnOff)
    {
        Singleton<SoundMgr>.Instance.PlaySound("BtnA");
        VibrateOnButton.SetActive(_OnOff);
        VibrateOffButton.SetActive(!_OnOff);

        if (_OnOff == true)
        {
            VibrateValue = 0;
        }

        if (_OnOff == false)
        {
            VibrateValue = 1;
        }

        PlayerPrefs.SetInt("VIBRATE", VibrateValue);
        PlayerPrefs.Save();
    }
}
