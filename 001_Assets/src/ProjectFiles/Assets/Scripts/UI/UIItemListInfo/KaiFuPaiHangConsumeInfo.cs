/*
 * Shows one purchasable bundle row from an FB_RMB entry. Init takes the row and an activity stage,
 * fills the name and price labels and the item grid, then calls UpdateButtonState.
 * UpdateButtonState shows either the buy button or its disabled copy, based on the purchase check
 * and whether the stage is Opening. Awake must run first, because InitAttr binds the widgets from
 * the attribute list and hooks the buy click, which passes the bundle to Utils.Pay.
 */
using UnityEngine;
using Shark;

public class KaiFuPaiHangConsumeInfo : ComponentBase
{
    #region UI组件相关

    private UILabel m_Label;

    private UIGrid m_Grid;

    private GameObject m_Item;

    private GameObject m_BuyBtn;

    private GameObject m_NoBuyBtn;

    private UILabel m_BuyLabel;

    private UILabel m_NoBuyLabel;

    #endregion //UI组件相关

    #region 变量

    /// <summary>
    /// Row passed to Init; it stays null until a non-null row arrives, and both UpdateButtonState
    /// and OnBuyBtnClick do nothing while it is null.
    /// </summary>
    private Shark.FB_RMB m_RMB;

    private enum EKaiFuPaiHang_Stage
    {
        EType_NoOpen = 0,//准备时间
        EType_Opening = 1,//开始
        EType_CanOpen = 2,//可领取
        EType_dacheng = 3,//达成
        EType_NodaCheng = 4,//未达成
        EType_Opened = 5,//已经领取
        EType_NoOpening = 6, //关闭

    }

    /// <summary>
    /// Starts at NoOpen, so the buy button stays hidden until Init supplies a stage equal to
    /// Opening.
    /// </summary>
    private int m_ActivityStage = (int)EKaiFuPaiHang_Stage.EType_NoOpen;

    private int m_BitNum;

    #endregion //变量

    #region Monobehaviour function

    public override void Awake()
    {
        InitAttr();
    }

    #endregion //Monobehaviour function

    #region private function

    private void InitAttr()
    {
        // Bit number of the show-type table entry, passed to the UIItemCtrl.ChangeItem call for
        // each reward icon.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(
            UITableID.TableID.TABLE_KAIFUPAIHANG_SHOWTYPE);

        AttributeList attrList = this.GetAttrList();

        m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();

        m_Item = attrList.m_lstGameObj[2];

        m_NoBuyBtn = attrList.m_lstGameObj[3];
        m_Label = attrList.m_lstLabel[0];
        m_BuyLabel = attrList.m_lstLabel[1];
        m_NoBuyLabel = attrList.m_lstLabel[2];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnBuyBtnClick));
        m_BuyBtn = attrList.m_lstUIButton[0].gameObject;
    }

    #endregion //private function

    #region public function

    public void Init(Shark.FB_RMB vTab, int nStage)
    {
        if (null == vTab)
        {
            return;
        }
        m_RMB = vTab;
        m_ActivityStage = nStage;
        m_Label.text = "[2d303c]" + m_RMB.Name;
        // Integer division by 100 drops the remainder: a Price of 650 shows as 6 followed by the
        // dictionary suffix.
        string priceStr = (m_RMB.Price / 100).ToString()
            + StrDictionary.GetClientDictionaryString(64010);
        UIManager.SetLabel(m_BuyLabel, priceStr);
        UIManager.SetLabel(m_NoBuyLabel, priceStr);

        // Counts only the items actually shown, so slots stay packed when entries are skipped;
        // children at this index and above are hidden after the loop.
        int index = 0;
        for (int i = 0; i < m_RMB.ItemIdListLength; i++)
        {
            int id = m_RMB.GetItemIdList(i);

            int itemCount = m_RMB.GetItemCountList(i);

            // Entries with a negative id, or a count of zero or less, get no slot.
            if (id >= 0 && itemCount > 0)
            {
                var t = UITool.GetOrCreateGo(index, m_Grid.transform, m_Item);
                Games.Item.CItem item = new Games.Item.CItem();
                item.ItemId = id;
                var ctrl = this.CheckAndAddComp<UIItemCtrl>(t);
                ctrl.ChangeItem(item, m_BitNum);
                ctrl.SetBtnOnClickNoneBtn();

                // The number is written and shown only for counts above one.
                if (itemCount > 1)
                {
                    ctrl.m_ItemCount.text = itemCount.ToString();
                    ctrl.m_ItemCount.gameObject.SetActive(true);
                }
                ++index;
            }
        }

        // 隐藏无引用的子物体
        UITool.SetChildActiveFalse(index, m_Grid.transform);

        m_Grid.Reposition();

        UpdateButtonState();
    }

    public void UpdateButtonState()
    {
        if (null == m_RMB)
        {
            return;
        }

        int total = -1;

        int curBought = -1;

        int buyType = -1;

        // Availability from Utils.CanRMBBuyItemByRefresh is further limited to the Opening stage;
        // the out values are not read here.
        bool isEnable = Utils.CanRMBBuyItemByRefresh(m_RMB, out total, out curBought, out buyType);
        isEnable = isEnable && (this.m_ActivityStage == (int)EKaiFuPaiHang_Stage.EType_Opening);

        m_BuyBtn.SetActive(isEnable);
        m_NoBuyBtn.SetActive(!isEnable);
    }

    public void OnBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound.KaiFuPaiHang_Buy);

        if(null == m_RMB)
        {
            return;
        }

        var playerData = GameManager.gameManager.PlayerDataPool;
        var loginInfo = GameManager.gameManager.LoginInfo;
        // Is 1 when the bundle has a shop id, otherwise Price divided by 100; for example, Price
        // 3000 with ShopId 0 gives 30.
        int UnifyPrice = (m_RMB.ShopId > 0) ? 1 : (m_RMB.Price / 100);
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price / 100, m_RMB.Name,
            playerData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
            playerData.MainPlayerBaseAttr.Level,
            playerData.MainPlayerBaseAttr.RoleName,
            loginInfo.AccData.m_nServerId.ToString(),
            loginInfo.AccData.m_strServerName,
            playerData.VipLvl.ToString(), m_RMB.PlatformProductId,
            m_RMB.ShopId, UnifyPrice.ToString());
    }

    #endregion //public function
}
