/*
 * Lays out the level's gimmick blocks and drives their GimmickMoveCtrl components. Awake finds the
 * character transform if none is assigned, then calls GroundSetting. GroundSetting stores the
 * block count in GlobalData, activates each block, places it along x or z at a multiple of
 * GlobalData.MoveDist, and prepares it through GetGimmickSet. Later calls start every block, or
 * replay the animations of the active ones.
 */
using UnityEngine;

public class GimmickCtrl : Singleton<GimmickCtrl>
{
    public GameObject[] GimmickSet;
    private GimmickMoveCtrl _GimmickMoveCtrl;

    public Transform CharPos;

    private void Awake()
    {
        if (CharPos == null)
        {
            CharPos = GameObject.Find("Character").GetComponent<Transform>();
        }
        
        GroundSetting();
    }

    public void GroundSetting()
    {
        GlobalData.GimmickCount = GimmickSet.Length;

        for (int i = 0; i < GlobalData.GimmickCount; i++)
        {
            GimmickSet[i].SetActive(true);

            if (GlobalData.IsHMove == true)
            {
                // Block i goes to i times MoveDist; with MoveDist 10, block 3 sits at x = 30.
                GimmickSet[i].transform.position = new Vector3(i * GlobalData.MoveDist, 0, 0);
            }
            if (GlobalData.IsVMove == true)
            {
                // If both flags are set, the z placement wins because it is assigned second. If
                // neither is set, the blocks keep their scene positions.
                GimmickSet[i].transform.position = new Vector3(0, 0, i * GlobalData.MoveDist);
            }
            GetGimmickSet(i);
        }
    }

    public void StartGimmickBoxSet()
    {
        for (int i = 0; i < GlobalData.GimmickCount; i++)
        {
            _GimmickMoveCtrl = GimmickSet[i].GetComponent<GimmickMoveCtrl>();
            _GimmickMoveCtrl.StartGimmickSet();
        }
    }

    public void GetGimmickSet(int _GimmickSetNum)
    {
        GimmickSet[_GimmickSetNum].SetActive(true);
        _GimmickMoveCtrl = GimmickSet[_GimmickSetNum].GetComponent<GimmickMoveCtrl>();
        _GimmickMoveCtrl.GimmickMoveCount_Check();
        _GimmickMoveCtrl.GimmickBoxSet();
    }

    public void PlayAllPropAnimation()
    {
        for (int i = 0; i < GlobalData.GimmickCount; i++)
        {
            if (GimmickSet[i].activeSelf)
            {
                GimmickMoveCtrl go = GimmickSet[i].GetComponent<GimmickMoveCtrl>();
                go.PlayRandomNormalizedTimeAnimation();
            }
        }
    }
}
