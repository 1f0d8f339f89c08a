/*
 * Sets the frame-rate cap and optional time scale at startup. When display is on, it also draws a
 * red on-screen label with the smoothed frame time, the frame rate and the lowest rate seen in the
 * last second. Update keeps a running average of the frame time, OnGUI turns it into text, and a
 * coroutine clears the lowest rate each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FrameRateCtrl : MonoBehaviour
{
    float deltaTime = 0f;
    GUIStyle style; // 텍스트의 각종 정보를 지니는 스타일    
    Rect rect; // 텍스트의 좌표와 크기 정보를 지니는 구조체

    public bool IstimeScaleSet;
    public bool IsDisplay;
    public int TargetFrameRate;
    /// <summary>
    /// Starts at 100, the same cap that OnGUI applies to fps, so any frame below the cap lowers it.
    /// </summary>
    float worstFps = 100f;
    float msec;
    float fps;
    string text;
    public float _TimeScale;

    void Awake()
    {
        Application.targetFrameRate = TargetFrameRate;

        if (IstimeScaleSet)
        {
            Time.timeScale = _TimeScale;
        }
        if (IsDisplay)
        {
            int w = Screen.width, h = Screen.height;

            // On a 1080-pixel-high screen the label is 43 pixels tall and the font size set below
            // is 21, about half that height.
            rect = new Rect(20, 0, w, h * 4 / 100);

            style = new GUIStyle();

            style.alignment = TextAnchor.UpperLeft;
            style.fontSize = h * 4 / 200;
            style.normal.textColor = Color.red;
            StartCoroutine("worstReset");
        }
    }
    IEnumerator worstReset()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            worstFps = 100f;
        }
    }

    void Update()
    {
        // Moves the average a tenth of the way toward the latest frame time, so an average of 0.02
        // and a 0.03 frame give 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        if (GlobalData.PlayGameBool && IsDisplay)
        {

            msec = deltaTime * 1000.0f; // Time.deltaTime에 1000.0f을 곱해 msec 단위로 변환       
            fps = 1.0f / deltaTime; // fps값 계산
            if (fps >= 100f)
            {
                fps = 100f;
            }

            if (fps < worstFps)
            {
                worstFps = fps;
            }

            // 텍스트에 표시할 문자열 생성
            text = msec.ToString("F1") + "ms (" + fps.ToString("F1") + ") " + "//worst : " + worstFps.ToString("F1");

            GUI.Label(rect, text, style); // 라벨 생성
        }
    }
}
