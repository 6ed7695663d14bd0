/*
 * Holds one analysis logic object per logic id. InitLogics fills the table with 25 instances, each
 * built once and kept in the table. TryGetLogic hands them out by id, so every caller asking for
 * an id gets the same instance and shares its state between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

/// <summary>
/// 解析管理
/// </summary>
public class AnalyzeManager
{
    /// <summary>
    /// Keyed by logic id; the table stays empty until InitLogics runs.
    /// </summary>
    Dictionary<Games.GlobeDefine.EAnalyzeLogiceId, AnalyzeLogic> m_dictAnalyzeLogic;

    public AnalyzeManager()
    {
        m_dictAnalyzeLogic = new Dictionary<Games.GlobeDefine.EAnalyzeLogiceId, AnalyzeLogic>();
    }

    //初始化分析类
    public void InitLogics()
    {
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_QiangHua, new AnalyzeLogicQiangHua());//增加强化解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_ChiBang, new AnalyzeLogicChiBang());//增加翅膀解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_SuiCong, new AnalyzeLogicSuiCong());//增加随从解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_ZuoJi, new AnalyzeLogicZuoJi());//增加座骑解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_GongJiShenBing, new AnalyzeLogicShenBing());//增加神兵解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_BaoSHi, new AnalyzeLogicBaoShi());//增加宝石解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_ShenWen, new AnalyzeLogicShenWen());//增加神纹解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_BaoJiShenBing, new AnalyzeLogicBaoJiSB());//增加暴击神兵解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_Skill, new AnalyzeLogicSkill());//增加天赋技能解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_CommonShenQi, new AnalyzeLogicCommonShenQi());//增加升神器解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_RoleLevel, new AnalyzeLogicRoleLevel());//增加等级解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_Combat, new AnalyzeLogicCombat());//增加战力解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_ChangeJob, new AnalyzeLogicChangeJob());//增加转职解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_Section, new AnalyzeLogicSection());//增加境界解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_BloodLevel, new AnalyzeLogicBloodLevel());//增加血脉等级解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_BloodMix, new AnalyzeLogicBloodMix());//增加血脉交融解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_EquipStar, new AnalyzeLogicEquipStar());//增加装备星级解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_EquipQualityStep, new AnalyzeLogicEquipQualityStep());//增加装备的品阶解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_ShenShou, new AnalyzeLogicShenShou());//增加神兽解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_LingGang, new AnalyzeLogicLingGang());
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_JieYuanCombatPower, new AnalyzeLogicJieYuanCombatPower());//增加结缘战力解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_WarPet, new AnalyzeLogicWarPet());		         //增加战宠
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_SoulPowerCombatPower, new AnalyzeLogicSoulPowerCombatPower());//增加灵力战力解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_LingBao, new AnalyzeLogicLingBao());//增加灵宝解析
        m_dictAnalyzeLogic.Add(Games.GlobeDefine.EAnalyzeLogiceId.ID_HuaShenLevel, new AnalyzeLogicHuaShenLevel());//增加化身解析
    }

    //通过ID获取一个解析类
    public AnalyzeLogic TryGetLogic(Games.GlobeDefine.EAnalyzeLogiceId eLogicId)
    {
        AnalyzeLogic tLogic = null;
        m_dictAnalyzeLogic.TryGetValue(eLogicId, out tLogic);

        return tLogic;
    }

}
