/*
 * Popup for claiming a treasure box reward. When enabled, it binds its slots once and listens for
 * Event_InitTipTreasurtePlace. The event's data fills either one reward item or two, using the
 * stage's bonus entry. In two-item mode the player must pick an item before GetBtnOnClick sends
 * CG_TreasurePlace_Ask; in one-item mode index 0 is sent. After sending, the popup closes UI 350.
 */
using Shark;
using ILRuntime.Other;
using Games.Item;
using UnityEngine;

public class TipTreasurePlace : ComponentBase
{
    GameObject m_OneObj;
    GameObject m_TwoObj;
    UIItemCtrl m_Item0;
    UIItemCtrl m_Item1;
    UIItemCtrl m_Item2;
    /// <summary>
    /// -1 means no pick; 0 or 1 is the chosen item in two-item mode. Each new event resets it to
    /// -1.
    /// </summary>
    int m_Index = -1;
    FB_SYHCangBaoHuiAward m_Data;

    private AttributeList list;

    public override void OnEnable()
    {
        InitAttr();
        // Registered on every enable and removed on disable, so the handler only receives the
        // event while the popup is active.
        CEventManager.Instance.RegisterEvent<FB_SYHCangBaoHuiAward>(EEventType.Event_InitTipTreasurtePlace, InitTipTreasurtePlace);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_SYHCangBaoHuiAward>(EEventType.Event_InitTipTreasurtePlace, InitTipTreasurtePlace);
    }

    public override void OnDestroy()
    {
        // Goes through OnDisable so that the event handler is also removed on destroy.
        OnDisable();
    }

    void InitAttr()
    {
        // A non-null list means binding has already happened. Later enables skip it, so the click
        // delegates are added only once.
        if (list != null)
            return;

        list = GetAttrList();
        m_OneObj = list.m_lstGameObj[0];
        m_TwoObj = list.m_lstGameObj[1];
        m_Item0 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[2]);
        m_Item1 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[3]);
        m_Item2 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[4]);

        // Buttons 0 and 2 both close the popup; button 1 claims.
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(GetBtnOnClick));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
    }

    /// <summary>
    /// 设置界面显示
    /// </summary>
    private void InitTipTreasurtePlace(FB_SYHCangBaoHuiAward vData)
    {
        m_Index = -1;
        m_Data = vData;
        FB_SYHBonusByStage Rewards = FB_SYHBonusByStageProvider.Instance.GetDataById(m_Data.BounuID);
        if (Rewards != null)
        {
            // A second item ID of -1 means the stage has a single reward, so the one-item layout
            // is used.
            if (Rewards.GetItemIDList(1) == -1)
            {   //两个道具显示一个
                m_TwoObj.SetActive(false);
                m_OneObj.SetActive(true);
                CItem citem = new CItem();
                citem.ItemId = Rewards.GetItemIDList(0);
                citem.ItemCount = Rewards.GetItemNumList(0);
                citem.BindFlag = true;
                m_Item0.ChangeItem(citem);
                m_Item0.m_ShowGetPath = false;
                m_Item0.SetShowGetWay(false);
            }
            else
            {   //两个道具显示两个
                m_OneObj.SetActive(false);
                m_TwoObj.SetActive(true);
                CItem citem1 = new CItem();
                citem1.ItemId = Rewards.GetItemIDList(0);
                citem1.ItemCount = Rewards.GetItemNumList(0);
                citem1.BindFlag = true;
                m_Item1.ChangeItem(citem1);
                m_Item1.m_ShowGetPath = false;
                m_Item1.SetShowGetWay(false);
                CItem Citem2 = new CItem();
                Citem2.ItemId = Rewards.GetItemIDList(1);
                Citem2.ItemCount = Rewards.GetItemNumList(1);
                Citem2.BindFlag = true;
                m_Item2.ChangeItem(Citem2);
                m_Item2.m_ShowGetPath = false;
                m_Item2.SetShowGetWay(false);
            }
        }
    }

    /// <summary>
    /// The first click selects item 1 and sets index 0; a click on an item that is already selected
    /// also calls its own BtnOnClick.
    /// </summary>
    public void Item1BtnOnClick()
    {
        m_Index = 0;
        if (m_Item1.IsSelect == true)
        {
            m_Item1.BtnOnClick();
        }
        m_Item1.SetSelect(true);
        m_Item2.SetSelect(false);
    }

    public void Iten2BtnOnClick()
    {
        m_Index = 1;
        if (m_Item2.IsSelect == true)
        {
            m_Item2.BtnOnClick();
        }
        m_Item1.SetSelect(false);
        m_Item2.SetSelect(true);
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(350);
    }

    /// <summary>
    /// The mode is read from which container is active. In two-item mode with no pick, tip 1662052
    /// is shown and the popup stays open without sending anything.
    /// </summary>
    public void GetBtnOnClick()
    {
        CG_TreasurePlace_Ask ask = new CG_TreasurePlace_Ask();
        ask.OptType = 0;
        ask.BoxId = m_Data.ID;
        if(m_TwoObj.activeSelf == true)
        {
            if (m_Index == -1) 
            {
                MessageTipManager.ShowTips(1662052);
                return;
            }
            ask.Index = m_Index;
            NetworkSystem.Instance.SendMessage(ask);
            CloseUIBtnOnClick();
        }
        else
        {
            ask.Index = 0;
            NetworkSystem.Instance.SendMessage(ask);
            CloseUIBtnOnClick();
        }
    }
}
