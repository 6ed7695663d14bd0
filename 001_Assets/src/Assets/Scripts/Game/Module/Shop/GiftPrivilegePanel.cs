/*
 * Drives a panel of three privilege gifts plus a buy-all button. On enable it picks the first
 * IapGift2 row whose Type is 12 and passes its first three price ids to the three
 * GiftPrivilegeItem children. It shows buy-all only while neither the bundle nor any single gift
 * has been bought. A purchase event, registered in OnEnable and removed in OnDisable and
 * OnDestroy, hides buy-all and forwards the purchased id to the items.
 */
using UnityEngine;
using Shark;
using System;

public class GiftPrivilegePanel : ComponentBase
{
    public GiftPrivilegeItem m_Gift1;
    public GiftPrivilegeItem m_Gift2;
    public GiftPrivilegeItem m_Gift3;
    public GameObject m_BtnBuyAll;
    private FB_IapGift2 m_IapGift;

    public override void Awake()
    {
        var list = GetAttrList().m_lstGameObj;
        // CheckAndAddComp attaches the item script to list entries 0 to 2; entry 3 is the buy-all
        // button.
        m_Gift1 = CheckAndAddComp<GiftPrivilegeItem>(list[0]);
        m_Gift2 = CheckAndAddComp<GiftPrivilegeItem>(list[1]);
        m_Gift3 = CheckAndAddComp<GiftPrivilegeItem>(list[2]);
        m_BtnBuyAll = list[3];
        UIEventListener.Get(m_BtnBuyAll).onClick = OnClickBuyAll;
        OnEnable();
    }

    public override void OnEnable()
    {
        //刷新数据
        var ssList = FB_IapGift2Provider.Instance.GetData().GetEnumerator();
        // The first Type 12 row in enumeration order is kept, and the loop stops there.
        while (ssList.MoveNext())
        {
            if (ssList.Current.Value.Type == 12)
            {
                m_IapGift = ssList.Current.Value;
                break;
            }
        }
        // With no matching row, the items are not initialised and the purchase event is not
        // registered.
        if (m_IapGift == null)
        {
            return;
        }
        m_Gift1.Init(m_IapGift.GetRmbIdList(0));
        m_Gift2.Init(m_IapGift.GetRmbIdList(1));
        m_Gift3.Init(m_IapGift.GetRmbIdList(2));

        // The bundle's price row is looked up through AllBuyRmbId, and its MDId names the mission
        // data slot checked below.
        var RMBData = FB_RMBProvider.Instance.GetDataById(m_IapGift.AllBuyRmbId);
        // Buy-all is hidden if the bundle's own mission data is above 0 or any one gift is already
        // bought, so a partial purchase removes the bundle option.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)RMBData.MDId) > 0
            || m_Gift1.IsBought()
            || m_Gift2.IsBought()
            || m_Gift3.IsBought())
        {
            UIChecker.SetActive(m_BtnBuyAll, false);
        }
        else
        {
            UIChecker.SetActive(m_BtnBuyAll, true);

        }
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }
    public void OnClickBuyAll(GameObject vObj)
    {
        PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
        var rmbData = FB_RMBProvider.Instance.GetDataById(m_IapGift.AllBuyRmbId);
        LoginData loginInfo = GameManager.gameManager.LoginInfo;
        // This follows the same rule as the single gifts: 1 when there is a shop id, otherwise
        // Price / 10.
        int isProp = rmbData.ShopId > 0 ? 1 : rmbData.Price / 10;
        Utils.Pay(rmbData.Name, rmbData.ID, 1, rmbData.Price, rmbData.Name
           , playerDataPool.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString()
           , playerDataPool.MainPlayerBaseAttr.Level, playerDataPool.MainPlayerBaseAttr.RoleName
           , loginInfo.AccData.m_nServerId.ToString(), loginInfo.AccData.m_strServerName
           , "Vip" + playerDataPool.VipLvl
           , rmbData.PlatformProductId, rmbData.ShopId, isProp.ToString());
    }

    void OnEvent_BuyOver(int id)
    {
        // Any purchase hides buy-all, whichever gift it was for.
        UIChecker.SetActive(m_BtnBuyAll, false);
        // Buying the bundle passes -1, which makes each item show as bought. Any other id is
        // forwarded unchanged, so only the matching item changes.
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
}
