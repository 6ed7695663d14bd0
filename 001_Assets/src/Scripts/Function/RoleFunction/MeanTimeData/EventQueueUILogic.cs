/*
 * Drives the row of up to ten function-event icons and a separate single welfare popup for the
 * main player. Each frame, Update takes at most one event from FuncEventManager.CacheEventQueue.
 * It then refreshes a waiting entry, drops the event, or places it in the next free slot of
 * m_CurArr; when all ten slots are full, the event goes to the manager's wait list. Removal
 * requests arrive as CEventManager events subscribed in OnEnable and run through FindEventUint and
 * FindMove, which keep occupied slots packed from index 0 and either refill from the wait list or
 * park the freed GameObject in m_CacheList. Separately, whenever m_bIsDone is set,
 * InitNewEventPanel shows the next entry of NewCacheEventQueue, and every popup button ends with
 * CloseNewEventPanel so the following entry can appear.
 */
using System;
using System.Collections.Generic;
using Games.ImpactModle;
using Games.Item;
using Shark;
using UnityEngine;
public class EventQueueUILogic : ComponentBase
{
    public Transform m_EventParent;

    // 已指派給 EventItem 的列表
    private EventItem[] m_CurArr;

    // Cache 出來 但還沒指派給 EventItem的列表
    private List<GameObject> m_CacheList;

    // 默認位置
    private Vector3 m_FromPos;
    // 偏移單位
    private Vector3 m_UnitPos;

    // 正在執行的Event列隊
    private Queue<EventUnit> m_CacheEventQueue;

    /// <summary>
    /// Bit number of the task item show type, computed once in InitAttr and passed to every
    /// ChangeItem call on the popup icon.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Root of the welfare popup; InitNewEventPanel shows it while NewCacheEventQueue has entries
    /// and hides it once that queue is empty.
    /// </summary>
    private GameObject m_NewEvent;
    public UIItemCtrl m_EventItemCtrl;
    public UILabel m_TitleLabel;
    public UILabel m_BtnName;
    public GameObject m_Btn;
    public UILabel m_Title2Label;
    /// <summary>
    /// Effect under the popup icon; CloseNewEventPanel turns it off while the panel is visible.
    /// </summary>
    GameObject m_Effect;
    /// <summary>
    /// Event shown in the welfare popup, or null when none is open; the button handlers read it,
    /// and CheckTunShiEvent uses it to choose between queueing and replacing.
    /// </summary>
    public EventUnit m_EventData;
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        // InitVariables must run first, because the loop below and FindEventUint read m_CurArr,
        // which it allocates.
        InitVariables();
        InitAttr();


        // The slots are already null after allocation; GetArrLength relies on null meaning an
        // empty slot.
        for (int i = 0; i < m_CurArr.Length; ++i)
        {
            m_CurArr[i] = null;
        }
        // 向 FuncEventManager 索取 該角色初始化的 事件列隊
        if(!Singleton<ObjManager>.Instance.MainPlayer.IsDie())
        {
            FindEventUint((int) Shark.FuncEventType.Event_Dead);
        }
        GameManager.gameManager.FuncEventManager.CheckNewEventQueue(true);



        // Calling OnEnable here subscribes the four CEventManager handlers and repeats the
        // death-event check.
        OnEnable();

        // Update drains at most one queued event per call, so it is driven at frame rate.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitVariables()
    {
        // Ten slots, matching the limit in AddFuncEvent; when m_CacheList is empty AddFuncEvent
        // takes the child of m_EventParent at the slot index, so the parent needs a child for each
        // slot that may fill.
        m_CurArr = new EventItem[10];
        m_CacheList = new List<GameObject>();

        m_FromPos = new Vector3(60f, 0, 0);

        m_UnitPos = new Vector3(60f, 0, 0);
    }
    private void InitAttr()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int) ItemShowType.ISHOWTYPE_TASK);
        m_NewEvent = transform.Find("EventPanel").gameObject;
        m_Effect = transform.Find("EventPanel/Anchor/BackGround/Item/Effect").gameObject;

        AttributeList mAttrList = GetAttrList();
        List<UILabel> mLabelList = mAttrList.m_lstLabel;

        // Attribute-list entries are positional: object 0 is the bar parent, 1 the popup icon, 2
        // the popup action button; labels 0, 1 and 2 are title, button text and second title.
        m_EventParent = mAttrList.m_lstGameObj[0].transform;
        m_EventItemCtrl = CheckAndAddComp<UIItemCtrl>(mAttrList.m_lstGameObj[1], true);
        m_TitleLabel = mLabelList[0];
        m_BtnName = mLabelList[1];
        m_Btn = mAttrList.m_lstGameObj[2];
        m_Title2Label = mLabelList[2];
        // The close button only ends the popup and runs none of the per-type actions.
        mAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseNewEventPanel));
    }
    /// <summary>
    /// 動態修改數據
    /// </summary>
    public override void Update()
    {

        // The queue reference is re-read from the manager on every call rather than kept from
        // Awake.
        m_CacheEventQueue = GameManager.gameManager.FuncEventManager.CacheEventQueue;
        if (m_CacheEventQueue != null && m_CacheEventQueue.Count > 0)
        {
            // Only one event is handled per call, so a burst of five events takes five frames to
            // appear.
            var eUnit = m_CacheEventQueue.Dequeue();
            // 判斷如果目前這個任務事件是在WaitList裡面的，那就抽掉WaitList，加到正式的任務里
            if (GameManager.gameManager.FuncEventManager.IsContainsWaitList(eUnit.EventType))
            {
                // 更新 CurList 內的事件資料
                GameManager.gameManager.FuncEventManager.UpdateWaitListe(eUnit);
            }
            else
            {
                // 如果是領死就消除該任務
                if (!Singleton<ObjManager>.Instance.MainPlayer.IsDie() && eUnit.EventType == (int) Shark.FuncEventType.Event_Dead)
                {
                    // Returning here also skips the popup check below for this frame.
                    GameManager.gameManager.FuncEventManager.RemoveCurList((int) Shark.FuncEventType.Event_Dead);
                    return;
                }
                // 如果是郵件任務 而且 沒有未領取郵件就消除該任務
                if (eUnit.EventType == (int) Shark.FuncEventType.Event_Mail)
                {
                    // Only MailState 1 or 2 keeps the event; one matching mail is enough, hence
                    // the break, and with none the event is dropped without being queued.
                    for (int i = 0; i < GameManager.gameManager.PlayerDataPool.Mails.Count; i++)
                    {
                        if (GameManager.gameManager.PlayerDataPool.Mails[i].MailState == 2 || GameManager.gameManager.PlayerDataPool.Mails[i].MailState == 1)
                        {
                            AddFuncEvent(eUnit);
                            break;
                        }
                    }
                }
                else
                {
                    AddFuncEvent(eUnit);
                }
            }
        }
        // m_bIsDone is true when no popup entry is on screen, initially and after
        // CloseNewEventPanel.
        if (m_bIsDone)
        {
            InitNewEventPanel();
        }
    }

    public override void OnEnable()
    {
        // Removal by type, refresh by type, the PK check and the devour-event check all arrive as
        // CEventManager events; OnDisable removes the same four.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_FindEventUnit, FindEventUint);
        CEventManager.Instance.RegisterEvent<EventUnit>(EEventType.Event_UpdateCurEvent, UpdateCurEvent);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckPkState, CheckPkState);
        CEventManager.Instance.RegisterEvent<EventUnit>(EEventType.Event_CheckTunShiEvent, CheckTunShiEvent);

        if (!Singleton<ObjManager>.Instance.MainPlayer.IsDie())
        {
            FindEventUint((int) Shark.FuncEventType.Event_Dead);
        }
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_FindEventUnit, FindEventUint);
        CEventManager.Instance.UnRegisterEvent<EventUnit>(EEventType.Event_UpdateCurEvent, UpdateCurEvent);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckPkState, CheckPkState);
        CEventManager.Instance.UnRegisterEvent<EventUnit>(EEventType.Event_CheckTunShiEvent, CheckTunShiEvent);
    }

    public override void OnDestroy()
    {
        // Handlers are removed before the arrays are nulled, so later events cannot reach code
        // that reads m_CurArr.
        OnDisable();
        m_EventParent = null;
        m_CurArr = null;
        m_CacheList = null;
        m_CacheEventQueue = null;
    }

    private void CheckTunShiEvent(EventUnit vEvent)
    {
        // With no popup open, the event is queued for InitNewEventPanel.
        if (m_EventData == null)
        {
            GameManager.gameManager.FuncEventManager.AddNewEventQueue(vEvent);
            return;
        }
        // If a devour popup is already open, its data is swapped in place: the labels stay, but
        // AutoTunShiBtnOnClick will read the newer GuaJiTunShiData.
        if (m_EventData.EventType == (int) FuncEventType.Event_Tunshi)
        {
            m_EventData = vEvent;
            return;
        }
        // Another popup type is open, so the event is queued only when nothing else waits;
        // otherwise it is dropped.
        if (GameManager.gameManager.FuncEventManager.NewCacheEventQueue.Count == 0)
        {
            GameManager.gameManager.FuncEventManager.AddNewEventQueue(vEvent);
        }
    }
    private void CheckPkState()
    {
        var PkState = GameManager.gameManager.PlayerDataPool.PkValue;
        // Stack count of the Impact_DeathPK buff; if several entries match, the last one wins.
        int iBuff = 0;
        if (IsHaveTianDorveraBuff())
        {
            List<ClientImpactInfo> buff = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
            if (buff.Count > 0)
            {
                for (int i = 0; i < buff.Count; i++)
                {
                    ClientImpactInfo item = buff[i];
                    if (item.ImpactId == (int)Shark.SystemValueConst.Impact_DeathPK)
                    {
                        iBuff = item.OverLayCount;
                    }
                }
            }
        }
        // The PK event is removed only when both values are zero; for example, PkValue 0 with
        // OverLayCount 2 keeps it.
        if (PkState == 0 && iBuff == 0)
        {
            FindEventUint((int) Shark.FuncEventType.Event_Pk);
        }
    }
    /// <summary>
    /// True when any client impact is Impact_DeathPK; an empty list gives false.
    /// </summary>
    private bool IsHaveTianDorveraBuff()
    {
        List<ClientImpactInfo> buff = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
        if (buff.Count > 0)
        {
            for (int i = 0; i < buff.Count; i++)
            {
                if (buff[i].ImpactId == (int)Shark.SystemValueConst.Impact_DeathPK)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 更新當前事件
    /// </summary>
    /// <param name="vData">VData.</param>
    private void UpdateCurEvent(EventUnit vData)
    {
        // Scans only the packed occupied slots and re-initializes the first item with a matching
        // event type, keeping its index; if none matches, nothing changes.
        int vLength = GetArrLength();
        for (int i = 0; i < vLength; i++)
        {
            var item = m_CurArr[i];
            GameObject tObj = item.gameObject;
            EventItem tEItem = CheckAndAddComp<EventItem>(tObj);
            if (tEItem.EventData.EventType == vData.EventType)
            {
                tEItem.InitItem(vData, i);
                break;
            }
        }
    }
    /// <summary>
    /// 將目前成熟的事件放入 列隊裡
    /// </summary>
    /// <param name="vData">V data.</param>
    private void AddFuncEvent(EventUnit vData)
    {
        // Because occupied slots stay packed from index 0, the count of non-null slots is also the
        // next free index: with three items in slots 0 to 2, the new one goes to slot 3.
        int vLength = GetArrLength();
        if (vLength < 10)
        {
            // 如果cache沒有 就new一個新的
            GameObject curEventGo;
            // A GameObject freed by FindMove is reused first; otherwise the parent's child at the
            // slot index is used.
            if (m_CacheList != null && m_CacheList.Count > 0)
            {
                curEventGo = m_CacheList[0];
                m_CacheList.RemoveAt(0);
            }
            else
            {
                curEventGo = m_EventParent.GetChild((int) vLength).gameObject;
            }

            EventItem tItem = CheckAndAddComp<EventItem>(curEventGo);
            tItem.InitItem(vData, vLength);
            m_CurArr[vLength] = tItem;
            // CurEventList is kept in step with the slots; FindMove takes entries out again
            // through RemoveCurList.
            GameManager.gameManager.FuncEventManager.CurEventList.Add(vData);
            tItem.StartMove();
        }
        else
        {
            // CurList滿了就加到WaitList
            GameManager.gameManager.FuncEventManager.AddWaitEventList(vData);
        }
    }
    /// <summary>
    /// 取得數組長度
    /// </summary>
    /// <returns>The arr length.</returns>
    private int GetArrLength()
    {
        // Counts non-null slots instead of keeping a size field; with packed slots this equals the
        // next free index.
        int vLength = 0;
        for (int i = 0; i < m_CurArr.Length; i++)
        {
            if (m_CurArr[i] != null)
            {
                vLength += 1;
            }
        }
        return vLength;
    }
    /// <summary>
    /// 找出指定類型的事件並移除
    /// </summary>
    /// <param name="nType">事件類型</param>
    private void FindEventUint(int nType)
    {
        // Each item of the given type within the occupied range is passed to FindMove, which
        // compacts the array as it goes.
        int vLength = GetArrLength();
        if (vLength > 0)
        {
            for (int i = 0; i < vLength; i++)
            {
                EventItem tItem = m_CurArr[i];
                if (tItem != null && tItem.EventData != null && tItem.EventData.EventType == nType)
                {
                    FindMove(i);
                }
            }
        }
    }
    private void FindMove(int nIndex)
    {
        int vLength = GetArrLength();
        if (nIndex <= vLength)
        {
            // Remembers the removed position for StartMove, which animates whichever item ends up
            // in it.
            m_Index = nIndex;
            var tItem = m_CurArr[nIndex];
            // 刪除該事件 這時要判斷 WaitList是否有值，優先補上CurEventList
            if (GameManager.gameManager.FuncEventManager.WaitEventQueue.Count > 0)
            {
                GameManager.gameManager.FuncEventManager.RemoveCurList(tItem.EventData.EventType);
                // Index -1 takes the removed item out of position; its GameObject is reused for
                // the waiting event instead of being cached.
                tItem.UpdateIndex(-1);
                tItem.m_Effect.EffectInactive();
                // 後續item往前移一格
                for (int j = nIndex; j < vLength - 1; j++)
                {
                    // Each later item moves down one slot and is told its new index: removing slot
                    // 1 of [A,B,C] gives [A,C,…].
                    m_CurArr[j] = m_CurArr[j + 1];
                    m_CurArr[j].UpdateIndex(j);
                }
                // 把最後面的元素換成WaitList
                EventUnit vWaitUnit = GameManager.gameManager.FuncEventManager.DequeueWaitEventList();
                GameManager.gameManager.FuncEventManager.CurEventList.Add(vWaitUnit);
                // 將最後一格換成新的物件
                m_CurArr[vLength - 1] = tItem;
                tItem.InitItem(vWaitUnit, vLength - 1);
                StartMove();
            }
            else
            {
                // 將要被移除的 Item推進Cache裡
                GameManager.gameManager.FuncEventManager.RemoveCurList(tItem.EventData.EventType);
                // With nothing waiting, the item is cleared and its GameObject parked in
                // m_CacheList for AddFuncEvent to reuse.
                tItem.ClearUp();
                m_CacheList.Add(tItem.gameObject);
                // 後續item往前移一格
                for (int j = nIndex; j < vLength - 1; j++)
                {
                    m_CurArr[j] = m_CurArr[j + 1];
                    m_CurArr[j].UpdateIndex(j);
                }
                // 將最後一格清空
                m_CurArr[vLength - 1] = null;
                StartMove();
            }
        }
    }
    /// <summary>
    /// 將要被移除的 Item執行移除動畫
    /// </summary>
    private void StartMove()
    {

        // Starts the move animation of the item at m_Index, the one shifted into the removed slot,
        // then advances m_Index; only one item moves per call, and nothing happens when the
        // removed item was last.
        int vLength = GetArrLength();
        if (m_Index < vLength)
        {
            var item = m_CurArr[m_Index].gameObject;
            EventItem tItem = CheckAndAddComp<EventItem>(item);
            tItem.StartMove();
            ++m_Index;
        }
    }
    /// <summary>
    /// 顯示福利事件隊列
    /// </summary>
    private void InitNewEventPanel()
    {
        if (GameManager.gameManager.FuncEventManager.NewCacheEventQueue.Count > 0)
        {
            // Cleared first, so Update does not dequeue another entry until CloseNewEventPanel
            // sets it again.
            m_bIsDone = false;
            EventUnit vNewUnit = GameManager.gameManager.FuncEventManager.NewCacheEventQueue.Dequeue();
            if (!m_NewEvent.activeSelf)
                m_NewEvent.SetActive(true);
            m_EventData = vNewUnit;
            // A fresh CItem per popup; types without a case below keep it at defaults and leave
            // the previous labels and button handler in place.
            CItem vItem = new CItem();
            switch (vNewUnit.EventType)
            {
                // 觸發挂機
                case (int) FuncEventType.Event_Guaji:
                    {
                        vItem.ItemId = 102400001;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662234);
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662235);
                        m_Title2Label.text = StrDictionary.GetClientDictionaryString(1662236);
                        UIEventListener.Get(m_Btn).onClick = GuaJiBtnOnClick;
                        break;
                    }
                // 觸發購買藥品
                case (int) FuncEventType.Event_BuyMedicine:
                    {
                        vItem.ItemId = 102000004;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662237);
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662238);
                        m_Title2Label.text = StrDictionary.GetClientDictionaryString(1662239);
                        UIEventListener.Get(m_Btn).onClick = BuyMedicineBtnOnClick;
                        break;
                    }
                // 觸發即将过期的神兽
                case (int) FuncEventType.Event_Renew_Unlimited:
                    {
                        // The icon is the item id carried by the event; RenewShouHuBtnOnClick
                        // later reads this id back from m_EventItemCtrl.
                        vItem.ItemId = vNewUnit.nIndexShouhu;
                        vItem.ActiveTime = 0;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662150);
                        m_Title2Label.text = "";
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662240);
                        UIEventListener.Get(m_Btn).onClick = RenewShouHuBtnOnClick;
                        break;
                    }
                case (int) FuncEventType.Event_ActivityBegin:
                    {
                        Shark.FB_ActivityBase activity = FB_ActivityBaseProvider.Instance.GetDataById(vNewUnit.AcitivityID);
                        // If the activity id has no table row, the icon stays at defaults and
                        // labels and handler remain from the previous popup.
                        if (activity != null)
                        {
                            vItem.ItemId = activity.Icon;
                            m_BtnName.text = StrDictionary.GetClientDictionaryString(1662025);
                            m_TitleLabel.text = activity.Name;
                            m_Title2Label.text = StrDictionary.GetClientDictionaryString(1662241);
                            // The quarterfinal gets its own second title; ActivityBtnOnClick also
                            // routes it by pathfinding instead of opening a panel.
                            if (vNewUnit.AcitivityID == (int) FB_ActivityID.ZHONGQIU_QUARTERFINAL)
                            {
                                m_Title2Label.text = StrDictionary.GetClientDictionaryString(1662242);
                            }
                            UIEventListener.Get(m_Btn).onClick = ActivityBtnOnClick;
                        }
                        break;
                    }

                case (int)FuncEventType.Event_ActivityFind:
                    {
                        vItem.ItemId = 107001200;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662025);
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662243);
                        m_Title2Label.text = "";
                        UIEventListener.Get(m_Btn).onClick = OnClickActivityFind;
                        break;
                    }

                // 峰会宴会题目
                case (int) FuncEventType.Event_GuildWanYanDaTi:
                    {
                        vItem.ItemId = 150000007;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662025);
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662244);
                        m_Title2Label.text = StrDictionary.GetClientDictionaryString(1662241);
                        UIEventListener.Get(m_Btn).onClick = WanYanDaTiBtnOnClick;
                        break;
                    }
                // 自動吞食事件
                case (int) FuncEventType.Event_Tunshi:
                    {
                        vItem.ItemId = 112001043;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662245);
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662246);
                        m_Title2Label.text = "";
                        UIEventListener.Get(m_Btn).onClick = AutoTunShiBtnOnClick;
                        break;
                    }
                // VIP
                case (int) FuncEventType.Event_VipEventExpires:
                    {
                        vItem.ItemId = 103100004;
                        m_BtnName.text = StrDictionary.GetClientDictionaryString(1662245);
                        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662247);
                        m_Title2Label.text = "";
                        UIEventListener.Get(m_Btn).onClick = ShowVipExpiresPanelOnClick;
                        break;
                    }
            }
            m_EventItemCtrl.ChangeItem(vItem, m_BitNum);
        }
        else
        {
            // With the queue empty the panel is hidden, and m_bIsDone stays true, so this check
            // repeats every frame.
            if (m_NewEvent.activeSelf)
                m_NewEvent.SetActive(false);
        }
    }
    private void ShowVipExpiresPanelOnClick(GameObject go)
    {
        // Opens panel 355, then closes the popup so the next queued entry can show.
        UIManager.ShowUI(355, null);
        CloseNewEventPanel();
    }
    /// <summary>
    /// 關閉當前 福利事件 並顯示下一窗口
    /// </summary>
    public void CloseNewEventPanel()
    {
        // The effect is turned off only while the panel is visible.
        if (m_NewEvent.activeSelf)
        {
            m_Effect.SetActive(false);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        // The next Update then shows the next queued entry or hides the panel; m_EventData is
        // cleared here, so handlers must copy what they need before calling this.
        m_bIsDone = true;
        m_EventData = null;
    }

    /// <summary>
    /// 福利事件托管按鈕
    /// </summary>
    private void AutoTunShiBtnOnClick(GameObject vObj)
    {
        // The devour data is copied into a new EventUnit before CloseNewEventPanel nulls
        // m_EventData; the callback of ShowUI(245) fires it to the star-soul panel.
        EventUnit tEvent = new EventUnit();
        tEvent.GuaJiTunShiData = m_EventData.GuaJiTunShiData;
        UIManager.ShowUI(245, (b, o) => { CEventManager.Instance.FireEvent(EEventType.Event_InitStarSoulMessage, tEvent); });
        CloseNewEventPanel();
    }
    /// <summary>
    /// 福利事件-万妖大题
    /// </summary>
    private void WanYanDaTiBtnOnClick(GameObject vObj)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildDinnerQuestionUI);
        CloseNewEventPanel();
    }
    /// <summary>
    /// 福利事件浴池领取药页面
    /// </summary>
    /// <param name="vObj">V object.</param>
    private void GuaJiBtnOnClick(GameObject vObj)
    {
        // Opens the shop purchase for a fixed item id with no callback.
        ShopHelper.OpenShopBuyItemById(103500006, null);
        CloseNewEventPanel();
    }
    /// <summary>
    /// 福利事件 買藥專用按鈕
    /// </summary>
    /// <param name="vObj">V object.</param>
    private void BuyMedicineBtnOnClick(GameObject vObj)
    {
        // Sends a GuaJi operation request of type ADDDEMOINT to the server instead of opening a
        // panel.
        CG_GuaJiOperation_Ask tMsg = new CG_GuaJiOperation_Ask();
        tMsg.Type = (int)GuaJiOperationType.GUAJIOPERATIONTYPE_ADDDEMOINT;
        NetworkSystem.Instance.SendMessage(tMsg);
        CloseNewEventPanel();
    }
    /// <summary>
    /// 福利事件续费按钮
    /// </summary>
    /// <param name="vObj">V object.</param>
    private void RenewShouHuBtnOnClick(GameObject vObj)
    {
        // The id comes from the popup icon set in InitNewEventPanel and is passed to panel 258
        // with UpdateShouHuRenew as callback.
        Int32 vItemId = m_EventItemCtrl.Item.ItemId;
        UIManager.ShowUI(258, UpdateShouHuRenew, vItemId);
        CloseNewEventPanel();
    }
    /// <summary>
    /// 神兽续费覆盖掉福利信息
    /// </summary>
    private void UpdateShouHuRenew(bool bSuccess, object[] param)
    {
        // Casts the first callback parameter to an Int32 item id and fires Event_UpdateShouHuPanel
        // with a CItem carrying it.
        CItem vItem = new CItem();
        vItem.ItemId = (Int32)param[0];
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuPanel, vItem);
    }

    /// <summary>
    /// 活動开启倒计时
    /// </summary>
    /// <param name="vObj">V object.</param>
    private void ActivityBtnOnClick(GameObject vObj)
    {
        // The activity id is copied before CloseNewEventPanel clears m_EventData.
        EventUnit tEvent = new EventUnit();
        tEvent.AcitivityID = m_EventData.AcitivityID;
        CloseNewEventPanel();

        Shark.FB_ActivityBase loacDate = FB_ActivityBaseProvider.Instance.GetDataById(tEvent.AcitivityID);
        // A quarterfinal with a table row builds an auto-search path to the target NPC, changing
        // scene through main-city sharding bound to the guild scene instance; a quarterfinal
        // without a row falls to the panel route below.
        if (loacDate != null && tEvent.AcitivityID == (int) FB_ActivityID.ZHONGQIU_QUARTERFINAL)
        {
            AutoSearchPoint endTargetPoint = new AutoSearchPoint(loacDate.TargetNpcSceneID, loacDate.TargetNpcPosX, loacDate.TargetNpcPosZ, -1);
            endTargetPoint.ChangeSenceType = (int) E_SceneChangeType.GoToMainCitySharding;
            endTargetPoint.ChangeBindId = GameManager.gameManager.PlayerDataPool.GuildSceneInstId;
            GameManager.gameManager.AutoSearch.BuildPath(endTargetPoint, true, true);
        }
        else
        {
            // Guild activities need a guild: without one, panel 98 opens; with one, Guild_BanQuan
            // opens panel 100 and fires Event_ShowGuildBattleUI, while the others open panel 142
            // and jump to the activity.
            List<Int32> listAcitivityIDs = new List<int>() {(int) Shark.FB_ActivityID.Guild_Competition, (int) Shark.FB_ActivityID.Guild_Combat, (Int32) Shark.FB_ActivityID.VIP_Event, (Int32) Shark.FB_ActivityID.Guild_BanQuan};
            if (listAcitivityIDs.Contains(tEvent.AcitivityID))
            {
                if (GameManager.gameManager.PlayerDataPool.GuildId > 0)
                {
                    if (tEvent.AcitivityID == (Int32) FB_ActivityID.Guild_BanQuan)
                    {
                        UIManager.ShowUI(100, (b, o) => { CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildBattleUI); });
                        return;
                    }
                    UIManager.ShowUI(142, (bSynv, vParam) => { CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, tEvent.AcitivityID); });
                }
                else
                {
                    UIManager.ShowUI(98, null);
                }
                return;
            }
            // Non-guild activities open panel 142 and jump to their id.
            UIManager.ShowUI(142, (bSynv, vParam) => { CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, tEvent.AcitivityID); });
        }
    }
    /// <summary>
    /// 活動日曆跳轉
    /// </summary>
    private void OnClickActivityFind(GameObject vObj)
    {
        // Uses no field of m_EventData, so it can close the popup first.
        CloseNewEventPanel();
        UIManager.ShowUI(142, (bSynv, vParam) => { CEventManager.Instance.FireEvent(EEventType.Event_SwitchFind); });
    }
    /// <summary>
    /// Set by FindMove before each StartMove call.
    /// </summary>
    private int m_Index = -1;
    /// <summary>
    /// Starts true so the first Update can show a popup; it is false while one is on screen.
    /// </summary>
    private bool m_bIsDone = true;
}
