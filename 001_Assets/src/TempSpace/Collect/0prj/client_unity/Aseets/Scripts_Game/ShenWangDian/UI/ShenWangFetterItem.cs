/*
 * Displays one hero cell showing an icon, an optional name, an optional total equipment star
 * count, and a lock state. SetParams chooses which parts show, and it affects only later
 * UpdateItem calls. UpdateItem redraws the head, the stars and the lock for a hero id.
 * UpdateStarNum and CheckLock can also be called alone to refresh an already filled cell.
 */
using Common;
using Games.GlobeDefine;
using Games.Item;
using GameResource;
using hotfix;
using Shark;
using UnityEngine;
using Games;

public class ShenWangFetterItem : ComponentBase
{
    #region 属性

    private ShenWangDianData m_ShenWangDianData;
    private UIItemCtrl m_ItemCtrl;

    /// <summary>
    /// Hero id from the last UpdateItem. The refresh methods read it.
    /// </summary>
    private int m_ShenWangHeroId;
    private bool m_ShowName;
    private bool m_ShowStar;

    private int m_BitNum;

    #endregion


    #region Mono

    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();

        OnEnable();
        Start();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_Item_FetterDebris);
        m_ItemCtrl.SetBtnOnClickNoneBtn();
        // Name and stars are shown by default until SetParams changes them.
        m_ShowName = true;
        m_ShowStar = true;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)PropUIType.HuanJingHeroPicNum);
    }

    void Start()
    {
    }
    #endregion

    #region 逻辑

    public void SetParams(bool showName, bool showStar)
    {
        m_ShowName = showName;
        m_ShowStar = showStar;
    }

    public void UpdateItem(int heroId)
    {
        m_ShenWangHeroId = heroId;
        UpdateHeadInfo();
        UpdateStarNum();
        CheckLock();
    }

    /// <summary>
    /// 刷新英雄头像信息 
    /// </summary>
    private void UpdateHeadInfo()
    {
        var heroData = FB_HuanJingBaseProvider.Instance.GetDataById(m_ShenWangHeroId);
        if (heroData == null)
        {
            return;
        }
        CItem itemdata = new CItem();
        // The icon is the item whose id is the hero's UnlockParam. Its count is left at the CItem
        // default.
        itemdata.ItemId = heroData.UnlockParam;

        m_ItemCtrl.ChangeItem(itemdata, m_BitNum);

        UIChecker.SetActive(m_Lb_Name.gameObject, m_ShowName);
        // When names are hidden the label is switched off and left without text.
        if (!m_ShowName)
        {
            return;
        }
        if (m_Lb_Name != null)
        {
            UIManager.SetLabel(m_Lb_Name, heroData.Name);
        }
    }

    /// <summary>
    /// 刷新总星级数 
    /// </summary>
    public void UpdateStarNum()
    {
        // With stars hidden the label text is not updated. CheckLock also keeps the label hidden
        // in that case.
        if (!m_ShowStar)
        {
            return;
        }

        var starNumAll = m_ShenWangDianData.GetGroupHeroEquipAllStarCount(m_ShenWangHeroId);
        if (m_Lb_StarNum != null)
        {
            UIManager.SetLabel(m_Lb_StarNum, starNumAll.ToString());
        }
    }

    /// <summary>
    /// 检测解锁情况 
    /// </summary>
    public void CheckLock()
    {
        var isActive = m_ShenWangDianData.CheckShenWangHeroIsActive(m_ShenWangHeroId);
        // An inactive hero shows the lock overlay. The star label is visible only for an active
        // hero whose stars are enabled.
        m_ItemCtrl.SetLock(!isActive);
        if (m_Lb_StarNum != null)
        {
            UIChecker.SetActive(m_Lb_StarNum.gameObject, isActive && m_ShowStar);
        }
    }
    #endregion

    #region 事件

    #endregion


    #region Override

    public override void OnDestroy()
    {
        #region 成员

        PartMemberDispose();

        #endregion

        OnDisable();
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    #endregion

    #region 事件响应

    private void OnItemClick()
    {

    }
    #endregion

    #region 成员

    private GameObject m_Item_FetterDebris;

    private UILabel m_Lb_Name;
    private UILabel m_Lb_StarNum;

    /// <summary>
    /// Index order must match the AttributeList set up on the object.
    /// </summary>
    void InitAttributes()
    {
        var attrs = transform.GetComponent<AttributeList>();
        m_Item_FetterDebris = attrs.m_lstGameObj[0];
        m_Lb_Name = attrs.m_lstLabel[0];
        m_Lb_StarNum = attrs.m_lstLabel[1];
    }
    void BindEvents()
    {
    }
    void PartMemberDispose()
    {
        m_Item_FetterDebris = null;
        m_Lb_Name = null;
        m_Lb_StarNum = null;
    }

    #endregion
}
