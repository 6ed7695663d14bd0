/*
 * Panel hosting the three privilege cards. Awake attaches a TianZunCardItem to each of three
 * objects, subscribes to events and asks the server for privilege data with Action 0. The cards
 * are filled only when the privilege-data event arrives and Init finds the gift row of the card
 * type. Purchase-finished events are passed on to all three cards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TianZunCardPanel : ComponentBase
{
    public TianZunCardItem m_Gift1;
    public TianZunCardItem m_Gift2;
    public TianZunCardItem m_Gift3;

    private FB_IapGift2 m_IapGift;

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGos = attrList.m_lstGameObj;
        m_Gift1 = CheckAndAddComp<TianZunCardItem>(lstGos[0]);
        m_Gift2 = CheckAndAddComp<TianZunCardItem>(lstGos[1]);
        m_Gift3 = CheckAndAddComp<TianZunCardItem>(lstGos[2]);
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        OnEnable();
        CG_Privilege_Ask cmd = new CG_Privilege_Ask();
        cmd.Action = 0;
        NetworkSystem.Instance.SendMessage(cmd);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RecvPrivilegeData, OnEvent_RecvPrivilegeData);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RecvPrivilegeData, OnEvent_RecvPrivilegeData);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag,  OnEvent_BuyOver);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }
    /// <summary>
    /// Takes the first gift row of the ETianZunCard type in provider iteration order; with none
    /// found the cards stay unfilled. Positions 0, 1 and 2 are passed as the index each card uses.
    /// </summary>
    private void Init()
    {
        foreach (var kv in FB_IapGift2Provider.Instance.GetData())
        {
            if (kv.Value.Type == (int)RechargeIapGiftType.ETianZunCard)
            {
                m_IapGift = kv.Value;
                break;
            }
        }

        if (m_IapGift == null)
        {
            return;
        }

        m_Gift1.Init(m_IapGift, 0);
        m_Gift2.Init(m_IapGift, 1);
        m_Gift3.Init(m_IapGift, 2);
    }

    private void OnEvent_BuyOver(int id)
    {
        // Buying the AllBuyRmbId refreshes every card through -1; any other id is forwarded so
        // that only the card selling it rebuilds.
        if (id == m_IapGift.AllBuyRmbId)
        {
            m_Gift1.OnEvent_BuyOver(-1);
            m_Gift2.OnEvent_BuyOver(-1);
            m_Gift3.OnEvent_BuyOver(-1);
        }
        else
        {
            m_Gift1.OnEvent_BuyOver(id);
            m_Gift2.OnEvent_BuyOver(id);
            m_Gift3.OnEvent_BuyOver(id);
        }
    }
    private void OnEvent_RecvPrivilegeData()
    {
        Init();
    }
    private void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(835);
    }
}
