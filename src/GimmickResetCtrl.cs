/*
 * Randomizes one gimmick block each time it is reset. Start calls ResetGimmick, which re-enables
 * the listed items, resets their PointCollCheck, and then runs GimmickSet. GimmickSet uses the
 * saved stage level to scale the Animator's speed and picks a random start point. It can also
 * shift the first child, or that child's two sub-children, and randomly shows the first or second
 * ChildObje entry, or both.
 */
using UnityEngine;

public class GimmickResetCtrl : MonoBehaviour
{
    [Header("Gimmick블럭의 위치 랜덤 조절")]
    public bool IsUseRanPos = false;
    public int MinRanPos;
    public int MaxRanPos;


    [Header("하위 블럭 랜덤 생성")]
    public GameObject[] ChildObje;

    [Header("하위 블럭 랜덤 POS 변화")]
    public bool IsUseChildRanPos = false;
    public int ChildRanPos_Stage = 0;
    public int MaxChildRanPos;

    [Header("스피드증가_스테이지단위")]
    public int IncreaseAnimStageStep = 0;
    public float MinAnimSpeed = 0.0f;
    public float MaxAnimSpeed = 0.0f;
    private float AnimSpeed = 0f;

    [Header("랜덤아이템세팅 및 리셋")]
    public GameObject[] ResetItem;
    private PointCollCheck _PointCollCheck;

    private Animator _Animator;
    private int StageLv;

    void Start()
    {
        ResetGimmick();
    }

    public void ResetGimmick()
    {
        if (ResetItem.Length > 0)
        {
            for (int i = 0; i < ResetItem.Length; i++)
            {
                ResetItem[i].SetActive(true);
                _PointCollCheck = ResetItem[i].GetComponent<PointCollCheck>();
                _PointCollCheck.ResetColl();
            }
        }
        GimmickSet();
    }

    void GimmickSet()
    {
        StageLv = PlayerPrefs.GetInt("StageLv");

        _Animator = GetComponent<Animator>();
        if (_Animator != null)
        {
            if (IncreaseAnimStageStep > 0)
            {
                // Integer division raises the speed in steps. With MinAnimSpeed 1, step 5 and
                // stage 12, 12/5 = 2 gives 1.2, capped at MaxAnimSpeed.
                AnimSpeed = MinAnimSpeed + (StageLv / IncreaseAnimStageStep) * 0.1f;
                if (AnimSpeed >= MaxAnimSpeed)
                {
                    AnimSpeed = MaxAnimSpeed;
                }
            }

            // A step of 0 means normal speed, while a negative step leaves AnimSpeed unchanged.
            if (IncreaseAnimStageStep == 0)
            {
                AnimSpeed = 1f;
            }



            PlayRandomNormalizedTimeAnimation();
        }

        if (IsUseRanPos)
        {
            // The int overload of Random.Range excludes its maximum, hence the +1 so that
            // MaxRanPos itself can be chosen.
            int ranCaseNum = UnityEngine.Random.Range(MinRanPos, MaxRanPos + 1);
            GameObject Child = transform.GetChild(0).gameObject;
            Child.transform.localPosition = new Vector3(0, ranCaseNum, 0);
        }

        if (IsUseChildRanPos)
        {
            int PosNum;
            // ChildRanPos_Stage must be non-zero here. At stage 7 with ChildRanPos_Stage 3, the
            // offset is 2, so the sub-children move to y -2 and +2.
            PosNum = StageLv / ChildRanPos_Stage;
            if (PosNum >= MaxChildRanPos)
            {
                PosNum = MaxChildRanPos;
            }

            GameObject ChildA = transform.GetChild(0).gameObject;
            GameObject ChildA_1 = ChildA.transform.GetChild(0).gameObject;
            GameObject ChildA_2 = ChildA.transform.GetChild(1).gameObject;

            ChildA_1.transform.localPosition = new Vector3(0, PosNum * -1, 0);
            ChildA_2.transform.localPosition = new Vector3(0, PosNum, 0);
        }


        if (ChildObje.Length > 0)
        {
            // Two entries give cases 0..2, and three give 0..3, where case 3 shows nothing. Any
            // other length leaves RandCaseMax at 0, so Range returns 0 and only the first entry
            // shows.
            int RandCaseMax = 0;
            if (ChildObje.Length == 2)
            {
                RandCaseMax = 3;
            }
            if (ChildObje.Length == 3)
            {
                RandCaseMax = 4;
            }
            int RandCase = UnityEngine.Random.Range(0, RandCaseMax);


            for (int i = 0; i < ChildObje.Length; i++)
            {
                ChildObje[i].SetActive(false);
            }

            if (RandCase == 0)
            {
                ChildObje[0].SetActive(true);
            }
            if (RandCase == 1)
            {
                ChildObje[1].SetActive(true);
            }
            if (RandCase == 2)
            {
                ChildObje[0].SetActive(true);
                ChildObje[1].SetActive(true);
            }
        }
    }

    public void PlayRandomNormalizedTimeAnimation()
    {
        if (_Animator == null)
        {
            return;
        }

        if (_Animator != null)
        {
            _Animator.speed = AnimSpeed;
            // Starting at a random normalized time between 0 and 1 keeps blocks that share an
            // animation out of step.
            _Animator.Play(0, -1, UnityEngine.Random.Range(0f, 1f));
        }
    }
}
