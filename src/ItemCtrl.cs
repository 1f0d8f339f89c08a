/*
 * Sets up one item slot each time ItemSetting is called: it hides the point, fever and monster
 * children, then picks what to show from the isPoint and isfever flags or, with neither set, from
 * the stage level and a random roll. Shared GlobalData state links the slots: placing a fever item
 * sets IsFeverItemSet, and later ItemSetting calls count up MoveWithFever until MoveWithFeverMax
 * clears it. While it is set, fever attempts fall back to point rings. Each child that gets shown
 * has its Animator started at a random point and its PointCollCheck re-armed through ResetColl.
 */
using UnityEngine;

public class ItemCtrl : MonoBehaviour {

    public bool isPoint;
    public bool isfever;

    public GameObject _Point;
    public GameObject _Fever;

    public GameObject _Mon;
    
    private Animator _Animator;
    private PointCollCheck _PointCollCheck;

    private int MonPer;
    private int RanRingMax;

    public Vector3 _ItemPos;

    private void Awake()
    {
        // The fallbacks rely on child order: index 0 point, 1 fever, 2 monster. Reordering the
        // prefab's children would toggle the wrong objects.
        if (_Point == null)
        {
            _Point = transform.GetChild(0).gameObject;
        }
        if(_Fever == null)
        {
            _Fever = transform.GetChild(1).gameObject;
        }
        if (_Mon == null)
        {
            _Mon = transform.GetChild(2).gameObject;
        }
    }
    public void ItemSetting()
    {
        // Hiding all three first keeps a reused slot from showing its previous item. Clearing
        // _Animator makes PlayRandomNormalizedTimeAnimation do nothing unless a child is chosen
        // below.
        _Fever.SetActive(false);
        _Point.SetActive(false);
        _Mon.SetActive(false);
        _Animator = null;

        // Fever cooldown: with MoveWithFeverMax 5, the fifth ItemSetting call after a fever item
        // is placed resets the counter and allows fever items again.
        if (GlobalData.IsFeverItemSet)
        {
            GlobalData.MoveWithFever++;
            if (GlobalData.MoveWithFever >= GlobalData.MoveWithFeverMax)
            {
                GlobalData.MoveWithFever = 0;
                GlobalData.IsFeverItemSet = false;
            }
        }

        if (isPoint)
        {
            PontRingGo();
        }
        if (isfever)
        {
            FeverSetGo();
        }

        if (!isPoint && !isfever)
        {
            int StageLv = PlayerPrefs.GetInt("StageLv");

            int Per = 3;
            int MonPerMax = 12;

            // Integer division: StageLv 0..5 gives 1, 12 gives 3, and 24 or more is capped to 5
            // below.
            MonPer = 1 + StageLv / 6;
            if (MonPer >= 5)
            {
                MonPer = 5;
            }

            // Example with MonPer 3: PerCountMax is 18 and Range returns 0..17. Values 0..2 leave
            // the slot empty, 3..5 place a monster, and 6..17 try a fever item.
            int PerCountMax = Per + MonPer + MonPerMax;
            int PerCount = UnityEngine.Random.Range(0, PerCountMax);

            if (PerCount < Per)
            {
                return;
            }
            if (Per <= PerCount && PerCount < Per + MonPer)
            {
                MonGo();
            }
              if (PerCount >= Per + MonPer)
            {
                FeverSetGo();
            }
        }
    }
    private void FeverSetGo()
    {
        // While a fever item is still on cooldown, the slot becomes a point ring instead.
        if (GlobalData.IsFeverItemSet)
        {           
            PontRingGo();      
        }

        if (!GlobalData.IsFeverItemSet)
        {
            float MoveDist = 0;

            // The distance is measured along the axis of travel. If both flags are set, the z
            // check wins because it runs last; with neither set, MoveDist stays 0.
            if (GlobalData.IsHMove)
            {
                MoveDist = Mathf.Abs(transform.position.x - GlobalData.StartGroundPosX);
            }
            if (GlobalData.IsVMove)
            {
                MoveDist = Mathf.Abs(transform.position.z - GlobalData.StartGroundPosZ);
            }

            // With NoFeverDist 3 and MoveDist 10, slots within 30 units of the start get point
            // rings instead of fever items.
            if (MoveDist < GlobalData.NoFeverDist * GlobalData.MoveDist)
            {
                PontRingGo();
            }
            if (MoveDist >= GlobalData.NoFeverDist * GlobalData.MoveDist)
            {
                FeverSetGoB();
            }
        }

    }

    private void PontRingGo()
    {
        // With point items turned off, the slot stays empty.
        if(!GlobalData.IsUsePointItem)
        {
            return;
        }

        if (GlobalData.IsUsePointItem)
        {
            _Point.SetActive(true);
            _Animator = _Point.GetComponent<Animator>();
            PlayRandomNormalizedTimeAnimation();
            _PointCollCheck = _Point.GetComponent<PointCollCheck>();
            _PointCollCheck.ResetColl();
        }

    }
    private void FeverSetGoB()
    {
        if (!GlobalData.IsUseFeverItem)
        {
            return;
        }
        if (GlobalData.IsUseFeverItem)
        {
            _Fever.SetActive(true);

            // Only the fever child is moved to _ItemPos; the point and monster children keep their
            // prefab placement.
            _Fever.transform.position = _ItemPos;

            _Animator = _Fever.GetComponent<Animator>();

            PlayRandomNormalizedTimeAnimation();

            _PointCollCheck = _Fever.GetComponent<PointCollCheck>();
            _PointCollCheck.ResetColl();

            // This is the only place that starts the fever cooldown and counts a fever item on the
            // ground.
            GlobalData.IsFeverItemSet = true;
            GlobalData.FeverOnTheGroundCount++;
        }
    }

    private void MonGo()
    {
        // Monsters are placed without checking any IsUse flag.
        _Mon.SetActive(true);

        _Animator = _Mon.GetComponent<Animator>();

        PlayRandomNormalizedTimeAnimation();
        _PointCollCheck = _Mon.GetComponent<PointCollCheck>();
        _PointCollCheck.ResetColl();

    }


    public void PlayRandomNormalizedTimeAnimation()
    {
        if (_Animator == null)
        {
            return;
        }

        if(_Animator != null)
        {
            _Animator.Play(0, -1, Random.Range(0f, 1f));
            _Animator.Play(0, -1, Random.Range(0f, 1f));
        }

    }
}
