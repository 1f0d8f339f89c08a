using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints the themed images with the colour of the selected character.
/// </summary>
public class CharColorCtrl : Singleton<CharColorCtrl>
{
    public Color[] CharColor;
    public Image[] ColorImage;

    public void ColorSet()
    {
        int _CharNum = PlayerPrefs.GetInt("SelectCharacter");
        for (int i = 0; i < ColorImage.Length; i++)
        {
            ColorImage[i].color = CharColor[_CharNum];
        }
    }
}
