/*
 * Fills one privilege gift page. Init finds the gift row whose Type matches, then uses the gift's
 * first RMB id to load its price row and its reward row. From those it fills up to five reward
 * slots, a description, a price or bought label, and a 3D preview model drawn to a texture. The
 * buy button hands the price row to Utils.Pay, and the first-buy recharge event later marks the
 * page as bought. OnEnable and OnDisable pair event registration with showing and hiding the
 * preview, and OnDestroy runs OnDisable before it destroys the model.
 */
using System;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

public class PrivilegePanel : ComponentBase
{
    /// <summary>
    /// Awake fills the five reward slots from attribute list entries 2 to 6. Init indexes them by
    /// reward position, so the reward list must not be longer than five.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_ItemDesc;
    public UILabel m_Price;
    public UIButton m_BtnBuy;
    private UITexture FakeTexture;
    private FakeObject FakeObj;
    /// <summary>
    /// Set by Init. m_RMB and m_IapGiftReward are both looked up with the same id, the gift's first
    /// RMB id.
    /// </summary>
    private FB_IapGift2 m_IapGift;
    private FB_RMB m_RMB;
    private FB_IapGiftReward2 m_IapGiftReward;

    #region Override
    public override void Awake()
    {
        AttributeList attrlist = GetAttrList();
        for (int i = 2; i < 7; i++)
        {
            m_Items[i - 2] = attrlist.m_lstGameObj[i];
        }

        m_ScrollView = attrlist.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attrlist.m_lstGameObj[1].GetComponent<UIGrid>();
        m_ItemDesc = attrlist.m_lstLabel[0];
        m_Price = attrlist.m_lstLabel[1];
        m_BtnBuy = attrlist.m_lstUIButton[0];
        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));
        FakeTexture = attrlist.m_lstTexture[0];
        // The preview texture shows what the active scene's fake-object camera renders, so the
        // model built in Init appears here.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;

        // Awake calls OnEnable itself, so the buy-over event is registered as soon as the panel is
        // set up.
        OnEnable();
    }

    public override void OnEnable()
    {
        if (FakeObj != null)
        {
            FakeObj.ShowFakeObj();
        }
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }

    public override void OnDisable()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(false);
        }
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // OnDisable is reused here to unregister the event and hide the model before the model is
        // destroyed.
        OnDisable();
        if (FakeObj != null)
        {
            FakeObj.Destroy();
            FakeObj = null;
        }
    }
    #endregion

    /// <summary>
    /// 初始化特权数据
    /// </summary>
    /// <param name="type"></param>
    public void Init(int type)
    {
        // Takes the first gift whose Type equals the argument, in the provider's enumeration
        // order. If none matches, the panel is left unfilled.
        foreach (var iapgift in FB_IapGift2Provider.Instance.GetData())
        {
            if (iapgift.Value.Type == type)
            {
                m_IapGift = iapgift.Value;
                break;
            }
        }
        if (m_IapGift == null)
        {
            return;
        }
        m_RMB = FB_RMBProvider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));

        m_ItemDesc.text = StrDictionary.GetClientDictionaryString(m_IapGiftReward.Infor);
        // A slot whose item id is 0 or less is hidden, so a reward list with gaps shows only the
        // filled positions.
        for (int i = 0; i < m_IapGiftReward.ItemIdListLength; i++)
        {
            if (m_IapGiftReward.GetItemIdList(i) > 0)
            {
                m_Items[i].SetActive(true);
                CItem item = new CItem();
                item.ItemId = m_IapGiftReward.GetItemIdList(i);
                item.ItemCount = m_IapGiftReward.GetItemCountList(i);

                var iconSlot = CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                iconSlot.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList((int)(EItemShowType.EItemShowType_Tips)));
                iconSlot.SetBtnOnClickNoneBtnAndNoneGetPath();
                iconSlot.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }
        // A bought page shows the fixed text and a disabled button. Otherwise the price is shown
        // after integer division by 100, so a price of 600 displays as 6.
        if (IsBought())
        {
            m_Price.text = StrDictionary.GetClientDictionaryString(2008);
            m_BtnBuy.enabled = false;
        }
        else
        {
            m_Price.text = StrDictionary.GetClientDictionaryString(40000033, m_RMB.Price / 100);
            m_BtnBuy.enabled = true;
        }
        // A new preview model is built on every Init call from the reward row's ShowModel, placed
        // at the scene's fake-object transform.
        FakeObj = new FakeObject();
        FakeObj.initFakeObject(m_IapGiftReward.ShowModel, GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1,
            EFakeObjActivityAvatarType.Type_UIShow);
        FakeObj.PlayLeisureAnim(true);
    }
    #region Event

    /// <summary>
    /// 购买事件
    /// </summary>
    void OnClickBuy()
    {
        var pdp = GameManager.gameManager.PlayerDataPool;
        var loginInfo = GameManager.gameManager.LoginInfo;
        // A row with a ShopId sends goodId 1. Any other row sends the price divided by 10, so a
        // price of 600 gives 60.
        int goodId = (m_RMB.ShopId > 0) ? 1 : (m_RMB.Price / 10);
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price, m_RMB.Name,
            pdp.Money.GetMoney_YuanBao(), ObjManager.Instance.MainPlayer.GUID.ToString(), pdp.MainPlayerBaseAttr.Level, pdp.MainPlayerBaseAttr.RoleName, loginInfo.AccData.m_nServerId.ToString(), loginInfo.AccData.m_strServerName,
            "Vip" + pdp.VipLvl, m_RMB.PlatformProductId, m_RMB.ShopId, goodId.ToString());
    }

    /// <summary>
    /// 购买成功后回调
    /// </summary>
    public void OnEvent_BuyOver(int id)
    {
        // An id of -1 applies to every page. Any other id must match this page's RMB id, so the
        // event only marks the page it names as bought.
        if ((id != -1) && (id != m_RMB.ID))
        {
            return;
        }
        m_Price.text = StrDictionary.GetClientDictionaryString(2008);
        m_BtnBuy.enabled = false;
    }
    #endregion

    /// <summary>
    /// 判断特权礼包是否已经购买
    /// </summary>
    /// <returns></returns>
    public bool IsBought()
    {
        // The page counts as bought when the mission data entry named by the RMB row's MDId holds
        // a value above 0.
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId) > 0;
    }
}
