/*
 * Fills one row for an item unit with its quality-colored name, its strengthen level (or a
 * max-level text), its item control, a toggled background and a red point. InitData stores the
 * unit, looks up its item config and stops early for a missing config or a non-component item. A
 * level-up entry for the next step decides whether the row shows a number or the max-level string.
 * Callers can then flip the selection, set the red point, or push a new level through
 * RefreshLevelLabel.
 */
using System.Collections.Generic;
using NextGenWar.Module.Configs;
using Shark;
using UnityEngine;

public class GuShenLevelUpInfo : ComponentBase
{
    private UILabel m_NameLabel;
    private UILabel m_LevelLabel;
    private GuShenItemCtrl m_ItemCtrl;
    private GameObject m_UnActiveBg;
    private GameObject m_ActiveBg;
    private GameObject m_RedPointGo;

    private int m_CurGuShenId;
    private bool bSelectState;

    private int m_Param = 10000;

    private int m_ItemBaseId;

    private SMDOldGodItemUnit m_Unit;
    public SMDOldGodItemUnit CurUnit
    {
        get { return m_Unit; }
    }

    private GuShenData GuShenData
    {
        get { return GameManager.gameManager.PlayerDataPool.GuShenData; }
    }
    
    public override void Awake()
    { 
        InitInspector();
    }

    private void InitInspector()
    {
        AttributeList tAttrList = GetAttrList();
        List<GameObject> tObjList = tAttrList.m_lstGameObj;
        List<UILabel> tLabList = tAttrList.m_lstLabel;
        m_NameLabel = tLabList[0];
        m_LevelLabel = tLabList[1];
        m_ItemCtrl = CheckAndAddComp<GuShenItemCtrl>(tObjList[0]);

        m_UnActiveBg = tObjList[1];
        m_ActiveBg = tObjList[2];
        m_RedPointGo = tObjList[3];
    }
    public void InitData(SMDOldGodItemUnit vUnit)
    {
        if (vUnit == null)
        {
            return;
        }
        // The unit is stored before the config lookup, so CurUnit is set even when InitData
        // returns early.
        m_Unit = vUnit;
        m_ItemBaseId = vUnit.Id;
        
        var tConfigId = FB_OldGodItemBaseProvider.Instance.GetDataById(vUnit.Id);

        if (tConfigId == null)
        {
            return;
        }

        m_CurGuShenId = tConfigId.GodId;

        // Quality 0 names use a fixed NGUI color tag. Other qualities take their color from
        // ItemQualityColor, indexed by the quality value.
        if (tConfigId.Quality == 0)
        {
            m_NameLabel.text = "[949BA7]" + tConfigId.Name;
        }
        else
        {
            m_NameLabel.text = tConfigId.Name;
            UIManager.SetLabelColor(m_NameLabel, ColorManager.ItemQualityColor[tConfigId.Quality]);
        }

        int _component = tConfigId.Component;

        // Items that are not a component stop here and keep their earlier level text and item
        // control contents.
        if (!GuShenData.IsEGuShenComponent(_component))
        {
            return;
        }
        
        int tLevelUpId = GuShenData.GetLevelUpIdByBaseConfig(tConfigId);
        if (FB_OldGodItemLevelUpProvider.Instance.GetDataById(tLevelUpId) == null)
        {
            return;
        }

        // Max level is detected by looking up the next level-up entry. If the level-up ID is 120
        // and entry 121 exists, the current strengthen level is shown; if 121 is absent, the
        // max-level string is shown.
        if (FB_OldGodItemLevelUpProvider.Instance.GetDataById(tLevelUpId + 1) != null)
        {
            int level = GuShenData.GetStrengthenLevelByComponent(m_CurGuShenId, tConfigId.Component);
            m_LevelLabel.text = string.Format("[53C7FF]{0}[-]", level);
        }
        else
        {
            m_LevelLabel.text = StrDictionary.GetClientDictionaryString(1663028);
        }
        // The item control is refreshed only on paths that reach this point.
        m_ItemCtrl.ChangeItem(vUnit);
        m_ItemCtrl.SetNewTitle(false);
    }

    public void SetClickState()
    {
        // Flips the state on each call. It starts false, so the first call after creation shows
        // the active background, and a second call restores the inactive one.
        bSelectState = !bSelectState;

        m_ActiveBg.SetActive(bSelectState);

        m_UnActiveBg.SetActive(!bSelectState);
    }

    public void SetRedPoint(bool bShow)
    {
        m_RedPointGo.SetActive(bShow);
    }

    public void RefreshLevelLabel(int nLevel, bool bIsMax = false)
    {
        m_LevelLabel.text = string.Format("[53C7FF]{0}[-]", nLevel);
        // bIsMax replaces the number just written with the max-level string.
        if (bIsMax)
        {
            m_LevelLabel.text = StrDictionary.GetClientDictionaryString(1663028);
        }
    }
}
