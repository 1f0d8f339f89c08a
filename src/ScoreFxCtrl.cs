/*
 * Spawns the visual and audio feedback for a pickup: a combo effect picked by step, and a floating
 * score number, each placed at a world point plus an inspector offset. FxComboSet clamps the step
 * to an index from 0 to 5 and plays a pitched sound unless fever is on. It then either clones a
 * fixed prefab from FXCombo or clones the single FXStep prefab and fills in its text, colour and
 * font by step and language. FxStepPoint clones FXStepPoint and writes the point value into its
 * first child's TextMesh. The language index is read once in Start and indexes Fonts, FontMats and
 * the localized word arrays.
 */
using UnityEngine;

public class ScoreFxCtrl : Singleton<ScoreFxCtrl>
{
    /// <summary>
    /// Chooses between the two effect paths in FxComboSet; the two branches test opposite values,
    /// so exactly one of them runs per call.
    /// </summary>
    [Header ("폰트FX 사용")]
    public bool IsUseLocalCombo;
    /// <summary>
    /// When true, both the step text and the score text take the Fonts and FontMats entries at
    /// SelectedLanguageNum, so both arrays need an entry for every language index in use.
    /// </summary>
    [Header("폰트변환FX 사용")]
    public bool IsUseLocalFontCombo;

    [Header ("폰트고정 Fx")]
    public GameObject [] FXCombo;

    [Header ("폰트변환 Fx")]
    public GameObject FXStep;
    TextMesh FXStepTxt;

    [Header ("FxComboSet 생성위치보정")]
    public Vector3 FxComboSetPos;
    public Vector3 FxComboSetRot;

    [Header("FxStepPoint 생성위치보정")]
    public Vector3 FxStepPointPos;
    public Vector3 FxStepPointRot;

    [Header ("ScoreText Fx")]
    public GameObject FXStepPoint;
    TextMesh StepPointTxt;

    /// <summary>
    /// FXStepText and FXStepColor are indexed by the clamped step, so on the local combo path each
    /// needs six entries.
    /// </summary>
    public Color[] FXStepText;
    public Color[] FXStepColor;

    /// <summary>
    /// Set only in Start from PlayerPrefs, where a missing key reads as 0, so a later language
    /// change is not seen by this component.
    /// </summary>
    int SelectedLanguageNum;

    [Header("언어별 폰트 적용")]
    public Font[] Fonts;
    public Material[] FontMats;

    void Start()
    {
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");
    }

    public void FxComboSet(int _Step, Vector3 _ItemPos)
    {
        // Step 1 maps to index 0, and anything above step 6 is capped at 5; for example step 3
        // gives 2 and step 9 gives 5.
        int CurrItem = _Step - 1;
        if(CurrItem >= 5)
        {
            CurrItem = 5;
        }

        if (!GlobalData.isFeverOn)
        {
            // Pitch and volume rise with the step: index 2 gives pitch 0.5 and volume 0.8, and the
            // cap at 5 gives pitch 0.8 and volume 1.25.
            float _Pitch = 0.3f + (CurrItem * 0.1f);
            float _Volume = 0.5f + (CurrItem * 0.15f);
            Singleton<SoundMgr>.Instance.PlaySoundSFX("PointGet", _Pitch, _Volume);
        }

        if (IsUseLocalCombo == false)
        {
            if (!GlobalData.IsLobby)
            {
                // A second clamp for shorter prefab arrays; with four prefabs, index 5 becomes 3.
                if (CurrItem >= FXCombo.Length)
                {
                    CurrItem = (FXCombo.Length - 1);
                }
                // Cloned at this object's position, then moved and turned to the pickup point plus
                // the inspector offset.
                GameObject FXComboSet = Instantiate(FXCombo[CurrItem], transform.position, Quaternion.identity);
                FXComboSet.transform.position = (_ItemPos + FxComboSetPos);
                FXComboSet.transform.rotation = Quaternion.Euler(FxComboSetRot);
            }
        }
        if (IsUseLocalCombo == true)
        {
            if (!GlobalData.IsLobby)
            {
                /*Fx box 생성*/
                GameObject FXComboSet = Instantiate(FXStep, transform.position, Quaternion.identity);
                FXComboSet.transform.position = (_ItemPos + FxComboSetPos);
                FXComboSet.transform.rotation = Quaternion.Euler(FxComboSetRot);
                /*전경색 변경 FX*/
                GameObject FXStepColorImg = FXComboSet.transform.GetChild(1).gameObject;
                Renderer renderer = FXStepColorImg.GetComponent<Renderer>();
                // Reading renderer.material gives the clone its own material instance; this first
                // colour is replaced by the step colour a few lines below.
                renderer.material.color = FXStepColor[0];
                /*텍스트 변경 FX*/
                GameObject TextTxtObj = FXComboSet.transform.GetChild(0).gameObject;
                // The field keeps only the text of the most recently spawned effect.
                FXStepTxt = TextTxtObj.GetComponent<TextMesh>();

                if (IsUseLocalFontCombo == true)
                {
                    FXStepTxt.font = Fonts[SelectedLanguageNum];
                    FXStepTxt.GetComponent<MeshRenderer>().material = FontMats[SelectedLanguageNum];
                }

                FXStepTxt.color = FXStepText[CurrItem];
                renderer.material.color = FXStepColor[CurrItem];

                // Each clamped index from 0 to 5 maps to one localized word array, which is
                // indexed in turn by the language.
                if (CurrItem == 0)
                {
                    FXStepTxt.text = LocalizeData.CoolLocal[SelectedLanguageNum];
                }
                if (CurrItem == 1)
                {
                    FXStepTxt.text = LocalizeData.GreatLocal[SelectedLanguageNum];
                }
                if (CurrItem == 2)
                {
                    FXStepTxt.text = LocalizeData.AwesomeLocal[SelectedLanguageNum];
                }
                if (CurrItem == 3)
                {
                    FXStepTxt.text = LocalizeData.AmazingLocal[SelectedLanguageNum];
                }
                if (CurrItem == 4)
                {
                    FXStepTxt.text = LocalizeData.FantasticLocal[SelectedLanguageNum];
                }
                if (CurrItem == 5)
                {
                    FXStepTxt.text = LocalizeData.MarvelousLocal[SelectedLanguageNum];
                }
            }
        }
    }

    /// <summary>
    /// Nothing is spawned for zero or negative points, or while GlobalData.IsFxStepPoint is false.
    /// </summary>
    public void FxStepPoint(int _Point, Vector3 _ScorePos)
    {
        if (_Point > 0)
        {
            if (GlobalData.IsFxStepPoint)
            {
                GameObject FXStepPointSet = Instantiate(FXStepPoint, transform.position, Quaternion.identity);
                FXStepPointSet.transform.position = (_ScorePos + FxStepPointPos);
                FXStepPointSet.transform.rotation = Quaternion.Euler(FxStepPointRot);

                GameObject StepPointTxtObj = FXStepPointSet.transform.GetChild(0).gameObject;
                StepPointTxt = StepPointTxtObj.GetComponent<TextMesh>();

                if (IsUseLocalFontCombo == true)
                {
                    StepPointTxt.font = Fonts[SelectedLanguageNum];
                    StepPointTxt.GetComponent<MeshRenderer>().material = FontMats[SelectedLanguageNum];
                }

                // The value is shown as a plain integer with no separators.
                StepPointTxt.text = _Point.ToString();
            }
        }
    }
}
