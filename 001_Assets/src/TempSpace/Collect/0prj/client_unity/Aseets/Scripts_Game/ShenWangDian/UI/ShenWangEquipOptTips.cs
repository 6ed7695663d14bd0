/*
 * A confirmation popup for two kinds of operation: unlocking a hero's next equipment slot, or
 * unlocking or upgrading one piece of equipment. A show event passes the operation type and an id,
 * and the popup then fills its title, description and button labels from string tables. It reads
 * the cost items from a config row, lists them with the player's backpack counts, and on OK checks
 * those counts before sending the request. Unlock and level-up events refresh the view in place.
 * The popup closes itself when no further star row exists.
 */
using Games.BagData;
using Games.Item;
using GameResource;
using hotfix;
using hotfix.FB;
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using Shark;
using UnityEngine;
using Games;

public class ShenWangEquipOptTips : ComponentBase
{
    #region 属性 构造

    private UIGrid m_Grid_ItemList;

    /// <summary>
    /// Set by the last show event. It selects the branch in UpdateUpStarView and Btn_Ok_OnClick,
    /// and UpdateAfterEquipUnlock switches it to upgrade.
    /// </summary>
    private DreamLandOpt m_ShenWangEquipOptType;

    private UICommonTitle m_Title;
    private ShenWangDianData m_ShenWangDianData;
    /// <summary>
    /// Display mode passed to every ChangeItem call for the cost items.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// In slot mode this is the id received directly. In equipment mode it is derived from the
    /// equipment id by dropping its last digit.
    /// </summary>
    private int HeroId { set; get; }

    /// <summary>
    /// Parallel lists where index i of m_ConsumeCountList is the amount needed of
    /// m_ConsumeIdList[i]. Negative ids are skipped both when displaying and when checking.
    /// </summary>
    private List<int> m_ConsumeIdList;
    private List<int> m_ConsumeCountList;

    /// <summary>
    /// In equipment mode this holds the current level, which is 0 while unlocking. In slot mode it
    /// holds the hero's current base slot count. Both modes use it to build config keys.
    /// </summary>
    private int m_Level;
    private int m_EquipId;

    #endregion

    #region Mono

    /// <summary>
    /// InitAttributes must run first because InitData reads the panels it assigns. OnEnable is
    /// called here so the event handlers exist from Awake on. OnDestroy removes them again.
    /// </summary>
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
        m_Grid_ItemList = m_Panel_ItemList.GetComponent<UIGrid>();

        m_Title = this.CheckAndAddComp<UICommonTitle>(m_Panel_UICommonTitle4);

        m_Title.Init(UIConfig.ShenWangEquipOptTips, true, false, MONEYTYPE.MONEY_BIND_DIAMOND, MONEYTYPE.MONEY_COUPONS, MONEYTYPE.MONEY_DIAMOND);

        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;

        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)PropUIType.HuanJingEquipNumbers);

        m_ConsumeIdList = new List<int>();
        m_ConsumeCountList = new List<int>();
    }

    void Start()
    {

    }


    #endregion

    #region 逻辑

    /// <summary>
    /// Handler for the show event. The id is a hero id for slot unlocking and an equipment id for
    /// every other operation type.
    /// </summary>
    private void Init(DreamLandOpt optType, int id)
    {
        m_ShenWangEquipOptType = optType;
        if (optType == DreamLandOpt.DLOPT_UNLOCK_HUANJINGEQUIP_SLOT)
        {
            InitUnlockSlotView(id);
        }
        else
        {
            InitUpStarView(id);
        }
    }

    public void InitUpStarView(int equipId)
    {
        m_EquipId = equipId;
        // Integer division drops the last digit, so equipment 1203 gives hero 120.
        HeroId = equipId / 10;
        UpdateUpStarView();
    }

    public void UpdateUpStarView()
    {
        // Fetched before the branch, but only the upgrade branch reads its Level.
        var data = m_ShenWangDianData.GetShenWangEquipData(HeroId, m_EquipId);

        //解锁装备
        if (m_ShenWangEquipOptType == DreamLandOpt.DLOPT_UNLOCK_HUANJINGEQUIP)
        {
            m_Title.SetTitle(StrDictionary.GetClientDictionaryString(30300016));
            UIManager.SetLabel(m_Lb_Desc, StrDictionary.GetClientDictionaryString(30300015));
            UIManager.SetLabel(m_Lb_OkText, StrDictionary.GetClientDictionaryString(30300017));
            UIManager.SetLabel(m_Lb_ConcelText, StrDictionary.GetClientDictionaryString(30300018));
            m_Level = 0;
        }
        else
        {
            //强化
            m_Title.SetTitle(StrDictionary.GetClientDictionaryString(30300020));
            UIManager.SetLabel(m_Lb_Desc, StrDictionary.GetClientDictionaryString(30300019));
            m_Level = data.Level;
            UIManager.SetLabel(m_Lb_OkText, StrDictionary.GetClientDictionaryString(30300021));
            UIManager.SetLabel(m_Lb_ConcelText, StrDictionary.GetClientDictionaryString(30300022));
        }

        // The key is equipment id * 100 + level, so equipment 1203 at level 4 looks up 120304, and
        // unlocking (level 0) looks up 120300.
        var starData = FB_HuanJingEquipStarProvider.Instance.GetDataById((m_EquipId * 100) + m_Level);
        // A missing row or a negative first cost id closes the popup instead of showing it. This
        // also happens when a level-up refresh reaches a level with no further cost.
        if (starData == null || starData.GetCostItemIdList(0) < 0)
        {
            Btn_Cancel_OnClick();
            return;
        }

        // The lists are cleared before refilling so that repeated refreshes do not append
        // duplicates.
        m_ConsumeIdList.Clear();
        m_ConsumeCountList.Clear();
        m_ConsumeIdList.AddRange(FBTools.GetListInt(starData.GetCostItemIdList, starData.CostItemIdListLength));
        m_ConsumeCountList.AddRange(FBTools.GetListInt(starData.GetCostItemCountList, starData.CostItemCountListLength));

        UpdateCostItemList();
    }

    /// <summary>
    /// 解锁槽位
    /// </summary>
    /// <param name="heroId"></param>
    private void InitUnlockSlotView(int heroId)
    {
        HeroId = heroId;
        m_Title.SetTitle(StrDictionary.GetClientDictionaryString(30300028));
        // The lookup targets the next slot: a hero 12 with 2 slots reads row 12*100 + 3 = 1203.
        m_Level = m_ShenWangDianData.GetGroupHeroBaseSlotCount(HeroId);
        var slotData = FB_HuanJingEquipSlotProvider.Instance.GetDataById((HeroId * 100) + m_Level + 1);
        if (slotData == null)
        {
            // With no row, the cost list and labels keep whatever the previous show left in them.
            return;
        }

        m_ConsumeIdList.Clear();
        m_ConsumeCountList.Clear();
        m_ConsumeIdList.Add(slotData.CostItemId);
        m_ConsumeCountList.Add(slotData.CostItemCount);
        UpdateCostItemList();

        // The name stays empty when the item has no config row, so the description is still
        // formatted.
        var itemName = "";
        var itemData = FB_CommonItemProvider.Instance.GetDataById(slotData.CostItemId);
        if (itemData != null)
        {
            itemName = itemData.Name;
        }

        UIManager.SetLabel(m_Lb_Desc, StrDictionary.GetClientDictionaryString(30300027, itemName, slotData.CostItemCount));
        UIManager.SetLabel(m_Lb_ConcelText, StrDictionary.GetClientDictionaryString(30300018));
        UIManager.SetLabel(m_Lb_OkText, StrDictionary.GetClientDictionaryString(30300025));
    }

    /// <summary>
    /// 道具列表
    /// </summary>
    private void UpdateCostItemList()
    {
        // useCount counts only non-negative ids. Existing children are therefore reused in order
        // without gaps, and the pool creates a new item only when the children run out.
        int useCount = 0;

        for (int i = 0; i < m_ConsumeIdList.Count; i++)
        {
            var itemId = m_ConsumeIdList[i];
            if (itemId >= 0)
            {
                UIItemCtrl uiItemCtrl;
                if (useCount < m_Panel_ItemList.transform.childCount)
                {
                    var go = m_Panel_ItemList.transform.GetChild(useCount).gameObject;
                    uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(go);
                }
                else
                {
                    GameObject itemPrefab = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);
                    uiItemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_Panel_ItemList, true, itemPrefab);
                }
                UIChecker.SetActive(uiItemCtrl.gameObject, true);

                var citem = new CItem();
                citem.ItemId = itemId;
                // The control receives the amount owned here and the amount required via
                // SetNeedCount, so it can show both.
                citem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);

                uiItemCtrl.SetNeedCount(m_ConsumeCountList[i]);
                uiItemCtrl.ChangeItem(citem, m_BitNum);
                uiItemCtrl.SetBtnOnClickNoneBtn();

                useCount++;
            }
        }

        // useCount is passed so children beyond the ones filled in this pass are hidden.
        ShenWangDianManager.HideNoUseItem(m_Panel_ItemList.transform, useCount);

        AddAndProcessCoroutine(DelayCall());
    }

    /// <summary>
    /// 等待一帧再重新布局,否则有情况会不对齐
    /// </summary>
    /// <returns></returns>
    private IEnumerator DelayCall()
    {
        yield return new WaitForEndOfFrame();
        m_Grid_ItemList.Reposition();
    }



    /// <summary>
    /// 消耗道具是否足够
    /// </summary>
    /// <returns></returns>
    private bool CheckConsumeItem()
    {
        // Returns false at the first shortfall. An empty list returns true.
        for (int i = 0; i < m_ConsumeIdList.Count; i++)
        {
            var itemId = m_ConsumeIdList[i];
            if (itemId >= 0)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) < m_ConsumeCountList[i])
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 开启装备,重置数据为 强化数据
    /// </summary>
    void UpdateAfterEquipUnlock()
    {
        // After an unlock the popup switches to upgrade mode and redraws from the equipment's new
        // level.
        m_ShenWangEquipOptType = DreamLandOpt.DLOPT_UPGRADE_HUANJINGEQUIP;
        UpdateUpStarView();
    }

    /// <summary>
    /// 强化装备后,更新数据
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="starNum"></param>
    void UpdateAfterUpStar(int equipId, int starNum)
    {
        // Level-up events for other equipment are ignored.
        if (equipId != m_EquipId)
        {
            return;
        }
        UpdateUpStarView();
    }
    #endregion

    #region 事件

    #endregion


    #region Override

    /// <summary>
    /// OnDisable is called here to remove the handlers that Awake registered through OnEnable.
    /// </summary>
    public override void OnDestroy()
    {
        #region 成员

        PartMemberDispose();

        #endregion

        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<DreamLandOpt, int>(EEventType.Event_ShowShenWangEquipOptTips, Init);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenWangEquipActive, UpdateAfterEquipUnlock);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_ShenWangEquipLevelUp, UpdateAfterUpStar);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<DreamLandOpt, int>(EEventType.Event_ShowShenWangEquipOptTips, Init);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenWangEquipActive, UpdateAfterEquipUnlock);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_ShenWangEquipLevelUp, UpdateAfterUpStar);
    }

    #endregion

    #region 事件响应

    /// <summary>
    /// 关闭
    /// </summary>
    void Btn_Cancel_OnClick()
    {
        UIManager.CloseUI(UIConfig.ShenWangEquipOptTips);
    }

    /// <summary>
    /// 确定消耗
    /// </summary>
    void Btn_Ok_OnClick()
    {
        //先只验证解锁数据
        if (m_ShenWangEquipOptType == DreamLandOpt.DLOPT_UNLOCK_HUANJINGEQUIP_SLOT)
        {
            // Uses the same next-slot key as InitUnlockSlotView, relying on m_Level still holding
            // the slot count set there.
            var slotData = FB_HuanJingEquipSlotProvider.Instance.GetDataById((HeroId * 100) + m_Level + 1);
            if (slotData == null)
            {
                MessageTipManager.ShowTips(1663014);
                return;
            }

            if (!CheckConsumeItem())
            {
                MessageTipManager.ShowTips(4533);
                return;
            }

            // -1 stands in the equipment position for a slot unlock. The popup closes right after
            // sending.
            ShenWangDianData.SendMsg(DreamLandOpt.DLOPT_UNLOCK_HUANJINGEQUIP_SLOT, HeroId, -1);
            Btn_Cancel_OnClick();
            return;
        }

        // Uses the same key as UpdateUpStarView. The popup stays open here and is refreshed by the
        // unlock or level-up event.
        var data = FB_HuanJingEquipStarProvider.Instance.GetDataById((m_EquipId * 100) + m_Level);
        if (data == null)
        {
            MessageTipManager.ShowTips(30300014);
            return;
        }

        if (!CheckConsumeItem())
        {
            MessageTipManager.ShowTips(4533);
            return;
        }

        ShenWangDianData.SendMsg(m_ShenWangEquipOptType, HeroId, m_EquipId);
    }

    #endregion

    #region 成员

    private GameObject m_Panel_UICommonTitle4;
    private GameObject m_Panel_ItemList;
    private UILabel m_Lb_Desc;
    private UILabel m_Lb_ConcelText;
    private UILabel m_Lb_OkText;
    private UIButton m_Btn_Cancel;
    private UIButton m_Btn_Ok;

    /// <summary>
    /// Fields are taken by index from the AttributeList, so the order must match the lists set up
    /// on the object.
    /// </summary>
    void InitAttributes()
    {
        var attrs = transform.GetComponent<AttributeList>();
        m_Panel_UICommonTitle4 = attrs.m_lstGameObj[0];
        m_Panel_ItemList = attrs.m_lstGameObj[1];
        m_Lb_Desc = attrs.m_lstLabel[0];
        m_Lb_ConcelText = attrs.m_lstLabel[1];
        m_Lb_OkText = attrs.m_lstLabel[2];
        m_Btn_Cancel = attrs.m_lstUIButton[0];
        m_Btn_Ok = attrs.m_lstUIButton[1];
    }
    void BindEvents()
    {
        m_Btn_Cancel.onClick.Add(new EventDelegate(Btn_Cancel_OnClick));
        m_Btn_Ok.onClick.Add(new EventDelegate(Btn_Ok_OnClick));
    }
    void PartMemberDispose()
    {
        m_Panel_UICommonTitle4 = null;
        m_Panel_ItemList = null;
        m_Lb_Desc = null;
        m_Lb_ConcelText = null;
        m_Lb_OkText = null;
        m_Btn_Cancel = null;
        m_Btn_Ok = null;
    }

    #endregion
}
