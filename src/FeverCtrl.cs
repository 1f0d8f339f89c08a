using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the fever gauge; at full, fever runs for FeverTime seconds while the gauge drains.
/// </summary>
public class FeverCtrl : Singleton<FeverCtrl>
{
    public Slider FeverGage;
    public int FeverMax = 100;
    public float FeverTime = 5f;
    public float BGMVolume = 1f;

    int FeverValue;
    float FeverStartTime;

    public void FeverCheck(int _FeverGet)
    {
        // Gains made during fever are not kept.
        if (GlobalData.isFeverOn)
        {
            return;
        }

        FeverValue += _FeverGet;
        if (FeverValue >= FeverMax)
        {
            FeverValue = FeverMax;
            GlobalData.isFeverOn = true;
            FeverStartTime = Time.time;
            BGMCtrl.Instance.BGMSet("Fever", BGMVolume);
        }
        FeverGage.value = (float)FeverValue / FeverMax;
    }

    void Update()
    {
        if (GlobalData.isFeverOn)
        {
            FeverGage.value = 1f - (Time.time - FeverStartTime) / FeverTime;
            if (FeverGage.value <= 0)
            {
                FeverGage.value = 0;
                FeverValue = 0;
                GlobalData.isFeverOn = false;
                BGMCtrl.Instance.BGMSet("Stage", BGMVolume);
            }
        }
    }
}
