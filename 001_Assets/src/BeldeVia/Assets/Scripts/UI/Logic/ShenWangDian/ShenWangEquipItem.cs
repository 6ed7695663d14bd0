/*
 * Renders one equipment row in the ShenWangDian equipment list and handles its two buttons. A row
 * is filled either from an activated record (the SMDDreamlandLockEquip overload, which carries the
 * level and worn flag) or from a table row for equipment not yet activated (level 0, not worn).
 * Both paths run the same refresh chain, which reads the equipment and star tables and the shared
 * ShenWangDianData. Height starts from a base measured in Start and grows with the description
 * label, so a parent list can stack rows. Wear changes arrive through Event_ShenWangEquiped,
 * filtered by EquipId, and button clicks either send requests through ShenWangDianData.SendMsg or
 * open UI 639 with an event naming the operation to show.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

/// <summary>
/// 神位殿装备
/// </summary>
public class ShenWangEquipItem : ComponentBase
{
    /// <summary>
    /// Hex color string passed to Utils.GetColorByString for the description label when the row is
    /// grayed.
    /// </summary>
    private const string m_LockColor = "818181";
    /// <summary>
    /// Equipment table ID of the row. Dividing it by 10 gives the hero ID used in every request,
    /// and multiplying it by 100 and adding a level gives the star-table key.
    /// </summary>
    public int EquipId { get; set; }

    private Shark.FB_HuanJingEquip m_ItemEquipTab;

    private int m_EquipLevel;

    /// <summary>
    /// 装备是否已装备
    /// </summary>
    private bool m_IsEquiped;

    /// <summary>
    /// Total row height in pixels, read by the list to stack rows. It is reset to m_BaseHeight on
    /// each UpdateItem and then increased by the description label height.
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// Cache of hero entries created under m_Panel_ItemList, indexed by display position and reused
    /// across refreshes.
    /// </summary>
    private List<ShenWangFetterItem> m_HeroConditionList;

    private UISprite m_Sp_BtnBg;

    private ShenWangDianData m_ShenWangDianData;

    /// <summary>
    /// Height of the row outside the description label, measured once in Start.
    /// </summary>
    private int m_BaseHeight;

    /// <summary>
    /// Order matters: InitAttributes must bind the controls before InitData reads m_Btn_Up and
    /// before Start measures m_Lb_AttrDesc. OnEnable registers the equip event listener.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }

    private void InitData()
    {
        m_EquipLevel = 0;
        m_IsEquiped = false;
        m_HeroConditionList = new List<ShenWangFetterItem>();
        m_Sp_BtnBg = m_Btn_Up.GetComponent<UISprite>();
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
    }

    private void Start()
    {
        // Example: a description label at local y -120 gives a base of 120 + 85 = 205.
        m_BaseHeight = Mathf.CeilToInt(Mathf.Abs(m_Lb_AttrDesc.transform.localPosition.y)) + 85;
    }

    /// <summary>
    /// 从已激活集合更新
    /// </summary>
    /// <param name="data"></param>
    public void UpdateItem(Shark.SMDDreamlandLockEquip data)
    {
        EquipId = data.TabId;
        m_ItemEquipTab = FB_HuanJingEquipProvider.Instance.GetDataById(data.TabId);
        m_EquipLevel = data.Level;
        // Height is reset before UpdateEquipInfo adds the label height, so a reused row does not
        // keep height from earlier data.
        Height = m_BaseHeight;
        UpdateOnEquipStateChange(data.IsEquip);
        InitEquipBaseInfo();
        UpdateEquipInfo();
        UpdateHeroList();
        UpdateItemState();
        UpdateRedPoint();
    }

    /// <summary>
    /// 装备未激活继续使用
    /// </summary>
    public void UpdateItem(Shark.FB_HuanJingEquip vTab)
    {
        m_ItemEquipTab = vTab;
        EquipId = vTab.ID;
        m_EquipLevel = 0;
        Height = m_BaseHeight;
        UpdateOnEquipStateChange(false);
        InitEquipBaseInfo();
        UpdateEquipInfo();
        UpdateHeroList();
        UpdateItemState();
        UpdateRedPoint();
    }

    private void InitEquipBaseInfo()
    {
        // 名称
        UIManager.SetLabel(m_Lb_Name, m_ItemEquipTab.TitleEquip);
        UIManager.SetLabelColor(m_Lb_Name, ColorManager.ItemQualityColor[m_ItemEquipTab.Quality]);
    }

    /// <summary>
    /// Builds the description from the format string TitleEquipInfo. It fills {0} with the names of
    /// the linked heroes and {1} with the attribute lines of the star row, then resizes the row to
    /// fit.
    /// </summary>
    private void UpdateEquipInfo()
    {
        // 更新星星
        UpdateStar();

        StringBuilder sb = new StringBuilder();
        // 对应神位英雄
        int nBaseId;
        if (m_ItemEquipTab != null)
        {
            for (int i = 0; i < m_ItemEquipTab.HuanJingBaseIdListLength; i++)
            {
                nBaseId = m_ItemEquipTab.GetHuanJingBaseIdList(i);
                if (nBaseId >= 0)
                {
                    var baseTab = FB_HuanJingBaseProvider.Instance.GetDataById(nBaseId);
                    if (baseTab != null)
                    {
                        sb.Append(baseTab.Name).Append(StrDictionary.GetClientDictionaryString(30300002));
                    }
                }
            }
            // Drops one trailing character, the end of the separator appended after the last name.
            if (sb.Length > 0) { sb.Remove(sb.Length - 1, 1); }
        }
        string heroTxt = sb.ToString();
        sb.Clear();

        Shark.FB_HuanJingEquipStar starTab = null;
        // The star-table key is EquipId * 100 + level, and an inactive row (level 0) shows the
        // level-1 attributes. Example: EquipId 1203 reads 120301 at level 0 and 120302 at level 2.
        if (m_EquipLevel <= 0)
        {
            starTab = FB_HuanJingEquipStarProvider.Instance.GetDataById(EquipId * 100 + m_EquipLevel + 1);
        }
        else
        {
            starTab = FB_HuanJingEquipStarProvider.Instance.GetDataById(EquipId * 100 + m_EquipLevel);
        }
        if (starTab != null)
        {
            for (int i = 0; i < starTab.AttrIdListLength; i++)
            {
                nBaseId = starTab.GetAttrIdList(i);
                if (nBaseId >= 0)
                {
                    string attrName = StrDictionary.GetClientDictionaryString(nBaseId);
                    // Each attribute ID serves both as the dictionary string ID for the name and
                    // as the EPropertyType used to format the value.
                    string attrValue = UIManager.GetAttrValueTxt(starTab.GetAttrValueList(i), (Shark.EPropertyType)nBaseId, 0);
                    sb.Append(StrDictionary.GetClientDictionaryString(30300001, attrName, attrValue))
                        .Append(StrDictionary.GetClientDictionaryString(30300002));
                }
            }
            if (sb.Length > 0) { sb.Remove(sb.Length - 1, 1); }
        }
        string attrTxt = sb.ToString();

        string descTxt = string.Format(m_ItemEquipTab.TitleEquipInfo, heroTxt, attrTxt);
        UIManager.SetLabel(m_Lb_AttrDesc, descTxt);
        UpdateSize();
    }

    /// <summary>
    /// Moves the hero panel 5 pixels below the label and sizes both backgrounds from the label
    /// height. Example: a label at y -120 with height 60 puts the panel at -185, the sub background
    /// at 150 and the background at 223, and Height grows by 60.
    /// </summary>
    private void UpdateSize()
    {
        Height += m_Lb_AttrDesc.height;
        Vector3 pos = m_Panel_HeroRoot.transform.localPosition;
        pos.y = m_Lb_AttrDesc.transform.localPosition.y - m_Lb_AttrDesc.height - 5f;
        m_Panel_HeroRoot.transform.localPosition = pos;
        m_Sp_SubBg.height = m_Lb_AttrDesc.height + 90;
        m_Sp_Bg.height = m_Lb_AttrDesc.height + 163;
    }

    /// <summary>
    /// Lights the first level - 1 stars and shows one gray star at index level - 1. Example: level
    /// 3 lights stars 0 and 1 and grays star 2. Level 0 gives -1, so no star is lit or gray.
    /// </summary>
    private void UpdateStar()
    {
        int lightCount = m_EquipLevel - 1;
        for (int i = 0; i < m_Obj_StarLightGrid.transform.childCount; i++)
        {
            UIChecker.SetActive(m_Obj_StarLightGrid.transform.GetChild(i).gameObject, i < lightCount);
        }
        for (int i = 0; i < m_Obj_StarGrayGrid.transform.childCount; i++)
        {
            UIChecker.SetActive(m_Obj_StarGrayGrid.transform.GetChild(i).gameObject, i == lightCount);
        }
        // The upgrade button is shown only when the star row for the current level lists a
        // positive first cost item ID.
        Shark.FB_HuanJingEquipStar starTab = FB_HuanJingEquipStarProvider.Instance.GetDataById(EquipId * 100 + m_EquipLevel);
        UIChecker.SetActive(m_Btn_Up.gameObject, (starTab.GetCostItemIdList(0) > 0));
    }

    /// <summary>
    /// Only base IDs greater than zero get a hero entry, and entries beyond showCount are hidden by
    /// HideNoUseItem.
    /// </summary>
    private void UpdateHeroList()
    {
        int showCount = 0;
        for (int i = 0; i < m_ItemEquipTab.HuanJingBaseIdListLength; i++)
        {
            if (m_ItemEquipTab.GetHuanJingBaseIdList(i) > 0)
            {
                GetOneHeroItem(showCount).UpdateItem(m_ItemEquipTab.GetHuanJingBaseIdList(i));
                showCount++;
            }
        }
        ShenWangDianManager.HideNoUseItem(m_Panel_ItemList.transform, showCount);
    }

    /// <summary>
    /// Returns the entry at index, taking it first from the cache, then by wrapping an existing
    /// child of the panel, and last by cloning m_Item_HeroUnit. New entries are appended to the
    /// cache, so indexes must be requested in increasing order from 0, as UpdateHeroList does.
    /// </summary>
    private ShenWangFetterItem GetOneHeroItem(int index)
    {
        ShenWangFetterItem conditionItem;
        if (index < m_HeroConditionList.Count)
        {
            UIChecker.SetActive(m_HeroConditionList[index].gameObject, true);
            return m_HeroConditionList[index];
        }
        GameObject heroItemObj;
        if (index < m_Panel_ItemList.transform.childCount)
        {
            heroItemObj = m_Panel_ItemList.transform.GetChild(index).gameObject;
        }
        else
        {
            heroItemObj = NGUITools.AddChild(m_Panel_ItemList, m_Item_HeroUnit, false);
        }
        UIChecker.SetActive(heroItemObj, true);
        conditionItem = this.CheckAndAddComp<ShenWangFetterItem>(heroItemObj, true, null);
        conditionItem.SetParams(false, false);
        m_HeroConditionList.Add(conditionItem);
        return conditionItem;
    }

    /// <summary>
    /// 装备状态改变通知
    /// </summary>
    /// <param name="state">true表示已装备</param>
    private void UpdateOnEquipStateChange(bool state)
    {
        m_IsEquiped = state;
        UIChecker.SetActive(m_Obj_EquipCheckmark, state);
    }

    /// <summary>
    /// 一键解锁英雄后更新
    /// </summary>
    public void UpdateHeroLockInfo()
    {
        for (int i = 0; i < m_HeroConditionList.Count; i++)
        {
            m_HeroConditionList[i].CheckLock();
        }
    }

    /// <summary>
    /// 装备状态
    /// </summary>
    public void UpdateItemState()
    {
        string txt = m_Lb_BtnTxt.text;
        if (m_EquipLevel <= 0)
        {
            string desc = StrDictionary.GetClientDictionaryString(171025);
            if (!desc.Equals(txt))
            {
                UIManager.SetLabel(m_Lb_BtnTxt, desc);
            }

            bool state = true;
            int baseId;
            for (int i = 0; i < m_ItemEquipTab.HuanJingBaseIdListLength; i++)
            {
                baseId = m_ItemEquipTab.GetHuanJingBaseIdList(i);
                if (baseId > 0 && m_ShenWangDianData.GetGroupHeroBaseLevel(baseId) <= 0)
                {
                    state = false;
                    break;
                }
            }

            SetItemGray(state);
        }
        else
        {
            string desc = StrDictionary.GetClientDictionaryString(30300021);
            if (!desc.Equals(txt))
            {
                UIManager.SetLabel(m_Lb_BtnTxt, desc);
            }

            SetItemGray(true);
        }
    }

    /// <summary>
    /// 设置灰态
    /// </summary>
    /// <param name="state">true表示可用</param>
    private void SetItemGray(bool state)
    {
        if (state)
        {
            m_Btn_Up.enabled = true;
            m_Sp_BtnBg.color = Color.white;
            m_Lb_AttrDesc.color = Color.white;
        }
        else
        {
            m_Btn_Up.enabled = false;
            m_Sp_BtnBg.color = Color.black;
            m_Lb_AttrDesc.color = Utils.GetColorByString(m_LockColor);
        }
    }

    /// <summary>
    /// 上阵后更新装备状态
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="state"></param>
    private void UpdateEquipStateAfterOpt(int equipId, bool state)
    {
        if (equipId != EquipId) { return; }
        UpdateOnEquipStateChange(state);
    }

    /// <summary>
    /// The red point shows only for the Hint_Unactive result of CheckOneEquipHint.
    /// </summary>
    private void UpdateRedPoint()
    {
        int state = m_ShenWangDianData.CheckOneEquipHint(m_ItemEquipTab);
        UIChecker.SetActive(m_Obj_UnlockRedPoint, (state == (int)ShenWangDianData.EquipHintType.Hint_Unactive));
    }

    /// <summary>
    /// Calls OnDisable so the event listener registered from Awake is removed when the row is
    /// destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        PartMemberDispose();
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_ShenWangEquiped, UpdateEquipStateAfterOpt);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_ShenWangEquiped, UpdateEquipStateAfterOpt);
    }

    /// <summary>
    /// Checks run in order: the hero must be active, then the equipment must be activated (level
    /// above 0). A worn item is taken off. Otherwise the item is worn directly if a slot is free.
    /// Example: EquipId 1203 gives hero 120.
    /// </summary>
    private void Btn_EquipTog_OnClick()
    {
        int heroId = EquipId / 10;
        if (!m_ShenWangDianData.CheckShenWangHeroIsActive(heroId))
        {
            MessageTipManager.ShowTips(30300029);
            return;
        }

        if (m_EquipLevel <= 0)
        {
            MessageTipManager.ShowTips(30300030);
            return;
        }

        if (m_IsEquiped)
        {
            ShenWangDianData.SendMsg(Shark.DreamLandOpt.DreamLandOpt_down, heroId, EquipId);
        }
        else
        {
            // 检查能否装备
            int slotCount = m_ShenWangDianData.GetGroupHeroBaseSlotCount(heroId);
            int equippedCount = m_ShenWangDianData.GetShenWangHeroEquipedEquipCount(heroId);
            // With no unlocked slots, or all unlocked slots filled, a confirmation box offers
            // ToSendEquipMsg and ToUnlockSlot as its two callbacks instead of sending a request.
            // The two cases differ only in the title.
            if (slotCount == 0)
            {
                string title = StrDictionary.GetClientDictionaryString(30300036);
                string desc = StrDictionary.GetClientDictionaryString(30300024);
                MessageBoxLogic.OpenOKCancelBox(title, desc, ToSendEquipMsg, ToUnlockSlot,
                    customOk: StrDictionary.GetClientDictionaryString(30300025), customCancel: StrDictionary.GetClientDictionaryString(30300026));
            }
            else if (equippedCount >= slotCount)
            {
                string title = StrDictionary.GetClientDictionaryString(30300023);
                string desc = StrDictionary.GetClientDictionaryString(30300024);
                MessageBoxLogic.OpenOKCancelBox(title, desc, ToSendEquipMsg, ToUnlockSlot,
                    customOk: StrDictionary.GetClientDictionaryString(30300025), customCancel: StrDictionary.GetClientDictionaryString(30300026));
            }
            else
            {
                ShenWangDianData.SendMsg(Shark.DreamLandOpt.DreamLandOpt_Wear, heroId, EquipId);
            }
        }
    }

    /// <summary>
    /// Shows a tip and stops when the hero already has the maximum slot count. Otherwise opens UI
    /// 639 and, once it is shown, fires the tips event asking for the unlock operation on this
    /// hero.
    /// </summary>
    private void ToUnlockSlot(object param)
    {
        int heroId = EquipId / 10;
        int maxSlot = m_ShenWangDianData.GetHeroEquipSlotTotalCount(heroId);
        int slotCount = m_ShenWangDianData.GetGroupHeroBaseSlotCount(heroId);
        if (slotCount >= maxSlot)
        {
            MessageTipManager.ShowTips(2003099);
            return;
        }

        UIManager.ShowUI(639, (vSync, param1) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowShenWangEquipOptTips, Shark.DreamLandOpt.DreamLandOpt_Unlock, heroId);
        });
    }

    /// <summary>
    /// Frees a slot by taking off one worn item before wearing this one. With no active list, it
    /// only sends the wear request.
    /// </summary>
    private void ToSendEquipMsg(object param)
    {
        int heroId = EquipId / 10;
        List<Shark.SMDDreamlandLockEquip> tmpEquipList = m_ShenWangDianData.GetShenWangHeroActiveEquipList(heroId);
        if (tmpEquipList == null || tmpEquipList.Count <= 0)
        {
            ShenWangDianData.SendMsg(Shark.DreamLandOpt.DreamLandOpt_Wear, heroId, EquipId);
            return;
        }

        // 查找可装备
        int unWearId = -1;
        // 从尾部向前查找
        for (int i = tmpEquipList.Count - 1; i >= 0; i--)
        {
            if (tmpEquipList[i].IsEquip)
            {
                unWearId = tmpEquipList[i].TabId;
                break;
            }
        }
        // 卸下一件
        if (unWearId != -1)
        {
            ShenWangDianData.SendMsg(Shark.DreamLandOpt.DreamLandOpt_down, heroId, unWearId);
        }
        // The take-off request, when there is one, is sent before the wear request.
        ShenWangDianData.SendMsg(Shark.DreamLandOpt.DreamLandOpt_Wear, heroId, EquipId);
    }

    /// <summary>
    /// Inactive equipment and equipment lacking materials both open UI 639, which is told to show
    /// activation at level 0 and upgrade otherwise. At maximum level a tip is shown, and any other
    /// hint result does nothing.
    /// </summary>
    private void Btn_Up_OnClick()
    {
        // 如果未激活或没有足够材料
        int hintState = m_ShenWangDianData.CheckOneEquipHint(m_ItemEquipTab);
        if (hintState == (int)ShenWangDianData.EquipHintType.Hint_Unactive
            || hintState == (int)ShenWangDianData.EquipHintType.Hint_NoEnoughItem)
        {
            UIManager.ShowUI(639, (vSync, param) =>
            {
                if (m_EquipLevel == 0)
                {
                    // 激活
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowShenWangEquipOptTips, Shark.DreamLandOpt.DreamLandOpt_Active, EquipId);
                }
                else
                {
                    // 升级
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowShenWangEquipOptTips, Shark.DreamLandOpt.DreamLandOpt_LvUp, EquipId);
                }
            });
        }
        else if (hintState == (int)ShenWangDianData.EquipHintType.Hint_MaxEquipLevel)
        {
            MessageTipManager.ShowTips(1663014); // 暂不可操作
        }
    }

    #region 控件操作部分
    #region 初始化
    /// <summary>
    /// Binds controls by position in the AttributeList lists on this object, so the order of those
    /// lists must match these indexes.
    /// </summary>
    private void InitAttributes()
    {
        AttributeList attr = this.transform.GetComponent<AttributeList>();
        m_Obj_StarBgGrid = attr.m_lstGameObj[0];
        m_Obj_StarGrayGrid = attr.m_lstGameObj[1];
        m_Obj_StarLightGrid = attr.m_lstGameObj[2];
        m_Panel_HeroRoot = attr.m_lstGameObj[3];
        m_Item_HeroUnit = attr.m_lstGameObj[4];
        m_Panel_ItemList = attr.m_lstGameObj[5];
        m_Obj_EquipCheckmark = attr.m_lstGameObj[6];
        m_Obj_UnlockRedPoint = attr.m_lstGameObj[7];

        m_Lb_Name = attr.m_lstLabel[0];
        m_Lb_AttrDesc = attr.m_lstLabel[1];
        m_Lb_BtnTxt = attr.m_lstLabel[2];

        m_Btn_EquipTog = attr.m_lstUIButton[0];
        m_Btn_Up = attr.m_lstUIButton[1];

        m_Sp_Bg = attr.m_lstSprite[0];
        m_Sp_SubBg = attr.m_lstSprite[1];
    }
    /// <summary>
    /// Button clicks are routed through NGUI EventDelegate lists.
    /// </summary>
    private void BindEvents()
    {
        m_Btn_EquipTog.onClick.Add(new EventDelegate(Btn_EquipTog_OnClick));
        m_Btn_Up.onClick.Add(new EventDelegate(Btn_Up_OnClick));
    }
    #endregion

    #region 变量
    private GameObject m_Obj_StarBgGrid;
    private GameObject m_Obj_StarGrayGrid;
    private GameObject m_Obj_StarLightGrid;
    private GameObject m_Panel_HeroRoot;
    private GameObject m_Item_HeroUnit;
    private GameObject m_Panel_ItemList;
    private GameObject m_Obj_EquipCheckmark;
    private GameObject m_Obj_UnlockRedPoint;

    private UILabel m_Lb_Name;
    private UILabel m_Lb_AttrDesc;
    private UILabel m_Lb_BtnTxt;
    
    private UIButton m_Btn_EquipTog;
    private UIButton m_Btn_Up;

    private UISprite m_Sp_Bg;
    private UISprite m_Sp_SubBg;
    #endregion
    #endregion
    
    #region 销毁数据
    /// <summary>
    /// Clears the control references on destroy. OnDestroy calls this before OnDisable.
    /// </summary>
    private void PartMemberDispose()
    {
        m_Obj_StarBgGrid = null;
        m_Obj_StarGrayGrid = null;
        m_Obj_StarLightGrid = null;
        m_Panel_HeroRoot = null;
        m_Item_HeroUnit = null;
        m_Panel_ItemList = null;
        m_Obj_EquipCheckmark = null;
        m_Obj_UnlockRedPoint = null;

        m_Lb_Name = null;
        m_Lb_AttrDesc = null;
        m_Lb_BtnTxt = null;
        
        m_Btn_EquipTog = null;
        m_Btn_Up = null;

        m_Sp_Bg = null;
        m_Sp_SubBg = null;
    }
    #endregion
}
