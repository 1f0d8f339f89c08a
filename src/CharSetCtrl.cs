/*
 * Shows only the character object at the saved "SelectCharacter" index, and forwards live or dead
 * state to it by message. A component with LiveGo and DeadGo methods, such as CharDeadCtrl,
 * receives these messages.
 */
using UnityEngine;

public class CharSetCtrl : Singleton<CharSetCtrl>
{
    public GameObject[] Item_Character;

    private int ItemNum;
    private int MaxItemNum;

    private void Start()
    {
        MaxItemNum = Item_Character.Length;
        Start_Setting();
    }

    public void Start_Setting()
    {
        // PlayerPrefs returns 0 when the key was never saved, so the first character is shown by
        // default. The saved value must stay below Item_Character.Length.
        ItemNum = PlayerPrefs.GetInt("SelectCharacter");
        Character_Setting(ItemNum);
    }

    void Character_Setting(int ItemNum)
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            Item_Character[i].SetActive(false);
        }

        Item_Character[ItemNum].SetActive(true);
    }

    public void CharDeadSet(bool DeadBool)
    {
        if (DeadBool == false)
        {
            // DontRequireReceiver lets the message pass silently if the active character has no
            // matching method.
            Item_Character[ItemNum].SendMessage("LiveGo", true, SendMessageOptions.DontRequireReceiver);
        }
        if (DeadBool)
        {
            Item_Character[ItemNum].SendMessage("DeadGo", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void CharTexSetGo(string _TexStatus)
    {
        
    }

}
