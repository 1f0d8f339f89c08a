using UnityEngine;

/// <summary>
/// One gimmick set of the track: prepares its blocks and item slots, and once the character has
/// passed it, moves it GimmickCount x MoveDist ahead so the sets leapfrog.
/// </summary>
public class GimmickMoveCtrl : MonoBehaviour
{
    int MoveCount;

    void Update()
    {
        if (GlobalData.PlayGameBool)
        {
            GimmickMoveCount_Check();
        }
    }

    public void GimmickBoxSet()
    {
        GimmickResetCtrl[] _Blocks = GetComponentsInChildren<GimmickResetCtrl>(true);
        for (int i = 0; i < _Blocks.Length; i++)
        {
            _Blocks[i].ResetGimmick();
        }

        ItemCtrl[] _Items = GetComponentsInChildren<ItemCtrl>(true);
        for (int i = 0; i < _Items.Length; i++)
        {
            _Items[i]._ItemPos = _Items[i].transform.position;
            _Items[i].ItemSetting();
        }
    }

    public void GimmickMoveCount_Check()
    {
        Transform _CharPos = GimmickCtrl.Instance.CharPos;
        float _Passed = 0;
        if (GlobalData.IsHMove)
        {
            _Passed = _CharPos.position.x - transform.position.x;
        }
        if (GlobalData.IsVMove)
        {
            _Passed = _CharPos.position.z - transform.position.z;
        }

        // The set spans MoveDist, so the character has passed it once it is MoveDist beyond.
        if (_Passed >= GlobalData.MoveDist)
        {
            MoveSet(1);
            MoveCount++;
            GimmickBoxSet();
        }
    }

    public void StartGimmickSet()
    {
        MoveSet(-MoveCount);
        MoveCount = 0;
        GimmickBoxSet();
    }

    void MoveSet(int _Laps)
    {
        float _Dist = _Laps * GlobalData.GimmickCount * GlobalData.MoveDist;
        if (GlobalData.IsHMove)
        {
            transform.position = transform.position + new Vector3(_Dist, 0, 0);
        }
        if (GlobalData.IsVMove)
        {
            transform.position = transform.position + new Vector3(0, 0, _Dist);
        }
    }

    public void PlayRandomNormalizedTimeAnimation()
    {
        GimmickResetCtrl[] _Blocks = GetComponentsInChildren<GimmickResetCtrl>(true);
        for (int i = 0; i < _Blocks.Length; i++)
        {
            _Blocks[i].PlayRandomNormalizedTimeAnimation();
        }
    }
}
