/*
 * Fills one world-boss tab from config tables. The boss row leads through its Param to a role-base
 * row for the level, and from there to a character model for the head icon. Mission state then
 * decides the killed marker and the red point. Init calls InitAttribute first, so the two setters
 * have widgets to toggle once Init has run.
 */
using System;
using System.Linq;
using UnityEngine;
using Shark;

class BossFirstKillTab : ComponentBase
{
    GameObject m_redPoint;
    GameObject m_getKilled;
    GameObject m_selected;
    GrayUITexture m_BossTex;
    UILabel m_level;
    int m_RealIndex = -1;
    public int RealIndex
    {
        get { return m_RealIndex; }
        set { m_RealIndex = value; }
    }

    void InitAttribute()
    {
        AttributeList attrList = GetAttrList();

        m_redPoint = attrList.m_lstGameObj[0];
        m_BossTex = attrList.m_lstGameObj[1].GetComponent<GrayUITexture>();
        m_selected = attrList.m_lstGameObj[2];
        m_getKilled = attrList.m_lstGameObj[3];
        m_level = attrList.m_lstLabel[0];
    }
    public void Init(int worldBossId)
    {
        InitAttribute();
        var boss = FB_WorldBossProvider.Instance.GetDataById(worldBossId);
        // Returning here, or at the role-base check, leaves the level, icon, killed marker and red
        // point as they were in the prefab.
        if (boss == null) return;
        var roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(boss.Param);
        if (roleBase == null) return;
        m_level.text = roleBase.Level.ToString();

        var charModel = FB_CharModelProvider.Instance.GetDataById(roleBase.CharModelID);
        if (charModel != null)
        {
            // An empty picture name, or one containing "Nil", counts as unset. Otherwise the
            // texture is loaded through a queued load task rather than at once.
            if (!string.IsNullOrEmpty(charModel.HeadPic) && !charModel.HeadPic.Contains("Nil"))
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/BossIcon/" + charModel.HeadPic, m_BossTex, null));
            }
            else
            {
                LogModule.ErrorLog("表 FB_CharModel ID 為 "+roleBase.CharModelID+" 的數據沒有給BOSS配置頭像！請找相關策劃！");
            }
        }
        bool killed = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)boss.WorldBossKillMFid);
        m_getKilled.SetActive(killed);

        // The red point shows only for a killed boss whose reward counter is still zero or below.
        if (killed)
        {
            bool getReward = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)boss.GetRewardMdId) > 0;

            SetRedPoint(!getReward);
        }
        else
        {
            SetRedPoint(false);
        }
    }
    public void SetButtonSelect(bool isSelect)
    {
        if (m_selected != null)
        {
            m_selected.SetActive(isSelect);
        }
    }
    public void SetRedPoint(bool isShow)
    {
        if (m_redPoint != null)
        {
            m_redPoint.SetActive(isShow);
        }
    }
}
