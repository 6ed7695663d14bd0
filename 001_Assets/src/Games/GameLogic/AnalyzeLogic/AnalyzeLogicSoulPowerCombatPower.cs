/*
 * Reports the combat power gained from soul power units as progress toward a goal's GoalNum.
 * GetCombatValue walks a copy of the player's unit list. For each unit it adds ratio times value
 * for every attribute of the unit's level-up config and of its step config, skipping any config or
 * attribute row that is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class AnalyzeLogicSoulPowerCombatPower : AnalyzeLogic
{
    public AnalyzeLogicSoulPowerCombatPower()
    {
        InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_SoulPowerCombatPower);
    }

    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();

        string sDesctipt = string.Empty;
        CurStrengthenBaseData = vTargetBase;
        int nRate = GetCombatValue();
        return SetCurRate(nRate, CurStrengthenBaseData.GoalNum.ToString());
    }

    /// <summary>
    /// Power accumulates as a float so fractional ratios add up before the final cast truncates
    /// toward zero; for example, 1234.9 becomes 1234.
    /// </summary>
    private int GetCombatValue()
    {
      
        float nPower = 0;
        List<SoulPowerDataUnit> vDataList = new List<SoulPowerDataUnit>();
        vDataList.AddRange(GameManager.gameManager.PlayerDataPool.SoulPowerData.m_SMDSoulPowerData.PowerDataUnit);
        for (int i = 0; i < vDataList.Count; i++)
        {
            FB_SoulPowerLevelUp vDataLevel = GameManager.gameManager.PlayerDataPool.SoulPowerData.GetSoulPowerLevelUpConfig(vDataList[i].Id, vDataList[i].Level);    //炼神属性战力
            if (vDataLevel != null)
            {
                for (int j = 0; j < vDataLevel.AttrIdListLength; ++j)
                {
                    FB_AttrPowerBase vAttrPowerProvider = FB_AttrPowerBaseProvider.Instance.GetDataById(vDataLevel.GetAttrIdList(j));
                    if (vAttrPowerProvider != null)
                    {
                        //计算战力
                        int AttrValue = GameManager.gameManager.PlayerDataPool.SoulPowerData.GetSoulPowerLevelUpAttrValue(vDataLevel, vDataList[i].Level, j);

                        nPower += vAttrPowerProvider.Ratio * AttrValue;
                    }
                }
            }
            // Step configs are keyed by unit id times 1000 plus step, so id 5 at step 3 reads row
            // 5003.
            FB_SoulPowerJieUp vDataJie = FB_SoulPowerJieUpProvider.Instance.GetDataById(vDataList[i].Id * 1000 + vDataList[i].Step);
            if (vDataJie != null)
            {
                for (int j = 0; j < vDataJie.AttrIdListLength; j++)
                {
                    FB_AttrPowerBase vAttrPowerProvider = FB_AttrPowerBaseProvider.Instance.GetDataById(vDataJie.GetAttrIdList(j));
                    if (vAttrPowerProvider != null)
                    {
                        nPower += vAttrPowerProvider.Ratio * vDataJie.GetAttrValueList(j);
                    }
                }
            }
        }
        return (int)nPower;
    }
}
