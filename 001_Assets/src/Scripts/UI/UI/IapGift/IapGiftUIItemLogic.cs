/*
 * Fills one purchasable gift card. SetUI looks up the reward row for the card's index and its RMB
 * price row. It loads the background texture, sets the price and title labels and a
 * remaining-purchases label, and shows up to four reward icons. It keeps the RMB row and the
 * remaining count in fields, and the buy button reads those fields: OnRMBBuy checks the VIP and
 * level limits, sends a free-claim message when the price is 0, and otherwise calls Utils.Pay only
 * while purchases remain. Awake must run first, because it creates itemRoot01 and binds the
 * widgets that SetUI writes to.
 */
using UnityEngine;
using System;
using System.Text;
using Games.Item;
using Shark;

public class IapGiftUIItemLogic : ComponentBase
{
    private UITexture m_BGTexture;
    private UISprite m_TitleSpr;
    private UILabel m_YuanBaoNum;
    private UIItemCtrl m_FirstItem;
    private UIItemCtrl m_Item1;
    private UIItemCtrl m_Item2;
    private UIItemCtrl m_Item3;
    private UIButton m_BuyBtn;
    private UILabel m_BuyNumLab;
    private UILabel m_LimitBuyNumLab;
    private UIGrid m_Grid;
    private GameObject m_Item;
    /// <summary>
    /// Price row set by SetUI; OnRMBBuy returns at once while it is null, so the button does
    /// nothing until SetUI has run.
    /// </summary>
    private FB_RMB m_FB_RMB;
    /// <summary>
    /// Purchases left in the current period (MaxNum minus NowNum) as computed by SetUI; OnRMBBuy
    /// only starts a paid purchase while it is above 0.
    /// </summary>
    private int m_itemCount;
    /// <summary>
    /// Show-type bits fetched once in SetAttributes and passed to every ChangeItem call on this
    /// card.
    /// </summary>
    private int m_BitNum;
    private GameObject itemRoot01;
    private int m_AwardCount = 3;
    public override void Awake()
    {
        // itemRoot01 is created before SetAttributes so that SetUI's isNew branch, which passes it
        // to HideChildren and GetChild, finds it ready.
        if(itemRoot01==null)
        {
            itemRoot01=UIManager.CreateEmptyNode(gameObject);
        }
        SetAttributes();
    }

    private void SetAttributes()
    {
        // Attribute-list slots 0 to 9 must follow the prefab's order: background, title, price
        // label, the four reward slots, buy button, buy-count label and limit label.
        AttributeList tempList = GetAttrList();
        m_BGTexture = tempList.m_lstGameObj[0].GetComponent<UITexture>();
        m_TitleSpr = tempList.m_lstGameObj[1].GetComponent<UISprite>();
        m_YuanBaoNum = tempList.m_lstGameObj[2].GetComponent<UILabel>();
        m_FirstItem = CheckAndAddComp<UIItemCtrl>(tempList.m_lstGameObj[3], true);
        m_Item1 = CheckAndAddComp<UIItemCtrl>(tempList.m_lstGameObj[4], true);
        m_Item2 = CheckAndAddComp<UIItemCtrl>(tempList.m_lstGameObj[5], true);
        m_Item3 = CheckAndAddComp<UIItemCtrl>(tempList.m_lstGameObj[6], true);
        m_BuyBtn = tempList.m_lstGameObj[7].GetComponent<UIButton>();
        m_BuyNumLab = tempList.m_lstGameObj[8].GetComponent<UILabel>();
        m_LimitBuyNumLab = tempList.m_lstGameObj[9].GetComponent<UILabel>();
        // These two are found by path rather than from the attribute list, and each stays null
        // when its child is absent; only SetUI's isNew branch uses them.
        m_Grid=transform.Find("AwardGrid")?.GetComponent<UIGrid>();
        m_Item=transform.Find("AwardGrid/SquareItemBig")?.gameObject;
        m_BuyBtn.onClick.Add(new EventDelegate(BuyBtnOnClick));
        m_BitNum=Utils.GetBitNumOfItemShowTypeList(15401);
    }

    private void BuyBtnOnClick()
    {
        OnRMBBuy();
    }

    private void OnRMBBuy()
    {
        // The sound plays on every click, even when the purchase is refused below.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_FB_RMB == null) return;  // 如果没有对应的Rmb则直接返回
        int tempNum=CanBuyItemByLimit(m_FB_RMB);
        switch(tempNum)
        {
            case 1:
                MessageTipManager.ShowTips(64007,new object[]{m_FB_RMB.BuyVipLimit});
            break;
            case 2:
                MessageTipManager.ShowTips(64008,new object[]{Utils.GetLvlString(m_FB_RMB.BuyLevelLimit,true)});
            break;
            case 0:
                // A price of 0 claims the gift with a CG_RewardType message (Type 13, nParam1 -1)
                // instead of the payment path, and it skips the m_itemCount check.
                if (m_FB_RMB.Price == 0)
                {
                    CG_RewardType types = new CG_RewardType();
                    types.Type = 13;
                    types.nParam1 = -1;
                    NetworkSystem.Instance.SendMessage(types);
                    return;
                }
                // m_itemCount comes from SetUI's refresh check, so a card with no purchases left
                // never reaches Utils.Pay. The same holds for refresh types -1 and 0, where MaxNum
                // and NowNum both stay 0.
                if (m_itemCount>0)
                {
                    PlayerData _playerData = GameManager.gameManager.PlayerDataPool;
                    LoginData _loginData = GameManager.gameManager.LoginInfo;
                    // gades is 1 for shop-backed products and otherwise Price / 10 in integer
                    // division, so Price 600 gives 60 and 605 also gives 60.
                    int gades = m_FB_RMB.ShopId > 0 ? 1 : m_FB_RMB.Price / 10;
                    Utils.Pay(m_FB_RMB.Name,
                        m_FB_RMB.ID,
                        1,
                        m_FB_RMB.Price,
                        m_FB_RMB.Name,
                        _playerData.Money.GetMoney_YuanBao(),
                        Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
                        _playerData.MainPlayerBaseAttr.Level,
                        _playerData.MainPlayerBaseAttr.RoleName,
                        _loginData.AccData.m_nServerId.ToString(),
                        _loginData.AccData.m_strServerName,
                        _playerData.VipLvl.ToString(),
                        m_FB_RMB.PlatformProductId,
                        m_FB_RMB.ShopId,
                        gades.ToString());
                }
            return;
        }
    }

    //购买次数上限限制
    private int CanBuyItemByLimit(FB_RMB vCurRMB)
    {
        // VIP is checked before level, so a player short on both gets 1: with BuyVipLimit 3,
        // VipLvl 2, BuyLevelLimit 50 and level 40, the VIP tip is the one shown.
        if (vCurRMB.BuyVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            return 1;
        }
        if (vCurRMB.BuyLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            return 2;
        }
        return 0;
    }

    //对类进行初始化
    public void SetUI(FB_IapGift _IapGift, FB_IapGiftUI _IapGiftUI, int index, bool isNew = false)
    {
        //得到IapGiftReward类
        FB_IapGiftReward _FB_IapGiftReward = FB_IapGiftRewardProvider.Instance.GetDataById(_IapGift.GetRmbIdList(index));
        // The reward row is chosen by this card's index into the gift's RMB id list, and its RmbId
        // then picks the price row that OnRMBBuy later reads from m_FB_RMB.
        m_FB_RMB = FB_RMBProvider.Instance.GetDataById(_FB_IapGiftReward.RmbId);
        // MyStrBuilder builders are taken with Get and returned with Recycle once ToString has
        // produced the string; a builder must not be used after Recycle.
        StringBuilder PathBuilder = MyStrBuilder.Get();
        PathBuilder.Append("Texture/IapGift/");
        PathBuilder.Append(_IapGiftUI.GetPicBackList(index));
        string TexturePath = PathBuilder.ToString();
        MyStrBuilder.Recycle(PathBuilder);
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(TexturePath, m_BGTexture, null));
        // The shown figure is Price / 100 in integer division: 600 shows 6, and 650 also shows 6.
        string BuyNumStr = StrDictionary.GetClientDictionaryString(3201001, m_FB_RMB.Price / 100);
        UIManager.SetLabel(m_BuyNumLab, BuyNumStr);
        UIManager.SetLabel(m_YuanBaoNum, _IapGiftUI.GetPicPriceList(index));
        UIManager.SetSprite(m_TitleSpr, _IapGiftUI.GetGifeNameList(index));

        //购买次数限制
        StringBuilder BuildStr = MyStrBuilder.Get();
        int MaxNum, NowNum ;int RefreshType;
        // Both branches set m_itemCount in the same way; the result only picks the colour markup
        // around the number, one colour while buying is allowed and another once it is not.
        if (CanBuyItemByRefresh(m_FB_RMB, _FB_IapGiftReward, out MaxNum, out NowNum, out RefreshType))
        {
            m_itemCount = MaxNum - NowNum;
            // NGUI draws the text between a bracketed colour code and [-] in that colour; with
            // LimitValue 5 and 3 bought this period, the number shown is 2.
            BuildStr.Append("[45444b]");
            BuildStr.Append(m_itemCount);
            BuildStr.Append("[-]");
        } else
        {
            m_itemCount = MaxNum - NowNum;
            BuildStr.Append("[FF5365]");
            BuildStr.Append(m_itemCount);
            BuildStr.Append("[-]");
        }
        string BuyByRefreshStr = BuildStr.ToString();
        MyStrBuilder.Recycle(BuildStr);
        // The limit line shows the coloured remaining count against LimitValue, the period's
        // maximum.
        string _str = StrDictionary.GetClientDictionaryString(3201000, BuyByRefreshStr ,_FB_IapGiftReward.LimitValue);
        UIManager.SetLabel(m_LimitBuyNumLab, _str);

        // Reward index 0 always fills m_FirstItem whatever isNew is; the remaining rewards go
        // either to the fixed slots or to the grid below.
        CItem item=new CItem();
        item.ItemId=_FB_IapGiftReward.GetItemIdList(0);
        item.ItemCount=_FB_IapGiftReward.GetItemCountList(0);
        m_FirstItem.ChangeItem(item,m_BitNum);
        m_FirstItem.SetBtnOnClickNoneBtn();
        if (!isNew)
        {
            // Fixed slots 1 to 3 are filled only when the id is not -1; a slot whose id is -1 is
            // left as it was, not cleared.
            if (_FB_IapGiftReward.GetItemIdList(1) != -1)
            {
                item=new CItem();
                item.ItemId=_FB_IapGiftReward.GetItemIdList(1);
                item.ItemCount=_FB_IapGiftReward.GetItemCountList(1);
                m_Item1.ChangeItem(item,m_BitNum);
                m_Item1.SetBtnOnClickNoneBtn();
            }
            if (_FB_IapGiftReward.GetItemIdList(2) != -1)
            {
                item=new CItem();
                item.ItemId=_FB_IapGiftReward.GetItemIdList(2);
                item.ItemCount=_FB_IapGiftReward.GetItemCountList(2);
                m_Item2.ChangeItem(item,m_BitNum);
                m_Item2.SetBtnOnClickNoneBtn();
            }
            if (_FB_IapGiftReward.GetItemIdList(3) != -1)
            {
                item=new CItem();
                item.ItemId=_FB_IapGiftReward.GetItemIdList(3);
                item.ItemCount=_FB_IapGiftReward.GetItemCountList(3);
                m_Item3.ChangeItem(item,m_BitNum);
                m_Item3.SetBtnOnClickNoneBtn();
            }
        }
        else
        {
            // The loop starts at 1 because index 0 is already in m_FirstItem. Unlike the fixed
            // slots, which test only the id, this branch needs both the id and the count to differ
            // from -1.
            NGUITools.HideChildren(m_Grid, itemRoot01, 0);
            for (int i = 1; i < _FB_IapGiftReward.ItemIdListLength; i++)
            {
                if (_FB_IapGiftReward.GetItemIdList(i) != -1 && _FB_IapGiftReward.GetItemCountList(i) != -1)
                {
                    GameObject itemGo = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
                    // Grid entries are drawn at 0.7 scale and use the click setup without a
                    // get-path button.
                    itemGo.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    UIItemCtrl itemCtrl=CheckAndAddComp<UIItemCtrl>(itemGo, true);
                        CItem item_iap = new CItem();
                        item_iap.ItemId=_FB_IapGiftReward.GetItemIdList(i);
                        item_iap.ItemCount=_FB_IapGiftReward.GetItemCountList(i);
                        itemCtrl.ChangeItem(item_iap,m_BitNum);
                        itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
            // Reposition lays the grid out once every entry for this call exists.
            m_Grid.Reposition();
        }
    }

    //购买次数限制
    private bool CanBuyItemByRefresh(FB_RMB vCurRMB, FB_IapGiftReward _FB_IapGiftReward, out int MaxNum, out int NowNum, out int RefreshType)
    {
        // Defaults are buying allowed with MaxNum and NowNum 0; refresh types -1 and 0 return
        // these unchanged.
        bool CanBuy = true;
        int ServerRefrushTime = -1;
        int MissionTime = -1;
        RefreshType = _FB_IapGiftReward.RefreshType;
        MaxNum = 0; NowNum = 0;
        switch (_FB_IapGiftReward.RefreshType)
        {
            //每周 
            case 1:
                // A negative MDId means there is no stored counter to read, so the card counts as
                // not buyable and MaxNum stays 0.
                if (vCurRMB.MDId < 0)
                {
                    CanBuy = false;
                    break;
                }
                MaxNum = _FB_IapGiftReward.LimitValue;
                // The stored value is read in two parts, a stamp above the last two digits and the
                // count in them: for 12345605, MissionTime / 100 is 123456 and the count is 5. The
                // count is taken as this period's only when that stamp equals what
                // CheckRefreshTime returns for MissionTime / 1000; otherwise NowNum stays 0.
                MissionTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                ServerRefrushTime = TimeCheckHelp.CheckRefreshTime(MissionTime / 1000, ERefreshType.Week);
                if (MissionTime / 100 == ServerRefrushTime)
                {
                    NowNum = MissionTime % 100;
                    // Reaching the limit blocks buying: a count of 5 with LimitValue 5 gives
                    // false, while 4 still allows it.
                    if (MissionTime % 100 >= _FB_IapGiftReward.LimitValue)
                    {
                        CanBuy = false;
                    }
                }
                break;
            //每天
            case 2:
                if (vCurRMB.MDId < 0)
                {
                    CanBuy = false;
                    break;
                }
                MaxNum = _FB_IapGiftReward.LimitValue;
                MissionTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                // Same two-part reading as the weekly case, compared with the daily refresh stamp.
                ServerRefrushTime = TimeCheckHelp.CheckRefreshTime(MissionTime / 1000, ERefreshType.Day);
                if (MissionTime / 100 == ServerRefrushTime)
                {
                    NowNum = MissionTime % 100;
                    if (MissionTime % 100 >=_FB_IapGiftReward.LimitValue)
                    {
                        CanBuy = false;
                    }
                }
                break;
            //每月
            case 3:
                if (vCurRMB.MDId < 0)
                {
                    CanBuy = false;
                    break;
                }
                MaxNum = _FB_IapGiftReward.LimitValue;
                MissionTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                // Same two-part reading again, compared with the monthly refresh stamp.
                ServerRefrushTime = TimeCheckHelp.CheckRefreshTime(MissionTime / 1000, ERefreshType.Month);
                if (MissionTime / 100 == ServerRefrushTime)
                {
                    NowNum = MissionTime % 100;
                    if (MissionTime % 100 >= _FB_IapGiftReward.LimitValue)
                    {
                        CanBuy = false;
                    }
                }
                break;
            //永久
            case 4:
                if (vCurRMB.MDId < 0)
                {
                    CanBuy = false;
                    break;
                }
                MaxNum = _FB_IapGiftReward.LimitValue;
                MissionTime =GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                // For the permanent limit the whole stored value is the count, with no stamp to
                // compare.
                NowNum = MissionTime;
                if (MissionTime >= _FB_IapGiftReward.LimitValue)
                {
                    CanBuy = false;
                }
                break;
            //不限购
            case -1:
                break;
            //没有开启
            case 0:
                break;
        }
        return CanBuy;
    }
}
