/*
 * Drives a recycling scroll list of warehouse prizes read from the player's JubaoData. Awake binds
 * the scene objects, subscribes to the list-update event and then builds the list. InitSpector
 * must run first because it sets WrapSVContentObj, which InitLoopItemList needs. Only nActualCount
 * (30) slot objects are created for up to nTotleCount (100) positions. As the list scrolls,
 * ItemWrapScrollViewContent passes a slot and a data index to OnGotoBack, which refills or empties
 * that slot. Clicking a filled slot opens a tip with a take-out button, and the get-all button
 * sends a single request with Action 5 and Param -1.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class JuBaoWarehouseLogic : ComponentBase
{

    private UIScrollView m_Scroll;

    private UIGrid m_Grid;

    private GameObject m_Item;

    private UIButton m_GetAllBtn;

    /// <summary>
    /// Evaluated on every access, so each use sees the data pool's current JubaoData.
    /// </summary>
    private JuBaoData mJuBaoData => GameManager.gameManager.PlayerDataPool.JubaoData;

    public override void Awake()
    {
        InitSpector();
        OnEnable();
        InitLoopItemList();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJWarehouseList, Reposition);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJWarehouseList, Reposition);
    }

    public override void OnDestroy()
    {
        // Calling OnDisable here drops the event subscription even if the object is destroyed
        // without first being disabled.
        OnDisable();
    }



    private void InitSpector()
    {
        AttributeList attrList = GetAttrList();
        m_Scroll = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = attrList.m_lstGameObj[2];
        m_GetAllBtn = attrList.m_lstGameObj[3].GetComponent<UIButton>();
        m_GetAllBtn.onClick.Add(new EventDelegate(GetAllBtnOnClick));

        // The grid object also hosts the wrap content component that InitLoopItemList adds later.
        WrapSVContentObj = attrList.m_lstGameObj[1];
    }

    private void GetAllBtnOnClick()
    {
        CG_JuBaoFuDaiLottery_Ask cg_JuBaoFuDaiLottery_Ask = new CG_JuBaoFuDaiLottery_Ask();
        cg_JuBaoFuDaiLottery_Ask.Action = 5;
        cg_JuBaoFuDaiLottery_Ask.ActivityId = GameManager.gameManager.ServerCfg.JuBaoFuDaiLottery.ActivityId;
        cg_JuBaoFuDaiLottery_Ask.Param = -1;
        NetworkSystem.Instance.SendMessage(cg_JuBaoFuDaiLottery_Ask);
    }




    public void onItemOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // vObj is the clicked child. The slot component is taken from its parent, which is the
        // slot object created in CreateItemObj or refilled in OnGotoBack.
        JuBaoWarehouseItem juBaoWarehouseItem = CheckAndAddComp<JuBaoWarehouseItem>(vObj.transform.parent.gameObject);

        // Converts the slot's world position into the first UIRoot's local space. The position is
        // then shifted right by half the widget width less 85 and up by half its height. For
        // example, an 80x80 widget moves by -45 and +40 using integer division.
        Vector3 point = UIRoot.list[0].transform.InverseTransformPoint(juBaoWarehouseItem.transform.position);

        point.x += vObj.GetComponent<UIWidget>().width / 2 - 85;
        point.y += vObj.GetComponent<UIWidget>().height / 2;

        CItem item = juBaoWarehouseItem.m_ItemCtrl.Item;
        FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);
        // Items with no equipment attribute row get the common item tip, and equipment gets the
        // equipment tip. Both offer only the take-out button.
        if (dataById == null)
        {
            List<WarehouseBtnType> btnTypeList = new List<WarehouseBtnType>();
            btnTypeList.Add(WarehouseBtnType.ID_FuDaiWarehouse_GetOut);
            Singleton<TipsManager>.Instance.ShowCommonItemTips(item, false, point, true, false, true, btnTypeList);
        }
        else
        {
            List<WarehouseBtnType> warehouseBtnType2 = new List<WarehouseBtnType>();
            warehouseBtnType2.Add(WarehouseBtnType.ID_FuDaiWarehouse_GetOut);
            Singleton<TipsManager>.Instance.ShowCommonEquipTips(point, false, item, true, true, warehouseBtnType2);
        }
    }

    private void InitLoopItemList()
    {

        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        // OnGotoBack is passed for both callbacks, so every slot refill goes through the same
        // range check.
        WrapSVContent.Init(nItemSize, nTotleCount, nActualCount, OnGotoBack, OnGotoBack);
        CreateItemObj(nActualCount);
    }

    private void CreateItemObj(int nCount)
    {
        // The list is fetched once. Slots past its end are emptied with Reset so they do not show
        // a stale item.
        List<SMDLotteryPrizeItem> prizeList = mJuBaoData.WarehouseItemList();
        for (int i = 0; i < nCount; i++)
        {
            GameObject itemObj = Object.Instantiate(m_Item);
            // The object name is its creation index.
            itemObj.name = i.ToString();
            if (!itemObj.activeSelf)
            {
                itemObj.gameObject.SetActive(value: true);
            }

            // Parenting the slot under the wrap content and resetting its local transform means
            // CalChild lays out unmoved, unscaled slots.
            itemObj.transform.parent = WrapSVContent.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localRotation = Quaternion.identity;
            itemObj.transform.localScale = Vector3.one;
            JuBaoWarehouseItem juBaoWarehouseItem = CheckAndAddComp<JuBaoWarehouseItem>(itemObj);
            if (i < prizeList.Count)
            {
                juBaoWarehouseItem.Init(prizeList[i], i, onItemOnClick);
            }
            else
            {
                juBaoWarehouseItem.Reset();
            }
        }

        WrapSVContent.CalChild(WrapSVContent.transform);
    }
    #region 无限滑动相关

    private List<SMDLotteryPrizeItem> ComItem => mJuBaoData.WarehouseItemList();

    private int nItemSize = 87;
    private int nTotleCount = 100;//要创建总的坐标点总个数 ,也可视为数据的size
    private int nActualCount = 30;//实际创建的数量
    private GameObject WrapSVContentObj;
    private ItemWrapScrollViewContent WrapSVContent;

    /// <summary>
    /// nRealIndex is the data position for go, and any value outside 0..99 is ignored. Indices past
    /// the current list length show an empty slot; for example, with 12 prizes, index 20 is reset.
    /// </summary>
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        if (nRealIndex < 0 || nRealIndex >= 100)
        {
            return;
        }
        if (!go.activeSelf)
            go.SetActive(true);
        JuBaoWarehouseItem item = CheckAndAddComp<JuBaoWarehouseItem>(go);
        if (!item)
        {
            return;
        };
        if (nRealIndex >= ComItem.Count)
            item.Reset();
        else
            item.Init(ComItem[nRealIndex], nRealIndex, onItemOnClick);
    }

    /// <summary>
    /// Runs on Event_UpdateJWarehouseList and returns the wrap content to position 0.
    /// </summary>
    private void Reposition()
    {
        WrapSVContent.ResetPosition(0);
    }

    #endregion
}
