/*
 * Runs a guild temporary-attribute panel with three tabs: pending requests that other members can
 * donate to, a picker for starting new requests, and a ranking of member donations. Each tab
 * switch sends a network ask. The answers come back as CEventManager events, which OnEnable
 * subscribes and OnDisable and OnDestroy remove. Request rows are filtered, filled from the
 * FB_GuildPresent table and pooled under itemRoot01, and start-request rows are pooled under
 * itemRoot02. Already requested presents are read as bit flags of mission data, and picked ids
 * collect in mStartRequestList until the send button posts them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 帮派临时属性面板
/// </summary>
public class GuildTemporaryAttrPanel : ComponentBase
{
    /// <summary>
    /// 上方按钮集
    /// </summary>
    public GameObject m_TopBtns;
    public GameObject m_RequestListBtn;
    public GameObject m_StartRequestBtn;
    public GameObject m_PlayCharacterStatisticsBtn;
    /// <summary>
    /// 各个界面
    /// </summary>
    public GameObject m_RequestList;
    GameObject itemRoot01;
    public GameObject m_RequestListGrid;
    public GameObject m_RequestListUnit;
    public GameObject m_StartRequestList;
    GameObject itemRoot02;
    public GameObject m_StartRequestGrid;
    public GameObject m_StartRequestUnit;
    public GameObject m_MemberList;
    public GameObject m_PlayCharacterStatisticsGrid;
    public GameObject m_NoneGuildExplain;
    public UILabel m_ReleaseTimeDesc;
    /// <summary>
    /// Tab that was opened last. Each click handler skips its work when the same button is passed
    /// again; the value is null until Start opens the first tab.
    /// </summary>
    private GameObject mLastClickedTopBtn;
    /// <summary>
    /// Present ids (row index + 1) ticked on the start-request tab. The list is cleared on entering
    /// that tab and in the success path of ShowStartRequestResult.
    /// </summary>
    List<int> mStartRequestList = new List<int>();
    /// <summary>
    /// Member rows from the last successful statistics answer, sorted by donation; the wrap content
    /// renders rows from it by index.
    /// </summary>
    List<SMDGuildMember> mGuildAllPlayCharacterStatisticsMems = new List<SMDGuildMember>();
    public UICustomWrapContent m_GuildTAWrapContent;
    UIWrapContentHelper m_GuildTAWrapContentHelper;

    #region 初始化事件
    public override void Awake()
    {
        // Pool nodes are created only once, so a later Awake keeps the roots the grid rows were
        // pooled under.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        // Parks the statistics grid far out of view; ShowPlayCharacterStatisticsResult moves it
        // back only after a successful answer.
        m_PlayCharacterStatisticsGrid.transform.localPosition = new Vector3(0, 10000, 0);

        m_GuildTAWrapContentHelper = UIWrapContentHelper.Create(m_GuildTAWrapContent);
        // The helper calls OnRenderWrapContentGuildMem for each visible row, passing that row's
        // data index.
        m_GuildTAWrapContentHelper.OnRenderEvent = OnRenderWrapContentGuildMem;

        // Start and OnEnable are called here directly, so the first tab opens and the result
        // events are subscribed as soon as Awake ends.
        Start();
        OnEnable();
    }

    void Start()
    {
        // mLastClickedTopBtn is still null at this point, so the guard passes and the request list
        // is asked for at once.
        OnClickTopRequestListBtn(m_RequestListBtn);
    }

    public override void OnEnable()
    {
        // Each handler's generic arguments must match what is fired for that event type, and
        // OnDisable must pass the same types and methods to remove them.
        CEventManager.Instance.RegisterEvent<int, List<SMDOpenTemporaryIncantationUI>>(EEventType.Event_GuildTemporaryAttrList_Ret, ShowRequestListResult);
        CEventManager.Instance.RegisterEvent<int, List<SMDOpenTemporaryIncantationUI>, int, int>(EEventType.Event_GuildTemporaryAttrDonate_Ret, ShowDonateResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GuildTemporaryAttrRequest_Ret, ShowStartRequestResult);
        CEventManager.Instance.RegisterEvent<int, List<SMDGuildMember>>(EEventType.Event_GuildTemporaryAttrMember_Ret, ShowPlayCharacterStatisticsResult);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, List<SMDOpenTemporaryIncantationUI>>(EEventType.Event_GuildTemporaryAttrList_Ret, ShowRequestListResult);
        CEventManager.Instance.UnRegisterEvent<int, List<SMDOpenTemporaryIncantationUI>, int, int>(EEventType.Event_GuildTemporaryAttrDonate_Ret, ShowDonateResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GuildTemporaryAttrRequest_Ret, ShowStartRequestResult);
        CEventManager.Instance.UnRegisterEvent<int, List<SMDGuildMember>>(EEventType.Event_GuildTemporaryAttrMember_Ret, ShowPlayCharacterStatisticsResult);
    }
    public override void OnDestroy()
    {
        // Drops the event handlers so that no answer reaches a destroyed panel.
        OnDisable();
    }
    #endregion

    /// <summary>
    /// Maps quality 1 to 6 to a sprite name such as "common_border_3"; 0, negatives and 7 or higher
    /// give an empty string.
    /// </summary>
    public string GetItemQualityContent(int nQuality)
    {
        string content = string.Empty;
        if (nQuality > 0 && nQuality < 7)
        {
            content = "common_border_" + nQuality;
        }
        return content;
    }

    #region 界面切换
    public void OnClickTopRequestListBtn(GameObject go)
    {
        // Clicking the same tab twice shows, hides and sends nothing.
        if (mLastClickedTopBtn == go)
        {
            return;
        }
        m_RequestList.gameObject.SetActive(true);
        m_StartRequestList.gameObject.SetActive(false);
        m_MemberList.gameObject.SetActive(false);
        // Index 0 is the request-list button's position among the children of m_TopBtns.
        SetBtnState(0);

        SendRequestListMes();
        mLastClickedTopBtn = go;
    }
    public void OnClickTopStartRequestBtn(GameObject go)
    {
        if (mLastClickedTopBtn == go)
        {
            return;
        }
        // Earlier picks are dropped because ShowStartRequestList rebuilds every row with no tick
        // shown.
        mStartRequestList.Clear();
        m_RequestList.gameObject.SetActive(false);
        m_StartRequestList.gameObject.SetActive(true);
        m_MemberList.gameObject.SetActive(false);
        SetBtnState(1);
        ShowStartRequestList();
        SetRequestTimeDesc();

        mLastClickedTopBtn = go;
    }
    public void OnClickTopPlayCharacterStatisticsBtn(GameObject go)
    {
        if (mLastClickedTopBtn == go)
        {
            return;
        }
        m_RequestList.gameObject.SetActive(false);
        m_StartRequestList.gameObject.SetActive(false);
        m_MemberList.gameObject.SetActive(true);
        SetBtnState(2);

        SendPlayCharacterStatisticsMsg();
        mLastClickedTopBtn = go;
    }
    void SetBtnState(int m)
    {
        Transform goTransform = m_TopBtns.transform;
        // Expects the first three children of m_TopBtns to be the tabs in the order request list,
        // start request, statistics, each with a "SelectIcon" child; only the tab at index m shows
        // its icon.
        for (int i = 0; i < 3; i++)
        {
            Transform btnTransform = goTransform.GetChild(i);
            if (m == i)
            {
                btnTransform.Find("SelectIcon").gameObject.SetActive(true);
            }
            else
            {
                btnTransform.Find("SelectIcon").gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region 请求事件
    ///第一个界面发送信息
    void SendRequestListMes()
    {
        CG_RequestTemporaryIncantation_Ask msg = new CG_RequestTemporaryIncantation_Ask();
        msg.Open = 0;
        NetworkSystem.Instance.SendMessage(msg);
    }
    ///第二个界面发送信息
    void SendStartRequestMes()
    {
        CG_TemporaryIncantation_Ask msg = new CG_TemporaryIncantation_Ask();
        // Sends all ticked present ids in one message; OnClickStartRequestBtn returns before this
        // when nothing is ticked.
        msg.ItemId.AddRange(mStartRequestList);
        NetworkSystem.Instance.SendMessage(msg);
    }
    ///第三个界面发送信息
    void SendPlayCharacterStatisticsMsg()
    {
        CG_OpenTemporaryIncantationrecord msg = new CG_OpenTemporaryIncantationrecord();
        msg.Open = 0;
        NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion

    #region 界面显示
    ///////////////////////////界面显示
    //返回帮派临时属性需求列表
    void ShowRequestListResult(int result, List<SMDOpenTemporaryIncantationUI> requestList)
    {
        // Result 1 rebuilds the list and result 2 only shows a tip; any other code changes nothing
        // here.
        if (result == 1)
        {
            if (requestList.Count == 0)
            {
                m_NoneGuildExplain.SetActive(true);
            }
            else
            {
                m_NoneGuildExplain.SetActive(false);
            }

            // Old rows are hidden with itemRoot01 passed along, and LoadRequestPref takes rows
            // through NGUITools.GetChild with that same root, so both calls must use the same
            // root.
            if (m_RequestListGrid.transform.childCount != 0)
            {
                NGUITools.HideChildren(m_RequestListGrid, itemRoot01);
            }
            for (int i = 0; i < requestList.Count; i++)
            {
                // Rows that fail CheckNeedShowPref are skipped, so the grid can hold fewer rows
                // than requestList while the empty hint stays off.
                LoadRequestPref(requestList[i]);
            }
            m_RequestListGrid.transform.GetComponent<UIGrid>().Reposition();
        }
        if(result == 2)
        {
            MessageTipManager.ShowTips(3203);
        }
    }
    ///帮派临时属性需求预制体加载
    void LoadRequestPref(SMDOpenTemporaryIncantationUI requestUnit)
    {
        if (!CheckNeedShowPref(requestUnit))
        {
            return;
        }

        GameObject go = NGUITools.GetChild(m_RequestListGrid, itemRoot01, m_RequestListUnit);
        go.transform.Find("RequestItem/Icon/Icon").GetComponent<UISprite>().spriteName = GetRequestUnitIconName(requestUnit.RequestItemId);
        go.transform.Find("Desc").GetComponent<UILabel>().text = GetRequestUnitDesc(requestUnit);
        go.transform.Find("Time").GetComponent<UILabel>().text = GetRequestUnitTime(requestUnit.RequestTime);
        // ID, PlayerId and RequestName are stored as label text so that OnClickDonateBtn can read
        // them back from the row when its button is hit.
        go.transform.Find("ID").GetComponent<UILabel>().text = requestUnit.RequestItemId.ToString();
        go.transform.Find("PlayerId").GetComponent<UILabel>().text = requestUnit.RequestPlayerId.ToString();
        go.transform.Find("RequestName").GetComponent<UILabel>().text = requestUnit.RequestName;
        //另：不是自己的申请&&是申请类型 显示供奉按钮
        go.transform.Find("DonateBtn").gameObject.SetActive(!requestUnit.IsMe && requestUnit.UIType == 1);
        if (go.transform.Find("DonateBtn").gameObject.activeSelf)
        {
            // The click handler is set only on buttons that are shown.
            UIEventListener.Get(go.transform.Find("DonateBtn").gameObject).onClick = OnClickDonateBtn;
        }
    }
    /// <summary>
    /// Decides whether the current player sees a row. Type 1 passes when the request is the
    /// player's own or when RequestItemId equals MenPai / 10; for example, MenPai 34 matches id 3.
    /// Type 2 passes when the player is the incantationer or the requester by role name, or when
    /// RequestItemId / 10 % 10 + 1 equals MenPai / 10; for example, id 1234 gives 123 % 10 + 1 = 4,
    /// which matches MenPai 40 to 49. Any other UIType gives false.
    /// </summary>
    bool CheckNeedShowPref(SMDOpenTemporaryIncantationUI requestUnit)
    {
        bool result = false;

        if (requestUnit.UIType == 1)
        {
            //1、是申请者自己发送的申请
            if (requestUnit.RequestPlayerId == ObjManager.Instance.MainPlayer.GUID)
            {
                return true;
            }
            //2、申请中的天赋攻击属性等级增加
            if (requestUnit.RequestItemId == ObjManager.Instance.MainPlayer.MenPai / 10)
            {
                return true;
            }
        }
        else if (requestUnit.UIType == 2)
        {
            //3、是咒的参与者和申请者
            if (requestUnit.IncantationerName == ObjManager.Instance.MainPlayer.BaseAttr.RoleName)
            {
                return true;
            }
            if (requestUnit.RequestName == ObjManager.Instance.MainPlayer.BaseAttr.RoleName)
            {
                return true;
            }
            //4、申请中有该天赋（该天赋实则是历史派系天赋）
            if (requestUnit.RequestItemId / 10 % 10 + 1 == ObjManager.Instance.MainPlayer.MenPai / 10)
            {
                return true;
            }
        }

        return result;
    }
    string GetRequestUnitIconName(int itemId)
    {
        string iconPath = null;
        FB_GuildPresent guildPresentData = FB_GuildPresentProvider.Instance.GetDataById(itemId);
        if (guildPresentData != null)
        {
            iconPath = guildPresentData.IconPath;
        }
        else
        {
            // Fallback id for ids not found in the table: itemId % 100 / 10 + 1, so id 1234 gives
            // 34 / 10 + 1 = 4.
            guildPresentData = FB_GuildPresentProvider.Instance.GetDataById(itemId % 100 / 10 + 1);
            iconPath = guildPresentData.IconPath;
        }
        return iconPath;
    }
    /// <summary>
    /// Type 1 fills format 3243 with the player, the present name and the attribute name. Type 2
    /// fills format 3248 with the incantationer, the requester, the item name and the attribute
    /// name. The current player's own name is replaced by string 1663155. Any other type returns
    /// null.
    /// </summary>
    string GetRequestUnitDesc(SMDOpenTemporaryIncantationUI requestUnit)
    {
        string desc = null;
        string playerName = null;
        string incantationerName = null;
        string requestName = null;
        string requestAttrName = null;
        if (requestUnit.UIType == 1)
        {
            FB_GuildPresent guildPresentData = FB_GuildPresentProvider.Instance.GetDataById(requestUnit.RequestItemId);
            if (guildPresentData != null)
            {
                requestAttrName = FB_StrDictionaryProvider.Instance.GetDataById(guildPresentData.AttrID).StrDictionary;
            }
            if (requestUnit.RequestPlayerId == ObjManager.Instance.MainPlayer.GUID)
            {
                playerName = StrDictionary.GetClientDictionaryString(1663155);
            }
            else
            {
                playerName = requestUnit.RequestName;
            }
            string form = guildPresentData.Name;
            desc = StrDictionary.GetClientDictionaryString(3243, playerName, form, requestAttrName);
        }
        else if (requestUnit.UIType == 2)
        {
            incantationerName = requestUnit.IncantationerName;
            requestName = requestUnit.RequestName;
            // Type 2 finds the present by the same digit rule as CheckNeedShowPref, but takes the
            // item name from FB_CommonItem using the full RequestItemId.
            FB_GuildPresent guildPresentData = FB_GuildPresentProvider.Instance.GetDataById(requestUnit.RequestItemId / 10 % 10 + 1);
            if (guildPresentData != null)
            {
                requestAttrName = FB_StrDictionaryProvider.Instance.GetDataById(guildPresentData.AttrID).StrDictionary;
            }
            if (requestUnit.IncantationerName == ObjManager.Instance.MainPlayer.BaseAttr.RoleName)
            {
                incantationerName = StrDictionary.GetClientDictionaryString(1663155);
            }
            if (requestUnit.RequestName == ObjManager.Instance.MainPlayer.BaseAttr.RoleName)
            {
                requestName = StrDictionary.GetClientDictionaryString(1663155);
            }
            FB_CommonItem itemFB = FB_CommonItemProvider.Instance.GetDataById(requestUnit.RequestItemId);
            string itemName = null;
            if (itemFB != null)
            {
                itemName = itemFB.Name;
            }
            desc = StrDictionary.GetClientDictionaryString(3248, incantationerName, requestName, itemName, requestAttrName);
        }
        
        return desc;
    }
    string GetRequestUnitTime(long requestTime)
    {
        string time = null;
        // Both times are multiplied by 10000 into DateTime ticks of 100 ns, so one unit counts as
        // a millisecond; the difference becomes a DateTime counted from zero.
        long nowTime = ServerTimeHelper.CurServerTime * 10000;
        System.DateTime resultTime = new System.DateTime(nowTime - requestTime * 10000);
        //时间差
        string[] splitTime = resultTime.ToString("HH:mm").Split(':');
        if (splitTime[0] == "00")
        {
            int minTime = int.Parse(splitTime[1]);
            if (minTime == 0)
            {
                minTime = 1;
            }
            time = minTime + StrDictionary.GetClientDictionaryString(1663141);
        }
        else
        {
            if (int.Parse(splitTime[1]) == 0)
            {
                time = int.Parse(splitTime[0]) + StrDictionary.GetClientDictionaryString(1663132);
            }
            else
            {
                time = int.Parse(splitTime[0]) + StrDictionary.GetClientDictionaryString(1663132) + int.Parse(splitTime[1]) + StrDictionary.GetClientDictionaryString(1663141);
            }
        }
        return time;
    }
    ///供奉按钮响应
    void OnClickDonateBtn(GameObject go)
    {
        // Reads back the values that LoadRequestPref wrote into the row's ID, PlayerId and
        // RequestName labels, which are siblings of the button.
        int itemType = int.Parse(go.transform.parent.Find("ID").GetComponent<UILabel>().text);
        long playerId = long.Parse(go.transform.parent.Find("PlayerId").GetComponent<UILabel>().text);
        string requestName = go.transform.parent.Find("RequestName").GetComponent<UILabel>().text;
        ShowCanDonatePanel(itemType, playerId, requestName);
    }
    void ShowCanDonatePanel(int itemType, long playerId, string requestName)
    {
        // The three values are packed in the order itemType, playerId, requestName, and
        // ShowDonatePanelUICall unpacks them by the same positions.
        UIManager.ShowUI(UIInfo.GuildTempAttrCanDonatePanel, ShowDonatePanelUICall, new object[] { itemType, playerId, requestName });
    }
    void ShowDonatePanelUICall(bool mSync, params object[] mPram)
    {
        int itemType = Convert.ToInt32(mPram[0]);
        long playerId = Convert.ToInt64(mPram[1]);
        string requestName = Convert.ToString(mPram[2]);
        // Passes the values to the newly shown donate panel through an event.
        CEventManager.Instance.FireEvent<int, long, string>(EEventType.Event_GuildTemporaryAttrItemsTip, itemType, playerId, requestName);
    }
    //请求帮派临时属性供奉值
    void ShowDonateResult(int result, List<SMDOpenTemporaryIncantationUI> requestList, int getExp, int getVitality)
    {
        // On success the donate panel is closed, a tip shows the gained exp and vitality, and the
        // list is redrawn from the returned data.
        if (result == 1)
        {
            UIManager.CloseUI(UIInfo.GuildTempAttrCanDonatePanel);
            MessageTipManager.ShowTips(3200, getExp, getVitality);
            ShowRequestListResult(result, requestList);
            SetRequestTimeDesc();
        }
        if (result == 2)
        {
            MessageTipManager.ShowTips(3203);
        }
        if(result == 5)
        {
            MessageTipManager.ShowTips(3245);
        }
        if(result == 4)
        {
            MessageTipManager.ShowTips(3246);
        }

        // Runs for every result code. OnClickTopRequestListBtn returns early when the request-list
        // tab was the last clicked, so a new list ask goes out only if another tab was open.
        OnClickTopRequestListBtn(m_RequestListBtn);
    }

    ///返回帮派临时属性发起申请结果
    void ShowStartRequestResult(int result)
    {
        // The remaining-time label is refreshed whatever the result.
        SetRequestTimeDesc();
        if (result == 1)
        {
            // Assumes the grid's first k children are the present rows in table order, as
            // ShowStartRequestList built them, so child i matches flag i.
            Transform trans = m_StartRequestGrid.transform;
            int k = FB_GuildPresentProvider.Instance.ListData.Count;
            for (int i = 0; i < k; i++)
            {
                Transform unitGo = trans.GetChild(i);
                // Rows whose flag is now set show the requested icon, lose the tick and hide the
                // clickable ChooseBG.
                unitGo.Find("Icon/HaveRequestIcon").gameObject.SetActive(GetRequestState(i));
                unitGo.Find("ChooseBG/ChooseIcon").gameObject.SetActive(false);
                unitGo.Find("ChooseBG").gameObject.SetActive(!GetRequestState(i));
                mStartRequestList.Clear();
            }
        }
        if(result == 6)
        {
            MessageTipManager.ShowTips(3247);
        }
        if(result == 2)
        {
            MessageTipManager.ShowTips(3203);
        }
        if( result == 8)
        {
            MessageTipManager.ShowTips(3263);
        }
    }
    ///展示临时属性剩余时间
    void SetRequestTimeDesc()
    {
        int nTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Temporary_ResetDay);
        // Only the last two decimal digits of the mission value are shown; for example, 1203 gives
        // 3.
        m_ReleaseTimeDesc.text = StrDictionary.GetClientDictionaryString(3249, nTime % 100);
    }
    //第二张界面列表内容设置
    void ShowStartRequestList()
    {
        Transform trans = m_StartRequestGrid.transform;
        //隐藏
        if (trans.childCount != 0)
        {
            NGUITools.HideChildren(m_StartRequestGrid, itemRoot02);
        }
        //数量 && 加载
        int listCount = FB_GuildPresentProvider.Instance.ListData.Count;
        for (int i = 0; i < listCount; i++)
        {
            LoadStartRequstPref(i);
        }
        trans.GetComponent<UIGrid>().Reposition();
    }
    void LoadStartRequstPref(int i)
    {
        GameObject go = NGUITools.GetChild(m_StartRequestGrid, itemRoot02, m_StartRequestUnit);
        FB_GuildPresent gp = FB_GuildPresentProvider.Instance.GetDataById(i + 1);
        // When the id is missing, the row fetched above is left unfilled.
        if (gp == null)
        {
            LogModule.ErrorLog("Can not get GuildPresent Table");
            return;
        }
        go.transform.Find("Icon").GetComponent<UISprite>().spriteName = gp.IconPath;
        go.transform.Find("Icon/HaveRequestIcon").gameObject.SetActive(GetRequestState(i));
        go.transform.Find("DescItem").GetComponent<UILabel>().text = GetStartRequestUnitDesc(gp);
        go.transform.Find("State").GetComponent<UILabel>().text = GetStartRequestUnitState(i);
        // The ID label holds i + 1, and OnClickStartRequestItemChooseBtn subtracts 1 again to get
        // the flag index.
        go.transform.Find("ID").GetComponent<UILabel>().text = (i + 1).ToString();

        // Presents that are already requested get no ChooseBG, so they cannot be ticked.
        go.transform.Find("ChooseBG").gameObject.SetActive(!GetRequestState(i));
        UIEventListener.Get(go.transform.Find("ChooseBG").gameObject).onClick = OnClickStartRequestItemChooseBtn;
    }
    ///改变状态转换（临时属性不能重复提交）
    bool GetRequestState(int i)
    {
        // Flag i of the MDI_Temporary_Request mission value, read through BitOperator.GetBitFlag,
        // marks present i + 1 as requested.
        int allNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Temporary_Request);
        int nowNum = FB_GuildPresentProvider.Instance.ListData.Count;
        bool result = BitOperator.GetBitFlag(allNum, i);
        return result;
    }
    //展示现在的配置状态是否使用中
    bool GetUsingState(int i)
    {
        // Same bit layout as GetRequestState, read from MDI_Temporary_Using.
        int allNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_Temporary_Using);
        int nowNum = FB_GuildPresentProvider.Instance.ListData.Count;
        bool result = BitOperator.GetBitFlag(allNum, i);
        return result;
    }
    ///返回Unit描述
    string GetStartRequestUnitDesc(FB_GuildPresent guildPresent)
    {
        string name = guildPresent.Name;
        string attrName = FB_StrDictionaryProvider.Instance.GetDataById(guildPresent.AttrID).StrDictionary;
        return StrDictionary.GetClientDictionaryString(3244, name, attrName);
    }
    ///返回Unit状态描述
    string GetStartRequestUnitState(int i)
    {
        // Sums the level bonus of every client impact attribute tied to this present's AttrID.
        // Each value packs level * 100 + id, so 512 adds level 5 to attribute 12. With no match at
        // all, the text falls back to string 1663156 instead of "+0".
        string result = null;
        bool isAdd = false;
        int attrId = FB_GuildPresentProvider.Instance.GetDataById(i + 1).AttrID;
        int impactCount = GameManager.gameManager.PlayerDataPool.ClientImpactInfo.Count;
        int levelAdd = 0;
        for (int j = 0; j < impactCount; j++)
        {
            Games.ImpactModle.ClientImpactInfo clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo[j];
            for (int k = 0; k < clientImpactInfo.Attrs.Count; k++)
            {
                if (clientImpactInfo.Attrs[k] % 100 == attrId)
                {
                    levelAdd = levelAdd + clientImpactInfo.Attrs[k] / 100;
                    isAdd = true;
                }
            }
        }

        string attrIdStr = string.Format("#{{{0}}}",attrId);
        result = StrDictionary.GetClientDictionaryString(attrId) + ": +" + levelAdd;
        if (!isAdd)
        {
            result = StrDictionary.GetClientDictionaryString(1663156);
        }
        return result;
    }
    ///发起申请Item选择点击
    void OnClickStartRequestItemChooseBtn(GameObject go)
    {
        // ChooseIcon is a child of the clicked ChooseBG, and its active state is the tick, so each
        // click toggles both the icon and the id's place in mStartRequestList.
        if (go.transform.Find("ChooseIcon").gameObject.activeSelf)
        {
            go.transform.Find("ChooseIcon").gameObject.SetActive(false);
            //点击删除Id
            int itemId = int.Parse(go.transform.parent.Find("ID").GetComponent<UILabel>().text);
            mStartRequestList.Remove(itemId);
        }
        else
        {
            int itemId = int.Parse(go.transform.parent.Find("ID").GetComponent<UILabel>().text);
            // Refuses an id whose request flag is already set and shows the same tip 3247 that
            // result code 6 shows.
            if (GetRequestState(itemId-1))
            {
                MessageTipManager.ShowTips(3247);
                return;
            }
            mStartRequestList.Add(itemId);
            go.transform.Find("ChooseIcon").gameObject.SetActive(true);
        }
    }
    public void OnClickStartRequestBtn(GameObject go)
    {
        // With nothing ticked, only a tip is shown and no message is sent.
        if (mStartRequestList.Count == 0)
        {
            MessageTipManager.ShowTips(3253);
            return;
        }

        SendStartRequestMes();
    }

    void OnRenderWrapContentGuildMem(GameObject gameObj, int idx)
    {
        // With an empty cache no row is filled and a plain-text tip is shown instead.
        if (mGuildAllPlayCharacterStatisticsMems.Count > 0)
        {
            SMDGuildMember memInfo = mGuildAllPlayCharacterStatisticsMems[idx];
            // The row's GuildTemporaryAttrMemberItem fills itself from memInfo.
            GuildTemporaryAttrMemberItem itemComp = this.CheckAndAddComp<GuildTemporaryAttrMemberItem>(gameObj, true, null);
            itemComp.SetGuildMemberListItem(memInfo);
        }
        else
        {
            MessageTipManager.ShowTips("nobody have donated");
        }
    }
    ///成员贡献值展示
    void ShowPlayCharacterStatisticsResult(int result, List<SMDGuildMember> guildmemberList)
    {
        if (result == 1)
        {
            m_PlayCharacterStatisticsGrid.transform.localPosition = new Vector3(-461.2f,48.1f,0);
            // Sorts by NowDonationNum in descending order: for 5 against 8 the comparer returns 1,
            // so 5 goes after 8, and equal counts return 0.
            guildmemberList.Sort((SMDGuildMember h1, SMDGuildMember h2) => { return h1.NowDonationNum < h2.NowDonationNum ? 1 : (h1.NowDonationNum != h2.NowDonationNum ? -1 : 0); });
            mGuildAllPlayCharacterStatisticsMems.Clear();
            // The sorted list is copied into the cache that the renderer reads; the scroll is then
            // reset and the wrap content is given the new row count.
            mGuildAllPlayCharacterStatisticsMems.AddRange(guildmemberList);
            m_GuildTAWrapContentHelper.ResetScroll();
            m_GuildTAWrapContentHelper.Refresh(guildmemberList.Count);
        }
        if(result == 2)
        {
            MessageTipManager.ShowTips(3203);
        }
    }
    #endregion

    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(UIInfo.GuildTempAttrPanel);
    }
}
