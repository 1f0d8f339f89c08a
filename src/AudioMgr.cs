/*
 * Restores the saved sound-effects setting at start and lets UI buttons toggle it: showing the
 * matching on or off button, muting or unmuting all audio through the global listener volume, and
 * saving the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioMgr : MonoBehaviour
{
    public AudioListener _AudioListener;

    public GameObject SFXOnBtn;
    public GameObject SFXOffBtn;
    int SFXValue = 0;

    // Start is called before the first frame update
    void Start()
    {
        // A stored 0 means sound on and 1 means off; GetInt returns 0 when the key is missing, so
        // sound starts on.
        SFXValue = PlayerPrefs.GetInt("SFX");
        _AudioListener.enabled = true;
        if (SFXValue == 0)
            SFXOn(true);
        if (SFXValue == 1)
            SFXOn(false);
    }

    public void SFXOn(bool _OnOff)
    {
        SoundMgr.Instance.PlaySound("BtnA");
        SFXOnBtn.SetActive(_OnOff);
        SFXOffBtn.SetActive(!_OnOff);
        if(_OnOff)
        {
            AudioListener.volume = 1;
            SFXValue = 0;
        }
        if(!_OnOff)
        {
            AudioListener.volume = 0;
            SFXValue = 1;
        }
        PlayerPrefs.SetInt("SFX", SFXValue);
        PlayerPrefs.Save();
    }
}
