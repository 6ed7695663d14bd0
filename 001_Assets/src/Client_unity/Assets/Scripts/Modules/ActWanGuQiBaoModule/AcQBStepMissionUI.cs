/*
 * Drives a three-level mission panel with a progress slider, a box preview button and a countdown
 * to ServerCfg.AcWGQiBaoEndTime. The three levels are a row of day tabs built from the mission
 * class table, a row of sub-tabs for the selected class, and a list of mission rows for the
 * selected sub-tab. Selection flows downward: choosing a day tab sets m_CurSelectClassId and
 * rebuilds the sub-tabs. The sub-tabs select their first entry, which sets m_CurSelectSubClassId
 * and rebuilds the mission rows. Tab objects are named after their config id, and the click
 * handlers and red-point updates parse those names back into ids. Two events registered in
 * OnEnable refresh the rows and the selected tabs' red points, and a TimerManager timer calls
 * UpdateTime until the end time has passed.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using hotfix.FB;
using Shark;
using UnityEngine;

public class AcQBStepMissionUI : ComponentBase
{
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject itemRoot03;

    private GameObject m_SlidEffectRoot;

    private UISlider m_SliderBar;
    private UILabel m_LabTime;
    private UILabel m_LabNum;
    private UILabel m_LabBoxNum;
    private UIGrid m_DayGrid;
    /// <summary>
    /// Template tab for the day row, read from the page root's attribute list by InitPage. Each day
    /// tab is built from its game object, and the same applies to m_MissionPageCtrl for sub-tabs.
    /// </summary>
    private AcToggleControl m_DayPageCtrl;
    private UIGrid m_MissionGrid;
    private AcToggleControl m_MissionPageCtrl;
    private UIGrid m_MGiftGrid;
    /// <summary>
    /// Template for one mission row; each row built from it gets an AcQBStepMissionAwItem.
    /// </summary>
    private GameObject m_AcQBStepMissionAwItem;
    private UIButton m_BtnBox;

    /// <summary>
    /// Countdown timer id, or -1 when no timer is held. InitTime creates a timer only while this is
    /// negative.
    /// </summary>
    private int timerID = -1;
    private int m_BitNum = -1;
    private GameObject m_CurSelectDayObj;

    /// <summary>
    /// Config ids of the selected day tab (class) and sub-tab (subclass), -1 until the first build.
    /// The event handlers use them to decide what to refresh.
    /// </summary>
    private int m_CurSelectClassId;
    private int m_CurSelectSubClassId;

    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateAcQBStepMissionAwList,
            UpdateAcQBStepMissionAwList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAcQBStepMissionRed, UpdateQBStepMissionRed);
        // Each enable rebuilds the whole panel, so the first day tab and its first sub-tab are
        // selected again.
        Init();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateAcQBStepMissionAwList,
            UpdateAcQBStepMissionAwList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAcQBStepMissionRed, UpdateQBStepMissionRed);
    }

    public override void OnDestroy()
    {
        ResetVar();
        ResetInspector();
    }

    public void Init()
    {
        RefreshSlidBarAndBox();
        InitPageDay();
        InitTime();
        UpdateQBStepMissionRed();
    }

    #region Private Functions

    /// <summary>
    /// Attribute list order matters. Game objects are: 0 slider, 1 and 2 the day and sub-tab page
    /// roots, 3 the parent for itemRoot03, 4 the mission grid, 5 the row template, 6 the slider
    /// effect anchor. Labels 0 to 2 are the time, count and box count.
    /// </summary>
    private void InitInspector()
    {
        AttributeList mListData = GetAttrList();
        var objs = mListData.m_lstGameObj;
        m_SliderBar = objs[0].GetComponent<UISlider>();
        m_SlidEffectRoot = objs[6];
        m_MGiftGrid = objs[4].GetComponent<UIGrid>();
        m_AcQBStepMissionAwItem = objs[5];

        m_BtnBox = mListData.m_lstUIButton[0];

        m_LabTime = mListData.m_lstLabel[0];
        m_LabNum = mListData.m_lstLabel[1];
        m_LabBoxNum = mListData.m_lstLabel[2];
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(objs[1]);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(objs[2]);
        }

        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(objs[3]);
        }

        // Each page root has its own attribute list holding its grid and tab template; if either
        // is missing, the matching out value stays null.
        InitPage(objs[1], out m_DayGrid, out m_DayPageCtrl);
        InitPage(objs[2], out m_MissionGrid, out m_MissionPageCtrl);
        m_BtnBox.onClick.Add(new EventDelegate(OnBtnBoxPreview));
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_cheng_01_pop", m_SlidEffectRoot, 0,
            "AcQBStepMissionSliderEffect");
    }

    private void InitVar()
    {
        timerID = -1;
        m_CurSelectClassId = -1;
        m_CurSelectSubClassId = -1;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(13100);
        m_CurSelectDayObj = null;
    }

    private void ResetInspector()
    {
        itemRoot01 = null;
        itemRoot02 = null;
        itemRoot03 = null;
        m_SlidEffectRoot = null;
        m_SliderBar = null;
        m_LabTime = null;
        m_LabNum = null;
        m_LabBoxNum = null;
        m_DayGrid = null;
        m_DayPageCtrl = null;
        m_MissionGrid = null;
        m_MissionPageCtrl = null;
        m_MGiftGrid = null;
        m_AcQBStepMissionAwItem = null;
    }

    private void ResetVar()
    {
        // Removing the timer here stops UpdateTime from running after the label references are
        // cleared.
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
        m_CurSelectClassId = -1;
        m_CurSelectSubClassId = -1;
        m_BitNum = -1;
        m_CurSelectDayObj = null;
    }

    /// <summary>
    /// An id of -1 rebuilds the current mission rows and the slider unconditionally. Any other id
    /// rebuilds the rows only when that mission belongs to the class and subclass now on screen; a
    /// mission from another day tab triggers nothing. The rows are re-sorted on every rebuild.
    /// </summary>
    private void UpdateAcQBStepMissionAwList(int mMiBaseId)
    {
        if (mMiBaseId == -1)
        {
            InitQbStepMissionAws(m_CurSelectSubClassId);
            RefreshSlidBarAndBox();
            return;
        }

        var mMiBase = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(mMiBaseId);
        if (mMiBase == null) return;
        if (m_CurSelectClassId == mMiBase.ClassID && m_CurSelectSubClassId == mMiBase.SubClassID)
        {
            InitQbStepMissionAws(m_CurSelectSubClassId);
        }
    }

    /// <summary>
    /// Only the selected tabs get new red points. The day tab is checked for its whole class
    /// (subclass -1) and the sub-tab for its own subclass.
    /// </summary>
    private void UpdateQBStepMissionRed()
    {
        UpdatePage(m_DayGrid.transform, m_CurSelectClassId,
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBStepMissionRedItem(m_CurSelectClassId,
                -1));
        UpdatePage(m_MissionGrid.transform, m_CurSelectSubClassId,
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBStepMissionRedItem(m_CurSelectClassId,
                m_CurSelectSubClassId));
    }

    /// <summary>
    /// Sets the red point on each grid child whose name parses to mType; children with non-numeric
    /// names are skipped. Relies on the naming done in InitPageDay and InitPageMission.
    /// </summary>
    private void UpdatePage(Transform mGrid, int mType, bool mState)
    {
        Transform tmpChild;
        AcToggleControl acTogCtrl;
        int tmpId = -1;
        for (int i = 0; i < mGrid.transform.childCount; i++)
        {
            tmpChild = mGrid.GetChild(i);
            if (tmpChild == null || !int.TryParse(tmpChild.name, out tmpId) || mType != tmpId) continue;
            acTogCtrl = this.CheckAndAddComp<AcToggleControl>(tmpChild.gameObject);
            if (acTogCtrl != null)
            {
                acTogCtrl.SetRedPoint(mState);
            }
        }
    }

    private void OnBtnBoxPreview()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        var aaActId = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId;
        var acBase = FB_ActWanGuConfigProvider.Instance.GetDataById(aaActId);
        // Nothing is shown when the config row is missing or its BaoXiangId is -1.
        if (acBase == null || acBase.BaoXiangId==-1) return;
        CItem m_Item = new CItem();
        m_Item.ItemId = acBase.BaoXiangId;
        // The button position is converted into the first UIRoot's local space, so the sign of x
        // tells which side of centre it is on.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_BtnBox.transform.position);
        bool isLeftTip = true;
        // Right of centre, the tip goes 75 units left of the button; otherwise it goes 75 units
        // right. Both cases raise it by 40. For example, x = 200 becomes 125 with isLeftTip false.
        if (pos.x > 0f)
        {
            isLeftTip = false;
            pos.x -= 75f;
        }
        else
        {
            pos.x += 75f;
        }

        pos.y += 40f;
        Singleton<TipsManager>.Instance.ShowCommonItemTips(m_Item, isLeftTip, pos, false, true, -1, null);
    }

    /// <summary>
    /// Clicks come from the tab's toggle object, so the class id is read from its parent's name.
    /// </summary>
    private void OnSwitchDayPage(GameObject go)
    {
        if (go == null || go.transform.parent == null) return;
        int eType = -1;
        if (!int.TryParse(go.transform.parent.name, out eType)) return;
        SwitchDayTab(eType);
        Transform tmpChild;
        AcToggleControl acTogCtrl;
        // Each active day tab shows its selected label only if its name matches the clicked tab;
        // inactive children are skipped.
        for (int i = 0; i < m_DayGrid.transform.childCount; i++)
        {
            tmpChild = m_DayGrid.GetChild(i);
            if (tmpChild != null && tmpChild.gameObject.activeSelf)
            {
                acTogCtrl = this.CheckAndAddComp<AcToggleControl>(tmpChild.gameObject);
                if (acTogCtrl != null)
                {
                    acTogCtrl.SetTitleState(tmpChild.name == go.transform.parent.name);
                }
            }
        }
    }

    private void OnSwitchMissionPage(GameObject go)
    {
        if (go == null || go.transform.parent == null) return;
        int eType = -1;
        if (!int.TryParse(go.transform.parent.name, out eType)) return;
        SwitchMissionTab(eType);
    }

    private void OnBtnDayLock(GameObject go)
    {
        // The lock button sits one level deeper than the toggle, so the id is read from the
        // grandparent's name.
        if (go == null || go.transform.parent == null || go.transform.parent.parent == null) return;
        int eType = -1;
        if (!int.TryParse(go.transform.parent.parent.name, out eType)) return;
        var classData = FB_ActWanGuMissionClassProvider.Instance.GetDataById(eType);
        if (classData == null) return;
        // The tip id is offset by the class's LimitDay: LimitDay 1 gives 173018 and LimitDay 3
        // gives 173020.
        MessageTipManager.ShowTips(173018 + classData.LimitDay - 1);
    }

    private void RefreshSlidBarAndBox()
    {
        int mNum = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.BaoXiangNum;
        float mBoxNum = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetQBStepMissionBoxCount();
        // mBoxNum is a float, so this is not integer division; 3 and 10 give 0.3. When both are 0
        // the result is NaN, which is mapped to 0 below.
        float nProgressValue = mNum / mBoxNum;
        if (float.IsNaN(nProgressValue))
        {
            nProgressValue = 0;
        }

        m_SliderBar.value = nProgressValue;
        m_LabNum.text = StrDictionary.GetClientDictionaryString(30007046, mNum, mBoxNum);
        // The slider effect is shown only when the count is non-zero.
        m_SlidEffectRoot.SetActive(mNum != 0);
        m_LabBoxNum.text = StrDictionary.GetClientDictionaryString(173009, mNum);
    }

    private void InitQbStepMissionAws(int eType)
    {
        var classDate = FB_ActWanGuMissionSubClassProvider.Instance.GetDataById(eType);
        // A missing subclass returns before the hide step, so the rows already on screen stay.
        if (classDate == null) return;
        NGUITools.HideChildren(m_MGiftGrid, itemRoot03, 0);
        GameObject root;
        var mIds = FBTools.GetListInt(classDate.GetMissionIDList, classDate.MissionIDListLength);
        var tabSortIds = GetTabSort(mIds);
        FB_ActWanGuMissionBase mMiBase;
        for (int i = 0; i < tabSortIds.Count; i++)
        {
            if (tabSortIds[i] == -1) continue;
            mMiBase = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(tabSortIds[i]);
            if (mMiBase==null) continue;
            root = NGUITools.GetChild(m_MGiftGrid.gameObject, itemRoot03, m_AcQBStepMissionAwItem);
            this.CheckAndAddComp<AcQBStepMissionAwItem>(root).Init(mMiBase);
        }

        m_MGiftGrid.Reposition();
    }

    /// <summary>
    /// Reorders ids into three groups: finished but not awarded, then not finished, then awarded,
    /// each kept in config order. Ids with no config, no player data or another status are dropped.
    /// For example, [A awarded, B not finished, C finished not awarded] becomes [C, B, A].
    /// </summary>
    private List<int> GetTabSort(List<int> mIds)
    {
        List<int> retSortIds = new List<int>();
        FB_ActWanGuMissionBase mMiBase;
        WanGuMissionUnitData mMiData;
        for (int i = 0; i < mIds.Count; i++)
        {
            mMiBase = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(mIds[i]);
            if (mMiBase == null) continue;
            mMiData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetQBStepMissionDataById(mMiBase.ID);
            if (mMiData != null && mMiData.Status == (int) WanGuMissionUnitStatus.WGMUS_FINISHED_NOT_AWARD)
            {
                retSortIds.Add(mIds[i]);
            }
        }

        for (int i = 0; i < mIds.Count; i++)
        {
            mMiBase = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(mIds[i]);
            if (mMiBase == null) continue;
            mMiData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetQBStepMissionDataById(mMiBase.ID);
            if (mMiData != null && mMiData.Status == (int) WanGuMissionUnitStatus.WGMUS_NOT_FINISHED)
            {
                retSortIds.Add(mIds[i]);
            }
        }

        for (int i = 0; i < mIds.Count; i++)
        {
            mMiBase = FB_ActWanGuMissionBaseProvider.Instance.GetDataById(mIds[i]);
            if (mMiBase == null) continue;
            mMiData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetQBStepMissionDataById(mMiBase.ID);
            if (mMiData != null && mMiData.Status == (int) WanGuMissionUnitStatus.WGMUS_FINISHED_AWARDED)
            {
                retSortIds.Add(mIds[i]);
            }
        }

        return retSortIds;
    }

    private void InitTime()
    {
        // Prevents a re-enable from creating a second timer while one is still held.
        if (timerID < 0)
        {
            timerID = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateTime);
        }

        // Called directly so the label is filled now rather than waiting for the timer.
        UpdateTime(null);
    }

    private void UpdateTime(object o)
    {
        // CurServerTime times 10000 is used as DateTime ticks (100 ns each), so the server time is
        // read as milliseconds.
        var ts = GameManager.gameManager.ServerCfg.AcWGQiBaoEndTime -
                 new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // The largest positive unit picks the format. For example, 2 h 5 min 9 s skips the day
        // part and shows hours, minutes and seconds.
        if (ts.Days > 0)
        {
            m_LabTime.text = ts.Days + Utils.Day + ts.Hours + Utils.Hour + ts.Minutes + Utils.Minute +
                             ts.Seconds + Utils.Second;
        }
        else if (ts.Hours > 0)
        {
            m_LabTime.text = ts.Hours + Utils.Hour + ts.Minutes + Utils.Minute + ts.Seconds + Utils.Second;
        }
        else if (ts.Minutes > 0)
        {
            m_LabTime.text = ts.Minutes + Utils.Minute + ts.Seconds + Utils.Second;
        }
        else if (ts.Seconds >= 0)
        {
            m_LabTime.text = ts.Seconds + Utils.Second;
        }
        else if (ts.Seconds < 0)
        {
            m_LabTime.text = StrDictionary.GetClientDictionaryString(1667049);
            TimerManager.Inst.RemoveTimer(timerID);
            timerID = -1;
        }
    }

    private void InitPageDay()
    {
        NGUITools.HideChildren(m_DayGrid, itemRoot01, 0);
        GameObject root;
        AcToggleControl acTogCtrl;
        var datas = FB_ActWanGuMissionClassProvider.Instance.ListData;
        // Time elapsed since AcWGQiBaoStartTime; its whole-day count decides which day tabs are
        // locked.
        var ts = new DateTime(ServerTimeHelper.CurServerTime * 10000L) - GameManager.gameManager.ServerCfg.AcWGQiBaoStartTime;
        bool mIsFirstSelect = false;
        int eType;
        for (int i = 0; i < datas.Count; i++)
        {
            eType = datas[i].ID;
            root = NGUITools.GetChild(m_DayGrid.gameObject, itemRoot01, m_DayPageCtrl.gameObject);
            // The tab is named after its class id, which the click handlers and UpdatePage parse
            // back.
            root.name = eType.ToString();
            acTogCtrl = this.CheckAndAddComp<AcToggleControl>(root);
            acTogCtrl.InitPage(root, OnSwitchDayPage);
            acTogCtrl.SetLabName(datas[i].Name);
            acTogCtrl.m_InactiveBtn.Set(false, true);

            acTogCtrl.SetRedPoint(
                GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBStepMissionRedItem(eType, -1));
            // A tab is locked while fewer whole days have passed than LimitDay. After 1 day 20
            // hours ts.Days is 1, so LimitDay 2 is locked and LimitDay 1 is not.
            acTogCtrl.SetLockState(ts.Days<datas[i].LimitDay,OnBtnDayLock);
            // The first tab uses a different sprite pair from all the others.
            if (i == 0)
            {
                acTogCtrl.m_SprInactiveBtn.spriteName = "mission_page_normal1";
                acTogCtrl.m_SprSelect.spriteName = "mission_page_select1";
            }
            else
            {
                acTogCtrl.m_SprInactiveBtn.spriteName = "mission_page_normal2";
                acTogCtrl.m_SprSelect.spriteName = "mission_page_select2";
            }

            // The first class in the table is always selected, locked or not, and its sub-tabs are
            // built at once.
            if (!mIsFirstSelect)
            {
                SetDayPanel(eType);
                acTogCtrl.m_InactiveBtn.Set(true, true);
                acTogCtrl.SetTitleState(true);
                mIsFirstSelect = true;
            }
            else
            {
                acTogCtrl.SetTitleState(false);
            }
        }

        m_DayGrid.Reposition();
    }

    private void SwitchDayTab(int eType)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetDayPanel(eType);
    }

    private void SetDayPanel(int eType)
    {
        m_CurSelectClassId = eType;
        InitPageMission(eType);
    }

    private void InitPageMission(int mClassId)
    {
        NGUITools.HideChildren(m_MissionGrid, itemRoot02, 0);
        GameObject root;
        AcToggleControl acTogCtrl;
        var classData = FB_ActWanGuMissionClassProvider.Instance.GetDataById(mClassId);
        // With no class config the sub-tab grid stays hidden and m_CurSelectSubClassId keeps its
        // old value.
        if (classData == null) return;
        FB_ActWanGuMissionSubClass subClassData;
        int subClassId;
        bool mIsFirstSelect = false;
        // Subclass ids of -1 and ids without config are skipped. The first valid one is selected,
        // which sets m_CurSelectSubClassId and builds its mission rows.
        for (int i = 0; i < classData.SubClassIDListLength; i++)
        {
            subClassId = classData.GetSubClassIDList(i);
            if (subClassId == -1) continue;
            subClassData = FB_ActWanGuMissionSubClassProvider.Instance.GetDataById(subClassId);
            if (subClassData == null) continue;
            root = NGUITools.GetChild(m_MissionGrid.gameObject, itemRoot02, m_MissionPageCtrl.gameObject);
            root.name = subClassData.ID.ToString();
            acTogCtrl = this.CheckAndAddComp<AcToggleControl>(root);
            acTogCtrl.InitPage(root, OnSwitchMissionPage);
            acTogCtrl.SetLabName(subClassData.Name);
            acTogCtrl.m_InactiveBtn.Set(false, true);
            acTogCtrl.SetRedPoint(
                GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBStepMissionRedItem(mClassId,
                    subClassData.ID));
            if (!mIsFirstSelect)
            {
                SetMissionPanel(subClassId);
                acTogCtrl.m_InactiveBtn.Set(true, true);
                mIsFirstSelect = true;
            }
        }

        m_MissionGrid.Reposition();
    }

    private void InitTabMissions()
    {
    }

    private void SwitchMissionTab(int eType)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetMissionPanel(eType);
    }

    private void SetMissionPanel(int eType)
    {
        m_CurSelectSubClassId = eType;
        InitQbStepMissionAws(eType);
    }

    private void InitPage(GameObject go, out UIGrid mPageGrid, out AcToggleControl mTogCtrl)
    {
        mPageGrid = null;
        mTogCtrl = null;
        AttributeList mList = go.GetComponent<AttributeList>();
        if (mList == null) return;
        GameObject tmpObj;
        tmpObj = mList.m_lstGameObj[0];
        if (tmpObj != null)
            mPageGrid = tmpObj.GetComponent<UIGrid>();
        tmpObj = mList.m_lstGameObj[1];
        if (tmpObj != null)
            mTogCtrl = this.CheckAndAddComp<AcToggleControl>(tmpObj);
    }

    #endregion
}
