/*
 * Builds the activity prayer exchange shop window. On Awake it picks the shop config whose trigger
 * id matches the running activity and whose world level range contains the server world level. It
 * then fills the grid with one ActivityPrayShopInfo row per valid item and shows the player's
 * prayer point balance. While the window is enabled, the shop update event refreshes every row's
 * remaining count and the point update event refreshes the balance. Handlers are registered in
 * OnEnable and removed in OnDisable, which OnDestroy also calls.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class ActivityPrayShopTip : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_ShopInfo;

    private UICommonTitle m_title;

    private UILabel m_MyCoinValue;

    private int m_CurActivityID;
    private FB_ActivityPrayShop m_CurShopConfig;
    ActivityPrayData ActivityPrayData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ActivityPrayData;
        }
    }
    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();

        // OnInitData must run after InitInspector, since it writes into the grid and label that
        // InitInspector binds.
        this.OnInitData();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityPrayShopUpdate, UpdateShopInfo);

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateActivityPrayPoint, UpdateMyCoinValue);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityPrayShopUpdate, UpdateShopInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateActivityPrayPoint, UpdateMyCoinValue);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitInspector()
    {
        AttributeList attr = this.GetAttrList();

        List<GameObject> GameObjects = attr.m_lstGameObj;
        m_ScrollView = GameObjects[0].GetComponent<UIScrollView>();
        m_Grid = GameObjects[1].GetComponent<UIGrid>();
        m_ShopInfo = GameObjects[2];
        m_title = CheckAndAddComp<UICommonTitle>(GameObjects[3], true);
        m_title.Init(808, true, false, MONEYTYPE.MONEYTYPE_GOLD, MONEYTYPE.MONEYTYPE_PRAYPOINT);

        List<UILabel> UILabels = attr.m_lstLabel;
        m_MyCoinValue = UILabels[0];
    }

    private void OnInitData()
    {
        m_CurActivityID = GameManager.gameManager.ServerCfg.ActivityPrayActivityId;
        int curWorldLevel = GameManager.gameManager.ServerCfg.ActivityPrayWorldLevel;
        // Takes the first matching entry in enumeration order. Range ends are inclusive, so world
        // level 50 fits an entry with min 50 and max 60. With no match the config stays null and
        // no rows are built.
        foreach (var item in FB_ActivityPrayShopProvider.Instance.GetData())
        {
            if (item.Value.TriggerId == m_CurActivityID)
            {
                if (item.Value.WorldLvMin <= curWorldLevel)
                {
                    if (item.Value.WorldLvMax >= curWorldLevel)
                    {
                        m_CurShopConfig = item.Value;
                        break;
                    }
                }
            }
        }

        InitShopList();
        UpdateMyCoinValue();
    }

    private void InitShopList()
    {
        if (m_CurShopConfig == null) { return; }
        int showIndex = 0;
        // showIndex counts only shown rows, so children are reused by position. Item ids 101, -1
        // and 102 give child 0 config index 0 and child 1 config index 2.
        for (int i = 0; i < m_CurShopConfig.ChangeItemListLength; i++)
        {
            if (m_CurShopConfig.GetChangeItemList(i) >= 0 )
            {
                GameObject shopInfoObj = UITool.GetOrCreateGo(showIndex, m_Grid.transform, m_ShopInfo);
                CheckAndAddComp<ActivityPrayShopInfo>(shopInfoObj, true).OnInitData(i, m_CurShopConfig);
                showIndex = showIndex + 1;
            }
        }
        // Children left over from an earlier build, at positions showIndex and above, are hidden
        // rather than destroyed.
        UITool.SetChildActiveFalse(showIndex, m_Grid.transform);
        m_Grid.Reposition();
    }

    private void UpdateMyCoinValue()
    {
        int coinValue = GameManager.gameManager.PlayerDataPool.Money.GetMoney_PrayPoint();
        UIManager.SetLabel(m_MyCoinValue, coinValue.ToString());
    }

    private void UpdateShopInfo()
    {
        // Every grid child gets a refresh, hidden ones included.
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            Transform child = m_Grid.transform.GetChild(i);
            if (child == null)
            {
                continue;
            }
            CheckAndAddComp<ActivityPrayShopInfo>(child.gameObject, true).UpdateRemindCount();
        }
    }
}
