/*
 * Shows one level gift: two featured reward items, a grid of further items, the required level and
 * optional class-change tier, and one of three states (buy, claim, already claimed). Awake reads
 * the table row picked by the player data, fills the widgets once, and registers for the update
 * event that refreshes the buttons. The button state comes from two mission data values: a bit in
 * a claim-flag word and, for paid gifts, a purchase count. Buying goes through Utils.Pay. Claiming
 * sends a request carrying the row Id.
 */
using Shark;
using UnityEngine;

public class ChongJiGiftLogic : ComponentBase
{
    private UIItemCtrl m_LItem;
    private UIItemCtrl m_RItem;
    private UIScrollView m_Scroll;
    private UIGrid m_Grid;
    private GameObject m_Item;
    private GameObject m_LSprite;	//!0级礼包左侧图片
    private GameObject m_LSprite2;	//！1级礼包左侧图片
    private UIButton m_BuyBtn;
    private UIButton m_GetBtn;
    private GameObject m_HasGotObj;
    private UILabel m_LevelLabel;
    private UILabel m_LevelLabel2; //!1级礼包等级
    private UILabel m_zhuanZhiLabel; //!1级礼包转职
    private GameObject m_GetRedPoint;

    /// <summary>
    /// Row chosen by GetTab. It stays null if the lookup fails, and InitData, IsFree and both click
    /// handlers then exit early.
    /// </summary>
    private FB_ChongJiGift vTab;
    /// <summary>
    /// Computed once in Awake and passed to every ChangeItem call so all items use the same display
    /// setting.
    /// </summary>
    private int m_BitNum;
    private GameObject itemRoot01;


    public override void Awake()
    {
        // InitInspr must run before InitData because InitData writes into the widgets it looks up.
        // GetTab must run before InitData because InitData reads vTab. OnEnable is called by hand
        // here so the event is registered from the start.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(19000);
        InitInspr();
        GetTab();
        InitData();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChongJiGiftBtnUpdate, UpdateBtnState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChongJiGiftBtnUpdate, UpdateBtnState);
    }

    public override void OnDestroy()
    {
        // Unregisters the button-update event so no callback reaches a destroyed component.
        OnDisable();
    }

    private void InitInspr()
    {
        // Object slots 0 to 12 must match the prefab's attribute list order. Both item slots get a
        // UIItemCtrl added if missing.
        AttributeList allAttr = this.GetAttrList();
        m_LItem = this.CheckAndAddComp<UIItemCtrl>(allAttr.m_lstGameObj[0]);
        m_RItem = this.CheckAndAddComp<UIItemCtrl>(allAttr.m_lstGameObj[1]);
        m_Scroll = allAttr.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_Grid = allAttr.m_lstGameObj[3].GetComponent<UIGrid>();
        m_Item = allAttr.m_lstGameObj[4];
        m_LSprite = allAttr.m_lstGameObj[5];
        m_BuyBtn = allAttr.m_lstGameObj[6].GetComponent<UIButton>();
        m_GetBtn = allAttr.m_lstGameObj[7].GetComponent<UIButton>();
        m_HasGotObj = allAttr.m_lstGameObj[8];
        m_LevelLabel = allAttr.m_lstGameObj[9].GetComponent<UILabel>();
        m_LSprite2 = allAttr.m_lstGameObj[10];
        m_zhuanZhiLabel = allAttr.m_lstGameObj[11].GetComponent<UILabel>();
        m_LevelLabel2 = allAttr.m_lstGameObj[12].GetComponent<UILabel>();

        // The claim button is expected to have a child named "RedPoint". Find returns null
        // otherwise, and .gameObject would throw.
        m_GetRedPoint = m_GetBtn.transform.Find("RedPoint").gameObject;

        m_BuyBtn.onClick.Add(new EventDelegate(BuyBtnOnClick));
        m_GetBtn.onClick.Add(new EventDelegate(GetBtnOnClick));
    }

    private void GetTab()
    {
        // When the provider has no row for the id, vTab keeps its earlier value instead of being
        // cleared.
        int ID = GameManager.gameManager.PlayerDataPool.ChongJiGiftTABID;
        FB_ChongJiGift tmpFB = FB_ChongJiGiftProvider.Instance.GetDataById(ID);
        if (tmpFB != null)
        {
            vTab = tmpFB;
        }
    }

    private void InitData()
    {
        if (vTab == null)
        {
            return;
        }

        //设置竖排两个奖励
        Games.Item.CItem item = new Games.Item.CItem();
        // Special item slots 0 and 1 fill the left and right featured rewards.
        item.ItemId = vTab.GetSpecialItemIdList(0);
        item.ItemCount = vTab.GetSpecialItemCountList(0);
        this.m_LItem.ChangeItem(item, m_BitNum);
        this.m_LItem.SetBtnOnClickNoneBtn();

        Games.Item.CItem item2 = new Games.Item.CItem();
        item2.ItemId = vTab.GetSpecialItemIdList(1);
        item2.ItemCount = vTab.GetSpecialItemCountList(1);
        this.m_RItem.ChangeItem(item2, m_BitNum);
        this.m_RItem.SetBtnOnClickNoneBtn();

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        //清除老item
        NGUITools.HideChildren(m_Grid, itemRoot01);

        for (int i = 0; i < vTab.ItemIdListLength; i++)
        {

            GameObject _item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);

            UIItemCtrl _ctrl = this.CheckAndAddComp<UIItemCtrl>(_item);
            Games.Item.CItem _CIt = new Games.Item.CItem();
            _CIt.ItemId = vTab.GetItemIdList(i);
            _CIt.ItemCount = vTab.GetItemCountList(i);
            _ctrl.ChangeItem(_CIt, m_BitNum);
            _ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // Reposition is called after every child is filled so the grid lays out only the items
        // shown.
        m_Grid.Reposition();

        //设置等级
        m_LevelLabel.text = vTab.Level.ToString();
        m_LevelLabel2.text = vTab.Level.ToString();
        // A positive ZhuanZhi shows the second left picture with the tier number. Otherwise the
        // plain level picture is shown.
        if (vTab.ZhuanZhi > 0)
        {
            m_LSprite.SetActive(false);
            m_LSprite2.SetActive(true);
            m_zhuanZhiLabel.text = vTab.ZhuanZhi.ToString();
        }
        else
        {
            m_LSprite.SetActive(true);
            m_LSprite2.SetActive(false);
        }

        UpdateBtnState();
    }

    private void UpdateBtnState()
    {
        int tmpMD = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.E_MD_CHONGJIFLAG);
        // True when bit MDIndex of the claim-flag word is 0. For example, flag 6 (binary 110) with
        // MDIndex 1 tests bit 1, which is 1, so the gift counts as claimed.
        bool NoGotFlag = ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.E_MD_CHONGJIFLAG) >> vTab.MDIndex) & 1) == 0;
        int nCount = 0;
        if (vTab.RmbId > 0)
        {
            FB_RMB _One = FB_RMBProvider.Instance.GetDataById(vTab.RmbId);
            if (_One != null)
            {
                // For paid gifts, the purchase count is read from the mission data id named by the
                // RMB row. It stays 0 if the row is missing.
                nCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)_One.MDId);
            }
        }
        // All four widgets are hidden first so exactly one state is shown below.
        m_GetBtn.gameObject.SetActive(false);
        m_HasGotObj.gameObject.SetActive(false);
        m_BuyBtn.gameObject.SetActive(false);
        m_GetRedPoint.gameObject.SetActive(false);
        if (IsFree())
        {
            if (NoGotFlag)
            {
                m_GetBtn.gameObject.SetActive(true);
                m_GetRedPoint.gameObject.SetActive(true);
            }
            else
            {
                m_HasGotObj.gameObject.SetActive(true);
            }
        }
        else
        {
            // For a paid gift, a count of 0 or less shows Buy even when the claim bit is set. A
            // positive count shows Claim or Claimed depending on the bit.
            if (nCount > 0 && NoGotFlag)
            {
                m_GetBtn.gameObject.SetActive(true);
                m_GetRedPoint.gameObject.SetActive(true);
            }
            else if (nCount > 0 && !NoGotFlag)
            {
                m_HasGotObj.gameObject.SetActive(true);
            }
            else if (nCount <= 0)
            {
                m_BuyBtn.gameObject.SetActive(true);
            }
        }
    }

    private bool IsFree()
    {
        if (vTab == null)
        {
            return false;
        }

        // A RmbId of 0 or below means the gift needs no payment.
        return vTab.RmbId <= 0;
    }

    private void BuyBtnOnClick()
    {
        if (vTab == null)
        {
            return;
        }

        var playerData = GameManager.gameManager.PlayerDataPool;
        var loginInfo = GameManager.gameManager.LoginInfo;

        FB_RMB _One = FB_RMBProvider.Instance.GetDataById(vTab.RmbId);
        if (_One == null)
        {
            Debug.LogErrorFormat("the FB_RMB is null,  the rmbid is{0} and the chongjiGift'ID is {1}", vTab.RmbId, vTab.Id);
            return;
        }

        // Passed as a string: 1 when the RMB row has a shop id, otherwise Price divided by 10 with
        // integer division, so a price of 68 gives "6".
        int isDirectShop = _One.ShopId > 0 ? 1 : _One.Price / 10;
        Utils.Pay(
                _One.Name,
                _One.ID, 1,
                _One.Price, _One.Name,
                playerData.Money.GetMoney_YuanBao(),
                ObjManager.Instance.MainPlayer.GUID.ToString(),
                playerData.MainPlayerBaseAttr.Level,
                playerData.MainPlayerBaseAttr.RoleName,
                loginInfo.AccData.m_nServerId.ToString(),
                loginInfo.AccData.m_strServerName,
                playerData.VipLvl.ToString(),
                _One.PlatformProductId,
                _One.ShopId,
                isDirectShop.ToString());
    }

    private void GetBtnOnClick()
    {
        if (vTab == null)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_ChongJiGift_Ask _ask = new CG_ChongJiGift_Ask();
        // The server is told which row to claim. The button state changes only when the update
        // event fires.
        _ask.Id = vTab.Id;
        NetWorkHelper.Instance.SendMessage(_ask);
    }
}
