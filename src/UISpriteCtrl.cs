/*
 * Gives each listed image the sprite at the same index in the Android array, then picks the title
 * logo sprite by the stored language number.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpriteCtrl : MonoBehaviour {
    public GameObject TitleLogoImgObje;
    public Sprite[] TitleLogoImg;

    public GameObject[] ImageObje;
    public Sprite[] IosImg;
    public Sprite[] AndroidImg;

    // Use this for initialization
    void Awake () {
        for(int i = 0; i < ImageObje.Length; i++)
        {
            ImageObje[i].GetComponent<Image>().sprite = AndroidImg[i];
        }
    }
    void Start()
    {
        // An unset key reads as 0, which selects the first logo.
        int _LanguagenNum = PlayerPrefs.GetInt("LanguageNum");
        TitleLogoImgObje.GetComponent<Image>().sprite = TitleLogoImg[_LanguagenNum];
    }

}
