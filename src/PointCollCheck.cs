/*
 * Controls how one collectible or obstacle reacts to hits; inspector flags give it the point,
 * fever, monster, wall or ground role. Each frame it measures how far ahead of the character it
 * lies along the move axis. At WallSetDist or more it re-arms itself through ResetColl, and a wall
 * plays its "Set" trigger once the character comes within that distance. A hit from an object
 * tagged "Player", "Explosion" or "FeverColl" is scored at most once per arming. The 3D distance
 * at hit time is bucketed into a step 1..6 and passed to PointGetGo, which hides the mesh, shows
 * the pickup effect and reports to ScoreCtrlAddCtrl or FeverCtrl, depending on the role and
 * whether fever is on.
 */
using UnityEngine;

public class PointCollCheck : MonoBehaviour
{
    [Header("Fever/Point/mon 선택")]
    public bool IsFever;
    public bool IsPoint;
    public bool IsMon;
    public bool IsWall;
    public bool IsGround;
    public bool IsChild;

    Animator _Animator;
    string CollName;

    public Transform CharPos;
    public GameObject _Mesh;
    public GameObject _FXGet;

    //튜토리얼 효과 보여주기관련
    public GameObject[] TutorialObje;
    /// <summary>
    /// Tutorial objects are shown only while the saved StageLv is below this value; a missing key
    /// reads as 0.
    /// </summary>
    public int TutorialSet_StageLv;

    /// <summary>
    /// Set after the first scoring hit, which blocks any further scoring until ResetColl clears it.
    /// </summary>
    public bool CollCheck;
    /// <summary>
    /// Makes the distance-based ResetColl run once; within this class, only the wall branch in
    /// Update sets it false again.
    /// </summary>
    public bool IsResetColl;
    public bool IsSetStart;

    float Dist;
    float CollDist;

    /// <summary>
    /// The thresholds must increase from PointLv6 to PointLv2 for the buckets not to overlap. With
    /// the defaults, a distance up to 2 gives step 6, 5 gives step 4, and above 10 gives step 1.
    /// </summary>
    public float PointLv6 = 2f;
    public float PointLv5 = 4f;
    public float PointLv4 = 6f;
    public float PointLv3 = 8f;
    public float PointLv2 = 10f;

    bool IsUseFxget;

    private void Awake()
    {
        if(CharPos == null)
        {
            // Looked up by the object name "Character". CollDist and Dist are both measured from
            // this transform.
            CharPos = GameObject.Find("Character").GetComponent<Transform>();
        }
          if (_Mesh == null)
        {
            _Mesh = transform.GetChild(0).gameObject;
        }
        if (IsUseFxget)
        {
            if (_FXGet == null)
            {
                _FXGet = transform.GetChild(1).gameObject;
            }
        }
    }
    void Start()
    {
        IsResetColl = false;
        IsSetStart = false;

        if (TutorialObje.Length > 0)
        {
            int StageLv = PlayerPrefs.GetInt("StageLv");

            if(StageLv >= TutorialSet_StageLv)
            {
                for(int i = 0; i < TutorialObje.Length; i++)
                {
                    TutorialObje[i].SetActive(false);
                }
                
            }
            if (StageLv < TutorialSet_StageLv)
            {
                for (int i = 0; i < TutorialObje.Length; i++)
                {
                    TutorialObje[i].SetActive(true);
                }

            }

        }
    }



    void Update()
    {
        if (GlobalData.IsHMove)
        {
              // Positive while the object is ahead of the character and negative once it has been
              // passed. If both axis flags are set, z wins.
              CollDist = transform.position.x - CharPos.position.x;
        }
        if (GlobalData.IsVMove)
        {
            CollDist = transform.position.z - CharPos.position.z;
        }

        // With WallSetDist 20, an object 25 units ahead is re-armed once here rather than every
        // frame.
        if(!IsResetColl && CollDist >= GlobalData.WallSetDist)
        {
            ResetColl();
            IsResetColl = true;
        }

        // A wall within WallSetDist plays Set once. Clearing IsResetColl lets it re-arm when it is
        // next found far enough ahead.
        if (GlobalData.PlayGameBool && IsWall && !IsSetStart && CollDist < GlobalData.WallSetDist)
        {
            _Animator = GetComponent<Animator>();
            _Animator.SetTrigger("Set");
            IsSetStart = true;
            IsResetColl = false;
        }

    }


    /// <summary>
    /// Undoes a previous pickup: shows the mesh, hides the effect and re-enables the collider that
    /// a monster hit disables. Walls also get their Start trigger.
    /// </summary>
    public void ResetColl()
    {
        CollCheck = false;
        IsSetStart = false;
        _Mesh.SetActive(true);
        _FXGet.SetActive(false);
        Collider _Collider = GetComponent<Collider>();
        _Collider.enabled = true;
        
        if (IsWall)
        {
            _Animator = GetComponent<Animator>();
            _Animator.SetTrigger("Start");
        }
    }

    /// <summary>
    /// Trigger and solid contacts both go through the same check, keyed on the other object's tag.
    /// </summary>
    private void OnTriggerEnter(Collider coll)
    {
        CollName = coll.gameObject.tag;
        CollisionCheck(CollName);

    }

    private void OnCollisionEnter(Collision collision)
    {
        CollName = collision.gameObject.tag;
        CollisionCheck(CollName);
    }

    private void CollisionCheck(string _CollName)
    {
        if (GlobalData.PlayGameBool)
        {
            // Ground and walls bounce on every player contact, whatever CollCheck says. Ground
            // objects never reach scoring.
            if (IsGround || IsWall)
            {
                if (_CollName == "Player")
                {
                    _Animator = GetComponent<Animator>();
                    _Animator.SetTrigger("Bouncing");
                }
            }

            if (!IsGround)
            {
                if (_CollName == "Player" || _CollName == "Explosion" || _CollName== "FeverColl")
                {
                    if(!CollCheck)
                    {
                        // Dist is the full 3D distance to the character, unlike the single-axis
                        // CollDist.
                        Dist = Vector3.Distance(CharPos.position, gameObject.transform.position);

                        if (Dist <= PointLv6)
                        {
                            PointGetGo(6, _CollName);
                        }
                        if (PointLv6 < Dist && Dist <= PointLv5)
                        {
                            PointGetGo(5, _CollName);
                        }
                        if (PointLv5 < Dist && Dist <= PointLv4)
                        {
                            PointGetGo(4, _CollName);
                        }
                        if (PointLv4 < Dist && Dist <= PointLv3)
                        {
                            PointGetGo(3, _CollName);
                        }
                        if (PointLv3 < Dist && Dist <= PointLv2)
                        {
                            PointGetGo(2, _CollName);
                        }
                        if (PointLv2 < Dist)
                        {
                            PointGetGo(1, _CollName);
                        }

                        // Set even when the role makes PointGetGo give nothing, such as a player
                        // touching a monster outside fever, so that contact uses up this arming.
                        CollCheck = true;
                    }
                }
            }
        }
    }

    void PointGetGo(int _DistStep, string _CollName)
    {
        if (GlobalData.PlayGameBool)
        {
            if (IsPoint)
            {
                _Mesh.SetActive(false);
                _FXGet.SetActive(true);

                // During fever, point pickups only play a sound, and explosions play none. Outside
                // fever they feed the combo and score.
                if (GlobalData.isFeverOn)
                {
                    if (_CollName != "Explosion")
                    {
                        SoundMgr.Instance.PlaySoundSFX("PointGet", 0.8f, 1.4f);
                    }
                }
                if (!GlobalData.isFeverOn)
                {
                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "Point",transform.position);
                }
            }
            if (IsFever)
            {
                _Mesh.SetActive(false);
                _FXGet.SetActive(true);

                if (!GlobalData.isFeverOn)
                {
                    // With IsUseMaxFeverItem, a fever pickup passes a flat 10000 to FeverCheck
                    // instead of a step-based amount.
                    if (GlobalData.IsUseMaxFeverItem)
                    {
                        FeverCtrl.Instance.FeverCheck(10000);
                    }
                    if (!GlobalData.IsUseMaxFeverItem)
                    {
                        ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "Fever", transform.position);
                    }
                }

                if(GlobalData.isFeverOn)
                {
                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "FeverEx", transform.position);
                }
            }

            if (IsMon)
            {
                // An explosion always removes a monster, but points come only during fever.
                // Outside fever, a player contact leaves the monster in place.
                if (_CollName == "Explosion")
                {
                    _Mesh.SetActive(false);
                    _FXGet.SetActive(true);
                    Collider _Collider = GetComponent<Collider>();
                    _Collider.enabled = false;
                }

                if (!GlobalData.isFeverOn)
                {
                    return;
                }

                if (GlobalData.isFeverOn)
                {
                    if (CollName == "Player")
                    {
                        SoundMgr.Instance.PlaySound("Destroy");
                    }

                    _Mesh.SetActive(false);
                    _FXGet.SetActive(true);
                    Collider _Collider = GetComponent<Collider>();
                    _Collider.enabled = false;

                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "IsMon", transform.position);
                }
            }
        }

        // Sits outside the PlayGameBool check. Walls bounce on player contact outside fever;
        // during fever a player hit, and any explosion, destroys them and scores them as IsWallEx.
        if (IsWall)
        {
            
            if (_CollName == "Player")
            {
               

                if (!GlobalData.isFeverOn)
                {
                    _Animator.SetTrigger("Bouncing");
                }
                if (GlobalData.isFeverOn)
                {
                    SoundMgr.Instance.PlaySound("Destroy");

                    _Animator.SetTrigger("Destroy");
                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "IsWallEx", transform.position);
                }
            }

            if (_CollName == "Explosion")
            {
                _Animator.SetTrigger("Destroy");
                ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "IsWallEx", transform.position);
            }
        }

    }
}
