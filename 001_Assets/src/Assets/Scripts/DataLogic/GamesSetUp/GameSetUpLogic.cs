/*
 * Runs the game settings window: a column of left-hand tab buttons, each mapped by child order to
 * one settings panel. Selecting a tab highlights it, shows only its panel and caches the tab so
 * the window reopens on it. Awake wires the panels from the attribute list, builds the
 * button-to-panel map, registers events and then calls Start, which restores the cached tab. The
 * cache holds the tab index plus one, so zero means nothing is cached. Other code, such as the
 * forced-unlock panel, writes that cache and fires Event_SwitchPanel to make Start jump to a given
 * tab.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using PathologicalGames;
/// <summary>
/// 描述 游戏设置UI
/// </summary>

public class GameSetUpLogic : ComponentBase
{
    //左边按钮列表对象
    private Transform m_LeftBtns;

    //右边功能模块对象
    private GameObject m_DisplaySetPanel;
    private GameObject m_BaseSetPanel;
    private GameObject m_CommonBtnPanel;
    private GameObject m_CombatSetPanel;
    private GameObject m_AccoutSetPanel;
    private GameObject m_VipSetPanel;

    private GameObject m_VipSetBtn;

    private UIScrollView m_CombatSrcollView;

    private GameObject m_Level2PwdBtn;
    private GameObject m_Level2PwdPanel;

    //转换面板字典
    private Dictionary<GameObject, GameObject> m_panelDic;
    /// <summary>
    /// Attribute list slots are positional, so reordering them in the scene breaks this mapping;
    /// panel slots get their logic component added if it is missing.
    /// </summary>
    void InitInspector()
    {
        List<GameObject> Srclist = GetAttrList().m_lstGameObj;
        m_LeftBtns = Srclist[0].transform;
        m_DisplaySetPanel = this.CheckAndAddComp<DisplaySetLogic>(Srclist[1]).gameObject;
        m_BaseSetPanel = this.CheckAndAddComp<BaseSetLogic>(Srclist[2]).gameObject;
        m_CommonBtnPanel = Srclist[3];
        m_CombatSetPanel = this.CheckAndAddComp<CombatSetLogic>(Srclist[4]).gameObject;
        m_AccoutSetPanel = this.CheckAndAddComp<AccountSetLogic>(Srclist[5]).gameObject;
        m_VipSetPanel = this.CheckAndAddComp<VipSetLogic>(Srclist[6]).gameObject;
        m_VipSetBtn = Srclist[7];
        m_CombatSrcollView = Srclist[8].GetComponent<UIScrollView>();

        m_Level2PwdBtn = Srclist[9];
        m_Level2PwdPanel = this.CheckAndAddComp<Level2PwdMainPanel>(Srclist[10]).gameObject;

        //set label
        UICommonTitle title = this.CheckAndAddComp<UICommonTitle>(Srclist[11]);
        title.Init(UIConfig.GameSetUpLogic, true, false, MONEYTYPE.MONEY_UNIT, MONEYTYPE.MONEY_COUPON, MONEYTYPE.MONEY_DIAMOND, MONEYTYPE.MONEY_PAY_DIAMOND);
        title.closeCallBack += EndVideoPlayer;


    }


    public override void Awake()
    {
        InitInspector();

        // Tab child i maps to panelArray[i], so tabs must be ordered display, base, combat,
        // account, second password, VIP, with no more tabs than these six entries.
        GameObject[] panelArray = new GameObject[] { m_DisplaySetPanel, m_BaseSetPanel, m_CombatSetPanel, m_AccoutSetPanel, m_Level2PwdPanel, m_VipSetPanel };
        m_panelDic = new Dictionary<GameObject, GameObject>();
        if (m_LeftBtns != null && m_LeftBtns.childCount > 0)
        {
            for (int i = 0; i < m_LeftBtns.childCount; i++)
            {
                var panelBtn = m_LeftBtns.GetChild(i).gameObject;
                UIEventListener.Get(panelBtn).onClick = LeftBtnSound;
                m_panelDic.Add(panelBtn, panelArray[i]);
            }
        }

        OnEnable();

        Start();
    }

    void Start()
    {
        // A cached 5 selects child 4, the second-password panel; a value of 0 or less falls back
        // to the first tab.
        int panelIndex = UIManager.GetCacheUIInfo();
        if (panelIndex > 0)
        {
            SwitchPanel(panelIndex - 1);
        }
        else
        {
            SwitchPanel(0);
        }
    }

    public override void OnEnable()
    {
        // Event_SwitchPanel is bound to Start, so firing it re-reads the cache and switches to the
        // last stored tab.
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoCombatSetPanel, GotoCombatSetPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoAutoSellSet, GotoAutoSellSet);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, Start);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoCombatSetPanel, GotoCombatSetPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoAutoSellSet, GotoAutoSellSet);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, Start);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void GotoCombatSetPanel()
    {
        // Index 2 is the combat tab, and 3 is that index plus one in the cache's numbering.
        SwitchPanel(2);
        UIManager.AddCacheUIInfo(3);
    }

    void GotoAutoSellSet()
    {
        SwitchPanel(2);
        // SwitchPanel has already cached the tab through SetSelectTrue; clearing and re-adding
        // leaves the combat tab as the only cache entry before the scroll view springs to y 175.
        UIManager.ClearAllCacheUI();
        UIManager.AddCacheUIInfo(3);
        SpringPanel.Begin(m_CombatSrcollView.gameObject, new Vector3(0, 175f, 0), 1000f);
    }

    private void SetSelectAllFalse()
    {
        if (m_LeftBtns != null && m_LeftBtns.childCount > 0)
        {
            for (int i = 0; i < m_LeftBtns.childCount; i++)
            {
                // Each tab expects child 0 to be its highlight object and child 1 its label.
                m_LeftBtns.GetChild(i).GetChild(0).gameObject.SetActive(false);
                m_LeftBtns.GetChild(i).GetChild(1).GetComponent<UILabel>().color = Utils.GetColorByString("B8D7FF");
            }
        }
    }

    private void SetSelectTrue(GameObject vObj)
    {
        vObj.transform.GetChild(0).gameObject.SetActive(true);
        vObj.transform.GetChild(1).GetComponent<UILabel>().color = Utils.GetColorByString("2d303c");

        //添加缓存，能够再次打开游戏定位到上次登录的功能
        for (int i = 0; i < m_LeftBtns.childCount; i++)
        {
            // Matching is by name, so tabs with duplicate names each add a cache entry.
            if (vObj.name == m_LeftBtns.GetChild(i).name)
            {
                UIManager.AddCacheUIInfo(i + 1);
            }
        }
    }

    // 左边功能按钮切换UI面板 index 按钮索引
    private void SwitchPanel(int index)
    {
        LeftBtnOnClick(m_LeftBtns.GetChild(index).gameObject);
    }

    public void LeftBtnOnClick(GameObject vObj)
    {
        SetSelectAllFalse();
        SetSelectTrue(vObj);
        // Only the panel keyed by the clicked tab stays active; an object not in the map leaves
        // every panel hidden.
        foreach (var tmp in m_panelDic)
        {
            tmp.Value.SetActive(tmp.Key == vObj);
        }
    }
    //左边分页按钮声音
    public void LeftBtnSound(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        LeftBtnOnClick(vObj);
    }

    // 按下关闭UI按钮
    public void EndVideoPlayer()
    {
    }

}
