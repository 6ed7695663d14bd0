/*
 * Drives one shop row. InitItem copies a FB_CopySceneShop entry into the row's icons, name, cost
 * and hint labels, and enables or greys the buy button based on the player's level and cost-item
 * count. A click on the buy button runs echangeBtn, which repeats those checks through
 * JugleEchange and only then sends CG_CSShopExchange_Ask with the row's ID. OnEChangeSuccess
 * rechecks the cost after an exchange. InitInspector must run first, as every other method uses
 * the fields it binds.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using Shark;
using Games.Item;
using Games.Item.Logic;

public class shopInfo : ComponentBase
{
    /// <summary>
    /// 名字
    /// </summary>
    private UILabel m_EquipName;

    private UILabel m_CostNum;

    private UILabel EquipJifenTips;

    /// <summary>
    /// 购买按钮
    /// </summary>
    private GameObject m_BuyBtn;

    /// <summary>
    /// 不可购买按钮
    /// </summary>
    private GrayUISprite m_noBuyBtn;

    private UIItemCtrl m_ItemIcon;
    private UIItemCtrl m_CostIcon;

    /// <summary>
    /// 商城的选择下标
    /// </summary>
    private int ShopIndex;
    /// <summary>
    /// 兑换品
    /// </summary>
    const int CostItemId = 105500001;

    /// <summary>
    /// Added to JieLvl to get the dictionary id of the JieLvl text. CsShop.Jie holds the same ids,
    /// since 1667063 + JieNum[i] equals Jie[i] (4 gives 1667067).
    /// </summary>
    private int nStartJie = 1667063;

    public FB_CopySceneShop ShopInfo { get; set; }


    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    private void InitInspector()
    {
        // Fields are bound by list position, so the prefab's AttributeList order must match this
        // order.
        AttributeList param = transform.GetComponent<AttributeList>();

        int index = 0;
        List<GameObject> objs = param.m_lstGameObj;
        m_BuyBtn = objs[index++];
        m_noBuyBtn = objs[index++].GetComponent<GrayUISprite>();
        m_ItemIcon = CheckAndAddComp<UIItemCtrl>(objs[index++]);
        m_CostIcon = CheckAndAddComp<UIItemCtrl>(objs[index++]);

        index = 0;
        List<UILabel> labels = param.m_lstLabel;
        m_EquipName = labels[index++];
        m_CostNum = labels[index++];
        EquipJifenTips = labels[index++];
    }

    public void echangeBtn(GameObject vObj)
    {
        if (!JugleEchange())
        {
            return;
        }
        // A failed check in JugleEchange returns here with no message sent and nothing shown to
        // the player.
        CG_CSShopExchange_Ask Packet = new CG_CSShopExchange_Ask();
        Packet.Index = ShopIndex;

        NetworkSystem.Instance.SendMessage(Packet);
    }

    public bool JugleEchange()
    {
        // The row is looked up again by ShopIndex, while the level test reads LevelLimit from
        // ShopInfo; InitItem sets both from the same entry.
        FB_CopySceneShop eShopData = FB_CopySceneShopProvider.Instance.GetDataById(ShopIndex);
        if (eShopData == null)
            return false;
        //获取物品信息
        FB_CommonItem itemDic = FB_CommonItemProvider.Instance.GetDataById(eShopData.AwardItemId);
        if (itemDic == null)
            return false;

        //玩家等级
        int myLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        //物品等级限制
        if (ShopInfo.LevelLimit > myLevel)
        {
            return false;
        }

        //消耗品不足
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(eShopData.ConsumItemId) < eShopData.ConsumNum)
        {
            return false;
        }

        return true;
    }

    public void OnEChangeSuccess()
    {
        //兑换成功后判断是否显示置灰
        FB_CopySceneShop eShopData = FB_CopySceneShopProvider.Instance.GetDataById(ShopIndex);
        if (eShopData == null)
            return;

        //消耗品不足
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(eShopData.ConsumItemId) < eShopData.ConsumNum)
        {
            // This only greys the row; nothing here restores the enabled state.
            m_CostNum.color = Utils.GetColorByString("FF5D6B");
            m_noBuyBtn.gameObject.SetActive(true);
            m_noBuyBtn.SetGray();
            m_BuyBtn.GetComponent<UIButtonScale>().enabled = false;
        }
    }

    public void InitItem(FB_CopySceneShop vShop)
    {
        // ShopIndex and ShopInfo are set before the config lookup, so they change even when the
        // award item has no entry and the method returns early.
        ShopIndex = vShop.ID;
        ShopInfo = vShop;
        //初始化物品icon
        CItem itemData = new CItem();
        itemData.ItemId = vShop.AwardItemId;
        itemData.BindFlag = vShop.IsBind;

        //获取物品信息
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById((int)vShop.AwardItemId);
        if (item == null)
            return;

        //装备执元信息
        int EquipType = vShop.Component;
        CItem EquipedItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(EquipType);
        if(EquipedItem == null)
            EquipJifenTips.text = StrDictionary.GetClientDictionaryString_WithNameSex(97002);
        else
            EquipJifenTips.text = StrDictionary.GetClientDictionaryString_WithNameSex(97003, EquipedItem.GetCombatValue());

        //文本设置
        if (vShop.JieLvl >= 0)
        {
            // The name is the item name, a separator, then the JieLvl text; e.g. JieLvl 5 reads
            // dictionary id 1667068.
            StringBuilder strBuilder = MyStrBuilder.Get();
            strBuilder.Append(item.Name);
            strBuilder.Append("·");
            strBuilder.Append(StrDictionary.GetClientDictionaryString((nStartJie + vShop.JieLvl)));

           string ShowName = strBuilder.ToString();
           MyStrBuilder.Recycle(strBuilder);

            m_EquipName.text = ShowName;
        }

        //item初始化设置
        m_ItemIcon.ChangeItem(itemData, Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.CSSCOPE_PERVIEW));
        //给装备
        m_ItemIcon.FakeComabtValue = vShop.Score;
        m_ItemIcon.SetBtnOnClickCopySceneShop();
        // Items with an equipment attribute entry get SetCombat with the score alone; other items
        // also pass true.
        if(itemData.GetEquipAttrTab!=null)
        {
            m_ItemIcon.SetCombat(vShop.Score);
        }
        else
        {
            m_ItemIcon.SetCombat(vShop.Score, true);
        }
        //消耗品初始化设置
        CItem costItemData = new CItem();
        costItemData.ItemId = vShop.ConsumItemId;
        costItemData.ItemCount = vShop.ConsumNum;
        int myLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        m_CostIcon.ChangeItem(costItemData, Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.CSSCOPE_INFO));
        m_CostIcon.SetBtnOnClickNoneBtnAndNoneGetPath();

        //设置购买要求
        m_CostNum.text = vShop.ConsumNum.ToString();

        //消耗品数量
        int ConsumNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vShop.ConsumItemId);
        // The level check runs first and may clear the grey state; the cost check after it can
        // grey the button again, so the button stays enabled only when both pass. A level that is
        // too low also replaces the hint text set above.
        if (vShop.LevelLimit > myLevel)
        {
            m_noBuyBtn.gameObject.SetActive(true);
            m_noBuyBtn.SetGray();
            m_BuyBtn.GetComponent<UIButtonScale>().enabled = false;
            EquipJifenTips.text = StrDictionary.GetClientDictionaryString_WithNameSex(97004, Utils.GetLvlString(vShop.LevelLimit, true) + Utils.Ji);
        }
        else
        {
            m_noBuyBtn.gameObject.SetActive(false);
            m_noBuyBtn.ClearGray();
            m_BuyBtn.GetComponent<UIButtonScale>().enabled = true;
        }

        if (ConsumNum < vShop.ConsumNum)
        {
            m_CostNum.color = Utils.GetColorByString("FF5D6B");
            m_noBuyBtn.gameObject.SetActive(true);
            m_noBuyBtn.SetGray();
            m_BuyBtn.GetComponent<UIButtonScale>().enabled = false;
        }
        else
        {
            m_CostNum.color = Utils.GetColorByString("ffffff");
        }

        // Assignment replaces any earlier handler, so re-initialising a reused row does not stack
        // click handlers.
        UIEventListener.Get(m_BuyBtn).onClick = echangeBtn;
    }
}
