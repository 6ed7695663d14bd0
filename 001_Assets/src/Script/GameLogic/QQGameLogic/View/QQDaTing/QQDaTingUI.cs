/**
* 大厅UI
*/
using UnityEngine;
using Games.Mission;
using Shark;

/// <summary>
/// A three-tab panel in which every tab drives the same gift list panel; it remembers the selected
/// tab and keeps one red point per tab.
/// </summary>
public class QQDaTingUI : ComponentBase
{
    /// <summary>
    /// The integer values also serve as data keys: they are compared with a reward row's Type and
    /// passed to the red point check, so they must match the table's type numbers.
    /// </summary>
    public enum TabType
    {
        NewHand = 1,//新手基础
        Daily = 2,//日常任务
        Level = 3,//长期等级礼包
    }
    private GameObject m_NewHandTag = null;
    private GameObject m_LevelTag = null;
    private GameObject m_DailyTag = null;
    private GameObject m_NewHandRedPoint = null;
    private GameObject m_LevelRedPoint = null;
    private GameObject m_DailyRedPoint = null;
    private QQDaTingGiftPanel m_LevelGift = null;
    private UIButton m_BtnClose = null;
    private TabType m_CurType;
    private QQGameData daTingData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.QQGameData;
        }
    }
    #region 初始化组件

    /// <summary>
    /// Binds slots 1 to 7 of the object list and the first button; it must run before anything
    /// else, because every other method dereferences these fields.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        m_NewHandTag = attr.m_lstGameObj[1];
        m_LevelTag = attr.m_lstGameObj[2];
        m_DailyTag = attr.m_lstGameObj[3];
        m_NewHandRedPoint = attr.m_lstGameObj[4];
        m_LevelRedPoint = attr.m_lstGameObj[5];
        m_DailyRedPoint = attr.m_lstGameObj[6];
        m_LevelGift = this.CheckAndAddComp<QQDaTingGiftPanel>(attr.m_lstGameObj[7]);
        m_BtnClose = attr.m_lstUIButton[0];
        InitBtnOnClickEvent();
    }
    /// <summary>
    /// Listeners sit only on each tab's UnActive child, and SetAllTabAcitve hides that child for
    /// the selected tab, so clicking the tab already shown does nothing.
    /// </summary>
    private void InitBtnOnClickEvent()
    {
        UIEventListener.Get(m_NewHandTag.transform.Find("UnActive").gameObject).onClick =
            new UIEventListener.VoidDelegate(this.OnNewHandClick);
        UIEventListener.Get(m_LevelTag.transform.Find("UnActive").gameObject).onClick =
            new UIEventListener.VoidDelegate(this.OnLevelClick);
        UIEventListener.Get(m_DailyTag.transform.Find("UnActive").gameObject).onClick =
            new UIEventListener.VoidDelegate(this.OnDailyClick);
        this.m_BtnClose.onClick.Add(new EventDelegate(this.OnClickClose));
    }
    #endregion
    /// <summary>
    /// Order matters: fields are bound, listeners registered, and the NewHand tab is picked as the
    /// default before the red points are set; the click handler ignores its argument, so null is
    /// passed.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        HandleOnEnable();
        OnNewHandClick(null);
        CheckAllRedPoint();
    }
    /// <summary>
    /// Listeners are added in Awake and removed here, so they stay registered for the component's
    /// whole life, not just while it is enabled.
    /// </summary>
    public override void OnDestroy()
    {
        HandleOnDisable();
    }

    #region  注册消息监听
    public void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, this.UpdateRewardPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckQQGameRedPoint, CheckAllRedPoint);
    }

    public void HandleOnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, this.UpdateRewardPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckQQGameRedPoint, CheckAllRedPoint);
    }


    #endregion


    #region 事件

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(UIInfo.QQDaTingUI);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow, null); // 界面关闭时，判断红点是否可以消除
    }

    public void OnNewHandClick(GameObject vObj)
    {
        this.OnTabClick(TabType.NewHand);
    }

    public void OnLevelClick(GameObject vObj)
    {
        this.OnTabClick(TabType.Level);
    }

    public void OnDailyClick(GameObject vObj)
    {
        this.OnTabClick(TabType.Daily);
    }

    /// <summary>
    /// The type is stored first so that a later reward event compares against the tab now shown.
    /// </summary>
    private void OnTabClick(TabType nType)
    {
        m_CurType = nType;
        m_LevelGift.UpdateList(nType);
        SetAllTabAcitve(nType);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    }

    public void SetAllTabAcitve(TabType nType)
    {
        m_NewHandTag.transform.Find("Active").gameObject.SetActive(nType == TabType.NewHand);
        m_NewHandTag.transform.Find("UnActive").gameObject.SetActive(nType != TabType.NewHand);
        m_LevelTag.transform.Find("Active").gameObject.SetActive(nType == TabType.Level);
        m_LevelTag.transform.Find("UnActive").gameObject.SetActive(nType != TabType.Level);
        m_DailyTag.transform.Find("Active").gameObject.SetActive(nType == TabType.Daily);
        m_DailyTag.transform.Find("UnActive").gameObject.SetActive(nType != TabType.Daily);
    }

    /// <summary>
    /// Unknown ids are ignored, and the list refreshes only when the row's Type equals the current
    /// tab: a Type 2 row refreshes it while Daily is open but not on NewHand.
    /// </summary>
    private void UpdateRewardPanel(int id)
    {
        Debug.Log("UpdateRewardPanel");
        FB_QQDaTingReward fb = FB_QQDaTingRewardProvider.Instance.GetDataById(id);
        if (fb == null)
        {
            return;
        }
        if ((int)m_CurType == fb.Type)
        {
            m_LevelGift.UpdateList(m_CurType, false);
        }
    }

    public void CheckAllRedPoint()
    {
        bool check = daTingData.CheckQQDatingRedPiont((int)TabType.Daily);
        m_DailyRedPoint.SetActive(check);
        m_LevelRedPoint.SetActive(daTingData.CheckQQDatingRedPiont((int)TabType.Level));
        m_NewHandRedPoint.SetActive(daTingData.CheckQQDatingRedPiont((int)TabType.NewHand));
    }
    #endregion
}
