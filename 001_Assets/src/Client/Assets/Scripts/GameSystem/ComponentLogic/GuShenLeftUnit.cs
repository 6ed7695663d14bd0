/*
 * Drives one entry in a list of unit configs. It shows the entry's name and icon, a background for
 * the unit whose ID equals GuShenData.ZhuZhanGuShenId, a red point, and its selected, unselected
 * or locked background. Awake caches objects by their position in the attribute list, and
 * OnInitData binds a config and derives the unlock state from the shared GuShenData.
 * UpdateGuShenUnLockData lets a caller broadcast an unlocked ID, and only the matching entry
 * refreshes.
 */
using NextGenWar.Module.Configs;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class GuShenLeftUnit : ComponentBase
{
    private GameObject m_UnSelectBg;
    private GameObject m_SelectBg;
    private GameObject m_LockBg;
    private GameObject m_IsZhuZhanBg;
    private GameObject m_RedPoint;

    private UILabel m_NameLab;
    private GrayUISprite m_Icon;

    /// <summary>
    /// Reads the live GuShenData from PlayerDataPool on every access instead of caching it.
    /// </summary>
    public GuShenData GuShenData
    {
        get { return GameManager.gameManager.PlayerDataPool.GuShenData; }
    }

    private bool m_IsUnLock = false;

    FB_OldGodUnitBase m_BaseConfig;
    public override void Awake()
    {
        AttributeList tAttrList = GetAttrList();
        // With no attribute list, every reference stays unset.
        if (tAttrList == null)
        {
            return;
        }
        List<GameObject> objList = tAttrList.m_lstGameObj;
        m_UnSelectBg = objList[0];
        m_SelectBg = objList[1];
        m_LockBg = objList[2];
        m_IsZhuZhanBg = objList[3];
        m_RedPoint = objList[4];
        m_Icon = objList[5].GetComponent<GrayUISprite>();

        List<UILabel> lblList = tAttrList.m_lstLabel;
        m_NameLab = lblList[0];
    }
    public void OnInitData(FB_OldGodUnitBase _baseConfig)
    {
        if (_baseConfig == null)
        {
            return;
        }

        m_BaseConfig = _baseConfig;
        
        m_IsUnLock = GuShenData.IsUnLockGuShenById(m_BaseConfig.ID);

        UIManager.SetLabel(m_NameLab, m_BaseConfig.Name);

        UIManager.SetSprite(m_Icon, m_BaseConfig.UnitIcon);

        IsShowZhuZhanBg();

        IsShowRedPoint();

        IsShowSelectBg(false);

        UpdateIconState();
    }

    /// <summary>
    /// When selected, only the selected background shows. When not selected, unlock state picks the
    /// background: for example, a locked unit shows LockBg and hides UnSelectBg.
    /// </summary>
    public void IsShowSelectBg(bool isShow = false)
    {
        m_SelectBg.SetActive(isShow);

        m_UnSelectBg.SetActive(!isShow);

        m_LockBg.SetActive(!isShow);

        if (!isShow)
        {
            m_UnSelectBg.SetActive(m_IsUnLock);
            m_LockBg.SetActive(!m_IsUnLock);
        }
    }

    private void ChangeUnLockState()
    {
        m_IsUnLock = GuShenData.IsUnLockGuShenById(m_BaseConfig.ID);

        UpdateIconState();
    }

    private void UpdateIconState()
    {
        if (m_Icon == null)
        {
            return;
        }

        if (m_IsUnLock)
        {
            m_Icon.ClearGray();
        }
        else
        {
            m_Icon.SetGray();
        }
    }

    public void IsShowRedPoint()
    {
        // Reads m_BaseConfig.ID with no guard, so OnInitData must already have stored a config.
        bool isShow = GuShenData.CheckGuShenUnitRedPoint(m_BaseConfig.ID);
        m_RedPoint.SetActive(isShow);
    }

    public void IsShowZhuZhanBg()
    {
        if (m_BaseConfig == null)
        {
            return;
        }

        bool isShow = GuShenData.ZhuZhanGuShenId == m_BaseConfig.ID;
        m_IsZhuZhanBg.SetActive(isShow);
    }

    public void UpdateGuShenUnLockData(int nId)
    {
        // Other IDs are ignored. The matching entry recomputes its unlock flag and icon gray state
        // and is shown as selected, since the comparison passed to IsShowSelectBg is always true
        // here.
        if (m_BaseConfig.ID != nId) 
        {
            return;
        }

        ChangeUnLockState();

        IsShowSelectBg(m_BaseConfig.ID == nId);

        IsShowRedPoint();
    }
}
