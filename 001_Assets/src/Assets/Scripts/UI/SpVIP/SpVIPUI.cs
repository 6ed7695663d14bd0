/*
 * Drives the panel for one fixed paid package, row 42003 of the FB_RMB table. Awake wires the
 * widgets and buttons from the attribute list, then shows the panel through Start and OnShow.
 * OnShow sets the buy button text and fills the item grid from the package's item lists. The buy
 * button sends the package, player and server details to Utils.Pay and closes the panel. The close
 * button plays a sound and closes the panel.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sp礼包界面逻辑脚本类
/// </summary>
public class SpVIPUI : ComponentBase
{
    private UIScrollView m_ItemSV;
    private UIGrid m_ItemGrid;
    private GameObject m_Item;
    private UILabel m_BuyLabel;
    private UIButton m_BuyBtn;

    private const int m_RMBId = 42003;

    private void InitVariables()
    {

    }

    private void InitInspector()
    {
        AttributeList cpnAttr = GetAttrList();
        List<GameObject> lstObject = cpnAttr.m_lstGameObj;
        List<UILabel> lstLabel = cpnAttr.m_lstLabel;
        List<UIButton> lstButton = cpnAttr.m_lstUIButton;

        // The object slots are 0 scroll view, 1 grid, 2 item template and 3 buy label. The button
        // slots are 0 close and 1 buy.
        m_ItemSV = lstObject[0].GetComponent<UIScrollView>();
        m_ItemGrid = lstObject[1].GetComponent<UIGrid>();
        m_Item = lstObject[2];

        m_BuyLabel = lstObject[3].GetComponent<UILabel>();
        lstButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        m_BuyBtn = lstButton[1];
        m_BuyBtn.onClick.Add(new EventDelegate(OnBuyBtnClick));
    }

    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }

    private void Start()
    {
        OnShow();
    }

    #region 组件方法、消息

    public override void OnEnable() { }
    public override void Update() { }
    public override void OnDisable()
    {
    }

    private void Dispose() { }
    /// <summary>
    /// Dispose runs before OnDisable, and both are empty here.
    /// </summary>
    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }

    #endregion
    #region 业务逻辑

    /// <summary>
    /// 界面展示时调用
    /// </summary>
    public void OnShow()
    {
        SetBuyBtnLabel();
        SetItemInfo();
    }

    /// <summary>
    /// 界面隐藏时调用
    /// </summary>
    public void OnHide()
    {
    }

    /// <summary>
    /// 设置购买按钮名称
    /// </summary>
    private void SetBuyBtnLabel()
    {
        FB_RMB data = FB_RMBProvider.Instance.GetDataById(m_RMBId);
        int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId) data.MDId);
        // A positive count for the package's mission data id hides the buy button and leaves the
        // label unchanged.
        if (count > 0)
        {
            m_BuyBtn.gameObject.SetActive(false);
            return;
        }

        // Price is divided by 100 with integer division, so 600 shows 6 and 650 also shows 6.
        m_BuyLabel.text = StrDictionary.GetClientDictionaryString("#{40002004}", data.Price / 100);
    }

    /// <summary>
    /// 设置礼包物品
    /// </summary>
    private void SetItemInfo()
    {
        FB_RMB data = FB_RMBProvider.Instance.GetDataById(m_RMBId);
        if (data == null)
            return;

        int childCount = 0;
        for (int i = 0; i < data.ItemIdListLength; ++i)
        {
            if (data.GetItemIdList(i) > 0)
            {
                GameObject obj = null;

                // Grid children are reused in order, and the template is cloned only when the grid
                // runs out. The counter advances only for item ids above zero.
                if (childCount < m_ItemGrid.transform.childCount)
                    obj = m_ItemGrid.transform.GetChild(childCount).gameObject;

                if (obj == null)
                    obj = GameObject.Instantiate(m_Item, m_ItemGrid.transform);

                obj.SetActive(true);

                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(obj);
                if (itemCtrl != null)
                {
                    Games.Item.CItem item = new Games.Item.CItem();
                    item.ItemId = data.GetItemIdList(i);
                    item.ItemCount = data.GetItemCountList(i);
                    item.ItemShowGetPath = false;
                    item.BindFlag = true; //购买的物品默认是绑定的
                    itemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(ItemShowType.ShowType_ClickTip));
                    itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }

                childCount++;
            }
        }

        // Example: ids 5, 0, 7 and 9 with five existing children fill children 0 to 2, then hide
        // children 3 and 4 and rename them -1.
        for (int i = childCount; i < m_ItemGrid.transform.childCount; ++i)
        {
            var tr = m_ItemGrid.transform.GetChild(i);
            tr.gameObject.SetActive(false);
            tr.name = "-1";
        }

        m_ItemGrid.Reposition();
        m_ItemSV.ResetPosition();
    }

    /// <summary>
    /// 关闭按钮的点击事件
    /// </summary>
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        UIManager.CloseUI(EUIID.UI_SpVIP);
    }

    private void OnBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        FB_RMB data = FB_RMBProvider.Instance.GetDataById(m_RMBId);
        if (data == null)
            return;

        PlayerData playData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        // The count passed to Pay is 1 when the package has a shop id above zero, and otherwise
        // the price divided by 100.
        int itemCount = data.ShopId > 0 ? 1 : data.Price / 100;
        Utils.Pay(data.Name, data.ID, 1, data.Price, data.Name, playData.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), playData.MainPlayerBaseAttr.Level,
            playData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, "Vip" + playData.VipLvl, data.PlatformProductId, data.ShopId, itemCount.ToString());
        UIManager.CloseUI(EUIID.UI_SpVIP);
    }
    #endregion

}
