/*
 * Lists exchange-shop rows from the player's FestivalShopInfo6 data, each driven by a
 * FestivalShopItem. It refreshes their buy states whenever Event_ActivityAllPeopleUpdate fires
 * while the panel is enabled. Init records the owning QiYuanBaoGeUILogic, so disabling the panel
 * can refresh that owner's red point.
 */
using Fantasy;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class KeepsakeExchangePanel : ComponentBase
{
    private GameObject ItemPrefab;

    private UIScrollView m_ScrollView;

    private UIGrid m_Grid;

    private GameObject itemRoot01;

    private QiYuanBaoGeUILogic parentLogic;

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        ItemPrefab = attrList.m_lstGameObj[1];
        m_ScrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        Start();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void Start()
    {
    }

    public override void OnEnable()
    {
        // The template object stays hidden while the panel is enabled; Init builds the rows from
        // it.
        ItemPrefab.SetActive(false);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
        // parentLogic is null until Init runs, so a disable before that skips the red-point
        // refresh.
        if (parentLogic != null)
        {
            parentLogic.UpdateXinWuRedPoint();
        }
    }

    private void OnClickClose()
    {
        SetRootObjActive(active: false);
    }

    public void Init(QiYuanBaoGeUILogic logic)
    {
        parentLogic = logic;
        List<FestivalShopItemInfo> festivalShopInfo = GameManager.gameManager.PlayerDataPool.FestivalShopInfo6;
        // Rows are only rebuilt when row 63 of the XianYuShengHui base table exists. Otherwise the
        // grid keeps whatever it showed before.
        if (FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(63) != null)
        {
            NGUITools.HideChildren(m_Grid.gameObject, itemRoot01);
            for (int i = 0; i < festivalShopInfo.Count; i++)
            {
                GameObject child = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, ItemPrefab);
                this.CheckAndAddComp<FestivalShopItem>(child).InitItem(festivalShopInfo[i], ETriggerActivityype.ETA_XianYuShengHui, EMissionDataId.EMDI_XYHHC11);
            }
            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
        }
    }

    public void UpdateShopInfo()
    {
        // Refreshes each row the grid returns by rerunning its buy-state check, without rebuilding
        // the list.
        for (int i = 0; i < m_Grid.GetChildList().Count; i++)
        {
            this.CheckAndAddComp<FestivalShopItem>(m_Grid.GetChildList()[i].gameObject).OnEcharge();
        }
    }
}
