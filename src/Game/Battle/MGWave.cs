using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

// Spawns the monsters of a wave from the auto-wave rows (DBLoader.autoWaveDts).
// A wave has groupMaxCount groups (more as the wave number grows), one every Environments._WAVE_DELAY_TIME seconds.
// Group g takes the rows whose GroupNum is g+1 (going round when the wave has more groups than the rows name);
// each such row sends StartNum monsters of Kind when the group starts, then StreamNum more, one every Term seconds.
public class MGWave
{
    public int monMaxNumInWave;
    public float remainWaveTime;
    public float remainWaveMaxTime = 1f;

    List<GDEAutoWaveData> _streamDtList = new List<GDEAutoWaveData>();
    List<float> _streamStartList = new List<float>();
    List<int> _streamSpawnedList = new List<int>();
    float _waveTime;

    public void SetNextWaveGroupNum()
    {
        GDEExtraValueData extraDt = DBLoader.extraValDts[0];
        WaveData waveDt = UserData._myWaveData;

        waveDt.groupAccumNum = extraDt.MonGroupStart + (waveDt.idx - 1) * extraDt.MonGroupBasic;
        waveDt.groupMaxCount = Mathf.Clamp((int)waveDt.groupAccumNum, 1, Mathf.Max(extraDt.MonGroupMax, 1));
        waveDt.monLevel = Mathf.Max(1, GameSceneClass._gMGGame._gStageManager._monAverageLevel);
    }

    public void InitAutoWaveData()
    {
        _streamDtList.Clear();
        _streamStartList.Clear();
        _streamSpawnedList.Clear();
        _waveTime = 0f;
        monMaxNumInWave = 0;
        remainWaveMaxTime = 1f;

        WaveData waveDt = UserData._myWaveData;
        List<GDEAutoWaveData> rows = DBLoader.autoWaveDts;
        int groupKinds = 0;
        for (int i = 0; i < rows.Count; i++)
        {
            groupKinds = Mathf.Max(groupKinds, rows[i].GroupNum);
        }

        for (int g = 0; g < waveDt.groupMaxCount && groupKinds > 0; g++)
        {
            float groupStart = g * Environments._WAVE_DELAY_TIME;
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].GroupNum != g % groupKinds + 1)
                {
                    continue;
                }
                _streamDtList.Add(rows[i]);
                _streamStartList.Add(groupStart);
                _streamSpawnedList.Add(0);
                monMaxNumInWave += rows[i].StartNum + rows[i].StreamNum;
                remainWaveMaxTime = Mathf.Max(remainWaveMaxTime, groupStart + rows[i].StreamNum * rows[i].Term);
            }
        }
        remainWaveTime = remainWaveMaxTime;
    }

    public void Update()
    {
        if (!Global._bDuringStage || Global._bDuringChampMode)
        {
            return;
        }

        _waveTime += Time.deltaTime;
        remainWaveTime = Mathf.Max(0f, remainWaveMaxTime - _waveTime);

        for (int i = 0; i < _streamDtList.Count; i++)
        {
            GDEAutoWaveData row = _streamDtList[i];
            while (_streamSpawnedList[i] < row.StartNum + row.StreamNum
                && _waveTime >= _streamStartList[i] + Mathf.Max(0, _streamSpawnedList[i] - row.StartNum + 1) * row.Term)
            {
                spawnMonster(row.Kind);
                _streamSpawnedList[i]++;
            }
        }
    }

    void spawnMonster(string inKind)
    {
        ePrefabs kind = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), inKind);
        CONCharacter mon = (CONCharacter)GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(kind, eTeam.Team2);
        mon.initChar(UserData._myWaveData.monLevel);
        mon.initMonTypeDt(DBLoader.GetCharacterBasicData(inKind).Type == "Boss" ? eMonType.Boss : eMonType.Normal);
    }
}
