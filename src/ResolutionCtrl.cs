/*
 * Divides the screen size by the given factors once per run, so 1920 divided by 2 gives 960; the
 * global flag stops later Awake calls from shrinking it again.
 */
using UnityEngine;

public class ResolutionCtrl : MonoBehaviour {
    public bool UseSetResolution;
    //Set Screen Resolution
    public int WidthPer;
    public int HeightPer;

    void Awake()
    {
        if(UseSetResolution && GlobalData.IsSetComplete == false)
        {
            Screen.SetResolution(Screen.width / WidthPer, Screen.height / HeightPer, true);
            GlobalData.IsSetComplete = true;
        }
    }
}
