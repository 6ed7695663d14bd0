/*
 * Shows the player's titles as a scrolling list, and for the selected title its obtain-way text,
 * attribute bonuses, time left and a wear button. Init builds the list from HonorData: titles with
 * a table entry, newest first, behind a placeholder with id 0. Grid rows are reused, created or
 * hidden to match the list length. Clicking a row runs SubTitleTableItemBtnOnClick, which updates
 * the selection, read flags and red-point events and refills the detail area; while the list is
 * filled, the worn title's row is selected this way. Wear requests go to the server, and the _1
 * title events refresh the wear flags or rebuild the list.
 */
using System;
using System.Collections.Generic;
using hotfix.FB;
using Shark;
using UnityEngine;
using System.Text;

public class TitleWarePanel : ComponentBase
{
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public Transform m_gridTr;
    /// <summary>
    /// Row prefab passed to NGUITools.GetChild when the grid needs more rows.
    /// </summary>
    public GameObject m_prfbWareTitleTableItemBtn;

    public GameObject m_passivePropertyContainer;
    public GameObject m_passiveNoPropertyContainer;
    public GameObject m_timeContainer;
    public UILabel m_descriptionLabel;
    public UILabel m_expiredLabel;
    public GameObject m_wareBtn;

    public GameObject m_closeBtn;

    private WareTitleTableItemBtn m_currentSelectedItem;
    private HonorData m_honorData;
    /// <summary>
    /// Set by UpdateWareTitle; when a parent panel exists, OnCloseFinished then requests the title
    /// list again.
    /// </summary>
    private bool m_isChangeTitle;
    private long m_seconds;
    /// <summary>
    /// Optional owner. When it is null, Init requests the title list itself and OnCloseFinished
    /// just hides this panel.
    /// </summary>
    private TitlePanel m_parentPanel;
    /// <summary>
    /// Id of the countdown timer, -1 until StartCountDown first creates one.
    /// </summary>
    private int m_TimerId = -1;

    /// <summary>
    /// Empty node made under this panel and passed with the grid to NGUITools.GetChild and
    /// HideChildren.
    /// </summary>
    private GameObject itemRoot01;

    /// <summary>
    /// Binds the widgets first, then registers the title events by calling OnEnable directly.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    /// <summary>
    /// Reads widgets by fixed position 0 to 9 of m_lstGameObj; index 9 is the close button, which
    /// is bound here but not stored.
    /// </summary>
    private void SetAttributes()
    {
        var list = GetAttrList();

        m_scrollView = list.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = list.m_lstGameObj[1].GetComponent<UIGrid>();
        m_gridTr = m_grid.transform;
        m_prfbWareTitleTableItemBtn = list.m_lstGameObj[2];

        m_passivePropertyContainer = list.m_lstGameObj[3];
        m_passiveNoPropertyContainer = list.m_lstGameObj[4];
        m_timeContainer = list.m_lstGameObj[5];
        m_descriptionLabel = list.m_lstGameObj[6].GetComponent<UILabel>();
        m_expiredLabel = list.m_lstGameObj[7].GetComponent<UILabel>();
        m_wareBtn = list.m_lstGameObj[8];

        itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        //绑定按钮点击事件
        list.m_lstGameObj[9].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_wareBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(WareBtnOnClick));
        m_descriptionLabel.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(DescriptionOnClick));
    }

    public void Init(TitlePanel parent = null)
    {
        m_parentPanel = parent;

        m_isChangeTitle = false;
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;

        // The list is filled from the data HonorData holds at this point.
        var titleList = GetTitleListByClassId();
        FillLeftScrollView(true, titleList);

        // A panel opened without a parent fetches the title list itself.
        if (m_parentPanel == null)
        {
            GameManager.gameManager.PlayerDataPool.HonorData.RequestTitleList();
        }
    }

    /// <summary>
    /// Orders by GetTime descending by returning y minus x. For example, x at 100 and y at 300
    /// gives 200, which puts y before x. Both values are cast to int before subtracting.
    /// </summary>
    public int SortByDate(SMDTitleUnitData x, SMDTitleUnitData y)
    {
        return (int) y.GetTime - (int) x.GetTime;
    }

    /// <summary>
    /// Copies the titles that have an FB_TitleBase entry and skips ids the table lacks. It sorts
    /// them newest first, then puts an id-0 entry with ExpireTime 0 in front. For example, A at
    /// time 5 and B at time 9 give [0, B, A].
    /// </summary>
    private List<SMDTitleUnitData> GetTitleListByClassId()
    {
        var smdTitleList = new List<SMDTitleUnitData>();

        //称号0
        var itemData0 = new SMDTitleUnitData();
        itemData0.Id = 0;
        itemData0.ExpireTime = 0;

        for (var i = 0; i < m_honorData.TitleList.Count; ++i)
        {
            var tb = FB_TitleBaseProvider.Instance.GetDataById(m_honorData.TitleList[i].Id);

            if (tb == null)
            {
                continue;
            }

            smdTitleList.Add(m_honorData.TitleList[i]);
        }

        smdTitleList.Sort((x, y) => { return SortByDate(x, y); });
        // Inserted after sorting, so the id-0 entry always stays first.
        smdTitleList.Insert(0, itemData0);
        return smdTitleList;
    }

    /// <summary>
    /// Makes sure the grid has a row for every entry, binds row i to list[i], restores red points
    /// from the read flags and selects the worn title's row. A null list leaves the grid as it is.
    /// </summary>
    private void FillLeftScrollView(bool isFill, List<SMDTitleUnitData> list)
    {
        if (list == null)
        {
            return;
        }

        // Compares data length with existing rows: 8 titles and 5 rows add 3 through GetChild,
        // while 3 titles and 5 rows call HideChildren with 3.
        var needToAdd = list.Count - m_gridTr.childCount;
        GameObject item = null;
        if (needToAdd > 0)
        {
            for (var i = 0; i < needToAdd; i++)
            {
                item = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbWareTitleTableItemBtn);
            }
        }
        else if (needToAdd < 0)
        {
            NGUITools.HideChildren(m_grid, itemRoot01, list.Count);
        }

        FB_TitleBase tb = null;

        for (var i = 0; i < list.Count; i++)
        {
            tb = FB_TitleBaseProvider.Instance.GetDataById(list[i].Id);
            // Existing rows are reused by index; past the last child a row is fetched from the
            // prefab.
            if (i < m_gridTr.childCount)
            {
                item = m_gridTr.GetChild(i).gameObject;
            }
            else
            {
                item = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbWareTitleTableItemBtn);
            }

            var login = CheckAndAddComp<WareTitleTableItemBtn>(item, true, null);
            // Init binds the same click handler again on the row's listener.
            UIEventListener.Get(item).onClick = SubTitleTableItemBtnOnClick;
            login.Init(0, tb, SubTitleTableItemBtnOnClick);

            // For the worn row the read flag is set to true, only if the key already exists, and
            // its red point is turned off.
            if (login.WareFlag.activeSelf)
            {
                //如果是佩戴中的称号，则已经读取过
                if (m_honorData.m_titleReadFlagDict.ContainsKey(tb.ID))
                {
                    m_honorData.m_titleReadFlagDict[tb.ID] = true;
                }
                login.RedPoint.SetActive(false);
            }
            else
            {
                // Otherwise the red point shows exactly when a read flag exists and is false; a
                // title with no flag gets no red point.
                if (m_honorData.m_titleReadFlagDict.ContainsKey(tb.ID))
                {
                    login.RedPoint.SetActive(!m_honorData.m_titleReadFlagDict[tb.ID]);
                }
                else
                {
                    // 如果没有记录
                    login.RedPoint.SetActive(false);
                }
            }

            // The worn row is selected through the click handler, which also fills the detail
            // area; every other row is deselected. If no row matches CurrentTitleId, the detail
            // area is not refilled here.
            if (m_honorData.CurrentTitleId == tb.ID)
            {
                SubTitleTableItemBtnOnClick(login.gameObject);
            }
            else
            {
                login.Selected = false;
            }
        }

        // Lays the rows out again only after all of them are bound.
        m_grid.Reposition();

        // 6个及以上要滚动
        if (m_gridTr.childCount >= 6)
        {
            m_scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Shows either the no-property block or one PropLabel_i row per id, hiding rows whose id is
    /// -1. Title id 0 shows the no-property block and hides the time row. valueList must have an
    /// entry for every index of idList.
    /// </summary>
    private void FillProperty(FB_TitleBase tb, List<int> idList, List<int> valueList, GameObject noPropContainer,
        GameObject propContainer)
    {
        if (tb.ID == 0)
        {
            noPropContainer.SetActive(true);
            propContainer.SetActive(false);
            m_timeContainer.SetActive(false);
            return;
        }

        noPropContainer.SetActive(false);
        propContainer.SetActive(true);
        m_timeContainer.SetActive(true);

        var count = idList.Count;
        var sb = new StringBuilder();
        for (var i = 0; i < count; ++i)
        {
            var propID = idList[i];
            sb.Remove(0, sb.Length);
            sb.Append("PropLabel_").Append(i);

            var property = propContainer.transform.Find(sb.ToString()).gameObject;
            var nameLabel = property.transform.Find("NameLabel").GetComponent<UILabel>();
            var valueLabel = property.transform.Find("ValueLabel").GetComponent<UILabel>();

            property.SetActive(propID != -1);

            if (propID != -1)
            {
                sb.Remove(0, sb.Length);
                sb.Append("#{").Append(idList[i]).Append("}");
                nameLabel.text = StrDictionary.GetClientDictionaryString(idList[i]) + ":";

                sb.Remove(0, sb.Length);
                // The same id is cast to EPropertyType to pick how the value is formatted.
                sb.Append("+").Append(UIManager.GetAttrValueTxt(valueList[i], (EPropertyType) idList[i]));
                valueLabel.text = sb.ToString();
            }
        }
    }

    /// <summary>
    /// Moves the highlight from the previous item to the clicked row. If the row had a red point,
    /// it clears it, marks the title read and fires the summary and role-button red-point events.
    /// It then refills the obtain text, attributes and countdown from HonorData's record for the
    /// title, and enables the wear button unless this title is worn.
    /// </summary>
    private void SubTitleTableItemBtnOnClick(GameObject go)
    {
        if (m_currentSelectedItem != null)
        {
            m_currentSelectedItem.Selected = false;
        }
        // The row's component is fetched or added by CheckAndAddComp, so any grid child can be
        // passed in.
        var login = CheckAndAddComp<WareTitleTableItemBtn>(go, true, null);
        m_currentSelectedItem = login;
        m_currentSelectedItem.Selected = true;

        // 是否有小红点
        if (m_currentSelectedItem.RedPoint.activeSelf)
        {
            // 去掉单个item的小红点
            m_currentSelectedItem.RedPoint.SetActive(false);

            // 记录为已读
            if (m_honorData.m_titleReadFlagDict.ContainsKey(m_currentSelectedItem.m_tb.ID))
            {
                m_honorData.m_titleReadFlagDict[m_currentSelectedItem.m_tb.ID] = true;
            }

            // 刷新下方汇总小红点
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTitleRedPoint,
                m_honorData.IsHasNewTitle());

            // 刷新主界面称号红点-称号按钮
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn,
                false, true);
        }

        var sb = new StringBuilder();

        //获取途径
        sb.Remove(0, sb.Length);
        sb.Append("#{").Append(login.m_tb.GetWayStrID).Append("}");
        m_descriptionLabel.text = StrDictionary.GetClientDictionaryString(login.m_tb.GetWayStrID);

        //称号属性
        FillProperty(login.m_tb,
            FBTools.GetListInt(login.m_tb.GetOwnAttrIDList, login.m_tb.OwnAttrIDListLength),
            FBTools.GetListInt(login.m_tb.GetOwnAttrValueList, login.m_tb.OwnAttrValueListLength),
            m_passiveNoPropertyContainer, m_passivePropertyContainer);

        //获得期限
        var itemData = m_honorData.GetTitleSMDData(login.m_tb.ID);

        // VIP titles count down to VipTime unless the VIP-expired flag is set or no time is left.
        // Other titles treat ExpireTime 0 as no limit. With no record or a negative time, only the
        // timer is stopped and the time row keeps the state FillProperty gave it.
        if (itemData != null && itemData.ExpireTime >= 0L)
        {
            if (login.m_tb.IsVip)
            {
                //是否已过期
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId
                    .EMissionFlagId_VipExpired))
                {
                    CancleUpdateTime();
                    m_timeContainer.SetActive(false);
                }
                else
                {
                    // VipTime is in seconds and CurServerTime in milliseconds; for example,
                    // VipTime 1000 and server time 400000 ms leave 600 seconds.
                    var seconds = GameManager.gameManager.PlayerDataPool.VipTime -
                                  (ServerTimeHelper.CurServerTime/1000L);
                    if (seconds > 0)
                    {
                        StartCountDown(seconds);
                    }
                    else
                    {
                        CancleUpdateTime();
                        m_timeContainer.SetActive(false);
                    }
                }
            }
            else
            {
                if (itemData.ExpireTime == 0)
                {
                    CancleUpdateTime();
                    m_timeContainer.SetActive(false);
                }
                else
                {
                    // Milliseconds to whole seconds; a gap of 90500 ms gives 90.
                    m_seconds = (itemData.ExpireTime - ServerTimeHelper.CurServerTime)/1000;
                    StartCountDown(m_seconds);
                }
            }
        }
        else
        {
            CancleUpdateTime();
        }

        //佩戴按钮状态
        SetWareBtnState(m_honorData.CurrentTitleId != m_currentSelectedItem.m_tb.ID);
    }

    /// <summary>
    /// Shows the time row and cancels any earlier timer, so only one countdown runs. The label is
    /// drawn at once, which already takes one off m_seconds, then a timer calling UpdateTime is
    /// created and its id kept.
    /// </summary>
    private void StartCountDown(long nSeconds)
    {
        m_timeContainer.SetActive(true);
        m_seconds = nSeconds;
        CancleUpdateTime();
        UpdateTime(null);
        m_TimerId = CreateAndAddTimer(0.0f, 1.0f, -1, false, UpdateTime);
    }

    /// <summary>
    /// Switches the Enable/Disable children, the scale effect, the click sound and the UIButton
    /// component together.
    /// </summary>
    private void SetWareBtnState(bool bEnable)
    {
        m_wareBtn.GetComponent<UIButtonScale>().enabled = bEnable;
        m_wareBtn.GetComponent<UIPlaySound>().enabled = bEnable;
        m_wareBtn.transform.Find("Enable").gameObject.SetActive(bEnable);
        m_wareBtn.transform.Find("Disable").gameObject.SetActive(!bEnable);
        m_wareBtn.GetComponent<UIButton>().enabled = bEnable;
    }

    public void CancleUpdateTime()
    {
        RemoveTimer(m_TimerId);
    }

    /// <summary>
    /// Timer callback. It skips work while this panel's GameObject or the time row is inactive;
    /// otherwise it writes the prefix plus the formatted time left and decrements m_seconds.
    /// </summary>
    private void UpdateTime(object o)
    {
        if (gameObject.activeSelf == false)
        {
            return;
        }
        if (m_timeContainer.activeSelf == true)
        {
            var sb = new StringBuilder();
            sb.Append(StrDictionary.GetClientDictionaryString(1667029))
                .Append(TitleMainRightPanel.MakeLeftTimeStr(m_seconds));
            m_expiredLabel.text = sb.ToString();
            m_seconds--;
        }
    }

    /// <summary>
    /// Plays a sound effect by id and hides the panel.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// With a parent, switches it to the TOTAL page and requests the list again if a title was
    /// changed; without one, hides this panel.
    /// </summary>
    private void OnCloseFinished()
    {
        if (m_parentPanel != null)
        {
            m_parentPanel.SetActivePanel(TitlePanel.ePanelType.TOTAL);
            if (m_isChangeTitle)
            {
                GameManager.gameManager.PlayerDataPool.HonorData.RequestTitleList();
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows a tip and stops when nothing is selected or the title is already worn; otherwise it
    /// sends CG_ChangeTitle for the selected title id. There is no expiry check here.
    /// </summary>
    public void WareBtnOnClick()
    {
        if (m_currentSelectedItem == null)
        {
            MessageTipManager.ShowTips(7009);
            return;
        }

        if (m_honorData.CurrentTitleId == m_currentSelectedItem.m_tb.ID)
        {
            MessageTipManager.ShowTips(7004);
            return;
        }

        var msgBody = new CG_ChangeTitle();
        msgBody.Id = m_currentSelectedItem.m_tb.ID;
        NetworkSystem.Instance.SendMessage(msgBody);
    }

    /// <summary>
    /// Handles the wear-title event: it flags the change, then sets each row's wear flag to match
    /// CurrentTitleId, clearing it first so a row with no title entry ends up off.
    /// </summary>
    private void UpdateWareTitle()
    {
        m_isChangeTitle = true;
        WareTitleTableItemBtn login = null;
        for (int i = 0; i < m_gridTr.childCount; i++)
        {
            login = CheckAndAddComp<WareTitleTableItemBtn>(m_gridTr.GetChild(i).gameObject, true, null);
            if (login != null)
            {
                login.WareFlag.SetActive(false);

                if (login.m_tb != null)
                {
                    login.WareFlag.SetActive(GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId ==
                                             login.m_tb.ID);
                }
            }
        }

        // Until a row has been selected, only the flags are updated.
        if (m_currentSelectedItem != null)
        {
            //佩戴按钮状态
            SetWareBtnState(m_honorData.CurrentTitleId != m_currentSelectedItem.m_tb.ID);
        }
    }

    /// <summary>
    /// Rebuilds the sorted data and rebinds the rows; the worn row is selected again, which also
    /// refills the detail area.
    /// </summary>
    private void UpdatePanelByNewList()
    {
        //重新排序

        var titleList = GetTitleListByClassId();

        FillLeftScrollView(false, titleList);
    }

    /// <summary>
    /// Fetches HonorData again before registering, so the handlers read the current data object.
    /// </summary>
    public override void OnEnable()
    {
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWareTitle_1, UpdateWareTitle);
        CEventManager.Instance
            .RegisterEvent(EEventType.Event_UpdateWareTitleByNewList_1, UpdatePanelByNewList);
    }

    /// <summary>
    /// Unregisters both _1 handlers and stops the countdown.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWareTitle_1, UpdateWareTitle);
        CEventManager.Instance
            .UnRegisterEvent(EEventType.Event_UpdateWareTitleByNewList_1, UpdatePanelByNewList);
        CancleUpdateTime();
    }

    /// <summary>
    /// Runs the same cleanup as disable.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Fires the achievement-page event with the Link value when Link is not -1, then hides this
    /// panel.
    /// </summary>
    public void DescriptionOnClick()
    {
        if (m_currentSelectedItem == null || m_currentSelectedItem.m_tb == null)
        {
            return;
        }
        if (m_currentSelectedItem.m_tb.Link != -1)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SwitchToAchievementPage, m_currentSelectedItem.m_tb.Link);
            gameObject.SetActive(false);
        }
    }
}
