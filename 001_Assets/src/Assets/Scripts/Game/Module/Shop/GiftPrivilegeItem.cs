/*
 * Shows one purchasable gift in a privilege panel. Init looks up the price row and the reward row
 * that share one id, fills up to five reward item slots, and shows either the price or a bought
 * text. The buy button starts a payment through Utils.Pay with the price row's data.
 * OnEvent_BuyOver lets the owning panel mark the gift bought after a purchase. Whether the gift is
 * bought comes from the mission data slot named by the price row's MDId.
 */
using UnityEngine;
using Shark;
using Games.Item;

public class GiftPrivilegeItem : ComponentBase
{
    /// <summary>
    /// There are five fixed slots, and Init indexes them by reward list position, so the reward
    /// list must not be longer than this array.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_ItemDesc;
    public UILabel m_Price;
    public UIButton m_BtnBuy;
    private FB_IapGiftReward2 m_IapGiftReward;
    private FB_RMB m_RMB;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        for(int i = 0;i < 5;i++)
        {
            m_Items[i] = attr.m_lstGameObj[i];
        }
        m_ScrollView = attr.m_lstGameObj[5].GetComponent<UIScrollView>();
        m_Grid = attr.m_lstGameObj[6].GetComponent<UIGrid>();
        m_ItemDesc = attr.m_lstLabel[0];
        m_Price = attr.m_lstLabel[1];
        m_BtnBuy = attr.m_lstUIButton[0];
        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));
        OnEnable();
    }

    public override void OnEnable()
    {
        
    }

    public void Init(int id)
    {
        m_RMB = FB_RMBProvider.Instance.GetDataById(id);
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(id);
        // If either row is missing, nothing is redrawn and the widgets keep their previous
        // content.
        if (m_IapGiftReward == null || m_RMB == null)
        {
            return;
        }
        m_ItemDesc.text = StrDictionary.GetClientDictionaryString(m_IapGiftReward.Infor);
        for (int i = 0;i < m_IapGiftReward.ItemIdListLength;i++)
        {
            // An item id of 0 or less marks an empty entry. Its slot is hidden rather than
            // skipped, so slot i always matches list index i.
            if(m_IapGiftReward.GetItemIdList(i) > 0)
            {
                m_Items[i].SetActive(true);
                CItem curItem = new CItem();
                curItem.ItemId = m_IapGiftReward.GetItemIdList(i);
                curItem.ItemCount = m_IapGiftReward.GetItemCountList(i);
                UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(m_Items[i].transform.GetChild(0).gameObject);
                ctrl.ChangeItem(curItem, Utils.GetBitNumOfItemShowTypeList((int)Utils.ItemShowType.PayGiftPack));
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                ctrl.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }
        // Slots past the reward list length are hidden; for example, a list of 3 hides slots 3 and
        // 4.
        for(int i = m_IapGiftReward.ItemIdListLength;i < m_Items.Length;i++)
        {
            m_Items[i].SetActive(false);
        }
        m_ScrollView.ResetPosition();
        m_Grid.Reposition();
        // Scrolling is enabled only when the list has more than three entries, and empty entries
        // count toward that.
        m_ScrollView.enabled = m_IapGiftReward.ItemIdListLength > 3;
        if (IsBought())
        {
            m_Price.text = StrDictionary.GetClientDictionaryString(2008);
            m_BtnBuy.enabled = false;
        }
        else
        {
            // Price is divided by 100 with integer division before the unit text is appended; for
            // example, 600 shows as 6.
            m_Price.text = (m_RMB.Price / 100).ToString() + StrDictionary.GetClientDictionaryString(1669287);
            m_BtnBuy.enabled = true;
        }
        
    }

    void OnClickBuy()
    {
        PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
        LoginData loginInfo = GameManager.gameManager.LoginInfo;
        // This is 1 when the price row has a shop id, otherwise Price / 10 (for example, 600 gives
        // 60). It is passed as a string in Pay's last argument.
        int isProp = m_RMB.ShopId > 0 ? 1 : m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price, m_RMB.Name
           , playerDataPool.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString()
           , playerDataPool.MainPlayerBaseAttr.Level, playerDataPool.MainPlayerBaseAttr.RoleName
           , loginInfo.AccData.m_nServerId.ToString(), loginInfo.AccData.m_strServerName
           , "Vip" + playerDataPool.VipLvl
           , m_RMB.PlatformProductId, m_RMB.ShopId, isProp.ToString());
    }

    public void OnEvent_BuyOver(int id)
    {
        // An id of -1 marks this gift bought no matter what; any other id updates only the gift
        // whose price row ID matches.
        if(id != -1 && id != m_RMB.ID)
        {
            return;
        }
        m_Price.text = StrDictionary.GetClientDictionaryString(2008);
        m_BtnBuy.enabled = false;
    }

    public bool IsBought()
    {
        // Any value above 0 in the mission data slot named by MDId counts as bought.
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId) > 0;
    }
}
