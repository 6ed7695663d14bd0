/*
 * Builds the action buttons for a popup about a selected item unit or diamond unit and sends the
 * matching network requests when they are clicked. Awake caches the scene references by position
 * and must run before any Init call. Each Init method stores the selected unit in a field, fills
 * the button grid with clones of the prefab button, and binds labels and click handlers to the
 * left and right buttons. The handlers later read the selected unit back from those fields, look
 * up its config by Id, send a request, and close the tip popups. m_JustOne records which action a
 * lone grid button carries, so JustOneLeftBtn can rebind it onto a fixed button.
 */
using UnityEngine;
using System;
using Shark;
using System.Collections.Generic;
using DG.Tweening;
using NextGenWar.Module.Configs;

public class GuShenItemButtonLogic : ComponentBase
{
    //滑动列表
    private UIScrollView m_BtnScrollView;
    private UIGrid m_BtnGrid;
    //预制按钮
    private GameObject m_ButtonItemObj;
    private GameObject m_RightBtn;
    private GameObject m_LeftBtn;
    private GameObject m_Arrow;
    private GameObject m_GuildWarehouse;
    private GameObject m_LeftRedPoint;
    //时效道具的剩余时间
    private UILabel m_ExpireTime;
    private UILabel m_MoneyLabel;
    private UILabel m_GuildWarehousePoint;

    //用于判断滑动是否打开
    private bool m_IsOpen;
    //基本按钮的序号
    private int m_WarehouseIndex;
    //军团仓库序号
    private int m_GuildWarehouseIndex;
    //藏宝阁序号
    private int m_TreasureWarehouseIndex;
    //藏品序号
    private int m_CollectionIndex; 
    private int m_nShenShouUnitId;
    ///獲得魂匠的戰役ID
    private int m_HunJiangBattleId;

    private int m_SkillIndex;
    /// <summary>
    /// 神瞳
    /// </summary>
    private int m_ShenTongIndex;
    //传世之宝的InfoID
    private int m_StrId;
    private string m_Message;

    private SMDOldGodItemUnit m_SelectGuShenItem; //当前选中的神甲
    private SMDOldGodDiamondUnit m_SelectGuShenDiamondItem; //当前选中的钻石

    private EItemLeftBtnType m_JustOne;

    public override void Awake()
    {
        // InitAttr resets the per-item fields and InitInspector fills the scene references that
        // every Init method and handler dereferences.
        InitAttr();
        InitInspector();
    }
    //设置属性为空
    private void InitAttr()
    {
        m_WarehouseIndex = -1;
        m_GuildWarehouseIndex = -1;
        m_TreasureWarehouseIndex = -1;
        m_CollectionIndex = -1;
        m_nShenShouUnitId = -1;
        m_HunJiangBattleId = -1;
        m_SkillIndex = -1;
        m_ShenTongIndex = -1;
        m_StrId = -1;
        m_Message = string.Empty;
    }
    private void InitInspector()
    {
        // Every reference below is bound by its position in the component's attribute list, so
        // that list's order must match these indexes; a reordered or shorter list binds the wrong
        // object or throws.
        AttributeList tAttrList = GetAttrList();
        List<GameObject> tObjList = tAttrList.m_lstGameObj;
        List<UISprite> tSprList = tAttrList.m_lstSprite;
        List<UILabel> tLabList = tAttrList.m_lstLabel;

        m_BtnScrollView = tObjList[0].GetComponent<UIScrollView>();
        m_BtnGrid = tObjList[1].GetComponent<UIGrid>();
        m_ButtonItemObj = tObjList[2];
        m_RightBtn = tObjList[3];
        m_LeftBtn = tObjList[4];
        m_Arrow = tObjList[5];
        m_GuildWarehouse = tObjList[6];
        m_LeftRedPoint = tObjList[7];

        m_ExpireTime = tLabList[0];
        m_MoneyLabel = tLabList[1];
        m_GuildWarehousePoint = tLabList[2];

    }

    /// <summary>
    /// Plain item mode: the left button is hidden and only the right button acts, bound to the
    /// decompose handler.
    /// </summary>
    public void InitGuShenItemBtn(SMDOldGodItemUnit vItem)
    {
        m_SelectGuShenItem = vItem;
        m_LeftBtn.SetActive(false);
        // Each button's label is read as the UILabel on its first child, and the same layout is
        // assumed for every button below.
        m_RightBtn.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662133);
        UIEventListener.Get(m_RightBtn).onClick = GuShenFJBtnOnClick;
    }  
    
    /// <summary>
    /// Equip mode fills the left side first and then relabels the right button for equip or
    /// unequip.
    /// </summary>
    public void InitGuShenEquipBtn(SMDOldGodItemUnit vItem, bool bIsEquiped)
    {
        m_SelectGuShenItem = vItem;
        InitGuShenLeftBtn(bIsEquiped);
         
        InitGuShenRightBtn(bIsEquiped);
    } 
    private void InitGuShenLeftBtn(bool bIsEquiped)
    {
        //先清除按钮
        ComponentTools.DestroyChildrenComponents(m_BtnGrid.transform, this);

        var guShenData = GameManager.gameManager.PlayerDataPool.GuShenData;
        // If the config is missing the method returns with the grid cleared, and the left button
        // keeps whatever state an earlier call left.
        var tConfig = FB_OldGodItemBaseProvider.Instance.GetDataById(m_SelectGuShenItem.Id);
        if (tConfig == null)
        {
            return;
        } 

        //分解
        if (!bIsEquiped)
        { 
            GameObject componentObj = NGUITools.AddChild(m_BtnGrid.gameObject, m_ButtonItemObj);
            componentObj.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663379);
            UIEventListener.Get(componentObj).onClick = GuShenFJBtnOnClick;
            m_JustOne = EItemLeftBtnType.Type_GuShenFJ;
        }
        //强化
        else
        { 
            GameObject componentObj = NGUITools.AddChild(m_BtnGrid.gameObject, m_ButtonItemObj);
            componentObj.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662152);
            UIEventListener.Get(componentObj).onClick = GuShenLevelUpBtnOnClick;
            m_JustOne = EItemLeftBtnType.Type_GuShenLevelUp;
        } 
        UILabel moreLabel = m_LeftBtn.transform.GetChild(0).GetComponent<UILabel>();
        // Zero children hides the left button. One child skips the scroll list and moves the
        // single action onto a fixed button, which is the path taken here. Two or more children
        // turn the left button into a toggle that opens the scroll list.
        if (m_BtnGrid.transform.childCount == 0)
        {
            m_LeftBtn.SetActive(false);
            return;
        }
        else
        {
            //如果只有一个按钮存在
            if (m_BtnGrid.transform.childCount == 1)
            {
                m_LeftBtn.SetActive(true);
                m_BtnScrollView.gameObject.SetActive(false);
                JustOneLeftBtn();
            }
            else
            {
                // The list starts hidden with the arrow visible; MoreBtnonClick opens and closes
                // it.
                m_BtnScrollView.gameObject.SetActive(false);
                m_LeftBtn.SetActive(true);
                m_Arrow.SetActive(true);
                moreLabel.text = StrDictionary.GetClientDictionaryString(1662126);
                UIEventListener.Get(m_LeftBtn).onClick = MoreBtnonClick;
            }
        }
    }

    private void InitGuShenRightBtn(bool bIsEquiped)
    {
        // Equipped items get unequip on the right button and unequipped items get equip. Assigning
        // onClick replaces any handler bound earlier.
        if (bIsEquiped)
        {
            m_RightBtn.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662137);
            UIEventListener.Get(m_RightBtn).onClick = GuShenUnEquipBtnOnClick;
        }
        else
        {
            m_RightBtn.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662151);
            UIEventListener.Get(m_RightBtn).onClick = GuShenEquipBtnOnClick;
        }
    }

    /// <summary>
    /// The request carries the config's GodId and the unit's Guid. The popups close as soon as it
    /// is sent, and the client changes no local state here.
    /// </summary>
    public void GuShenEquipBtnOnClick(GameObject vObj)
    {
        FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(m_SelectGuShenItem.Id);
        if (config == null)
            return;

        CG_EquipOldGod_Ask tMsg = new CG_EquipOldGod_Ask();
        tMsg.GodId = config.GodId;
        tMsg.Guid = m_SelectGuShenItem.Guid;
        NetworkSystem.Instance.SendMessage(tMsg);
        ClosePopUI();
    }

    public void GuShenUnEquipBtnOnClick(GameObject vObj)
    {
        FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(m_SelectGuShenItem.Id);
        if (config == null)
            return; 
        CG_UnEquipOldGod_Ask tMsg = new CG_UnEquipOldGod_Ask();
        tMsg.GodId = config.GodId;
        tMsg.Guid = m_SelectGuShenItem.Guid;
        NetworkSystem.Instance.SendMessage(tMsg);
        ClosePopUI();
    }
    
    /// <summary>
    /// The chosen GodId and Component are written into the shared GuShenData before UI 661 is
    /// shown. ClosePopUI runs even when the config is missing.
    /// </summary>
    public void GuShenLevelUpBtnOnClick(GameObject vObj)
    {
        FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(m_SelectGuShenItem.Id);
        if (config != null)
        {
            GameManager.gameManager.PlayerDataPool.GuShenData.LevelUpSelectGuShenId = config.GodId;
            GameManager.gameManager.PlayerDataPool.GuShenData.LevelUpSelectComponent = config.Component;
            UIManager.ShowUI(661);
        }
        ClosePopUI();
    }  

    public void GuShenFJBtnOnClick(GameObject vObj)
    {
        if (m_SelectGuShenItem == null)
        {
            return;
        }
        FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(m_SelectGuShenItem.Id);
        if (config == null)
        {
            return;
        }
        // Only items with Component > 0 and Quality >= 5 ask for confirmation. For example,
        // Quality 5 with Component 1 opens an OK/Cancel box, and the request waits for
        // SendGuShenDecomposeMsg. Quality 4 is sent at once. The name is wrapped in its quality
        // color and closed with NGUI's "[-]" tag.
        if (config.Component > 0 && config.Quality >= 5)
        {
            string quality = ColorManager.ItemQualityColor[config.Quality] + config.Name + "[-]";
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(26665, quality), null, SendGuShenDecomposeMsg);
        }
        else
        {
            CG_DecomposeOldGodItem_Ask tMsg = new CG_DecomposeOldGodItem_Ask();
            tMsg.GuidList.Add(m_SelectGuShenItem.Guid);
            NetworkSystem.Instance.SendMessage(tMsg);

        }
        // These UIs close on both paths, so in the confirm case they close before the player
        // answers the box.
        UIManager.CloseUI(656);
        UIManager.CloseUI(657);
        UIManager.CloseUI(658);
    }

    /// <summary>
    /// Runs as the OK callback of the confirmation box and rechecks the selected unit, because the
    /// box can be answered after this component's state has changed.
    /// </summary>
    void SendGuShenDecomposeMsg()
    {
        if (m_SelectGuShenItem != null)
        {
            CG_DecomposeOldGodItem_Ask tMsg = new CG_DecomposeOldGodItem_Ask();
            tMsg.GuidList.Add(m_SelectGuShenItem.Guid);
            NetworkSystem.Instance.SendMessage(tMsg);
        }
    }

    /// <summary>
    /// Static, so other code can also dismiss the tips and clear the item control's selection. The
    /// ItemCtrl null check covers the case where no item control exists.
    /// </summary>
    public static void ClosePopUI()
    {
        UIManager.CloseAllTipUI();
        if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }
    }
    
    //更多按钮滑动
    void MoreBtnonClick(GameObject go)
    {
        // Toggles the scroll list. The arrow is rotated 180 degrees when the list is closed and 0
        // degrees when it is open, and the sound plays on every click.
        if (m_IsOpen)
        {
            m_BtnScrollView.gameObject.SetActive(false);
            m_IsOpen = false;
            m_Arrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
        }
        else
        {
            m_BtnScrollView.gameObject.SetActive(true);
            // The grid is repositioned on open so that children added while it was hidden get laid
            // out.
            m_BtnGrid.Reposition();
            m_IsOpen = true;
            m_Arrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
    }

    //只有一个按钮存在的时候，调用此函数
    void JustOneLeftBtn()
    {
        GameObject tButton = null;
        // If the right button is visible, the single action goes on the left button with the arrow
        // hidden. Otherwise the left button is hidden and the right button is shown to carry the
        // action instead.
        if (m_RightBtn.activeSelf)
        {
            m_LeftBtn.SetActive(true);
            m_BtnScrollView.gameObject.SetActive(false);
            m_Arrow.SetActive(false);
            tButton = m_LeftBtn;
        }
        else
        {
            m_LeftBtn.SetActive(false);
            m_RightBtn.SetActive(true);
            m_BtnScrollView.gameObject.SetActive(false);
            tButton = m_RightBtn;
        }
        //非常特殊
        CommSetBtnEvent(m_JustOne, tButton);
    }
    void CommSetBtnEvent(EItemLeftBtnType tType , GameObject m_BtnObj)
    {
        //给按钮对应的刷新
        UILabel tBtnLable = m_BtnObj.transform.GetChild(0).GetComponent<UILabel>();
        // Enum values other than these two leave the button's label and handler unchanged.
        switch (tType)
        {
            case EItemLeftBtnType.Type_GuShenFJ:
                tBtnLable.text = StrDictionary.GetClientDictionaryString(1663379);
                UIEventListener.Get(m_BtnObj).onClick = GuShenFJBtnOnClick;
                break;
            case EItemLeftBtnType.Type_GuShenLevelUp:
                tBtnLable.text = StrDictionary.GetClientDictionaryString(1662152);
                UIEventListener.Get(m_BtnObj).onClick = GuShenLevelUpBtnOnClick;
                break;
        }
    }


    /// <summary>
    /// Diamond counterpart of InitGuShenItemBtn: it stores the diamond unit, hides the left button,
    /// and binds the right button.
    /// </summary>
    public void InitGuShenDiamondItemBtn(SMDOldGodDiamondUnit vItem)
    {
        m_SelectGuShenDiamondItem = vItem;
        m_LeftBtn.SetActive(false);
        m_RightBtn.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662133);
        UIEventListener.Get(m_RightBtn).onClick = GuShenDiamondFJBtnOnClick;
    }
     
    public void InitGuShenDiamondEquipBtn(SMDOldGodDiamondUnit vItem, bool bIsEquiped)
    {
        m_SelectGuShenDiamondItem = vItem;
        InitGuShenDiamondLeftBtn(bIsEquiped);

        InitGuShenDiamondRightBtn(bIsEquiped);
    }
    private void InitGuShenDiamondLeftBtn(bool bIsEquiped)
    {
        //先清除按钮
        ComponentTools.DestroyChildrenComponents(m_BtnGrid.transform, this);

        var guShenData = GameManager.gameManager.PlayerDataPool.GuShenData;
        // The config lookup uses the diamond provider; the child-count branching after it follows
        // InitGuShenLeftBtn.
        var tConfig = FB_OldGodDiamondBaseProvider.Instance.GetDataById(m_SelectGuShenDiamondItem.Id);
        if (tConfig == null)
        {
            return;
        } 

        UILabel moreLabel = m_LeftBtn.transform.GetChild(0).GetComponent<UILabel>();
        if (m_BtnGrid.transform.childCount == 0)
        {
            m_LeftBtn.SetActive(false);
            return;
        }
        else
        {
            //如果只有一个按钮存在
            if (m_BtnGrid.transform.childCount == 1)
            {
                m_LeftBtn.SetActive(true);
                m_BtnScrollView.gameObject.SetActive(false);
                JustOneLeftBtn();
            }
            else
            {
                m_BtnScrollView.gameObject.SetActive(false);
                m_LeftBtn.SetActive(true);
                m_Arrow.SetActive(true);
                moreLabel.text = StrDictionary.GetClientDictionaryString(1662126);
                UIEventListener.Get(m_LeftBtn).onClick = MoreBtnonClick;
            }
        }
    }

    private void InitGuShenDiamondRightBtn(bool bIsEquiped)
    {
        // The right button is rebound only for unequipped diamonds while function-open bit 290 is
        // set. In every other case its label and handler stay as an earlier Init call left them.
        if (!bIsEquiped && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 290))
        {
            m_RightBtn.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669741);
            UIEventListener.Get(m_RightBtn).onClick = GuShenDiamondCompoundBtnOnClick;
        }
    }
    
    public void GuShenDiamondFJBtnOnClick(GameObject vObj)
    {
    }
    /// <summary>
    /// Sends a decompose request whose list holds just the selected diamond's Guid, and does
    /// nothing if no diamond is selected.
    /// </summary>
    void SendGuShenDiamondDecomposeMsg()
    {
        if (m_SelectGuShenDiamondItem != null)
        {
            CG_DecomposeOldGodDiamond_Ask tMsg = new CG_DecomposeOldGodDiamond_Ask();
            tMsg.GuidList.Add(m_SelectGuShenDiamondItem.Guid);
            NetworkSystem.Instance.SendMessage(tMsg);
        }
    }

    public void GuShenDiamondCompoundBtnOnClick(GameObject vObj)
    {
        // This handler checks bit 250, not the bit 290 that decided whether the button was shown.
        // When bit 250 is set, UI 211 opens and its callback fires the event that selects tab 10.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 250))
        {
            return;
        }
        UIManager.ShowUI(211, (s, p) => {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 10);
        });
        ClosePopUI();
    }

    /// <summary>
    /// 出售
    /// </summary>
    /// <param name="vObj"></param>
    public void GuShenDiamondAuctionBtnOnClick(GameObject vObj)
    {
        // Returns without opening anything when Utils.IsInOtherWorld(true, 0) is true.
        if (Utils.IsInOtherWorld(true, 0))
        {
            return;
        }
        UIManager.ShowUI(107, (bool bSynnc, object[] vParam) =>
        {
            // The lambda reads m_SelectGuShenDiamondItem when UI 107 calls back, not when the
            // click happens, so the field's value at that moment is what gets sent.
            CEventManager.Instance.FireEvent<object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, m_SelectGuShenDiamondItem, EAuctionItemType.EAIT_Diamond);
        });

        UIManager.CloseUI(665);

        ClosePopUI();
    }
}
