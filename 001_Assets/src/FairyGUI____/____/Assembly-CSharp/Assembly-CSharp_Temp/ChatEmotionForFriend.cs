/*
 * Drives the chat insert panel attached to a one-to-one chat window: tab buttons switch between
 * emotion categories, word emotions, sent history, items and missions, each shown in its own grid
 * inside one shared scroll view. Each tab rebuilds its grid by reusing existing child rows or
 * instantiating new ones, and names each row after a table ID, history index, item guid or mission
 * ID. Click handlers parse that name back to find the data. Some clicks only edit the text in
 * ChatRoom's input; others build a CG_ChatSendMsg of type 8 aimed at ChatRoom.CacheGuid, send it
 * and close the panel. InitInspector must run before anything else, because every handler uses the
 * references it assigns.
 */
using Games;
using Games.Chat;
using Games.Item;
using Games.LogicObj;
using GameLoader.LogicManager;
using GameLoader.Utils;
using ILRuntimeWrap;
using ProtoBuf;
using Shark;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChatEmotionForFriend : ComponentBase
{
    /// <summary>
    /// Looked up on every access rather than cached; the send handlers return early while it is
    /// null.
    /// </summary>
    private Obj_MainPlayer mMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    /// <summary>
    /// Resolved through GameManager on each access; supplies send permission checks and the sent
    /// history list.
    /// </summary>
    private ChatManager ChatManager
    {
        get
        {
            return GameManager.gameManager.ChatManager;
        }
    }

    /// <summary>
    /// Holds which emotion classes are unlocked; read by ResetFloorBtn, ResetLock and
    /// OnSelectPanelBtnClick.
    /// </summary>
    private EmotionData EmotionData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.EmotionData;
        }
    }

    /// <summary>
    /// Binds every scene reference by fixed slot in the attribute lists, so reordering the prefab's
    /// lists silently shifts which object lands in which field.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = this.GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        this.Emotion = lstGameObj[1];
        this.EmotionGrid = lstGameObj[2].GetComponent<UIGrid>();
        this.BigEmotionGrid = lstGameObj[3].GetComponent<UIGrid>();
        this.BigEmotionGridTr = this.BigEmotionGrid.transform;
        this.WordEmotionGrid = lstGameObj[4].GetComponent<UIGrid>();
        this.WriteHistoryGrid = lstGameObj[5].GetComponent<UIGrid>();
        this.ItemGrid = lstGameObj[6].GetComponent<UIGrid>();
        this.MissionGrid = lstGameObj[7].GetComponent<UIGrid>();
        this.ChatRoom = this.CheckAndAddComp<SendMessagePanelLogic>(lstGameObj[8], true, null);
        this.ScrollView = lstGameObj[9].GetComponent<UIScrollView>();
        this.EmotionPrefab = lstGameObj[10];
        this.BigEmotionPrefab = lstGameObj[11];
        this.WordEmotionPrefab = lstGameObj[12];
        this.ItemPrefab = lstGameObj[13];
        this.EmotionListSV = lstGameObj[14].GetComponent<UIScrollView>();
        this.EmotionList = lstGameObj[15].GetComponent<UIGrid>();
        this.EmotionListTr = this.EmotionList.transform;
        this.m_TweenPosition = lstGameObj[16].GetComponent<TweenPosition>();
        this.EmotionListUnit = lstGameObj[18];
        this.WordEmotion = lstGameObj[19];
        this.WriteHistory = lstGameObj[20];
        this.Item = lstGameObj[21];
        this.Mission = lstGameObj[22];
        this.BottomSp = lstGameObj[23];
        this.EmotionListGo = lstGameObj[24];
        this.EmotionLock = lstGameObj[25];
        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        UIButton uibutton = lstUIButton[0];
        // Each tab button passes a tab root object to OnSelectPanelBtnClick, which picks the tab
        // by comparing that object against the fields by reference.
        EventDelegate item = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSelectPanelBtnClick), this.Emotion);
        uibutton.onClick.Add(item);
        UIButton uibutton2 = lstUIButton[1];
        // This tab button passes the object in slot 17 rather than a stored field.
        EventDelegate item2 = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSelectPanelBtnClick), lstGameObj[17]);
        uibutton2.onClick.Add(item2);
        UIButton uibutton3 = lstUIButton[2];
        EventDelegate item3 = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSelectPanelBtnClick), this.WordEmotion);
        uibutton3.onClick.Add(item3);
        UIButton uibutton4 = lstUIButton[3];
        EventDelegate item4 = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSelectPanelBtnClick), this.Mission);
        uibutton4.onClick.Add(item4);
        UIButton uibutton5 = lstUIButton[4];
        EventDelegate item5 = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSelectPanelBtnClick), this.WriteHistory);
        uibutton5.onClick.Add(item5);
        // The button slots 6 and 7 carry the category unlock action and the close action.
        UIButton uibutton6 = lstUIButton[6];
        EventDelegate item6 = new EventDelegate(new EventDelegate.Callback(this.OnEmotionUnLockBtnClick));
        uibutton6.onClick.Add(item6);
        UIButton uibutton7 = lstUIButton[7];
        EventDelegate item7 = new EventDelegate(new EventDelegate.Callback(this.OnCloseEmotionUIBtnClick));
        uibutton7.onClick.Add(item7);
        // The grid transforms are cached here once the grids are assigned, and the rebuild loops
        // use them for child counts and lookups.
        this.EmotionGridTr = this.EmotionGrid.transform;
        this.WordEmotionGridTr = this.WordEmotionGrid.transform;
        this.WriteHistoryGridTr = this.WriteHistoryGrid.transform;
        this.ItemGridTr = this.ItemGrid.transform;
        this.MissionGridTr = this.MissionGrid.transform;
    }

    /// <summary>
    /// The order matters: the item display value is read first, references are bound next, and only
    /// then is ChatRoom available for fetching the shared link list and for hooking the scroll
    /// callbacks.
    /// </summary>
    public override void Awake()
    {
        this.m_BtiNum = Utils.GetBitNumOfItemShowTypeList(5003);
        this.InitInspector();
        this.mUrlDataList = this.ChatRoom.GetUrlDataDic();
        this.ScrollView.onDragStarted = new UIScrollView.OnDragNotification(this.OnDragScrollViewStart);
        this.ScrollView.onDragFinished = new UIScrollView.OnDragNotification(this.OnDragScrollViewEnd);
        this.ScrollView.onMomentumMove = new UIScrollView.OnDragNotification(this.OnScrollViewMove);
        // Called directly so the first tab is built and the events are registered as soon as the
        // references exist.
        this.OnEnable();
        base.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        // Each enable reopens the emotion tab, so the panel always shows emotions first.
        this.OnSelectPanelBtnClick(this.Emotion);
        // Mission shortcut updates rebuild the mission grid even while another tab is showing.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionShortcut, new Action(this.InitMission));
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetEmotion, new Action<int>(this.OnGetEmotion));
    }

    /// <summary>
    /// A new delegate to the same method on the same instance is equal to the one registered in
    /// OnEnable in C#, so these calls pair with those registrations.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionShortcut, new Action(this.InitMission));
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetEmotion, new Action<int>(this.OnGetEmotion));
    }

    /// <summary>
    /// Unregisters the events first, then drops the scene references.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
        this.Emotion = null;
        this.WordEmotion = null;
        this.WriteHistory = null;
        this.Item = null;
        this.Mission = null;
        this.EmotionGrid = null;
        this.WordEmotionGrid = null;
        this.WriteHistoryGrid = null;
        this.ItemGrid = null;
        this.MissionGrid = null;
        this.ChatRoom = null;
        this.ScrollView = null;
        this.EmotionPrefab = null;
        this.WordEmotionPrefab = null;
        this.ItemPrefab = null;
        this.m_TweenPosition = null;
        this.BottomSp = null;
        this.BigEmotionGrid = null;
        this.BigEmotionPrefab = null;
        this.EmotionListUnit = null;
        this.EmotionList = null;
        this.EmotionLock = null;
        this.EmotionListGo = null;
        this.EmotionListSV = null;
    }

    /// <summary>
    /// Polls the drag state so the bottom marker follows the content during a manual drag.
    /// </summary>
    public override void Update()
    {
        this.UpdateDragScrollView();
    }

    /// <summary>
    /// Builds one category unit per emotion class, ordered by ascending Sort, and names each unit
    /// after its class ID so that Find and TryParse can locate it later. The sort is applied to the
    /// list the provider returns.
    /// </summary>
    private void InitEmotionList()
    {
        List<FB_EmotionClass> listData = FB_EmotionClassProvider.Instance.ListData;
        listData.Sort((FB_EmotionClass x, FB_EmotionClass y) => x.Sort - y.Sort);
        for (int i = 0; i < listData.Count; i++)
        {
            GameObject emotionUnit = this.GetEmotionUnit(i);
            emotionUnit.name = listData[i].ID.ToString();
            this.ResetFloorBtn(emotionUnit.transform, listData[i]);
        }
    }

    /// <summary>
    /// Sets the category icon from the table. Only class rows with Class 2 touch the Lock child,
    /// showing it while that class is still inactive. Other rows leave the lock's state as it was.
    /// </summary>
    public void ResetFloorBtn(Transform trans, FB_EmotionClass data)
    {
        Transform childTrans = trans.Find("Icon");
        if (childTrans != null)
        {
            UIManager.SetSprite(childTrans.GetComponent<UISprite>(), data.SpriteName, null);
        }
        if (data.Class == 2)
        {
            bool isClassActive = this.EmotionData.IsEmotionClassActive(data.ID);
            childTrans = trans.Find("Lock");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(!isClassActive);
            }
        }
    }

    /// <summary>
    /// Reuses the child at the given index, or instantiates EmotionListUnit when the index is past
    /// the end. Indexes from 0 upward fill existing children in order.
    /// </summary>
    private GameObject GetEmotionUnit(int index)
    {
        GameObject emotionUnitObj = null;
        if (index >= 0 && index < this.EmotionListTr.childCount)
        {
            emotionUnitObj = this.EmotionListTr.GetChild(index).gameObject;
        }
        if (emotionUnitObj == null)
        {
            emotionUnitObj = UnityEngine.Object.Instantiate<GameObject>(this.EmotionListUnit);
            UITool.SetParent(emotionUnitObj.transform, this.EmotionListTr);
        }
        UIButton inActiveBtn = emotionUnitObj.transform.Find("InActive").gameObject.GetComponent<UIButton>();
        // Clearing before adding keeps repeated refreshes from stacking click handlers on a reused
        // unit.
        inActiveBtn.onClick.Clear();
        // The handler receives the unit root, not the InActive child, because
        // OnEmotionFloorBtnClick reads the class ID from the root's name.
        EventDelegate item = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnEmotionFloorBtnClick), emotionUnitObj);
        inActiveBtn.onClick.Add(item);
        return emotionUnitObj;
    }

    /// <summary>
    /// Rebuilds the category list, then reselects the stored category. If no unit carries that ID,
    /// the first unit is selected. Repositioning runs after the click so the highlight and lock are
    /// already applied.
    /// </summary>
    private void InitEmotion()
    {
        this.InitEmotionList();
        Transform floorTrans = this.EmotionListTr.Find(this.m_EmotionFloorId.ToString());
        if (floorTrans == null)
        {
            floorTrans = this.EmotionListTr.GetChild(0);
        }
        this.OnEmotionFloorBtnClick(floorTrans.gameObject);
        this.EmotionList.Reposition();
        this.EmotionListSV.ResetPosition();
    }

    /// <summary>
    /// Shows the lock overlay only when the class row exists, has Class 2 and is not yet active.
    /// OnSelectPanelBtnClick passes -1 so the overlay is cleared when switching tabs.
    /// </summary>
    private void ResetLock(int nEmotinoClassId)
    {
        bool bLock = false;
        FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(nEmotinoClassId);
        if (dataById != null && dataById.Class == 2)
        {
            bool isClassActive = this.EmotionData.IsEmotionClassActive(nEmotinoClassId);
            if (!isClassActive)
            {
                bLock = true;
            }
        }
        this.SetScrollViewLock(bLock);
    }

    /// <summary>
    /// Runs when a class is unlocked. The category list is always refreshed. The big emotion grid
    /// is rebuilt only when it is visible and the unlocked class is the selected one, which also
    /// clears its lock overlay through OnEmotionFloorBtnClick.
    /// </summary>
    private void OnGetEmotion(int nClass)
    {
        this.InitEmotionList();
        if (this.BigEmotionGrid.gameObject.activeSelf && this.m_EmotionFloorId == nClass)
        {
            this.OnEmotionFloorBtnClick(this.EmotionListTr.Find(nClass.ToString()).gameObject);
        }
    }

    public void SetScrollViewLock(bool bLock)
    {
        this.EmotionLock.SetActive(bLock);
    }

    /// <summary>
    /// Fills EmotionGrid with every chat expression of the given class. shownCount is both the
    /// number of rows filled and the index of the next child to reuse, so a class with 5
    /// expressions over a grid of 8 children reuses children 0 to 4 and hides 5 to 7.
    /// </summary>
    private void InitSmallEmotion(int nClass)
    {
        int shownCount = 0;
        List<FB_ChatExpression> listData = FB_ChatExpressionProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (nClass == listData[i].Class)
            {
                GameObject emotionObj = null;
                if (shownCount < this.EmotionGridTr.childCount)
                {
                    emotionObj = this.EmotionGridTr.GetChild(shownCount).gameObject;
                }
                if (emotionObj == null)
                {
                    emotionObj = UnityEngine.Object.Instantiate<GameObject>(this.EmotionPrefab);
                    UITool.SetParent(emotionObj.transform, this.EmotionGrid.transform);
                }
                emotionObj.SetActive(true);
                // The row name carries the expression ID that OnEmotionBtnClick parses.
                emotionObj.name = listData[i].Id.ToString();
                UISpriteAnimation uispriteAnimation = emotionObj.GetComponent<UISpriteAnimation>();
                UISprite emotionSprite = emotionObj.GetComponent<UISprite>();
                UIButton uibutton = emotionObj.GetComponent<UIButton>();
                if (uibutton == null)
                {
                    uibutton = emotionObj.AddComponent<UIButton>();
                }
                // Animated expressions use Icon as the frame prefix and show frame 01 while idle.
                // For example, Icon "abc" with Frames 8 plays the "abc" frames at 8 per second and
                // starts on "abc01".
                if (listData[i].Frames > 0)
                {
                    if (uispriteAnimation == null)
                    {
                        uispriteAnimation = emotionObj.AddComponent<UISpriteAnimation>();
                    }
                    uispriteAnimation.enabled = true;
                    uispriteAnimation.framesPerSecond = listData[i].Frames;
                    uispriteAnimation.namePrefix = listData[i].Icon;
                    emotionSprite.spriteName = listData[i].Icon + "01";
                    uibutton.normalSprite = listData[i].Icon + "01";
                }
                else
                {
                    // A reused row may still carry an animation from an earlier animated
                    // expression, so it is disabled here.
                    if (uispriteAnimation != null)
                    {
                        uispriteAnimation.enabled = false;
                    }
                    emotionSprite.spriteName = listData[i].Icon;
                    uibutton.normalSprite = listData[i].Icon;
                }
                // Routes drags on the icon to the shared scroll view so that scrolling still works
                // when the drag starts on an icon.
                UIDragScrollView uidragScrollView = emotionObj.GetComponent<UIDragScrollView>();
                if (uidragScrollView == null)
                {
                    uidragScrollView = emotionObj.AddComponent<UIDragScrollView>();
                }
                uidragScrollView.scrollView = this.ScrollView;
                UIEventListener.Get(emotionObj).onClick = new UIEventListener.VoidDelegate(this.OnEmotionBtnClick);
                shownCount++;
            }
        }
        // Hides leftover rows from a larger earlier class instead of destroying them.
        for (int j = shownCount; j < this.EmotionGridTr.childCount; j++)
        {
            this.EmotionGridTr.GetChild(j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills BigEmotionGrid with the big emotions of the given class, using the same
    /// reuse-then-hide scheme as InitSmallEmotion. The row is named after the emotion ID, while
    /// clicks land on its Button child.
    /// </summary>
    private void InitBigEmotion(int nClass)
    {
        int shownCount = 0;
        List<FB_EmotionBase> listData = FB_EmotionBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Class == nClass)
            {
                GameObject bigEmotionObj = null;
                if (shownCount < this.BigEmotionGridTr.childCount)
                {
                    bigEmotionObj = this.BigEmotionGridTr.GetChild(shownCount).gameObject;
                }
                if (bigEmotionObj == null)
                {
                    bigEmotionObj = UnityEngine.Object.Instantiate<GameObject>(this.BigEmotionPrefab);
                    UITool.SetParent(bigEmotionObj.transform, this.BigEmotionGridTr);
                }
                bigEmotionObj.SetActive(true);
                bigEmotionObj.name = listData[i].ID.ToString();
                UISprite emotionSprite = bigEmotionObj.GetComponent<UISprite>();
                if (emotionSprite != null)
                {
                    emotionSprite.spriteName = listData[i].SpriteName;
                }
                Transform buttonTrans = bigEmotionObj.transform.Find("Button");
                if (buttonTrans == null)
                {
                    // Returns at once, so neither the later rows nor the hiding pass below run for
                    // this rebuild.
                    return;
                }
                UIDragScrollView uidragScrollView = buttonTrans.GetComponent<UIDragScrollView>();
                if (uidragScrollView == null)
                {
                    uidragScrollView = buttonTrans.gameObject.AddComponent<UIDragScrollView>();
                }
                uidragScrollView.scrollView = this.ScrollView;
                if (buttonTrans.GetComponent<UIButton>() == null)
                {
                    buttonTrans.gameObject.AddComponent<UIButton>();
                }
                // The handler sits on the Button child, which is why OnBigEmotionBtnClick reads
                // the ID from the parent's name.
                UIEventListener.Get(buttonTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnBigEmotionBtnClick);
                shownCount++;
            }
        }
        for (int j = shownCount; j < this.BigEmotionGridTr.childCount; j++)
        {
            this.BigEmotionGridTr.GetChild(j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike the other tabs, this grid is destroyed and rebuilt from scratch on every call, one
    /// row per word expression, each named after its ID and labeled with its Name.
    /// </summary>
    private void InitWordEmotion()
    {
        NGUITools.DestroyChildren(this.WordEmotionGridTr);
        List<FB_ChatWordExpression> listData = FB_ChatWordExpressionProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            GameObject wordEmotionObj = UnityEngine.Object.Instantiate<GameObject>(this.WordEmotionPrefab, this.WordEmotionGridTr);
            wordEmotionObj.name = listData[i].Id.ToString();
            Transform containTrans = wordEmotionObj.transform.Find("Contain");
            if (containTrans != null)
            {
                UIManager.SetLabel(containTrans.GetComponent<UILabel>(), listData[i].Name);
            }
            if (wordEmotionObj.GetComponent<UIButton>() == null)
            {
                wordEmotionObj.AddComponent<UIButton>();
            }
            UIEventListener.Get(wordEmotionObj).onClick = new UIEventListener.VoidDelegate(this.OnWordEmotionBtnClick);
        }
    }

    /// <summary>
    /// Lists the sent history newest first by walking indexes downward. Each row is named after its
    /// history index, not its display position: with 3 entries, the rows are named 2, 1 and 0 from
    /// top to bottom.
    /// </summary>
    private void InitWriteHistory()
    {
        int shownCount = 0;
        for (int i = this.ChatManager.GetSendHistoryMsgCount() - 1; i >= 0; i--)
        {
            ChatInfo sendHistoryCharInfo = this.ChatManager.GetSendHistoryCharInfo(i);
            // A null entry is skipped without using up a row, so the rows stay contiguous.
            if (sendHistoryCharInfo != null)
            {
                GameObject historyObj = null;
                if (shownCount < this.WriteHistoryGridTr.childCount)
                {
                    historyObj = this.WriteHistoryGridTr.GetChild(shownCount).gameObject;
                }
                if (historyObj == null)
                {
                    // History rows reuse the word emotion prefab as their row layout.
                    historyObj = UnityEngine.Object.Instantiate<GameObject>(this.WordEmotionPrefab, this.WriteHistoryGridTr);
                }
                historyObj.SetActive(true);
                historyObj.name = i.ToString();
                shownCount++;
                Transform containTrans = historyObj.transform.Find("Contain");
                if (containTrans != null)
                {
                    UIManager.SetLabel(containTrans.GetComponent<UILabel>(), sendHistoryCharInfo.Contents);
                }
                // The click hook depends on the prefab already carrying a UIButton; none is added
                // here.
                if (historyObj.GetComponent<UIButton>() != null)
                {
                    UIEventListener.Get(historyObj).onClick = new UIEventListener.VoidDelegate(this.OnWriteHistoryBtnClick);
                }
            }
        }
        for (int j = shownCount; j < this.WriteHistoryGridTr.childCount; j++)
        {
            this.WriteHistoryGridTr.GetChild(j).gameObject.SetActive(false);
        }
        this.WriteHistoryGrid.Reposition();
    }

    /// <summary>
    /// Lists equipped items first, then bag items in ItemTool's sort order. count marks the
    /// boundary: with 4 equipped items and 10 bag items, rows 0 to 3 are flagged as equipped and
    /// rows 4 to 13 are not.
    /// </summary>
    private void InitItem()
    {
        List<CItem> itemList = new List<CItem>();
        itemList.AddRange(GameManager.gameManager.PlayerDataPool.EquipPack.GetList());
        int count = itemList.Count;
        List<CItem> bagItemList = new List<CItem>();
        bagItemList.AddRange(GameManager.gameManager.PlayerDataPool.BackPack.GetList());
        ItemTool.ItemSort(bagItemList);
        itemList.AddRange(bagItemList);
        Transform parent = this.ItemGridTr;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject itemObj = null;
            if (i < parent.childCount)
            {
                itemObj = parent.GetChild(i).gameObject;
            }
            if (itemObj == null)
            {
                // New rows are parented by hand, and their local position, rotation and scale are
                // reset so they do not keep the prefab's world transform.
                itemObj = UnityEngine.Object.Instantiate<GameObject>(this.ItemPrefab);
                itemObj.transform.parent = parent;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localRotation = Quaternion.identity;
                itemObj.transform.localScale = Vector3.one;
            }
            itemObj.SetActive(true);
            // The row name holds the item guid that OnItemBtnClick parses.
            itemObj.name = itemList[i].ItemGuid.ToString();
            UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemObj, true, null);
            if (uiitemCtrl != null)
            {
                // The timer is cleared before ChangeItem so a reused row does not carry the
                // previous item's timer state.
                uiitemCtrl.m_TmpTime = null;
                uiitemCtrl.ChangeItem(itemList[i], this.m_BtiNum);
                uiitemCtrl.SetEquiped(i < count);
            }
            if (itemObj.GetComponent<UIButton>() != null)
            {
                UIEventListener.Get(itemObj).onClick = new UIEventListener.VoidDelegate(this.OnItemBtnClick);
            }
        }
        for (int j = itemList.Count; j < parent.childCount; j++)
        {
            parent.GetChild(j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Lists every mission not in the complete state, in dictionary iteration order. Each row is
    /// named after its MissionId and labeled with the mission name from FB_MissionDictionary; rows
    /// whose dictionary entry is missing keep their old label text.
    /// </summary>
    private void InitMission()
    {
        List<MissionUnit> missionList = this.GetMissionList();
        Transform missionGridTr = this.MissionGridTr;
        int shownCount = 0;
        for (int i = 0; i < missionList.Count; i++)
        {
            if (missionList[i].State != EMission_State.EMS_COMPLETE)
            {
                GameObject missionObj = null;
                if (shownCount < missionGridTr.childCount)
                {
                    missionObj = missionGridTr.GetChild(shownCount).gameObject;
                }
                if (missionObj == null)
                {
                    missionObj = UnityEngine.Object.Instantiate<GameObject>(this.WordEmotionPrefab, this.MissionGridTr);
                }
                missionObj.SetActive(true);
                missionObj.name = missionList[i].MissionId.ToString();
                shownCount++;
                Transform containTrans = missionObj.transform.Find("Contain");
                if (containTrans != null)
                {
                    FB_MissionDictionary dataById = FB_MissionDictionaryProvider.Instance.GetDataById(missionList[i].MissionId);
                    if (dataById != null)
                    {
                        UIManager.SetLabel(containTrans.GetComponent<UILabel>(), dataById.MissionName);
                    }
                }
                if (missionObj.GetComponent<UIButton>() == null)
                {
                    missionObj.AddComponent<UIButton>();
                }
                UIEventListener.Get(missionObj).onClick = new UIEventListener.VoidDelegate(this.OnMissionBtnClick);
            }
        }
        for (int j = shownCount; j < missionGridTr.childCount; j++)
        {
            missionGridTr.GetChild(j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Copies the mission dictionary values into a new list, so the caller's loop does not iterate
    /// the live dictionary.
    /// </summary>
    private List<MissionUnit> GetMissionList()
    {
        List<MissionUnit> missionUnitList = new List<MissionUnit>();
        foreach (MissionUnit item in GameManager.gameManager.MissionManager.Missions.MissionDict.Values)
        {
            missionUnitList.Add(item);
        }
        return missionUnitList;
    }

    /// <summary>
    /// Climbs two levels from the clicked child to the tab root that OnSelectPanelBtnClick compares
    /// against.
    /// </summary>
    public void OnSelectPanelChildBtnClick(GameObject go)
    {
        go = go.transform.parent.parent.gameObject;
        this.OnSelectPanelBtnClick(go);
    }

    /// <summary>
    /// Switches tabs. All tab highlights, the lock overlay and the category list are cleared first,
    /// then the chosen tab builds its grid and is highlighted. An unrecognised object is logged but
    /// still highlighted, and no grid is shown.
    /// </summary>
    public void OnSelectPanelBtnClick(GameObject go)
    {
        this.SetAllButtonFalse();
        this.ResetLock(-1);
        this.EmotionListGo.SetActive(false);
        UIGrid uigrid = null;
        if (go == this.Emotion)
        {
            this.EmotionListGo.SetActive(true);
            // A positive unlock class overrides the stored category, so the category reported by
            // EmotionData is the one opened.
            if (this.EmotionData.UnlockEmotionClass > 0)
            {
                this.m_EmotionFloorId = this.EmotionData.UnlockEmotionClass;
            }
            FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(this.m_EmotionFloorId);
            if (dataById == null)
            {
                // Returning here skips the highlight below, leaving every tab drawn as inactive.
                return;
            }
            if (dataById.Class == 1)
            {
                uigrid = this.EmotionGrid;
            }
            else
            {
                uigrid = this.BigEmotionGrid;
            }
            // InitEmotion already shows its grid through OnEmotionFloorBtnClick; the
            // ResetScrollView at the end repeats that with the grid chosen above.
            this.InitEmotion();
        }
        else if (go == this.WordEmotion)
        {
            uigrid = this.WordEmotionGrid;
            this.InitWordEmotion();
        }
        else if (go == this.WriteHistory)
        {
            uigrid = this.WriteHistoryGrid;
            this.InitWriteHistory();
        }
        else if (go == this.Item)
        {
            uigrid = this.ItemGrid;
            this.InitItem();
        }
        else if (go == this.Mission)
        {
            uigrid = this.MissionGrid;
            this.InitMission();
        }
        else
        {
            LogModule.ErrorLog("Emotion Panel Select Error !", new object[0]);
        }
        this.SetBtnActive(go, true);
        if (uigrid == null)
        {
            return;
        }
        this.ResetScrollView(uigrid);
    }

    /// <summary>
    /// Hides all six grids, shows the chosen one, lays it out, scrolls back to the start, and then
    /// recomputes the bottom marker for the new content size.
    /// </summary>
    private void ResetScrollView(UIGrid grid)
    {
        this.SetAllGridFalse();
        grid.gameObject.SetActive(true);
        grid.Reposition();
        this.ScrollView.ResetPosition();
        this.OnScrollViewMove();
    }

    /// <summary>
    /// The tab and category buttons show state through paired Active and InActive children, always
    /// toggled in opposite directions. A missing child is simply skipped.
    /// </summary>
    private void SetBtnActive(GameObject go, bool bActive)
    {
        Transform stateTrans = go.transform.Find("Active");
        if (stateTrans != null)
        {
            stateTrans.gameObject.SetActive(bActive);
        }
        stateTrans = go.transform.Find("InActive");
        if (stateTrans != null)
        {
            stateTrans.gameObject.SetActive(!bActive);
        }
    }

    private void SetAllButtonFalse()
    {
        this.SetBtnActive(this.Emotion, false);
        this.SetBtnActive(this.WordEmotion, false);
        this.SetBtnActive(this.WriteHistory, false);
        this.SetBtnActive(this.Item, false);
        this.SetBtnActive(this.Mission, false);
    }

    /// <summary>
    /// Selects an emotion category from the unit's name. Class 1 categories fill the small inline
    /// grid; any other class fills the big emotion grid. The ID is stored in m_EmotionFloorId so
    /// the same category is reopened later. The lock is reapplied last, after the grid is shown.
    /// </summary>
    public void OnEmotionFloorBtnClick(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        int itemId = -1;
        if (!int.TryParse(go.name, out itemId))
        {
            return;
        }
        FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(itemId);
        if (dataById == null)
        {
            return;
        }
        this.SetAllFloorBtnFlase();
        this.SetBtnActive(go, true);
        this.m_EmotionFloorId = itemId;
        UIGrid grid = null;
        if (dataById.Class == 1)
        {
            this.InitSmallEmotion(itemId);
            grid = this.EmotionGrid;
        }
        else
        {
            this.InitBigEmotion(itemId);
            grid = this.BigEmotionGrid;
        }
        this.ResetScrollView(grid);
        this.ResetLock(this.m_EmotionFloorId);
    }

    /// <summary>
    /// Acts only for a selected category with Class 2, opening the tip UI with the class ID and
    /// true as its arguments.
    /// </summary>
    public void OnEmotionUnLockBtnClick()
    {
        FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(this.m_EmotionFloorId);
        if (dataById != null && dataById.Class == 2)
        {
            UIManager.ShowUI(451, new UILoadTask.OnOpenUIDelegate(TipEmotion.OnShowUI), new object[]
            {
                dataById.ID,
                true
            });
        }
    }

    /// <summary>
    /// Appends an inline token instead of sending anything. For example, input "hi" and expression
    /// Name "smile" become "hi[:smile]".
    /// </summary>
    public void OnEmotionBtnClick(GameObject go)
    {
        int itemId = -1;
        if (!int.TryParse(go.name, out itemId))
        {
            itemId = -1;
        }
        FB_ChatExpression dataById = FB_ChatExpressionProvider.Instance.GetDataById(itemId);
        if (dataById == null)
        {
            LogModule.ErrorLog("Emotion is null !", new object[0]);
            return;
        }
        UIInput mChatMessage = this.ChatRoom.mChatMessage;
        mChatMessage.value = mChatMessage.value + "[:" + dataById.Name + "]";
    }

    /// <summary>
    /// Sends a big emotion straight to the chat partner. Sending stops silently when there is no
    /// main player or the send check for ECT_CountryCamp fails.
    /// </summary>
    public void OnBigEmotionBtnClick(GameObject go)
    {
        if (this.mMainPlayer == null)
        {
            return;
        }
        if (!this.ChatManager.CanSendChatMessage(EChannalType.ECT_CountryCamp))
        {
            return;
        }
        int itemId = -1;
        // The ID comes from the parent row, because the click was registered on its Button child.
        if (!int.TryParse(go.transform.parent.name, out itemId))
        {
            itemId = -1;
        }
        FB_EmotionBase dataById = FB_EmotionBaseProvider.Instance.GetDataById(itemId);
        if (dataById == null)
        {
            LogModule.ErrorLog("EmotionBase is null !", new object[0]);
            return;
        }
        CG_ChatSendMsg cg_ChatSendMsg = new CG_ChatSendMsg();
        cg_ChatSendMsg.MsgType = 8;
        cg_ChatSendMsg.Message = dataById.Name;
        cg_ChatSendMsg.EmotionId = itemId;
        cg_ChatSendMsg.TargetId = this.ChatRoom.CacheGuid;
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(cg_ChatSendMsg);
        // A local ChatInfo carrying the emotion ID is added to the sent history so it can later
        // appear in the history tab.
        ChatInfo chatInfo = ChatTool.AllocChat();
        chatInfo.Init(EChannalType.ECT_CountryCamp, cg_ChatSendMsg.Message, cg_ChatSendMsg.UrlData, (long)this.mMainPlayer.ServerID, this.mMainPlayer.BaseAttr.RoleName, (int)GameManager.gameManager.PlayerDataPool.VipLvl, (int)this.mMainPlayer.MenPai, (int)this.mMainPlayer.BaseAttr.Level, true, true, -1L, -1L, -1, null, -1, -1, cg_ChatSendMsg.EmotionId, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        this.ChatManager.AddSendHistoryMessage(chatInfo);
        this.OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// Sends a word expression as formatted text. When the row has more than one content template,
    /// the second one is used with {0} as the player's role name and {1} as ChatRoom.CacheName.
    /// Otherwise the first template gets only the role name. For example, "{0} waves at {1}"
    /// becomes "A waves at B".
    /// </summary>
    public void OnWordEmotionBtnClick(GameObject go)
    {
        if (this.mMainPlayer == null)
        {
            return;
        }
        if (!this.ChatManager.CanSendChatMessage(EChannalType.ECT_CountryCamp))
        {
            return;
        }
        int itemId = -1;
        if (!int.TryParse(go.name, out itemId))
        {
            itemId = -1;
        }
        FB_ChatWordExpression dataById = FB_ChatWordExpressionProvider.Instance.GetDataById(itemId);
        if (dataById == null)
        {
            LogModule.ErrorLog("Word Emotion is null !", new object[0]);
            return;
        }
        CG_ChatSendMsg cg_ChatSendMsg = new CG_ChatSendMsg();
        cg_ChatSendMsg.MsgType = 8;
        if (dataById.ContentListLength > 1)
        {
            cg_ChatSendMsg.Message = string.Format(dataById.GetContentList(1), this.mMainPlayer.BaseAttr.RoleName, this.ChatRoom.CacheName);
        }
        else
        {
            cg_ChatSendMsg.Message = string.Format(dataById.GetContentList(0), this.mMainPlayer.BaseAttr.RoleName);
        }
        cg_ChatSendMsg.TargetId = this.ChatRoom.CacheGuid;
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(cg_ChatSendMsg);
        ChatInfo chatInfo = ChatTool.AllocChat();
        chatInfo.Init(EChannalType.ECT_CountryCamp, cg_ChatSendMsg.Message, cg_ChatSendMsg.UrlData, (long)this.mMainPlayer.ServerID, this.mMainPlayer.BaseAttr.RoleName, (int)GameManager.gameManager.PlayerDataPool.VipLvl, (int)this.mMainPlayer.MenPai, (int)this.mMainPlayer.BaseAttr.Level, true, false, -1L, -1L, -1, null, -1, -1, -1, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        this.ChatManager.AddSendHistoryMessage(chatInfo);
        this.OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// The row name is the history index set in InitWriteHistory. Entries flagged AutoSend are
    /// resent at once; other entries are copied back into the input for editing.
    /// </summary>
    public void OnWriteHistoryBtnClick(GameObject go)
    {
        int itemId = -1;
        if (!int.TryParse(go.name, out itemId))
        {
            LogModule.ErrorLog("Not Find WriteHistory By Id !", new object[0]);
        }
        ChatInfo sendHistoryCharInfo = this.ChatManager.GetSendHistoryCharInfo(itemId);
        if (sendHistoryCharInfo == null)
        {
            return;
        }
        if (sendHistoryCharInfo.AutoSend)
        {
            this.WriteHistoryAutoSendMessage(itemId);
        }
        else
        {
            this.WriteHistorySendMessage(itemId);
        }
    }

    /// <summary>
    /// Replaces the input text and the link list together so their positions stay in step. The list
    /// is cleared before copying so links from earlier text do not remain.
    /// </summary>
    private void WriteHistorySendMessage(int nIndex)
    {
        ChatInfo sendHistoryCharInfo = this.ChatManager.GetSendHistoryCharInfo(nIndex);
        if (sendHistoryCharInfo == null)
        {
            return;
        }
        this.ChatRoom.mChatMessage.value = sendHistoryCharInfo.Contents;
        this.mUrlDataList.Clear();
        this.mUrlDataList.AddRange(sendHistoryCharInfo.UrlData);
    }

    /// <summary>
    /// Resends a history entry as is, with its links. The emotion ID is copied only when positive.
    /// No new history entry is added here, unlike the big emotion and word sends.
    /// </summary>
    private void WriteHistoryAutoSendMessage(int nIndex)
    {
        if (this.mMainPlayer == null)
        {
            return;
        }
        if (!this.ChatManager.CanSendChatMessage(EChannalType.ECT_CountryCamp))
        {
            return;
        }
        ChatInfo sendHistoryCharInfo = this.ChatManager.GetSendHistoryCharInfo(nIndex);
        if (sendHistoryCharInfo == null)
        {
            return;
        }
        CG_ChatSendMsg cg_ChatSendMsg = new CG_ChatSendMsg();
        cg_ChatSendMsg.MsgType = 8;
        cg_ChatSendMsg.Message = sendHistoryCharInfo.Contents;
        cg_ChatSendMsg.UrlData.AddRange(sendHistoryCharInfo.UrlData);
        cg_ChatSendMsg.TargetId = this.ChatRoom.CacheGuid;
        if (sendHistoryCharInfo.EmotionId > 0)
        {
            cg_ChatSendMsg.EmotionId = sendHistoryCharInfo.EmotionId;
        }
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(cg_ChatSendMsg);
        this.OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// Inserts a link for the clicked item into the input. Items without an equipment attribute
    /// table are linked by template ItemId with show type 0; equipment is linked by its guid from
    /// the row name with show type 1.
    /// </summary>
    public void OnItemBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        long itemGuid = -1L;
        if (!long.TryParse(go.name, out itemGuid))
        {
            itemGuid = -1L;
        }
        CItem citem = null;
        UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(go, true, null);
        citem = uiitemCtrl.Item;
        if (citem == null)
        {
            LogModule.ErrorLog("Chat Item Is Not Find !", new object[0]);
            return;
        }
        FB_CommonItem getCommonItemTab = citem.GetCommonItemTab;
        if (getCommonItemTab == null)
        {
            return;
        }
        string id = null;
        int showType = -1;
        if (citem.GetEquipAttrTab == null)
        {
            id = citem.ItemId.ToString();
            showType = 0;
        }
        else
        {
            id = itemGuid.ToString();
            showType = 1;
        }
        // The link list is fetched again if it was never set, since every path below reads and
        // changes it.
        if (this.mUrlDataList == null)
        {
            this.mUrlDataList = this.ChatRoom.GetUrlDataDic();
        }
        // ChatTool decides whether this link may be added to the current list; when it refuses,
        // the input is left unchanged.
        if (!ChatTool.CanAddUrlData(this.mUrlDataList, getCommonItemTab.Name, showType, new string[]
        {
            id
        }))
        {
            return;
        }
        UrlData urlData = null;
        // With three or more links present, the third link is replaced instead of adding another,
        // so the list does not grow past that point through this handler.
        if (this.mUrlDataList.Count >= 3)
        {
            urlData = this.mUrlDataList[2];
        }
        if (urlData == null)
        {
            // A new link starts at the current text length, so with input "hi" its StartPos is 2
            // and its ShowStr is appended after "hi".
            urlData = ChatTool.CreateUrlData(getCommonItemTab.Name, this.ChatRoom.mChatMessage.value.Length, (EChatUrlType)showType, new string[]
            {
                id
            });
            this.mUrlDataList.Add(urlData);
            this.ChatRoom.mChatMessage.value = this.ChatRoom.mChatMessage.value + urlData.ShowStr;
        }
        else
        {
            // The old link's text is cut out first, the link is rebuilt with the shortened text's
            // length, and its new ShowStr is inserted at the StartPos that ResetUrlData returns.
            string value = this.ChatRoom.mChatMessage.value;
            value = value.Remove(urlData.StartPos, urlData.ShowStr.Length);
            urlData = ChatTool.ResetUrlData(urlData, getCommonItemTab.Name, value.Length, (EChatUrlType)showType, new string[]
            {
                id
            });
            value = value.Insert(urlData.StartPos, urlData.ShowStr);
            this.ChatRoom.mChatMessage.value = value;
        }
    }

    /// <summary>
    /// Shares a mission as a message made of the bracketed mission type followed by the row's label
    /// text. A single mission link spanning the message from position 0 carries the mission ID.
    /// </summary>
    public void OnMissionBtnClick(GameObject go)
    {
        if (this.mMainPlayer == null)
        {
            return;
        }
        if (!this.ChatManager.CanSendChatMessage(EChannalType.ECT_CountryCamp))
        {
            return;
        }
        int itemId = -1;
        if (!int.TryParse(go.name, out itemId))
        {
            LogModule.ErrorLog("Not Find WriteHistory By Id !", new object[0]);
        }
        FB_MissionBase dataById = FB_MissionBaseProvider.Instance.GetDataById(itemId);
        if (dataById == null)
        {
            return;
        }
        // The text is read from the row's first child label, which InitMission filled from the
        // mission dictionary.
        UILabel missionLabel = go.transform.GetChild(0).GetComponent<UILabel>();
        if (missionLabel == null)
        {
            return;
        }
        System.Text.StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append("【");
        stringBuilder.Append(this.GetMissionType(dataById.MissionType));
        stringBuilder.Append("】");
        stringBuilder.Append(missionLabel.text);
        // The string is taken before Recycle returns the builder for reuse.
        string msgText = stringBuilder.ToString();
        MyStrBuilder.Recycle(stringBuilder);
        CG_ChatSendMsg cg_ChatSendMsg = new CG_ChatSendMsg();
        cg_ChatSendMsg.MsgType = 8;
        cg_ChatSendMsg.Message = msgText;
        cg_ChatSendMsg.UrlData.Add(ChatTool.CreateUrlData(cg_ChatSendMsg.Message, 0, EChatUrlType.ECUT_Mission, new string[]
        {
            itemId.ToString()
        }));
        cg_ChatSendMsg.TargetId = this.ChatRoom.CacheGuid;
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(cg_ChatSendMsg);
        this.OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// Maps mission types 0 to 4 to client dictionary strings. Any other type yields an empty
    /// string, so the message starts with an empty bracket pair.
    /// </summary>
    private string GetMissionType(int type)
    {
        string result = "";
        switch (type)
        {
            case 0:
                result = StrDictionary.GetClientDictionaryString(1672037, new object[0]);
                break;
            case 1:
                result = StrDictionary.GetClientDictionaryString(1672039, new object[0]);
                break;
            case 2:
                result = StrDictionary.GetClientDictionaryString(1672038, new object[0]);
                break;
            case 3:
                result = StrDictionary.GetClientDictionaryString(1672040, new object[0]);
                break;
            case 4:
                result = StrDictionary.GetClientDictionaryString(2011000, new object[0]);
                break;
        }
        return result;
    }

    /// <summary>
    /// Plays the panel's tween in reverse and hides this panel's object in the same call.
    /// </summary>
    public void OnCloseEmotionUIBtnClick()
    {
        this.m_TweenPosition.PlayReverse();
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Covers all six grids, including the big emotion grid, so exactly one is visible after
    /// ResetScrollView.
    /// </summary>
    private void SetAllGridFalse()
    {
        this.EmotionGrid.gameObject.SetActive(false);
        this.WordEmotionGrid.gameObject.SetActive(false);
        this.WriteHistoryGrid.gameObject.SetActive(false);
        this.ItemGrid.gameObject.SetActive(false);
        this.MissionGrid.gameObject.SetActive(false);
        this.BigEmotionGrid.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the highlight on every category unit before OnEmotionFloorBtnClick highlights the
    /// chosen one.
    /// </summary>
    private void SetAllFloorBtnFlase()
    {
        for (int i = 0; i < this.EmotionListTr.childCount; i++)
        {
            this.SetBtnActive(this.EmotionListTr.GetChild(i).gameObject, false);
        }
    }

    /// <summary>
    /// The flag set here and cleared in OnDragScrollViewEnd makes Update recompute the bottom
    /// marker only while a drag is in progress; momentum movement reaches OnScrollViewMove through
    /// the scroll view's own callback.
    /// </summary>
    public void OnDragScrollViewStart()
    {
        this.m_IsDragScrollView = true;
    }

    public void OnDragScrollViewEnd()
    {
        this.m_IsDragScrollView = false;
    }

    public void UpdateDragScrollView()
    {
        if (!this.m_IsDragScrollView)
        {
            return;
        }
        this.OnScrollViewMove();
    }

    /// <summary>
    /// Shows BottomSp only when the content is at least as tall as the panel's clip region and
    /// NGUI's constrain offset for the content bounds has a non-negative y. With a clip height of
    /// 400 and content 300 high, it stays hidden wherever the content sits.
    /// </summary>
    public void OnScrollViewMove()
    {
        if (this.ScrollView == null || this.ScrollView.panel == null)
        {
            return;
        }
        Vector3 vector = this.ScrollView.panel.CalculateConstrainOffset(this.ScrollView.bounds.min, this.ScrollView.bounds.max);
        this.BottomSp.SetActive(vector.y >= 0f && Mathf.Abs(this.ScrollView.bounds.min.y - this.ScrollView.bounds.max.y) >= this.ScrollView.panel.baseClipRegion.w);
    }

    /// <summary>
    /// Tab root objects, compared by reference in OnSelectPanelBtnClick and toggled through their
    /// Active and InActive children.
    /// </summary>
    private GameObject Emotion;

    private GameObject WordEmotion;

    private GameObject WriteHistory;

    private GameObject Item;

    private GameObject Mission;

    /// <summary>
    /// One grid per tab, all inside ScrollView; ResetScrollView keeps only one of them visible.
    /// </summary>
    private UIGrid EmotionGrid;

    private UIGrid WordEmotionGrid;

    private UIGrid WriteHistoryGrid;

    private UIGrid ItemGrid;

    private UIGrid MissionGrid;

    /// <summary>
    /// Cached grid transforms used for child counts and row reuse.
    /// </summary>
    private Transform EmotionGridTr;

    private Transform WordEmotionGridTr;

    private Transform WriteHistoryGridTr;

    private Transform ItemGridTr;

    private Transform MissionGridTr;

    /// <summary>
    /// The send panel that owns the chat input, the partner's CacheGuid and CacheName, and the link
    /// list.
    /// </summary>
    private SendMessagePanelLogic ChatRoom;

    /// <summary>
    /// Shared scroll view for every tab grid; rows created here route their drags to it.
    /// </summary>
    private UIScrollView ScrollView;

    private GameObject EmotionPrefab;

    /// <summary>
    /// Row layout reused for the word emotion, history and mission grids.
    /// </summary>
    private GameObject WordEmotionPrefab;

    private GameObject ItemPrefab;

    private TweenPosition m_TweenPosition;

    /// <summary>
    /// Bottom marker toggled by OnScrollViewMove.
    /// </summary>
    private GameObject BottomSp;

    private UIGrid BigEmotionGrid;

    private Transform BigEmotionGridTr;

    private GameObject BigEmotionPrefab;

    /// <summary>
    /// Template for each emotion category unit in EmotionList.
    /// </summary>
    private GameObject EmotionListUnit;

    private UIGrid EmotionList;

    private Transform EmotionListTr;

    /// <summary>
    /// Overlay shown by SetScrollViewLock over a locked category.
    /// </summary>
    private GameObject EmotionLock;

    private GameObject EmotionListGo;

    private UIScrollView EmotionListSV;

    /// <summary>
    /// True between drag start and drag end on ScrollView.
    /// </summary>
    private bool m_IsDragScrollView;

    /// <summary>
    /// Display value read in Awake and passed to every UIItemCtrl.ChangeItem call.
    /// </summary>
    private int m_BtiNum;

    /// <summary>
    /// Links for the text in ChatRoom's input; each entry's StartPos and ShowStr must match that
    /// text.
    /// </summary>
    private List<UrlData> mUrlDataList;

    /// <summary>
    /// Selected emotion category ID, starting at 10. It persists across tab switches and is
    /// replaced by EmotionData.UnlockEmotionClass whenever that is positive.
    /// </summary>
    private int m_EmotionFloorId = 10;
}
