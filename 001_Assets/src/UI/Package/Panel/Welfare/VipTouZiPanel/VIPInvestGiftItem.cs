/*
 * Draws one day of the VIP investment reward list. Gift slots are filled from an
 * FB_VIPInvestReward row, along with a one-based day label, the current cycle number and one of
 * four buttons: claim, not open, done or missed. InitOpenState picks the button from the shared
 * VIPInvestData: a claimed-day bit field and the current day from GetDayTags. InitNoOpenState
 * shows the investment title with only day 0 claimable. The claim button either fetches that day's
 * award or, without an investment, offers to buy one.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class VIPInvestGiftItem : ComponentBase
{
    public GameObject m_GiftRoot;
    public UILabel m_ZhouQi;
    public GameObject m_GetBtn;
    public GameObject m_NoOpenBtn;
    public GameObject m_DoneBtn;
    public GameObject m_MissBtn;
    public GameObject m_TouZiTitle;
    public GameObject m_RedPoint;
    public UILabel m_DayIndex;

    private string effectName = "WSUIeffect/WS_UI_anniutishi_02_pop";

    /// <summary>
    /// Zero-based day of this row, set only by InitOpenState and read by UpdateByGCMsg and both
    /// click handlers.
    /// </summary>
    private int m_Index;
    private int m_BitNum;

    VIPInvestData m_VIPInvestData
    {
        get
        {
            // Read on each access, so every method sees the current VIPInvestData held in
            // PlayerDataPool.
            return GameManager.gameManager.PlayerDataPool.VIPInvestData;
        }
    }

    public override void Awake()
    {
        // Binds widgets by attribute list positions 0 to 7 and 9. The claim button gets the prompt
        // effect, and both claim and not-open buttons get click handlers.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.VIPInvest);
        List<GameObject> vList = GetAttrList().m_lstGameObj;
        m_GiftRoot = vList[0];
        m_ZhouQi = vList[1].GetComponent<UILabel>();
        m_GetBtn = vList[2];
        m_NoOpenBtn = vList[3];
        m_DoneBtn = vList[4];
        m_MissBtn = vList[5];
        m_TouZiTitle = vList[6];
        m_RedPoint = vList[7];
        m_DayIndex = vList[9].GetComponent<UILabel>();

        UIEventListener.Get(m_GetBtn).onClick = GetBtnOnClick;
        UIEventListener.Get(m_NoOpenBtn).onClick = NoOpenBtnOnClick;

        EffectManager.Instance.CreateEffect(effectName, m_GetBtn);

        OnEnable();
    }


    /// <summary>
    /// If this day's claim bit is unset, a day before GetDayTags() is missed, the current day is
    /// claimable with a red point, and a later day is not open. A set bit means done. Example with
    /// GetDayTags() = 3: unclaimed index 1 is missed, index 3 claimable, index 5 not open.
    /// </summary>
    public void InitOpenState(FB_VIPInvestReward vData,int nIndex)
    {
        this.m_Index = nIndex;
        UpdateGiftList(vData);
        int CurZhouQi = m_VIPInvestData.GetZhouQi();
        m_ZhouQi.text = CurZhouQi.ToString();
        // The label is one-based, so index 0 reads as day 1.
        m_DayIndex.text = StrDictionary.GetClientDictionaryString((int)EStringIndex.HMainForm_STR43, nIndex + 1);

        m_TouZiTitle.SetActive(false);
        m_RedPoint.SetActive(false);
        if (!BitOperator.GetBitFlag(m_VIPInvestData.InvestTags,m_Index))
        {
            int CurData = m_VIPInvestData.GetDayTags();
            if(m_Index < CurData)
            {
                m_DoneBtn.SetActive(false);
                m_GetBtn.SetActive(false);
                m_NoOpenBtn.SetActive(false);
                m_MissBtn.SetActive(true);
            }
            else if(m_Index == CurData)
            {
                m_DoneBtn.SetActive(false);
                m_MissBtn.SetActive(false);
                m_GetBtn.SetActive(true);
                m_NoOpenBtn.SetActive(false);
                m_RedPoint.SetActive(true);
            }
            else if(m_Index > CurData)
            {
                m_DoneBtn.SetActive(false);
                m_MissBtn.SetActive(false);
                m_GetBtn.SetActive(false);
                m_NoOpenBtn.SetActive(true);
            }
        }
        else
        {
            m_MissBtn.SetActive(false);
            m_GetBtn.SetActive(false);
            m_NoOpenBtn.SetActive(false);
            m_DoneBtn.SetActive(true);
        }
    }


    public void InitNoOpenState(FB_VIPInvestReward vData, int nIndex)
    {
        // Only the first day shows the claim button, which in GetBtnOnClick leads to the purchase
        // prompt. m_Index, the missed button and the red point are left as they were.
        UpdateGiftList(vData);
        m_DayIndex.text = StrDictionary.GetClientDictionaryString((int)EStringIndex.HMainForm_STR43, nIndex + 1);

        m_TouZiTitle.SetActive(true);
        m_DoneBtn.SetActive(false);
        if (nIndex == 0)
        {
            m_GetBtn.SetActive(true);
            m_NoOpenBtn.SetActive(false);
        }
        else
        {
            m_GetBtn.SetActive(false);
            m_NoOpenBtn.SetActive(true);
        }
    }

    public void UpdateByGCMsg()
    {
        // Recomputes the buttons with the same rules as InitOpenState, using the m_Index stored
        // there. Gifts and labels are left as they are.
        m_RedPoint.SetActive(false);
        if (!BitOperator.GetBitFlag(m_VIPInvestData.InvestTags, m_Index))
        {
            int CurData = m_VIPInvestData.GetDayTags();
            if (m_Index < CurData)
            {
                m_GetBtn.SetActive(false);
                m_NoOpenBtn.SetActive(false);
                m_DoneBtn.SetActive(false);
                m_MissBtn.SetActive(true);
            }
            else if (m_Index == CurData)
            {
                m_MissBtn.SetActive(false);
                m_GetBtn.SetActive(true);
                m_NoOpenBtn.SetActive(false);
                m_DoneBtn.SetActive(false);
                m_RedPoint.SetActive(true);
            }
            else if (m_Index > CurData)
            {
                m_GetBtn.SetActive(false);
                m_NoOpenBtn.SetActive(true);
                m_DoneBtn.SetActive(false);
                m_MissBtn.SetActive(false);
            }
        }
        else
        {
            m_MissBtn.SetActive(false);
            m_GetBtn.SetActive(false);
            m_NoOpenBtn.SetActive(false);
            m_DoneBtn.SetActive(true);
        }
    }

    void UpdateGiftList(FB_VIPInvestReward vData)
    {
        // Slots are filled only when the row's gift count equals the number of child slots;
        // otherwise nothing changes. Slot i gets gift i: ID -1 hides the slot, known item classes
        // pick a matching control, and classes not listed leave the slot unchanged.
        if (vData.GiftIDListLength == m_GiftRoot.transform.childCount)
        {
            for (int i = 0; i < vData.GiftIDListLength; ++i)
            {
                int ItemID = vData.GetGiftIDList(i);
                if (ItemID != -1)
                {
                    EItemClass vClass = ItemTool.GetItemClass(ItemID);
                    switch (vClass)
                    {
                        case EItemClass.EquipShenShou:
                            {
                                ShenShouItemCtrl vCtrl;
                                vCtrl = this.CheckAndAddComp<ShenShouItemCtrl>(m_GiftRoot.transform.GetChild(i).gameObject, true);
                                vCtrl.SetItem(ItemID);
                                break;
                            }
                        case EItemClass.BattlekitItem:
                            {
                                ZhanJiaItemCtrl vCtrl;
                                vCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(m_GiftRoot.transform.GetChild(i).gameObject, true);
                                vCtrl.SetItem(ItemID);
                                break;
                            }
                        case EItemClass.Game_Ticket:
                        case EItemClass.Town_Shop:
                        case EItemClass.CAMP_SIGN:
                        case EItemClass.Trump_FUSION:
                        case EItemClass.YaoChuan:
                        case EItemClass.VIPInvest:
                        case EItemClass.QiZhen:
                            {
                                // Generic items show the count from the row, marked as bound and
                                // without a get-path button.
                                UIItemCtrl vCtrl1 = this.CheckAndAddComp<UIItemCtrl>(m_GiftRoot.transform.GetChild(i).gameObject, true);
                                CItem vItem = new CItem();
                                vItem.ItemId = ItemID;
                                vItem.ItemCount = vData.GetGiftNumList(i);
                                vItem.ItemShowGetPath = false;
                                vItem.BindFlag = true;
                                vCtrl1.ChangeItem(vItem, m_BitNum);
                                vCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
                                break;
                            }
                    }

                }
                else
                {
                    m_GiftRoot.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }


    public void GetBtnOnClick(GameObject vObj)
    {
        // With an investment, a fetch request is sent for this day's index. Without one, VIP level
        // 4 or above opens a confirm box whose text is formatted with the opening price, and OK
        // runs MakeSureInvest; lower levels only see a tip.
        if (m_VIPInvestData.IsHaveVIPInvest())
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);

            CG_VIPInvest_Ask vMsg = new CG_VIPInvest_Ask();
            vMsg.OptType = (int)EVIPInvestOpt.EVIPInvestOpt_FetchAward;
            vMsg.Index = m_Index;
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.VipLvl >= 4)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.BUTTON_UI);
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(9301, (int)EVIPInvestType.EVIPInvestType_YuanBao_Open), null, MakeSureInvest, null);
            }
            else
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
                MessageTipManager.ShowTips((int)ETipStrID.VIP_INVEST_LOW_VIP_NEED_OPEN);
            }
        }
    }

    void MakeSureInvest()
    {
        // The enum value EVIPInvestType_YuanBao_Open serves as the price. With at least that much
        // unbound currency, a buy request is sent; otherwise the currency panel opens.
        int CurYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        if (CurYuanBao >= (int)EVIPInvestType.EVIPInvestType_YuanBao_Open)
        {
            CG_VIPInvest_Ask vMsg = new CG_VIPInvest_Ask();
            vMsg.OptType = (int)EVIPInvestOpt.EVIPInvestOpt_Buy;
            vMsg.VIPInvestType = (int)EVIPInvestType.EVIPInvestType_YuanBao;
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        else
        {
            UIManager.ShowUI((int)UIInfo.YuanBaoPanel);
        }
    }

    public void NoOpenBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
        // With an investment and this day unclaimed, an earlier day shows one tip and a later day
        // another. The current day, or a day already claimed, produces only the click sound.
        // Without an investment, the tip asks the player to open one first.
        if (m_VIPInvestData.IsHaveVIPInvest())
        {
            if (!BitOperator.GetBitFlag(m_VIPInvestData.InvestTags, m_Index))
            {
                int CurData = m_VIPInvestData.GetDayTags();
                if (m_Index < CurData)
                {
                    MessageTipManager.ShowTips((int)ETipStrID.DAY_ALREADY_GET);
                }
                else if (m_Index > CurData)
                {
                    MessageTipManager.ShowTips((int)ETipStrID.DAY_WILL_GET);
                }
            }
        }
        else
        {
            MessageTipManager.ShowTips((int)ETipStrID.VIP_INVEST_NEED_OPEN);
        }
    }

    
}
