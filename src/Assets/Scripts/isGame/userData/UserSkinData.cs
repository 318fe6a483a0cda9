/*
 * Loads the equipped skin list and a per-skin ad count table from PlayerPrefEx, seeding defaults
 * when either is empty. It also keeps a bought flag for each skin index under its own key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;


[System.Serializable]
public class UserSkinData
{
    public static List<int> _eqDataList = new List<int>();
    public static Dictionary<int, int> _adsCntDic = new Dictionary<int, int>();

    public static void Init()
    {
        _eqDataList = PlayerPrefEx.getList<int>("SKIN_EQ_DATA");
        // With an empty list, five default entries from 1000 to 5000 are equipped and saved at
        // once.
        if(_eqDataList.Count == 0)
        {
            _eqDataList.Add(1000);
            _eqDataList.Add(2000);
            _eqDataList.Add(3000);
            _eqDataList.Add(4000);
            _eqDataList.Add(5000);

            SaveEqData();
        }

        _adsCntDic = PlayerPrefEx.getDic<int, int>("SKIN_ADSCNT_DATA");

        if(_adsCntDic.Count == 0)
        {
            for (int i = 0; i <  DBLoader.skinShopDts.Count; i++)
            {
                // Maps each shop row's Index to its AdsCnt; a repeated Index in the table would
                // make Add throw.
                _adsCntDic.Add(DBLoader.skinShopDts[i].Index, DBLoader.skinShopDts[i].AdsCnt);
            }

            SaveAdsCntData();
        }
    }

    public static void SaveEqData()
    {
        PlayerPrefEx.setList<int>("SKIN_EQ_DATA", _eqDataList);
    }

    public static void SaveAdsCntData()
    {
        PlayerPrefEx.setDic<int, int>("SKIN_ADSCNT_DATA", _adsCntDic);
    }

    static public int GetUpgradeCnt(int index)
    {
        return PlayerPrefEx.getInt(string.Format("SKIN_BUY_{0}", index));
    }

    static public void SetUpgradeCnt(int index)
    {
        // Only ever stores 1, so GetUpgradeCnt reads 1 once a skin is marked.
        PlayerPrefEx.setInt(string.Format("SKIN_BUY_{0}", index), 1);
    }
}
