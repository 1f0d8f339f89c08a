/*
 * Switches background music by activating one track object and fading its volume in from zero.
 * BGMSet turns every track off, turns the requested one on, keeps its AudioSource and starts the
 * fade. Update then raises the volume each frame until it reaches the requested level.
 */
using UnityEngine;

public class BGMCtrl : Singleton<BGMCtrl>
{
    public GameObject BGM_Menu; //용감한 음악
    public GameObject BGM_Fever;    //신나는 곡
    public GameObject[] BGMNum;
    AudioSource AmbientSound;
    bool IsChangeVolume;
    float VolumeF;
    float CompleteTime;
    public float ChangeSpeed;
    float StartTime;
    public int StageLvPer;
    public void BGMSet(string _Type, float _Volume)
    {
        if (GlobalData.IsUseBGMSet)
        {
            BGM_Menu.SetActive(false);
            BGM_Fever.SetActive(false);
            for (int i = 0; i < BGMNum.Length; i++)
                BGMNum[i].SetActive(false);
            if (_Type == "Menu")
            {
                BGM_Menu.SetActive(true);
                AmbientSound = BGM_Menu.GetComponent<AudioSource>();
            }
            if (_Type == "Fever")
            {
                BGM_Fever.SetActive(true);
                AmbientSound = BGM_Fever.GetComponent<AudioSource>();
            }
            if (_Type == "Clear")
            {
            }
            if (_Type == "Stage")
            {
                int Lv = PlayerPrefs.GetInt("StageLv");
                // Each block of StageLvPer levels moves to the next track, wrapping around; with
                // StageLvPer 5, level 12 and three tracks, 12/5 = 2 and 2 % 3 = 2 picks the third.
                int Num = (Lv / StageLvPer) % BGMNum.Length;
                BGMNum[Num].SetActive(true);
                AmbientSound = BGMNum[Num].GetComponent<AudioSource>();
            }
            VolumeF = _Volume;
            IsChangeVolume = true;
            StartTime = Time.time;
        }
    }
    void Update()
    {
        if (IsChangeVolume)
        {
            // Fade progress from 0 to 1; a ChangeSpeed of 0.5 reaches full volume after two
            // seconds.
            CompleteTime = (Time.time - StartTime) * ChangeSpeed;

            // Clamping makes the last step land exactly on the target volume and ends the fade.
            if (CompleteTime >= 1.0f)
            {
                CompleteTime = 1.0f;
                IsChangeVolume = false;
            }
            AmbientSound.volume = Mathf.Lerp(0.0f, VolumeF, CompleteTime);
        }
    }
}
