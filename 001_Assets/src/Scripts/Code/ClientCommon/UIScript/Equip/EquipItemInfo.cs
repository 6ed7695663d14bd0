/*
 * Drives one slot in the bottom row of the equipment compound panel, switching it between three
 * states: empty placeholder, locked, or holding an item. The slot tells its parent
 * EquipCompoundPanel when its contents change. SetSate is the entry point: it toggles the
 * placeholder, lock and take-off objects and stores the item, and when an item is given it draws
 * the item and asks the parent to recompute its rate. In the empty state the slot builds a preview
 * icon from the parent's compound type and equipment attribute data, choosing icon, quality frame,
 * stars and a tier label. The tier label is written one frame later by a coroutine. SyncBreathing
 * restarts the placeholder's alpha tween for empty slots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// 装备patch最下面一排信息
/// </summary>
public class EquipItemInfo : ComponentBase
{
    public UIItemCtrl m_itemCtrl;                  //装备Icon

    public GameObject m_emptyItem;                 //空白标识
    public GameObject m_lockObj;                   //加锁标识
    public GameObject m_takeOffBtn;                //脱下按钮

    /// <summary>
    /// Starts as Empty and changes only through SetSate; GetState and SyncBreathing read it.
    /// </summary>
    private EState m_state = EState.Empty;         //当前状态
    public CItem m_CItem;                         //物品信息
    public EquipCompoundPanel m_parentPanel;       //父patch
    /// <summary>
    /// Bit setting passed to ChangeItem; the initial value applies only until Awake replaces it
    /// from row 1604.
    /// </summary>
    private int equipItemBitNum = 1048575;

    /// <summary>
    /// Each case in SetSate decides which of the placeholder, lock marker, take-off button and icon
    /// objects are visible.
    /// </summary>
    public enum EState
    { 
        Empty = 0,
        Lock = 1,
        Item = 2
    }

    public override void Awake()
    {
        InitInspect();
        // 使用ShowItemType表进行Bit配置，修改物品显示规则可直接修改表格
        equipItemBitNum = Utils.GetBitNumOfItemShowTypeList(1604);
    }

    //控件初始化
    private void InitInspect()
    {
        // m_emptyItem marks that the attribute list has already been read, so the lookups run once
        // even though SetSate calls this on every state change. When m_emptyItem is already
        // assigned, the whole block is skipped, including the take-off click binding. The list
        // order is fixed: icon, parent panel, placeholder, lock marker, take-off button.
        if (m_emptyItem == null)
        {
            AttributeList attrList = GetAttrList();
            m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
            m_parentPanel = ComponentFactory.Inst.GetComponent<EquipCompoundPanel>(attrList.m_lstGameObj[1]);
            m_emptyItem = attrList.m_lstGameObj[2];
            m_lockObj = attrList.m_lstGameObj[3];
            m_takeOffBtn = attrList.m_lstGameObj[4];
            UIEventListener.Get(m_takeOffBtn).onClick = TakeOffBtnOnClick;
        }
    }
	
    // 摘下按钮
    public void TakeOffBtnOnClick(GameObject go)
    {
        // Hides the real item first; SetDefalutShowIcon turns the icon back on as a preview only
        // when the parent has a compound type. SetSate(Empty) then clears m_CItem because no item
        // is passed. UpdateRate is called explicitly afterwards, because SetSate calls it only
        // when an item is supplied.
        m_itemCtrl.gameObject.SetActive(false);

        m_emptyItem.SetActive(true);
        SetDefalutShowIcon();
        SetSate(EState.Empty);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();

    }

    //设置状态
    public void SetSate(EState eState,CItem vCItem=null)
    {
        // Makes sure the object references exist before the switch uses them, whichever of this
        // call and Awake runs first.
        InitInspect();
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                m_emptyItem.SetActive(true);
                m_lockObj.SetActive(false);
                m_takeOffBtn.SetActive(false);
                SetDefalutShowIcon();
                break;
            case EState.Lock:
                m_emptyItem.SetActive(false);
                m_lockObj.SetActive(true);
                m_itemCtrl.gameObject.SetActive(false);
                m_takeOffBtn.SetActive(false);
                break;
            // The Item case leaves the take-off button alone; it is shown below only when an item
            // is actually passed.
            case EState.Item:
                m_emptyItem.SetActive(false);
                m_lockObj.SetActive(false);
                m_itemCtrl.gameObject.SetActive(true);
                break;
        }
        // Assigned on every call, so setting any state without an item drops the previously held
        // item.
        m_CItem = vCItem;
        if (vCItem != null)
        {
            // Removes the UIEventListener click callback, then ChangeItem draws the item with this
            // slot's bit setting and the next two calls configure the icon's click and get-way
            // display.
            UIEventListener.Get(m_itemCtrl.gameObject).onClick = null;
            m_itemCtrl.ChangeItem(vCItem, equipItemBitNum);
            m_itemCtrl.SetNoneBtnOnClick();
            m_itemCtrl.SetShowGetWay(false);

            m_takeOffBtn.SetActive(true);
            // The parent recomputes its rate each time a real item is placed in the slot.
            m_parentPanel.UpdateRate();
        }
    }

    // 显示空白图标（创建合成时）
    void SetDefalutShowIcon()
    {
        // The preview is built only when the parent has a compound type; otherwise the icon keeps
        // whatever active state it had, which is hidden when coming from the take-off button.
        FB_EquipCompoundType type = m_parentPanel.GetEquipCompoundType();
        if (type!=null)
        {
            m_itemCtrl.gameObject.SetActive(true);
            // Not null here, since SetShowItem returns null only for a null type and that case is
            // excluded above.
            ShowData showData = SetShowItem(type);
            // 显示阶级星级、品阶
            m_itemCtrl.SetStartLevel(showData.Star);
            m_itemCtrl.SetStartIcon("star");
            m_itemCtrl.m_ItemCount.gameObject.SetActive(false);
            m_itemCtrl.m_Combat.gameObject.SetActive(false);
            m_itemCtrl.m_Bind.gameObject.SetActive(false);
            m_itemCtrl.m_JieShu.gameObject.SetActive(true);
            m_itemCtrl.m_Mask.SetActive(true);
            m_itemCtrl.InitItemTitle();
            UIManager.SetItemIcon(m_itemCtrl.m_Mask.GetComponent<UISprite>(), "common_mask", E_Atlas.date01);
            UIManager.SetAtlas(m_itemCtrl.m_ItemIcon, UIManager.mItemIconAtlas[1]);

            // Only a preview with Quality 5 and Star 3 shows the first child of ItemTitle. For
            // example, a compound type with Quality 6 maps through SetShowItem to (5, 3) and turns
            // it on. Quality 5 with StarNum 3 maps to (5, 2) and turns it off.
            if (showData.Star == 3 && showData.Quality == 5)
            {
                if (m_itemCtrl.transform.Find("ItemTitle")!=null)
                {
                    m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(true);
                }

            }
            else
            {
                if (m_itemCtrl.transform.Find("ItemTitle")!=null)
                {
                    m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(false);
                }
            }
            // 处理特效
            if (m_itemCtrl.transform.Find("QualityEffect") != null)
            {
                m_itemCtrl.transform.Find("QualityEffect").gameObject.SetActive(false);
            }

            //根据配置设置装备显示的图标
            FB_EquipAttr attr = m_parentPanel.GetEquipAttr();
            // Three icon branches follow, tested in order. Component 3 or 0 with RMBAttribute -1
            // uses the fixed common_wuqi sprite. Component 8, 9 or 2, or any RMBAttribute of 0 or
            // more, copies the icon from the compound recipe's required item. Anything else uses
            // common_fangjv. A Component 3 entry with RMBAttribute 0 therefore lands in the second
            // branch.
            if (attr!=null)
            {
                //武器数据无法配置显示图标，所以特殊处理
                if ((attr.Component == 3 || attr.Component == 0) && attr.RMBAttribute == -1)
                {
                    UIManager.SetSprite(m_itemCtrl.m_ItemIcon, "common_wuqi", null);
                    UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(showData.Quality, CommonItemType.Square_Big));
                    // The tier number comes from the parent; its color prefix is resolved one
                    // frame later inside DelaySetJieShuStr.
                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, m_parentPanel.GetPinJie()));
                }
                // 合成装备显示娄同款状态
                else if (attr.Component == 8 ||  
                    attr.Component == 9 || 
                    attr.Component == 2
                    || attr.RMBAttribute > -1)
                {
                    // The recipe is looked up with the attribute's Id as key, and
                    // GetRequireIDList(1) gives the item whose icon, quality, stars and tier are
                    // shown. If any lookup returns null, the earlier star settings stay and the
                    // icon sprite is not changed.
                    FB_ItemCompoundBase itemCom = FB_ItemCompoundBaseProvider.Instance.GetDataById(attr.Id);
                    if (itemCom!=null)
                    {
                        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemCom.GetRequireIDList(1));
                        if (commonItem!=null)
                        {
                            UIManager.SetSprite(m_itemCtrl.m_ItemIcon, commonItem.Icon, null);
                            UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(commonItem.Quality, CommonItemType.Square_Big));
                            FB_EquipAttr attr02 = FB_EquipAttrProvider.Instance.GetDataById(commonItem.Id);
                            if (attr02!=null)
                            {
                                m_itemCtrl.SetStartLevel(attr02.StarCount);
                                //特殊处理装备图鉴
                                if (attr.RMBAttribute > -1)
                                {
                                    // RMBAttribute of 0 or more switches to the star_01 icon and
                                    // the three-argument coroutine, which colors the tier by
                                    // whether the player meets that item's requirements. Otherwise
                                    // the color follows the target item's label.
                                    m_itemCtrl.SetStartIcon("star_01");
                                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, attr02.JieLvl, itemCom.GetRequireIDList(1)));
                                }
                                else
                                {
                                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, attr02.JieLvl));
                                }

                                // Always hidden in this branch, overriding the quality and star
                                // choice made above.
                                if (m_itemCtrl.transform.Find("ItemTitle") != null)
                                {
                                    m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    UIManager.SetSprite(m_itemCtrl.m_ItemIcon, "common_fangjv", null);
                    UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(showData.Quality, CommonItemType.Square_Big));
                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, m_parentPanel.GetPinJie()));
                }
            }
            

            // 移除点击往上传
            m_itemCtrl.gameObject.GetComponent<UIButton>().onClick.Clear();
            // After the UIButton onClick list is cleared, the parent binds its own click handling
            // on the preview icon.
            m_parentPanel.SetBtnClick(m_itemCtrl.gameObject);
        }
    }

    /// <summary>
    /// Writing is deferred to end of frame, and the target label is read at that moment, not when
    /// the coroutine was started. The tier is wrapped in the color tag copied from that label, or
    /// [5C4029] when none is found. Example: a target label "[AABBCC]3階[-]" yields "[AABBCC]", so
    /// jieShu 4 becomes "[AABBCC]4階[-]".
    /// </summary>
    private IEnumerator DelaySetJieShuStr(UILabel label, int jieShu)
    {
        yield return new WaitForEndOfFrame();

        if (string.IsNullOrEmpty(SetJieShuStr()))
        {
            label.text = string.Format("{0}{1}階[-]", "[5C4029]", jieShu);
        }
        else
        {
            label.text = string.Format("{0}{1}階[-]", SetJieShuStr(), jieShu);
        }
    }

    /// <summary>
    /// Writes a default-colored tier right after the frame wait. If vEquipId has attribute data, it
    /// rewrites the label using the JieLvl of a temporary CItem built for that id instead of
    /// jieShu.
    /// </summary>
    private IEnumerator DelaySetJieShuStr(UILabel label, int jieShu, int vEquipId)
    {
        yield return new WaitForEndOfFrame();
        label.text = string.Format("{0}{1}階[-]", "[5C4029]", jieShu);
        FB_EquipAttr attr02 = FB_EquipAttrProvider.Instance.GetDataById(vEquipId);
        if (attr02 == null)
        {
            yield break;
        }
        CItem tItem = new CItem();
        // The requirement check runs only when the player's ChangeJobId and the item's
        // MenPaiRequire match after integer division by 10 and the requirement is positive. For
        // example, 23 and 21 both give 2 and are checked, while a requirement of 0 keeps the
        // default color.
        tItem.ItemId = attr02.Id;
        //职业或进阶等级不满足穿戴要求时显示红色
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId/10== tItem.GetMenPaiRequire()/10 && tItem.GetMenPaiRequire()>0)
        {
            // The advance range is inclusive: a BigLevel equal to the minimum or maximum passes.
            if (GameManager.gameManager.PlayerDataPool.ChangeJobId < tItem.GetCommonItemTab.MenPaiRequire ||
                (int)Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.BigLevel < tItem.GetMinAdvRequire() ||
                (int)Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.BigLevel > tItem.GetMaxAdvRequire())
            {
                label.text = string.Format("[FF5D6B]{0}階[-]", tItem.GetEquipAttrTab.JieLvl);
            }
            else
            {
                label.text = string.Format("[5C4029]{0}階[-]", tItem.GetEquipAttrTab.JieLvl);
            }  
        }
        else
        {
            label.text = string.Format("[5C4029]{0}階[-]", tItem.GetEquipAttrTab.JieLvl);
        }    
    }

    //由中间装备确定色值
    private string SetJieShuStr()
    {
        // Returns the text from the first '[' through the first ']' of the target item's tier
        // label, brackets included, so a label that starts with a color tag yields just that tag.
        // It returns an empty string when there is no target, no text, or no bracket pair in
        // order. For example, "]x[" gives empty because the first ']' comes before the first '['.
        UIItemCtrl middleItemCtrl = m_parentPanel.GetTargetItemCtrl();
        string buffStr = "";
        if (middleItemCtrl!=null)
        {
            string m_middleStr = middleItemCtrl.m_JieShu.text;
            if (middleItemCtrl.m_JieShu == null)
            {
                return "";
            }

            if (!string.IsNullOrEmpty(m_middleStr))
            {
                int startIndex = -1;
                int endIndex = -1;

                // 查找第一个 '[' 的索引
                for (int i = 0; i < m_middleStr.Length; i++)
                {
                    if (m_middleStr[i] == '[')
                    {
                        startIndex = i;
                        break;
                    }
                }

                // 查找第一个 ']' 的索引
                for (int i = 0; i < m_middleStr.Length; i++)
                {
                    if (m_middleStr[i] == ']')
                    {
                        endIndex = i;
                        break;
                    }
                }

                // 如果找到了起始和结束的位置
                if (startIndex != -1 && endIndex != -1 && endIndex > startIndex)
                {
                    // 使用 Substring 方法提取子字符串
                    buffStr = m_middleStr.Substring(startIndex, endIndex - startIndex + 1);
                }
            }
        }
        return buffStr;
    }
    //根据合成类型确定显示的品阶和星级
    public ShowData SetShowItem(FB_EquipCompoundType m_equipCompoundType)
    {
        // Pure mapping from compound type to preview quality and star: Quality 5 with StarNum 2
        // gives (4, 2), with StarNum 3 gives (5, 2), and Quality 6 gives (5, 3). Any other input
        // returns a ShowData with both fields 0.
        if (m_equipCompoundType == null)
        {
            return null;
        }

        ShowData showData = new ShowData();
        if (m_equipCompoundType.Quality == 5)
        {
            if (m_equipCompoundType.StarNum == 2)
            {
                showData.SetData(4, 2);
            }
            else if (m_equipCompoundType.StarNum == 3)
            {
                showData.SetData(5, 2);
            }
        }
        else if (m_equipCompoundType.Quality == 6)
        {
            showData.SetData(5, 3);
        }
        return showData;
    }

    public EState GetState()
    {
        return m_state;
    }

    public void SyncBreathing()
    {
        //空白装备增加呼吸灯
        if (GetState() == EState.Empty)
        {
           // Only empty slots replay the tween; ResetToBeginning then PlayForward restarts the
           // alpha animation from its start, so calling this on several slots together puts their
           // pulses in step. It expects a child named Sprite carrying a TweenAlpha under the
           // placeholder.
           var trans = m_emptyItem.transform.Find("Sprite");

            var ttt = trans.GetComponent<TweenAlpha>();

            ttt.ResetToBeginning();
            ttt.PlayForward();
        }
    }
}

/// <summary>
/// Holder for the preview quality and star count produced by SetShowItem; both fields stay 0 until
/// SetData is called.
/// </summary>
public class ShowData
{
    public int Quality;
    public int Star;
    public void SetData(int quality, int star)
    {
        Quality = quality;
        Star = star;
    }
}
