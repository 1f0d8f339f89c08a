/*
 * Keeps a combo timer that decays over time. Each pickup reported through StepTimeGet adds
 * StepSetTime to the timer. The combo count is the timer divided by StepSetTime, rounded and
 * capped at 6, and it sets the rates of three particle emitters and the optional combo effects.
 * The type string then decides whether score goes to ScoreCtrl and fever to FeverCtrl, scaled from
 * the combo count or from the caller's distance step by GlobalData multipliers. Update drains the
 * timer at StepReduceTime per second and clears the emitters when it reaches zero.
 */
using UnityEngine;

public class ScoreCtrlAddCtrl : Singleton<ScoreCtrlAddCtrl> {

    bool IsStep;
    /// <summary>
    /// Must be non-zero because StepTimeGet divides by it.
    /// </summary>
    public float StepSetTime;
    float StepTime;
    public float StepReduceTime;
    int StepCount;

    public ParticleSystem FXStepA;
    public ParticleSystem FXStepB;
    public ParticleSystem FXStepC;

    [Header("FeverAddMax 값")]
    public int FeverAddMax;

    // Use this for initialization
    void Start () {
        StepTimeReset();
        FXStepReset();
	}

    public void StepTimeReset()
    {
        StepTime = 0;
    }

    public void FXStepReset()
    {
        FXStepA.Clear();
        FXStepB.Clear();
        FXStepC.Clear();

        var _EmissionA = FXStepA.emission;
        _EmissionA.rateOverTime = 0;
        var _EmissionB = FXStepB.emission;
        _EmissionB.rateOverTime = 0;
        var _EmissionC = FXStepC.emission;
        _EmissionC.rateOverTime = 0;
    }

    void Update () {
        // With StepSetTime 1 and StepReduceTime 1, a timer of 3 after three quick pickups drains
        // to zero in 3 seconds.
        StepTime -= Time.deltaTime * StepReduceTime;
        // Once the timer is idle at zero, the emitters are cleared again on every frame.
        if (StepTime <= 0)
        {
            StepTime = 0;
            FXStepReset();
            StepTimeReset();
        }
    }

    public void StepTimeGet(int _DistStepCount, string _Type, Vector3 _GetPos)
    {
        StepTime += StepSetTime;
        // With StepSetTime 1, a leftover 0.4 plus 1 gives 1.4 and a count of 1, while 2.6 gives 3.
        // Mathf.Round sends .5 to the even number.
        StepCount = (int)Mathf.Round(StepTime / StepSetTime);
        if(StepCount >= 6)
        {
            StepCount = 6;
        }

        FXStepA.Play();
        FXStepB.Play();
        FXStepC.Play();

        var _EmissionA = FXStepA.emission;
        // At the cap of 6, the rates are 24, 12 and 6 particles per second.
        _EmissionA.rateOverTime = StepCount * 4;
        var _EmissionB = FXStepB.emission;
        _EmissionB.rateOverTime = StepCount * 2;
        var _EmissionC = FXStepC.emission;
        _EmissionC.rateOverTime = StepCount;


        // If both flags are set, two combo effects are spawned, one for the combo count and one
        // for the distance step.
        if (GlobalData.IsUseStraightPlay == false)
        {
            if(GlobalData.IsGetTimeFX)
            {
                ScoreFxCtrl.Instance.FxComboSet(StepCount, _GetPos);
            }
            if (GlobalData.IsGetDistFX)
            {
                ScoreFxCtrl.Instance.FxComboSet(_DistStepCount, _GetPos);
            }
        }

        if (_Type == "Point")
        {
            int PointGet = 0;
            int FeverGet = 0;

            // If both flags are set, the distance-based values win because they are assigned last.
            // With neither set, 0 points are still sent to ScoreCheck.
            if (GlobalData.IsGetTimeScore)
            {
                PointGet = (int)Mathf.Round(StepCount * GlobalData.PointGetDouble);
                FeverGet = (int)Mathf.Round(StepCount * GlobalData.FeverGetDouble);
            }
            if (GlobalData.IsGetDistScore)
            {
                FeverGet = (int)Mathf.Round(_DistStepCount * GlobalData.FeverGetDouble);
                PointGet = (int)Mathf.Round(_DistStepCount * GlobalData.PointGetDouble);
            }

            ScoreCtrl.Instance.ScoreCheck(PointGet, _GetPos, true);

            // On point pickups, FeverAddMax caps the fever amount only when the fever gauge is in
            // use.
            if(GlobalData.IsUseFeverGage)
            {
                if (FeverGet >= FeverAddMax)
                {
                    FeverGet = FeverAddMax;
                }
                FeverCtrl.Instance.FeverCheck(FeverGet);
            }

        }

        // Ignored during fever; PointCollCheck reports fever pickups as FeverEx then.
        if (_Type == "Fever" && !GlobalData.isFeverOn)
        {
            int FeverGet = 0;
            if (GlobalData.IsGetTimeFever)
            {
                FeverGet = (int)Mathf.Round(StepCount * GlobalData.FeverGetDouble);
            }
            if (GlobalData.IsGetDistFever)
            {
                FeverGet = (int)Mathf.Round(_DistStepCount * GlobalData.FeverGetDouble);
            }
            if (FeverGet >= FeverAddMax)
            {
                FeverGet = FeverAddMax;
            }
            FeverCtrl.Instance.FeverCheck(FeverGet);
        }
        if (_Type == "FeverEx" && GlobalData.isFeverOn)
        {

            int PointGet = 0;
            // FeverEx points depend on the fever flags, not the score flags.
            if (GlobalData.IsGetTimeFever)
            {
                PointGet = (int)Mathf.Round(StepCount * GlobalData.ExplosionPoint_Fever);
            }
            if (GlobalData.IsGetDistFever)
            {
                PointGet = (int)Mathf.Round(_DistStepCount * GlobalData.ExplosionPoint_Fever);
            }

            ScoreCtrl.Instance.ScoreCheck(PointGet, _GetPos, true);
            
        }

        if (_Type == "IsMon")
        { //몬스터
            int PointGet = 0;
            if (GlobalData.IsGetTimeScore)
            {
                PointGet = (int)Mathf.Round(StepCount * GlobalData.ExplosionPoint_Mon);
            }
            if (GlobalData.IsGetDistScore)
            {
                PointGet = (int)Mathf.Round(_DistStepCount * GlobalData.ExplosionPoint_Mon);
            }

            ScoreCtrl.Instance.ScoreCheck(PointGet, _GetPos, true);
         }
		 
		// Outside fever, with IsUseMinnaNoStress set, this always uses the combo count, capped at
		// FeverAddMax.
		if (_Type == "IsWall" && !GlobalData.isFeverOn)
		{
			if (GlobalData.IsUseMinnaNoStress)
			{
				int FeverGet = 0;

				FeverGet = (int)Mathf.Round(StepCount * GlobalData.FeverGetDouble);

				if (FeverGet >= FeverAddMax)
				{
					FeverGet = FeverAddMax;
				}
				FeverCtrl.Instance.FeverCheck(FeverGet);
			}
		}

        if (_Type == "IsWallEx")
        { //몬스터벽
            int PointGet = 0;
            if (GlobalData.IsGetTimeScore)
            {
                PointGet = (int)Mathf.Round(StepCount * GlobalData.ExplosionPoint_Wall);
            }
            if (GlobalData.IsGetDistScore)
            {
                PointGet= (int)Mathf.Round(_DistStepCount * GlobalData.ExplosionPoint_Wall);
            }

            ScoreCtrl.Instance.ScoreCheck(PointGet, _GetPos, true);
        }

        if (_Type == "IsProgress")
        {
            // Not capped by FeverAddMax: a combo of 4 gives 4 fever and 12 points.
            int FeverGet = StepCount;
            int PointGet = StepCount * 3;

            FeverCtrl.Instance.FeverCheck(FeverGet);

            ScoreCtrl.Instance.ScoreCheck(PointGet, _GetPos, true);
        }

    }
}
