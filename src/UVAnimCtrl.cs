/*
 * Scrolls the renderer's main texture sideways, either continuously with time or, when not
 * automatic, by a fixed distance each time the global jump flag is seen.
 */
using UnityEngine;

public class UVAnimCtrl : MonoBehaviour {
    public bool IsAutoOffSet;
    bool IsOffSetGo;
    Renderer ThisR;
    public float ScrollSpeed;
    public float OffSetDist;
    float OffSet;
    float OffSetCompleteTime;
    float OffSetGoTime;
    float OffSetStart;
    float OffSetEnd;

	// Use this for initialization
	void Start () {
        ThisR = GetComponent<Renderer>();
        OffSetStart = 0;
        IsOffSetGo = false;
    }
    void Update()
    {
        if (IsAutoOffSet)
        {
            OffSet = Time.time * ScrollSpeed;
            ThisR.material.SetTextureOffset("_MainTex", new Vector2(OffSet, 0));
        }
        
        if(IsAutoOffSet == false && GlobalData.isJump && IsOffSetGo == false)
        {
            OffSetGoTime = Time.time;
            OffSetEnd = OffSet + OffSetDist;
            IsOffSetGo = true;
        }

        if (IsOffSetGo)
        {
            // Each step takes one sixth of a second, and Lerp clamps its factor; with a distance
            // of 0.5, a step 0.1 seconds in sits at 0.3.
            OffSetCompleteTime = (Time.time - OffSetGoTime) * 6;
            OffSet = Mathf.Lerp(OffSetStart, OffSetEnd, OffSetCompleteTime);
            ThisR.material.SetTextureOffset("_MainTex", new Vector2(OffSet, 0));
            if(OffSetCompleteTime >= 1)
            {
                OffSetCompleteTime = 1;
                // The next step starts where this one ended, so offsets add up across jumps.
                OffSetStart = OffSetEnd;
                IsOffSetGo = false;
            }
        }
        
    }
}
