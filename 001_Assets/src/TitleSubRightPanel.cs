/*
 * Fills the detail panel for one selected title: its description, how to get it, its attribute
 * bonuses, a remaining-time countdown and the wear button. Init must run first, because it stores
 * the selected item, the grid whose rows get refreshed and the shared HonorData, and then calls
 * FillPanelAttr. The countdown runs on a timer whose id is kept in m_TimerId, so it can be
 * cancelled when another title is shown or the panel is disabled. While enabled, the panel listens
 * to the _2 title events: UpdateWareTitle redraws every grid row's wear flag after a title change
 * and marks that the title list must be requested again on disable.
 */
using System.Collections.Generic;
using System.Text;
using hotfix.FB;
using Shark;
using UnityEngine;

public class TitleSubRightPanel : ComponentBase
{
    /// <summary>
    /// Item whose title drives the wear button state and the wear request; set by Init and read by
    /// WareBtnOnClick, UpdateWareTitle and DescriptionOnClick.
    /// </summary>
    private SubTitleTableItemBtn m_currentSelectedItem;
    private HonorData m_honorData;
    /// <summary>
    /// Set by UpdateWareTitle when a wear-title event arrives; OnDisable then asks HonorData for a
    /// fresh title list. Init resets it to false.
    /// </summary>
    private bool m_isChangeTitle;
    /// <summary>
    /// Seconds left in the countdown; UpdateTime prints the value and then lowers it by one on each
    /// call.
    /// </summary>
    private long m_seconds;

    /// <summary>
    /// Id of the countdown timer, -1 until StartCountDown first creates one.
    /// </summary>
    private int m_TimerId = -1;
    private UIGrid m_grid;
    private Transform m_gridTr;

    public GameObject m_passivePropertyContainer;
    public GameObject m_passiveNoPropertyContainer;
    public GameObject m_timeContainer;
    public UILabel m_descriptionLabel;
    public UILabel m_expiredLabel;
    public GameObject m_wareBtn;

    private UILabel m_titleName;
    private UILabel m_titleDetails;
    private UISprite m_titleImage;

    public UILabel m_wareBtnEnLabel;

    /// <summary>
    /// Binds the widgets first, then registers the title events by calling OnEnable directly.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    /// <summary>
    /// Reads widgets by fixed position, so the order of m_lstGameObj on the prefab must match
    /// indexes 0 to 9; it also binds the wear button and the details label as click targets.
    /// </summary>
    private void SetAttributes()
    {
        var list = GetAttrList();

        m_passivePropertyContainer = list.m_lstGameObj[0];
        m_passiveNoPropertyContainer = list.m_lstGameObj[1];
        m_timeContainer = list.m_lstGameObj[2];
        m_descriptionLabel = list.m_lstGameObj[3].GetComponent<UILabel>();
        m_expiredLabel = list.m_lstGameObj[4].GetComponent<UILabel>();
        m_wareBtn = list.m_lstGameObj[5];

        m_titleName = list.m_lstGameObj[6].GetComponent<UILabel>();
        m_titleDetails = list.m_lstGameObj[7].GetComponent<UILabel>();
        m_titleImage = list.m_lstGameObj[8].GetComponent<UISprite>();
        m_wareBtnEnLabel = list.m_lstGameObj[9].GetComponent<UILabel>();
        m_wareBtnEnLabel.text = StrDictionary.GetClientDictionaryString(1662158);

        //绑定按钮点击事件
        m_wareBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(WareBtnOnClick));
        m_titleDetails.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(DescriptionOnClick));
    }

    /// <summary>
    /// stti supplies the title that is shown; currentSelectedItem is the item the wear button and
    /// event handlers act on; m_subTypeGrid is the list whose rows UpdateWareTitle refreshes.
    /// </summary>
    public void Init(SubTitleTableItemBtn stti, SubTitleTableItemBtn currentSelectedItem, UIGrid m_subTypeGrid)
    {
        m_isChangeTitle = false;
        m_currentSelectedItem = currentSelectedItem;
        m_grid = m_subTypeGrid;
        m_gridTr = m_grid.transform;
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;

        FillPanelAttr(stti);
    }

    /// <summary>
    /// Shows either the no-property block or one row per attribute, found by the child name
    /// PropLabel_i. The i-th id pairs with the i-th value, so valueList needs at least as many
    /// entries as idList, and propContainer needs a PropLabel_ child for every index.
    /// </summary>
    private void FillProperty(FB_TitleBase tb, List<int> idList, List<int> valueList, GameObject noPropContainer,
        GameObject propContainer)
    {
        // Title id 0 has no attributes, so only the no-property block shows and the time row is
        // hidden as well.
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

        var activeCount = 0;
        var count = idList.Count;
        for (var i = 0; i < count; ++i)
        {
            var propID = idList[i];

            var sb = new StringBuilder();
            sb.Append("PropLabel_").Append(i);

            var property = propContainer.transform.Find(sb.ToString()).gameObject;
            var nameLabel = property.transform.Find("NameLabel").GetComponent<UILabel>();
            var valueLabel = property.transform.Find("ValueLabel").GetComponent<UILabel>();

            // An id of -1 marks an empty slot: its row is hidden and not counted. For example, ids
            // {5, 7, -1, -1} give activeCount 2.
            property.SetActive(propID != -1);
            if (property.activeSelf)
            {
                activeCount++;
            }

            if (propID != -1)
            {
                sb.Remove(0, sb.Length);
                sb.Append("#{").Append(idList[i]).Append("}");
                nameLabel.text = StrDictionary.GetClientDictionaryString(idList[i]) + ":";

                sb.Remove(0, sb.Length);
                // The same id is cast to EPropertyType to pick how the value is formatted, and a
                // plus sign goes in front.
                sb.Append("+").Append(UIManager.GetAttrValueTxt(valueList[i], (EPropertyType) idList[i]));
                valueLabel.text = sb.ToString();
            }
        }

        // With three or fewer rows shown, the bg sprite under PropLabel_1 is hidden.
        if (activeCount <= 3)
        {
            propContainer.transform.Find("PropLabel_1").gameObject.transform.Find("bg").GetComponent<UISprite>().gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the text, attributes and countdown for stti, then enables the wear button only if the
    /// selected item is owned and is not the title currently worn.
    /// </summary>
    private void FillPanelAttr(SubTitleTableItemBtn stti)
    {
        var sb = new StringBuilder();
        sb.Append("#{").Append(stti.m_tb.DescribeStrID).Append("}");

        m_titleDetails.text = StrDictionary.GetClientDictionaryString(stti.m_tb.DescribeStrID);

        //获取途径
        sb.Remove(0, sb.Length);
        sb.Append("#{").Append(stti.m_tb.GetWayStrID).Append("}");
        m_descriptionLabel.text = StrDictionary.GetClientDictionaryString(stti.m_tb.GetWayStrID);

        //称号属性
        FillProperty(stti.m_tb,
            FBTools.GetListInt(stti.m_tb.GetOwnAttrIDList, stti.m_tb.OwnAttrIDListLength),
            FBTools.GetListInt(stti.m_tb.GetOwnAttrValueList, stti.m_tb.OwnAttrValueListLength),
            m_passiveNoPropertyContainer, m_passivePropertyContainer);

        //获得期限
        var itemData = stti.Data;
        // Missing data or a negative ExpireTime hides the time row and stops any countdown.
        if (itemData != null && itemData.ExpireTime >= 0)
        {
            if (stti.m_tb.IsVip)
            {
                //是否已过期
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlagId_VipExpired))
                {
                    m_timeContainer.SetActive(false);
                    CancleUpdateTime();
                }
                else
                {
                    // VipTime is in seconds and CurServerTime in milliseconds, hence the division.
                    // For example, VipTime 1000 and server time 400000 ms leave 600 seconds; zero
                    // or less hides the row.
                    var seconds = GameManager.gameManager.PlayerDataPool.VipTime -
                                  (ServerTimeHelper.CurServerTime/1000L);
                    if (seconds > 0)
                    {
                        StartCountDown(seconds);
                    }
                    else
                    {
                        m_timeContainer.SetActive(false);
                        CancleUpdateTime();
                    }
                }
            }
            else
            {
                // For non-VIP titles an ExpireTime of 0 means no time limit, so no countdown runs.
                if (itemData.ExpireTime == 0)
                {
                    CancleUpdateTime();
                    m_timeContainer.SetActive(false);
                }
                else
                {
                    // Both times are in milliseconds here. A gap of 90500 ms gives 90 seconds,
                    // because integer division drops the part second.
                    m_seconds = (itemData.ExpireTime - ServerTimeHelper.CurServerTime)/1000;
                    StartCountDown(m_seconds);
                }
            }
        }
        else
        {
            m_timeContainer.SetActive(false);
            CancleUpdateTime();
        }

        //佩戴按钮状态
        SetWareBtnState(m_honorData.CurrentTitleId != m_currentSelectedItem.m_tb.ID && m_currentSelectedItem.Owned);
    }

    /// <summary>
    /// Shows the time row and stores the start value. Any earlier timer is cancelled, so only one
    /// countdown stays alive when another title is shown while one is running. The label is drawn
    /// at once, then a timer calling UpdateTime is created and its id kept.
    /// </summary>
    private void StartCountDown(long nSeconds)
    {
        m_timeContainer.SetActive(true);
        m_seconds = nSeconds;
        CancleUpdateTime();
        // This immediate draw fills the label before the first tick, and it already takes one off
        // m_seconds.
        UpdateTime(null);
        m_TimerId = CreateAndAddTimer(0.0f, 1.0f, -1, false, UpdateTime);
    }

    /// <summary>
    /// Removes the timer with the last stored id; m_TimerId keeps that value afterwards.
    /// </summary>
    public void CancleUpdateTime()
    {
        RemoveTimer(m_TimerId);
    }

    /// <summary>
    /// Timer callback. It does nothing while this panel's GameObject or the time row is inactive;
    /// otherwise it writes the prefix string plus the formatted time left, then decrements
    /// m_seconds.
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
            sb.Append(StrDictionary.GetClientDictionaryString(1667029)).Append(TitleMainRightPanel.MakeLeftTimeStr(m_seconds));
            m_expiredLabel.text = sb.ToString();
            m_seconds--;
        }
    }

    /// <summary>
    /// Checks in order for no selection, a title already worn and an expired title (ExpireTime -1);
    /// each shows its own tip and stops. Otherwise it sends CG_ChangeTitle with the title id and
    /// changes nothing locally.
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

        //title过期普通提示
        if (m_currentSelectedItem.Data.ExpireTime == -1)
        {
            MessageTipManager.ShowTips(7006);
            return;
        }
        var msgBody = new CG_ChangeTitle();
        msgBody.Id = m_currentSelectedItem.m_tb.ID;
        NetworkSystem.Instance.SendMessage(msgBody);
    }

    /// <summary>
    /// Handles the wear-title event: it flags that the list must be requested again, sets each grid
    /// row's wear flag to match HonorData.CurrentTitleId, then refreshes the wear button for the
    /// selected item.
    /// </summary>
    private void UpdateWareTitle()
    {
        m_isChangeTitle = true;
        SubTitleTableItemBtn login = null;
        // Before Init no grid is stored, so the event only sets the change flag.
        if (m_grid == null)
        {
            return;
        }
        for (int i = 0; i < m_gridTr.childCount; i++)
        {
            login = CheckAndAddComp<SubTitleTableItemBtn>(m_gridTr.GetChild(i).gameObject, true, null);
            if (login != null)
            {
                // The flag is cleared first, so a row with no title entry ends up with its flag
                // off.
                login.m_wareFlag.SetActive(false);

                if (login.m_tb != null)
                {
                    login.m_wareFlag.SetActive(GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId ==
                                               login.m_tb.ID);
                }
            }
        }
        //佩戴按钮状态
        SetWareBtnState(m_honorData.CurrentTitleId != m_currentSelectedItem.m_tb.ID && m_currentSelectedItem.Owned);
    }

    private void UpdatePanelByNewList()
    {
    }

    /// <summary>
    /// Only a Link other than -1 fires the achievement-page event, which carries the Link value.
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
        }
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

    /// <summary>
    /// Uses the _2 variants of the title events; TitleWarePanel registers the matching _1 variants.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWareTitle_2, UpdateWareTitle);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWareTitleByNewList_2, UpdatePanelByNewList);
    }

    /// <summary>
    /// Unregisters both handlers, requests a fresh title list if a title was changed while the
    /// panel was open, and stops the countdown.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWareTitle_2, UpdateWareTitle);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWareTitleByNewList_2, UpdatePanelByNewList);
        if (m_isChangeTitle)
        {
            GameManager.gameManager.PlayerDataPool.HonorData.RequestTitleList();
        }

        RemoveTimer(m_TimerId);
    }

    /// <summary>
    /// Runs the same cleanup as disable.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }
}
