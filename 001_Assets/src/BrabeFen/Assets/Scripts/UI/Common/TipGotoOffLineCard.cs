/*
 * Shows a panel for spending offline-time cards. Awake reads a shared PlayerDataPool flag that
 * picks one of two modes: a mode that uses only ItemId2, or a mode that pools ItemId with ItemId3.
 * Awake also caps how many cards may be chosen from the hours left under 20. The stepper buttons
 * change m_curUseNum, and UpdateCItem redraws the owned count whenever Event_UpdateItem fires.
 * ConfigBtnOnClick uses cards, or in the pooled mode with too few cards opens a confirm box whose
 * OK runs BuyOffLineCard. OnDestroy clears the shared flag.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.PetUI;
using Games.Item;
using Shark;
using StagePveDam;
using Games.Role;
using Games.Operation;
using DG.Tweening;
using UnityEngine.UI;
using Games.HookAI;
using CatLib;
using Pt;

class TipGotoOffLineCard : ComponentBase 
{
    /// <summary>
    /// ItemId and ItemId3 are counted together in the pooled mode, while ItemId2 is used only in
    /// the two-hours mode.
    /// </summary>
    public const int ItemId = 102400001;
    public const int ItemId2 = 102400000;
    public const int ItemId3 = 102400002;
    /// <summary>
    /// Price per missing card; the shortfall count is multiplied by it both in the confirm text and
    /// in BuyOffLineCard.
    /// </summary>
    public const int Cost = 25;
    private UIItemCtrl FJItem;
    private int m_curUseNum = 1;

    private UILabel m_resTime;
    private UILabel m_NeedLabel;
    private UILabel m_UseItemNum;
    int m_maxCanUseNum;
    private bool m_isUseTwoHoursCard = false;
    /// <summary>
    /// Wires controls by list position: game object 0 is the item slot, labels 0..2 are need text,
    /// chosen count and remaining time, and buttons 0..4 are confirm, close, minus, plus and max,
    /// so reordering the prefab's AttributeList lists changes this mapping.
    /// </summary>
    void InitInspector()
    {
        var attr = this.transform.GetComponent<AttributeList>();
        List<GameObject> lstObj = attr.m_lstGameObj;
        FJItem = CheckAndAddComp<UIItemCtrl>(lstObj[0]);
        FJItem.SetBtnOnClickNoneBtn();
        List<UILabel> lstl = attr.m_lstLabel;
        m_NeedLabel = lstl[0];
        m_UseItemNum = lstl[1];
        m_resTime = lstl[2];

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(ConfigBtnOnClick));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseClick));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnSubtractBtnClick));
        attr.m_lstUIButton[3].onClick.Add(new EventDelegate(OnAddBtnClick));
        attr.m_lstUIButton[4].onClick.Add(new EventDelegate(OnMaxBtnClick));

    }
    //显示前端处理
    public override void Awake()
    {
        InitInspector();
        // The flag is read once here, so UpdateCItem and ConfigBtnOnClick keep this mode for the
        // life of the panel.
        m_isUseTwoHoursCard = GameManager.gameManager.PlayerDataPool.m_IsUseTwoHoursOffLineCard;
        if (m_isUseTwoHoursCard)
        {
            m_maxCanUseNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId2);
            // OCMinutes/60 is integer division, so partial hours are dropped; e.g. 300 minutes
            // gives 5 hours, (20-5)/2f = 7.5, rounded up to 8, which then caps the owned ItemId2
            // count.
            int antherCount = Mathf.CeilToInt((20 - GameManager.Instance.PlayerDataPool.OCMinutes/60)/2f);
            if (m_maxCanUseNum>antherCount)
            {
                m_maxCanUseNum = antherCount;
            }

        }
        else
        {
            // Same hour headroom divided by 5: 90 minutes gives 1 hour, 19/5f = 3.8, rounded up to
            // 4; owned cards are not considered, since a shortfall can be bought in
            // ConfigBtnOnClick.
            m_maxCanUseNum = Mathf.CeilToInt((20 - GameManager.Instance.PlayerDataPool.OCMinutes/60)/5f);
        }
        InitPanel();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateCItem);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateCItem);
        
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Clearing the shared flag makes the next opening use the pooled ItemId/ItemId3 mode
        // unless something sets the flag again.
        if (GameManager.gameManager.PlayerDataPool.m_IsUseTwoHoursOffLineCard)
        {
            GameManager.gameManager.PlayerDataPool.m_IsUseTwoHoursOffLineCard = false;
        }
    }

    public void UpdateCItem()
    {
        CItem item = new CItem();
        item.ItemShowGetPath = false;
        if (m_isUseTwoHoursCard)
        {
            item.ItemId = ItemId2;
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId2);
        }
        else
        {
            item.ItemId = ItemId;
            // The slot shows both card kinds added together, matching what ConfigBtnOnClick treats
            // as available in this mode.
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.
                GetItemCountByDataId(ItemId)+GameManager.gameManager.PlayerDataPool.BackPack.
                GetItemCountByDataId(ItemId3);
        }
        
        FJItem.SetNeedCount(m_curUseNum, true, false);
        FJItem.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(1901));
        //NeedLabel
        if (m_NeedLabel != null && m_NeedLabel.gameObject != null && item.m_vItemInfo != null)
        {
            m_NeedLabel.text = StrDictionary.GetClientDictionaryString(1600006, item.m_vItemInfo.Name);
        }
    }

    public void InitPanel()
    {
        UpdateCItem();
        // Formats OCMinutes as zero-padded hours and minutes, e.g. 125 minutes becomes "02" and
        // "05".
        int totalMins = GameManager.Instance.PlayerDataPool.OCMinutes;
        int hour = totalMins / 60;
        System.Text.StringBuilder sb = MyStrBuilder.Get();
        if (hour < 10)
        {
            sb.Append(0);
        }
        sb.Append(hour);
        string strHour = sb.ToString();
        MyStrBuilder.Recycle(sb);

        int mins = totalMins % 60;
        sb = MyStrBuilder.Get();
        if (mins < 10)
        {
            sb.Append(0);
        }
        sb.Append(mins);
        string strMins = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_resTime.text = StrDictionary.GetClientDictionaryString(1600008, strHour, strMins);

        m_UseItemNum.text = m_curUseNum.ToString();
    }

    public void ConfigBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // At 20 or more whole hours nothing is used; a tip is shown and the panel closes.
        if (GameManager.Instance.PlayerDataPool.OCMinutes/60>=20)
        {
            MessageTipManager.ShowTips(3294);
            UIManager.CloseUI(331);
            return;
        } 
        
        if (m_isUseTwoHoursCard)
        {
            // The two-hours mode has no purchase path: with too few ItemId2 cards the click
            // returns and the panel stays open.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId2) >= m_curUseNum)
            {
                CItem item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(ItemId2);
                ObjManager.GetInstance().MainPlayer.UseItem(item,m_curUseNum);
                UIManager.CloseUI(331);
            }
            return;
        }
        int hasCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId);
        int hasCount2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId3);
        if (hasCount+hasCount2>=m_curUseNum)
        {
            // ItemId cards are spent first and ItemId3 covers the rest, e.g. owning 2 and 3 with 4
            // chosen uses 2 of ItemId, then 2 of ItemId3.
            int useChipNum = hasCount < m_curUseNum ? hasCount : m_curUseNum;
            CItem item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(ItemId);
            ObjManager.GetInstance().MainPlayer.UseItem(item,useChipNum);
            if (useChipNum<m_curUseNum)
            {
                CItem item2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(ItemId3);
                ObjManager.GetInstance().MainPlayer.UseItem(item2,m_curUseNum-useChipNum);
            }
            UIManager.CloseUI(331);
            return;
        }
        // Shortfall price is (chosen - owned) * Cost, e.g. 4 chosen with 1 owned shows 75; the
        // chosen count is the box parameter and arrives in BuyOffLineCard as needCount.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1600009, (m_curUseNum - hasCount-hasCount2) * Cost), null,
            new MessageBoxLogic.OnOKClickParam(BuyOffLineCard), null, m_curUseNum);
    }

    private void BuyOffLineCard(object param)
    {
        // Counts are read again here because the backpack may change while the box is open.
        var needCount = (int) param;
        int hasCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId);
        int hasCount2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId3);
        PlayerData.MONEY money = GameManager.gameManager.PlayerDataPool.Money;
        
        long l_curDia = money.GetMoneyByType(MONEYTYPE.MONEYTYPE_DIAMOND_NO_LIMIT);
        long l_curCoin = money.GetMoneyByType(MONEYTYPE.MONEYTYPE_DIA_EXT);
        // The shortfall price is compared with the sum of both balances; if it is not covered, UI
        // 281 opens and nothing is used or bought.
        if ((needCount - hasCount-hasCount2) * Cost > l_curDia+l_curCoin)
        {
            UIManager.ShowUI(281);
        }
        else
        {
            if (hasCount >= 1)
            {
                CItem item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(ItemId);
                ObjManager.GetInstance().MainPlayer.UseItem(item,hasCount);
            }
            if (hasCount2 >= 1)
            {
                CItem item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(ItemId3);
                ObjManager.GetInstance().MainPlayer.UseItem(item,hasCount2);
            }

            // All owned cards were used above, so only the remainder is bought. The first request
            // covers as many cards as whole Costs fit in the MONEYTYPE_DIAMOND_NO_LIMIT balance,
            // and the second takes the rest; e.g. need 3 with a balance of 60 sends 2 under shop
            // 6000005 and 1 under shop 1000009.
            int realNeed = needCount - hasCount - hasCount2;
            int useCoinNum = 0;
            if (l_curDia/Cost>=realNeed)
            {
                useCoinNum = realNeed;
            }
            else
            {
                useCoinNum = (int) (l_curDia/Cost);
            }
            realNeed = realNeed - useCoinNum;
            if (useCoinNum > 0)
            {
                CG_BuyOffLineCard ask = new CG_BuyOffLineCard();
                ask.ShopId = 6000005;
                ask.ShopCount = useCoinNum;
                NetworkSystem.Instance.SendMessage(ask);
            }
            if (realNeed>0)
            {
                CG_BuyOffLineCard ask = new CG_BuyOffLineCard();
                ask.ShopId = 1000009;
                ask.ShopCount = realNeed;
                NetworkSystem.Instance.SendMessage(ask);
            }
        }
        UIManager.CloseUI(331);
    }

    public void OnCloseClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI(331);
    }


    /// <summary>
    /// Decrementing from 1 wraps to m_maxCanUseNum, so with a maximum of 3 the value goes 1, 3, 2,
    /// 1; a maximum of 0 pins it at 1.
    /// </summary>
    void OnSubtractBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        if (m_curUseNum == 1)
        {
            m_curUseNum = m_maxCanUseNum;
        }
        else
        {
            m_curUseNum--;
        }
        if (m_maxCanUseNum == 0)
        {
            m_curUseNum = 1;
        }
        FJItem.SetNeedCount(m_curUseNum, true,true);
		m_UseItemNum.text = m_curUseNum.ToString();
    }

    /// <summary>
    /// Mirror of the minus button: stepping from m_maxCanUseNum wraps back to 1, and a maximum of 0
    /// pins the value at 1.
    /// </summary>
    void OnAddBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        if (m_curUseNum == m_maxCanUseNum)
        {
            m_curUseNum = 1;
        }
        else
        {
            m_curUseNum++;
        }
        if (m_maxCanUseNum == 0)
        {
            m_curUseNum = 1;
        }
        FJItem.SetNeedCount(m_curUseNum, true,true);
        m_UseItemNum.text = m_curUseNum.ToString();
    }

    /// <summary>
    /// Jumps straight to m_maxCanUseNum, falling back to 1 when the maximum is 0.
    /// </summary>
    void OnMaxBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        m_curUseNum = m_maxCanUseNum;
        if (m_maxCanUseNum == 0)
        {
            m_curUseNum = 1;
        }
        FJItem.SetNeedCount(m_curUseNum, true,true);
        m_UseItemNum.text = m_curUseNum.ToString();
    }
}
