/*
 * Fills one row of an experience potion list and handles its action button. The row can be filled
 * three ways: from an owned item with a guid, from a shop entry, or from a shop entry plus an item
 * id. Each fill shows the item icon and a description value derived from UseParam, with an up
 * arrow when that value exceeds the player's current potion value. Where the fill checks for it,
 * an "in use" marker shows when the values match. The button label text doubles as the row's mode.
 * OnClickOpBtn compares it against dictionary strings to choose between a Type 1 request with the
 * item guid, a Type 0 request with the shop item id, or opening another panel. Items in the
 * HuaShen id list are compared against HuaShenExpPotion instead of ExpPotion.
 */
using System;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using Common.FileDefine;
using Games.Support.Define;
using LitJson;
using Games.Global;
using Games.Ai;
using Games.Role;
using Client.UI.Common;
using DG.Tweening;

public class ExpPotionUnit : ComponentBase
{
    private UIItemCtrl m_itemCtrl;
    private UILabel m_Desc;
    private UILabel m_OnUse;
    private UILabel m_Op;
    private UISprite m_CoinSprite;
    private UISprite m_UpSprite;
    private UILabel m_CoinLabel;
    private GameObject OpenBtn;
    private int m_ItemId;
    private long m_ItemGuid;
    private int m_ShopItemId;
    /// <summary>
    /// This is computed once in SetAttributes and passed to every ChangeItem call.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Item ids that IsHuaShenExpItem treats as HuaShen potions, matched by a linear scan.
    /// </summary>
    private int[] m_HuaShenExpPitionItemIdArray = new int[] { 103500026, 103500025, 103500024, 103500023, 103500022, 103500021 };
    /// <summary>
    /// While this is true, a click only shows tip 50047. SetExpPotion and the three-argument
    /// CreateExpPotion reset it to false, so a caller that wants the row blocked must set it after
    /// filling.
    /// </summary>
    public bool m_NotUseFlag = false;
    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(4101);
        AttributeList attributeList = GetAttrList();
        // Slots 0 to 6 must be in this order in the attribute list; slot 6 must carry a UIButton.
        m_itemCtrl = this.CheckAndAddComp<UIItemCtrl>(attributeList.m_lstGameObj[0]);
        m_Desc = attributeList.m_lstGameObj[1].GetComponent<UILabel>();
        m_OnUse = attributeList.m_lstGameObj[2].GetComponent<UILabel>();
        m_Op = attributeList.m_lstGameObj[3].GetComponent<UILabel>();
        m_CoinSprite = attributeList.m_lstGameObj[4].GetComponent<UISprite>();
        m_CoinLabel = attributeList.m_lstGameObj[5].GetComponent<UILabel>();
        OpenBtn = attributeList.m_lstGameObj[6];
        m_UpSprite = attributeList.m_lstSprite[0];
        OpenBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickOpBtn));
    }

    public void SetExpPotion(int ItemId, long ItemGuid, int ItemCount)
    {
        FB_CommonItem RowData = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        if (RowData != null)
        {
            CItem citem = new CItem();
            citem.ItemId = RowData.Id;
            citem.ItemCount = ItemCount;
            citem.ItemShowGetPath = false;
            m_itemCtrl.ChangeItem(citem, m_BitNum);

            SetExpBuff(RowData.UseParam, RowData.UseLogicId);

            // OnClickOpBtn later matches this label text to send the Type 1 use request.
            m_Op.text = StrDictionary.GetClientDictionaryString(1662147);
            m_ItemId = ItemId;
            m_ItemGuid = ItemGuid;
            m_OnUse.gameObject.SetActive(false);

            if (IsHuaShenExpItem(RowData.Id))
            {
                // For example, UseParam 1215 gives 15 * 10 = 150, and the marker shows when the
                // active value is 150; the marker was hidden just above, so it stays hidden
                // otherwise.
                if (GameManager.gameManager.PlayerDataPool.ExpCSData.HuaShenExpPotion == RowData.UseParam % 100 * 10)
                {
                    m_OnUse.gameObject.SetActive(true);
                }
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion == RowData.UseParam % 100 * 10)
                {
                    m_OnUse.gameObject.SetActive(true);
                }
            }
        }
        // The flag is reset even when the item id is not found.
        m_NotUseFlag = false;
    }
    /// <summary>
    /// This shop variant leaves m_ItemGuid unchanged and does not touch m_NotUseFlag.
    /// </summary>
    public void CreateExpPotion(int ShopItemId)
    {
        FB_ShopItem RowData = FB_ShopItemProvider.Instance.GetDataById(ShopItemId);
        if (RowData != null)
        {
            CItem citem = new CItem();
            citem.ItemId = RowData.ItemID;
            m_itemCtrl.ChangeItem(citem, m_BitNum);
            m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

            FB_CommonItem commondata = FB_CommonItemProvider.Instance.GetDataById(RowData.ItemID);
            if (commondata != null)
            {
                SetExpBuff(commondata.UseParam, commondata.UseLogicId);
            }

            // This label routes the next click to the Type 0 request with m_ShopItemId.
            m_Op.text = StrDictionary.GetClientDictionaryString(1662045);
            m_ItemId = RowData.ItemID;
            m_ShopItemId = ShopItemId;
            m_OnUse.gameObject.SetActive(false);
        }
    }

    public void OnClickOpBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (m_NotUseFlag)
        {
            MessageTipManager.ShowTips(50047);
            return;
        }
        // The three checks are separate ifs, so whichever label the last fill set decides the
        // branch; two equal dictionary strings would run more than one branch.
        if (m_Op.text == StrDictionary.GetClientDictionaryString(1662147))
        {
            int curV = GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion;
            FB_CommonItem commondata = FB_CommonItemProvider.Instance.GetDataById(m_ItemId);
            if (commondata != null && curV > 0 && curV != commondata.UseParam % 100 * 10)
            {
                OpExpPotion();
            }
            else
            {
                OpExpPotion();
            }
        }
        if (m_Op.text == StrDictionary.GetClientDictionaryString(1662045))
        {
            CG_ExpPotion_Ask cg_res = new CG_ExpPotion_Ask();
            cg_res.Type = 0;
            // The shop item id travels in the ItemGuid field of the request.
            cg_res.ItemGuid = m_ShopItemId;
            NetworkSystem.Instance.SendMessage(cg_res);
        }
        if (m_Op.text == StrDictionary.GetClientDictionaryString(32559))
        {
            UIManager.ShowUI(UIInfo.WonderfulActivityUIPanel);
            UIManager.CloseUI(UIInfo.ExpPotionMallPanel);
        }
    }

    public void OpExpPotion()
    {
        // The mall panel is closed before sending; m_ItemGuid is set only by SetExpPotion.
        UIManager.CloseUI(UIInfo.ExpPotionMallPanel);
        CG_ExpPotion_Ask cg_res = new CG_ExpPotion_Ask();
        cg_res.Type = 1;
        cg_res.ItemGuid = m_ItemGuid;
        NetworkSystem.Instance.SendMessage(cg_res);
    }

    /// <summary>
    /// Only UseLogicId 26 or 92 update the row; any other item leaves the description, the marker
    /// and the label as they were.
    /// </summary>
    private void IsShowOnUse(FB_CommonItem ci, bool isRechargeTab = false)
    {
        if (ci.UseLogicId == 26 || ci.UseLogicId == 92)
        {
            SetExpBuff(ci.UseParam, ci.UseLogicId);
            m_OnUse.gameObject.SetActive(false);
            if (IsHuaShenExpItem(ci.Id))
            {
                if (GameManager.gameManager.PlayerDataPool.ExpCSData.HuaShenExpPotion == ci.UseParam % 100 * 10)
                {
                    m_OnUse.gameObject.SetActive(true);
                }
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion == ci.UseParam % 100 * 10)
                {
                    m_OnUse.gameObject.SetActive(true);
                }
            }

            if (!isRechargeTab)
            {
                // Outside the recharge tab, these two ids get the shop label. All others get the
                // use label, and m_ShopItemId is set to -1.
                if (ci.Id == 102300000 || ci.Id == 103500021)
                {
                    m_Op.text = StrDictionary.GetClientDictionaryString(1662045);
                }
                else
                {
                    m_Op.text = StrDictionary.GetClientDictionaryString(1662147);
                    m_ShopItemId = -1;
                }
            }
            else
            {
                m_Op.text = StrDictionary.GetClientDictionaryString(32559);
            }
        }
    }

    public void CreateExpPotion(int ShopItemId, int ItemId, bool isRechargeTab = false)
    {
        FB_ShopItem RowData = FB_ShopItemProvider.Instance.GetDataById(ShopItemId);
        if (RowData != null)
        {
            FB_CommonItem RowData2 = FB_CommonItemProvider.Instance.GetDataById(ItemId);
            if (RowData2 == null)
            {
                // An unknown item id returns here, before m_NotUseFlag is reset.
                return;
            }
            // This is assigned before IsShowOnUse, which may overwrite it with -1.
            m_ShopItemId = ShopItemId;
            IsShowOnUse(RowData2, isRechargeTab);

            CItem citem = new CItem();
            citem.ItemId = RowData2.Id;
            citem.ItemShowGetPath = false;
            m_itemCtrl.ChangeItem(citem, m_BitNum);
            m_ItemId = RowData2.Id;
        }
        m_NotUseFlag = false;
    }

    private void SetExpBuff(int useParam, int type)
    {
        // Only the last two digits of UseParam count; for example, 3208 gives 8 * 10 = 80.
        int InV = useParam % 100 * 10;
        int curV = 0;
        // Here HuaShen is chosen by UseLogicId 92, while the "in use" checks choose it by the id
        // list.
        if (type == 92)
        {
            if (GameManager.gameManager.PlayerDataPool.ExpCSData != null)
                curV = (int)GameManager.gameManager.PlayerDataPool.ExpCSData.HuaShenExpPotion;
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.ExpCSData != null)
                curV = GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion;
        }

        // The arrow shows only when this potion's value is strictly above the current one; an
        // equal value hides it.
        m_UpSprite.enabled = (InV > curV);

        m_Desc.text = StrDictionary.GetClientDictionaryString(2030114, InV);
    }

    private bool IsHuaShenExpItem(int id)
    {
        for (int i = 0; i < m_HuaShenExpPitionItemIdArray.Length; i++)
        {
            if (m_HuaShenExpPitionItemIdArray[i] == id)
            {
                return true;
            }
        }
        return false;
    }
}
