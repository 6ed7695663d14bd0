/*
 * Drives one cell in the GuShen list. It holds a config record and shows that entry's name and
 * icon, whether it is unlocked, whether it is selected and whether it is the current assist
 * (ZhuZhan) entry. Awake binds the child objects, and OnInitData must run afterwards to fill them.
 * The show methods read live state from GuShenData, so the owner calls them again when that state
 * changes.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class GuShenZhuZhanInfo : ComponentBase
{
    private FB_OldGodUnitBase m_BaseConfig;

    private GameObject m_SelectIcon;
    private UILabel m_GuShenName;
    private GameObject m_LockLabel;
    private GameObject m_UnLockLabel;
    private GameObject m_ZhuZhanBg;
    private GrayUISprite m_Icon;

    public FB_OldGodUnitBase AvatarData
    {
        get { return m_BaseConfig; }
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
        // Fixed slots: 0 is the selection mark, 1 the name label, 2 the locked label, 3 the assist
        // background, 4 the unlocked label and 5 the icon sprite.
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        m_SelectIcon = lstGameObj[0];
        m_GuShenName = lstGameObj[1].GetComponent<UILabel>();
        m_LockLabel = lstGameObj[2];
        m_ZhuZhanBg = lstGameObj[3];
        m_UnLockLabel = lstGameObj[4];
        m_Icon = lstGameObj[5].GetComponent<GrayUISprite>();
    }

    public void OnInitData(FB_OldGodUnitBase vData)
    {
        // Filling a cell always clears its selection mark, so the owner must reselect the cell
        // after a refresh.
        m_BaseConfig = vData;

        m_GuShenName.text = m_BaseConfig.Name;
        UIManager.SetSprite(m_Icon, m_BaseConfig.UnitIcon);
        IsShowLockState();
        IsShowSelectBg();
        IsShowZhuZhanBg();
    }

    private void IsShowLockState()
    {
        if (m_BaseConfig == null) { return; }
        // Exactly one of the two lock labels is shown, and the icon is grayed while locked.
        bool IsUnLock = GuShenData.IsUnLockGuShenById(m_BaseConfig.ID);
        m_UnLockLabel.SetActive(IsUnLock);
        m_LockLabel.SetActive(!IsUnLock);

        UpdateIconState(IsUnLock);
    }
    /// <summary>
    /// 设置选中状态
    /// </summary>
    public void IsShowSelectBg(bool isShow = false)
    {
        m_SelectIcon.SetActive(isShow);
    }
    /// <summary>
    /// 设置古神助战选中背景
    /// </summary>
    public void IsShowZhuZhanBg()
    {
        // Compares the shared assist id with this cell's config id. With no config yet, the
        // background stays hidden.
        if(m_BaseConfig == null)
        {
            m_ZhuZhanBg.SetActive(false);
            return;
        }
        bool IsZhuZhan = GuShenData.ZhuZhanGuShenId == m_BaseConfig.ID;
        m_ZhuZhanBg.SetActive(IsZhuZhan);
    }
    /// <summary>
    /// 设置未解锁时灰色状态
    /// </summary>
    private void UpdateIconState(bool IsUnLock)
    {
        if (m_Icon == null) { return; }
        if (IsUnLock)
            m_Icon.ClearGray();
        else
            m_Icon.SetGray();
    }

}
