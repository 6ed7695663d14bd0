using System;
using UnityEngine;
using Shark;

public class GuildWarehouseMustItem : ComponentBase
{
    /// <summary>
    /// bFlag marks that the next keypad digit starts a new number. OnClickKeyBoard sets it, and
    /// GetBuyKeyBoardNum clears it after wiping the shown count.
    /// </summary>
    private bool bFlag = true;

    public UILabel m_NeedWarehouseMoney;     //需要仓库金额
    public UILabel m_ItemNum;//物品数量
    public UIItemCtrl m_ItemCtrl;//物品控制块
    public UILabel m_ItemName;//物品名称
    public UILabel m_ItemInfo;//物品信息
    public GameObject m_keyBoard;
    public GameObject m_Sprite;
    private GameObject m_keyBoardObj;
    public UILabel m_HaveWarehouseMoney;//拥有仓库金额

    private int nItemNum; //物品数量
    private FB_CommonItem vCommonItem;
    /// <summary>
    /// nMaxNum is the number of units the guild warehouse money covers, recomputed only in
    /// OnEnable. For example, 65000 money gives 65000 / 20000 = 3.
    /// </summary>
    int nMaxNum;
    private UICommonTitle m_title;

    private int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4706);
        m_Sprite = transform.Find("KeyBoard").gameObject;
        // Widgets are bound by their position in AttributeList's object list, so reordering that
        // list in the prefab changes which label or button each field receives.
        AttributeList attributeList = transform.GetComponent<AttributeList>();
        m_NeedWarehouseMoney = attributeList.m_lstGameObj[0].GetComponent<UILabel>();
        m_ItemNum = attributeList.m_lstGameObj[1].GetComponent<UILabel>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attributeList.m_lstGameObj[2]);
        m_ItemName = attributeList.m_lstGameObj[3].GetComponent<UILabel>();
        m_ItemInfo = attributeList.m_lstGameObj[4].GetComponent<UILabel>();
        m_keyBoard = attributeList.m_lstGameObj[5];
        m_HaveWarehouseMoney = attributeList.m_lstGameObj[6].GetComponent<UILabel>();
        UIEventListener.Get(attributeList.m_lstGameObj[7]).onClick = OnClickExchange;
        CheckAndAddComp<RepeatPressEventTrigger>(attributeList.m_lstGameObj[8]);
        UIEventListener.Get(attributeList.m_lstGameObj[8]).onClick = OnClickAdd;
        CheckAndAddComp<RepeatPressEventTrigger>(attributeList.m_lstGameObj[9]);
        UIEventListener.Get(attributeList.m_lstGameObj[9]).onClick = OnClickSub;
        UIEventListener.Get(attributeList.m_lstGameObj[10]).onClick = this.OnClickKeyBoard;
        UIEventListener.Get(attributeList.m_lstGameObj[11]).onClick = this.OnClickAddMax;
        m_title = CheckAndAddComp<UICommonTitle>(attributeList.m_lstGameObj[12]);
        m_title.Init(UIConfig.GuildWarehouseMustItem, true, false, MONEYTYPE.MONEYTYPE_COPPER, MONEYTYPE.MONEYTYPE_JADE, MONEYTYPE.MONEYTYPE_DIAMOND);
        OnEnable();
    }

    public override void OnEnable()
    {
        // Integer division rounds the affordable count down: 39999 gives 1, and anything under
        // 20000 gives 0. OnClickExchange and OnClickAddMax treat 0 as nothing affordable.
        nMaxNum = (int)(GameManager.gameManager.PlayerDataPool.GuildWarehouseMoney / 20000);
        nItemNum = 1;
        // The item shown and later exchanged is a fixed id. The same id is looked up for name,
        // tips and stack size, and is sent again in OnClickExchange.
        Games.Item.CItem pItem = new Games.Item.CItem();
        pItem.ItemId = 103002003;
        m_ItemCtrl.ChangeItem(pItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        vCommonItem = FB_CommonItemProvider.Instance.GetDataById(103002003);
        m_ItemName.text = vCommonItem.Name;
        m_ItemName.gameObject.SetActive(false);
        UIManager.SetLabel(m_ItemInfo, GetPopItemSummaryContent(vCommonItem));

        UpdateItemNum();
        UIManager.CloseUI(UIInfo.OpenDialog);
        // Keypad events are registered here and removed in OnDisable, so the handlers react only
        // while the panel is enabled. None of the three handlers reads the keyboard type argument.
        CEventManager.Instance.RegisterEvent<int, Games.GlobeDefine.EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<Games.GlobeDefine.EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<Games.GlobeDefine.EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, Games.GlobeDefine.EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<Games.GlobeDefine.EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<Games.GlobeDefine.EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);

    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Clamps the count into 1..999 before display, so callers may leave nItemNum out of range (0
    /// from OnClickSub, a long keypad entry) and rely on this to correct it. The needed amount
    /// turns red when the warehouse cannot cover it: a count of 3 with 50000 money needs 60000 and
    /// shows red.
    /// </summary>
    public void UpdateItemNum()
    {
        if (nItemNum > 999)
            nItemNum = 999;
        if (nItemNum < 1)
            nItemNum = 1;
        // These are NGUI colour tags placed in front of the label text.
        string strNeedColor = "[FF5D6B]";
        if (GameManager.gameManager.PlayerDataPool.GuildWarehouseMoney >= nItemNum * 20000)
            strNeedColor = "[FBFFFF]";
        m_ItemNum.text = nItemNum.ToString();
        m_NeedWarehouseMoney.text = strNeedColor + (nItemNum * 20000).ToString();
        m_HaveWarehouseMoney.text = GameManager.gameManager.PlayerDataPool.GuildWarehouseMoney.ToString();
    }

    public void OnClickKeyBoard(GameObject go)
    {
        // The keypad prefab is created under the KeyBoard child only on the first press, and later
        // presses reactivate the same object. bFlag is reset each time, so the first digit typed
        // replaces the current count instead of extending it.
        bFlag = true;
        if (m_keyBoardObj == null)
        {
            m_keyBoardObj = NGUITools.AddChild(m_Sprite, m_keyBoard);
            ShopKeyBoardUI shopKeyBoardUI = CheckAndAddComp<ShopKeyBoardUI>(m_keyBoardObj);
            shopKeyBoardUI.keyBoardType = Games.GlobeDefine.EKeyBoardType.Type_Shop;
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.NORMAL_SOUND_ID);
        }
        else
        {
            m_keyBoardObj.SetActive(true);
        }
    }

    public void GetBuyKeyBoardNum(int clickedKeyNum, Games.GlobeDefine.EKeyBoardType keyBoardType)
    {
        if (bFlag)
        {
            m_ItemNum.text = "";
            bFlag = false;
        }
        // Digits are appended to the label text, not to nItemNum, so the label must already hold
        // the clamped value. For example, label 12 plus key 5 parses as 125.
        string changeText = m_ItemNum.text + clickedKeyNum;
        nItemNum = int.Parse(changeText);
        UpdateItemNum();
    }

    public void BuyKeyBoardSubmit(Games.GlobeDefine.EKeyBoardType keyBoardType)
    {
        m_keyBoardObj.SetActive(false);
    }

    public void BuyKeyBoardBack(Games.GlobeDefine.EKeyBoardType keyBoardType)
    {
        // Backspace drops the last digit by integer division: 125 becomes 12, and 7 becomes 0,
        // which UpdateItemNum raises back to 1.
        int backNum = nItemNum / 10;
        nItemNum = backNum;
        UpdateItemNum();
    }

    //------------------  点击加号
    public void OnClickAdd(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.CLICK_ADD_AND_DEC_BTN_SOUND_ID);
        // The plus button stops at the item's stack size, and UpdateItemNum also caps the count at
        // 999.
        if (nItemNum < vCommonItem.MaxStackSize)
        {
            nItemNum++;
            UpdateItemNum();
        }
        else
        {
            MessageTipManager.ShowTips(330);
        }
        UpdateItemNum();
    }

    //点击最大值
    public void OnClickAddMax(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.CLICK_ADD_AND_DEC_BTN_SOUND_ID);
        // Sets the count to the lower of affordable units and stack size, and shows a tip if the
        // count already equals that value. A zero result shows the tip as well, and UpdateItemNum
        // then displays 1.
        if (nItemNum != Math.Min(nMaxNum, vCommonItem.MaxStackSize))
        {
            nItemNum = Math.Min(nMaxNum, vCommonItem.MaxStackSize);
        }
        else
        {
            MessageTipManager.ShowTips(11330);
        }
        if(nItemNum == 0)
        {
            MessageTipManager.ShowTips(11330);
        }
        UpdateItemNum();
    }

    //-------------------点击减号
    public void OnClickSub(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.CLICK_ADD_AND_DEC_BTN_SOUND_ID);
        // The count may drop to 0 here, but UpdateItemNum clamps it back to 1.
        if (nItemNum > 0)
        {
            nItemNum--;
            UpdateItemNum();
        }
    }
    //------------关闭界面
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.NORMAL_SOUND_ID);
        UIManager.CloseUI(UIInfo.GuildWarehouseMustItem);
    }

    //------------------兑换点击货币事件-----------   
    public void OnClickExchange(GameObject go)
    {
        // The count is checked against nMaxNum from OnEnable, not the live money. If nothing is
        // affordable, the count resets to 1. An over-large count is cut to nMaxNum with a tip, so
        // the player must press again to send.
        if(nMaxNum == 0)
        {
            MessageTipManager.ShowTips(1621002);
            nItemNum = 1;
            UpdateItemNum();
            return;
        }
        if (nMaxNum < nItemNum)
        {
            MessageTipManager.ShowTips(1621001,nMaxNum);
            nItemNum = nMaxNum;
            UpdateItemNum();
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.NORMAL_SOUND_ID);
         // The request carries the fixed item id and the chosen count. The panel closes right
         // after sending, without waiting for a reply.
         CG_ExchangeItemFromGuildWarehouse_Ask netBuyMeirtFromMoeny = new CG_ExchangeItemFromGuildWarehouse_Ask();
        netBuyMeirtFromMoeny.EquipItemId = 103002003;
        netBuyMeirtFromMoeny.ItemNum = (int)(nItemNum);
        NetworkSystem.Instance.SendMessage(netBuyMeirtFromMoeny);
        OnClickClose();
    }
    //-----------------最大值
    public void OnClickMax()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.CLICK_ADD_AND_DEC_BTN_SOUND_ID);
        // Works like OnClickAddMax but without the extra tip for a zero result.
        if (nItemNum != Math.Min(nMaxNum, vCommonItem.MaxStackSize))
        {
            nItemNum = Math.Min(nMaxNum, vCommonItem.MaxStackSize);
        }
        else
        {
            MessageTipManager.ShowTips(11330);
        }
        UpdateItemNum();
    }

    private string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        // Adapts the item's tip text for the label: one colour tag is swapped, and both #r and a
        // literal backslash-n become real newlines.
        string content = select_item.Tips;
        content = content.Replace("[43596b]", "[C4C4C4]");
        content = content.Replace("#r", "\n");
        content = content.Replace("\\n", "\n");
        return content;
    }
}
