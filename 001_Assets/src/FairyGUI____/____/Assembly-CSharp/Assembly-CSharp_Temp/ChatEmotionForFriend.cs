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
    private Obj_MainPlayer mMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    private ChatManager ChatManager
    {
        get
        {
            return GameManager.gameManager.ChatManager;
        }
    }

    private EmotionData EmotionData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.EmotionData;
        }
    }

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
        EventDelegate item = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSelectPanelBtnClick), this.Emotion);
        uibutton.onClick.Add(item);
        UIButton uibutton2 = lstUIButton[1];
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
        UIButton uibutton6 = lstUIButton[6];
        EventDelegate item6 = new EventDelegate(new EventDelegate.Callback(this.OnEmotionUnLockBtnClick));
        uibutton6.onClick.Add(item6);
        UIButton uibutton7 = lstUIButton[7];
        EventDelegate item7 = new EventDelegate(new EventDelegate.Callback(this.OnCloseEmotionUIBtnClick));
        uibutton7.onClick.Add(item7);
        this.EmotionGridTr = this.EmotionGrid.transform;
        this.WordEmotionGridTr = this.WordEmotionGrid.transform;
        this.WriteHistoryGridTr = this.WriteHistoryGrid.transform;
        this.ItemGridTr = this.ItemGrid.transform;
        this.MissionGridTr = this.MissionGrid.transform;
    }

    public override void Awake()
    {
        this.m_BtiNum = Utils.GetBitNumOfItemShowTypeList(5003);
        this.InitInspector();
        this.mUrlDataList = this.ChatRoom.GetUrlDataDic();
        this.ScrollView.onDragStarted = new UIScrollView.OnDragNotification(this.OnDragScrollViewStart);
        this.ScrollView.onDragFinished = new UIScrollView.OnDragNotification(this.OnDragScrollViewEnd);
        this.ScrollView.onMomentumMove = new UIScrollView.OnDragNotification(this.OnScrollViewMove);
        this.OnEnable();
        base.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        this.OnSelectPanelBtnClick(this.Emotion);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionShortcut, new Action(this.InitMission));
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetEmotion, new Action<int>(this.OnGetEmotion));
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionShortcut, new Action(this.InitMission));
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetEmotion, new Action<int>(this.OnGetEmotion));
    }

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

    public override void Update()
    {
        this.UpdateDragScrollView();
    }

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

    public void ResetFloorBtn(Transform trans, FB_EmotionClass data)
    {
        Transform transform = trans.Find("Icon");
        if (transform != null)
        {
            UIManager.SetSprite(transform.GetComponent<UISprite>(), data.SpriteName, null);
        }
        if (data.Class == 2)
        {
            bool flag = this.EmotionData.IsEmotionClassActive(data.ID);
            transform = trans.Find("Lock");
            if (transform != null)
            {
                transform.gameObject.SetActive(!flag);
            }
        }
    }

    private GameObject GetEmotionUnit(int index)
    {
        GameObject gameObject = null;
        if (index >= 0 && index < this.EmotionListTr.childCount)
        {
            gameObject = this.EmotionListTr.GetChild(index).gameObject;
        }
        if (gameObject == null)
        {
            gameObject = UnityEngine.Object.Instantiate<GameObject>(this.EmotionListUnit);
            UITool.SetParent(gameObject.transform, this.EmotionListTr);
        }
        UIButton component = gameObject.transform.Find("InActive").gameObject.GetComponent<UIButton>();
        component.onClick.Clear();
        EventDelegate item = new EventDelegate(new EventDelegate.CallbackWithGO(this.OnEmotionFloorBtnClick), gameObject);
        component.onClick.Add(item);
        return gameObject;
    }

    private void InitEmotion()
    {
        this.InitEmotionList();
        Transform transform = this.EmotionListTr.Find(this.m_EmotionFloorId.ToString());
        if (transform == null)
        {
            transform = this.EmotionListTr.GetChild(0);
        }
        this.OnEmotionFloorBtnClick(transform.gameObject);
        this.EmotionList.Reposition();
        this.EmotionListSV.ResetPosition();
    }

    private void ResetLock(int nEmotinoClassId)
    {
        bool bLock = false;
        FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(nEmotinoClassId);
        if (dataById != null && dataById.Class == 2)
        {
            bool flag = this.EmotionData.IsEmotionClassActive(nEmotinoClassId);
            if (!flag)
            {
                bLock = true;
            }
        }
        this.SetScrollViewLock(bLock);
    }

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

    private void InitSmallEmotion(int nClass)
    {
        int num = 0;
        List<FB_ChatExpression> listData = FB_ChatExpressionProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (nClass == listData[i].Class)
            {
                GameObject gameObject = null;
                if (num < this.EmotionGridTr.childCount)
                {
                    gameObject = this.EmotionGridTr.GetChild(num).gameObject;
                }
                if (gameObject == null)
                {
                    gameObject = UnityEngine.Object.Instantiate<GameObject>(this.EmotionPrefab);
                    UITool.SetParent(gameObject.transform, this.EmotionGrid.transform);
                }
                gameObject.SetActive(true);
                gameObject.name = listData[i].Id.ToString();
                UISpriteAnimation uispriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                UISprite component = gameObject.GetComponent<UISprite>();
                UIButton uibutton = gameObject.GetComponent<UIButton>();
                if (uibutton == null)
                {
                    uibutton = gameObject.AddComponent<UIButton>();
                }
                if (listData[i].Frames > 0)
                {
                    if (uispriteAnimation == null)
                    {
                        uispriteAnimation = gameObject.AddComponent<UISpriteAnimation>();
                    }
                    uispriteAnimation.enabled = true;
                    uispriteAnimation.framesPerSecond = listData[i].Frames;
                    uispriteAnimation.namePrefix = listData[i].Icon;
                    component.spriteName = listData[i].Icon + "01";
                    uibutton.normalSprite = listData[i].Icon + "01";
                }
                else
                {
                    if (uispriteAnimation != null)
                    {
                        uispriteAnimation.enabled = false;
                    }
                    component.spriteName = listData[i].Icon;
                    uibutton.normalSprite = listData[i].Icon;
                }
                UIDragScrollView uidragScrollView = gameObject.GetComponent<UIDragScrollView>();
                if (uidragScrollView == null)
                {
                    uidragScrollView = gameObject.AddComponent<UIDragScrollView>();
                }
                uidragScrollView.scrollView = this.ScrollView;
                UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnEmotionBtnClick);
                num++;
            }
        }
        for (int j = num; j < this.EmotionGridTr.childCount; j++)
        {
            this.EmotionGridTr.GetChild(j).gameObject.SetActive(false);
        }
    }

    private void InitBigEmotion(int nClass)
    {
        int num = 0;
        List<FB_EmotionBase> listData = FB_EmotionBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Class == nClass)
            {
                GameObject gameObject = null;
                if (num < this.BigEmotionGridTr.childCount)
                {
                    gameObject = this.BigEmotionGridTr.GetChild(num).gameObject;
                }
                if (gameObject == null)
                {
                    gameObject = UnityEngine.Object.Instantiate<GameObject>(this.BigEmotionPrefab);
                    UITool.SetParent(gameObject.transform, this.BigEmotionGridTr);
                }
                gameObject.SetActive(true);
                gameObject.name = listData[i].ID.ToString();
                UISprite component = gameObject.GetComponent<UISprite>();
                if (component != null)
                {
                    component.spriteName = listData[i].SpriteName;
                }
                Transform transform = gameObject.transform.Find("Button");
                if (transform == null)
                {
                    return;
                }
                UIDragScrollView uidragScrollView = transform.GetComponent<UIDragScrollView>();
                if (uidragScrollView == null)
                {
                    uidragScrollView = transform.gameObject.AddComponent<UIDragScrollView>();
                }
                uidragScrollView.scrollView = this.ScrollView;
                if (transform.GetComponent<UIButton>() == null)
                {
                    transform.gameObject.AddComponent<UIButton>();
                }
                UIEventListener.Get(transform.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnBigEmotionBtnClick);
                num++;
            }
        }
        for (int j = num; j < this.BigEmotionGridTr.childCount; j++)
        {
            this.BigEmotionGridTr.GetChild(j).gameObject.SetActive(false);
        }
    }

    private void InitWordEmotion()
    {
        NGUITools.DestroyChildren(this.WordEmotionGridTr);
        List<FB_ChatWordExpression> listData = FB_ChatWordExpressionProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.WordEmotionPrefab, this.WordEmotionGridTr);
            gameObject.name = listData[i].Id.ToString();
            Transform transform = gameObject.transform.Find("Contain");
            if (transform != null)
            {
                UIManager.SetLabel(transform.GetComponent<UILabel>(), listData[i].Name);
            }
            if (gameObject.GetComponent<UIButton>() == null)
            {
                gameObject.AddComponent<UIButton>();
            }
            UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnWordEmotionBtnClick);
        }
    }

    private void InitWriteHistory()
    {
        int num = 0;
        for (int i = this.ChatManager.GetSendHistoryMsgCount() - 1; i >= 0; i--)
        {
            ChatInfo sendHistoryCharInfo = this.ChatManager.GetSendHistoryCharInfo(i);
            if (sendHistoryCharInfo != null)
            {
                GameObject gameObject = null;
                if (num < this.WriteHistoryGridTr.childCount)
                {
                    gameObject = this.WriteHistoryGridTr.GetChild(num).gameObject;
                }
                if (gameObject == null)
                {
                    gameObject = UnityEngine.Object.Instantiate<GameObject>(this.WordEmotionPrefab, this.WriteHistoryGridTr);
                }
                gameObject.SetActive(true);
                gameObject.name = i.ToString();
                num++;
                Transform transform = gameObject.transform.Find("Contain");
                if (transform != null)
                {
                    UIManager.SetLabel(transform.GetComponent<UILabel>(), sendHistoryCharInfo.Contents);
                }
                if (gameObject.GetComponent<UIButton>() != null)
                {
                    UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnWriteHistoryBtnClick);
                }
            }
        }
        for (int j = num; j < this.WriteHistoryGridTr.childCount; j++)
        {
            this.WriteHistoryGridTr.GetChild(j).gameObject.SetActive(false);
        }
        this.WriteHistoryGrid.Reposition();
    }

    private void InitItem()
    {
        List<CItem> list = new List<CItem>();
        list.AddRange(GameManager.gameManager.PlayerDataPool.EquipPack.GetList());
        int count = list.Count;
        List<CItem> list2 = new List<CItem>();
        list2.AddRange(GameManager.gameManager.PlayerDataPool.BackPack.GetList());
        ItemTool.ItemSort(list2);
        list.AddRange(list2);
        Transform parent = this.ItemGridTr;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject gameObject = null;
            if (i < parent.childCount)
            {
                gameObject = parent.GetChild(i).gameObject;
            }
            if (gameObject == null)
            {
                gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ItemPrefab);
                gameObject.transform.parent = parent;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localRotation = Quaternion.identity;
                gameObject.transform.localScale = Vector3.one;
            }
            gameObject.SetActive(true);
            gameObject.name = list[i].ItemGuid.ToString();
            UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(gameObject, true, null);
            if (uiitemCtrl != null)
            {
                uiitemCtrl.m_TmpTime = null;
                uiitemCtrl.ChangeItem(list[i], this.m_BtiNum);
                uiitemCtrl.SetEquiped(i < count);
            }
            if (gameObject.GetComponent<UIButton>() != null)
            {
                UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnItemBtnClick);
            }
        }
        for (int j = list.Count; j < parent.childCount; j++)
        {
            parent.GetChild(j).gameObject.SetActive(false);
        }
    }

    private void InitMission()
    {
        List<MissionUnit> missionList = this.GetMissionList();
        Transform missionGridTr = this.MissionGridTr;
        int num = 0;
        for (int i = 0; i < missionList.Count; i++)
        {
            if (missionList[i].State != EMission_State.EMS_COMPLETE)
            {
                GameObject gameObject = null;
                if (num < missionGridTr.childCount)
                {
                    gameObject = missionGridTr.GetChild(num).gameObject;
                }
                if (gameObject == null)
                {
                    gameObject = UnityEngine.Object.Instantiate<GameObject>(this.WordEmotionPrefab, this.MissionGridTr);
                }
                gameObject.SetActive(true);
                gameObject.name = missionList[i].MissionId.ToString();
                num++;
                Transform transform = gameObject.transform.Find("Contain");
                if (transform != null)
                {
                    FB_MissionDictionary dataById = FB_MissionDictionaryProvider.Instance.GetDataById(missionList[i].MissionId);
                    if (dataById != null)
                    {
                        UIManager.SetLabel(transform.GetComponent<UILabel>(), dataById.MissionName);
                    }
                }
                if (gameObject.GetComponent<UIButton>() == null)
                {
                    gameObject.AddComponent<UIButton>();
                }
                UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnMissionBtnClick);
            }
        }
        for (int j = num; j < missionGridTr.childCount; j++)
        {
            missionGridTr.GetChild(j).gameObject.SetActive(false);
        }
    }

    private List<MissionUnit> GetMissionList()
    {
        List<MissionUnit> list = new List<MissionUnit>();
        foreach (MissionUnit item in GameManager.gameManager.MissionManager.Missions.MissionDict.Values)
        {
            list.Add(item);
        }
        return list;
    }

    public void OnSelectPanelChildBtnClick(GameObject go)
    {
        go = go.transform.parent.parent.gameObject;
        this.OnSelectPanelBtnClick(go);
    }

    public void OnSelectPanelBtnClick(GameObject go)
    {
        this.SetAllButtonFalse();
        this.ResetLock(-1);
        this.EmotionListGo.SetActive(false);
        UIGrid uigrid = null;
        if (go == this.Emotion)
        {
            this.EmotionListGo.SetActive(true);
            if (this.EmotionData.UnlockEmotionClass > 0)
            {
                this.m_EmotionFloorId = this.EmotionData.UnlockEmotionClass;
            }
            FB_EmotionClass dataById = FB_EmotionClassProvider.Instance.GetDataById(this.m_EmotionFloorId);
            if (dataById == null)
            {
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

    private void ResetScrollView(UIGrid grid)
    {
        this.SetAllGridFalse();
        grid.gameObject.SetActive(true);
        grid.Reposition();
        this.ScrollView.ResetPosition();
        this.OnScrollViewMove();
    }

    private void SetBtnActive(GameObject go, bool bActive)
    {
        Transform transform = go.transform.Find("Active");
        if (transform != null)
        {
            transform.gameObject.SetActive(bActive);
        }
        transform = go.transform.Find("InActive");
        if (transform != null)
        {
            transform.gameObject.SetActive(!bActive);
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
        ChatInfo chatInfo = ChatTool.AllocChat();
        chatInfo.Init(EChannalType.ECT_CountryCamp, cg_ChatSendMsg.Message, cg_ChatSendMsg.UrlData, (long)this.mMainPlayer.ServerID, this.mMainPlayer.BaseAttr.RoleName, (int)GameManager.gameManager.PlayerDataPool.VipLvl, (int)this.mMainPlayer.MenPai, (int)this.mMainPlayer.BaseAttr.Level, true, true, -1L, -1L, -1, null, -1, -1, cg_ChatSendMsg.EmotionId, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        this.ChatManager.AddSendHistoryMessage(chatInfo);
        this.OnCloseEmotionUIBtnClick();
    }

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

    public void OnItemBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        long num = -1L;
        if (!long.TryParse(go.name, out num))
        {
            num = -1L;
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
            id = num.ToString();
            showType = 1;
        }
        if (this.mUrlDataList == null)
        {
            this.mUrlDataList = this.ChatRoom.GetUrlDataDic();
        }
        if (!ChatTool.CanAddUrlData(this.mUrlDataList, getCommonItemTab.Name, showType, new string[]
        {
            id
        }))
        {
            return;
        }
        UrlData urlData = null;
        if (this.mUrlDataList.Count >= 3)
        {
            urlData = this.mUrlDataList[2];
        }
        if (urlData == null)
        {
            urlData = ChatTool.CreateUrlData(getCommonItemTab.Name, this.ChatRoom.mChatMessage.value.Length, (EChatUrlType)showType, new string[]
            {
                id
            });
            this.mUrlDataList.Add(urlData);
            this.ChatRoom.mChatMessage.value = this.ChatRoom.mChatMessage.value + urlData.ShowStr;
        }
        else
        {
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
        UILabel component = go.transform.GetChild(0).GetComponent<UILabel>();
        if (component == null)
        {
            return;
        }
        System.Text.StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append("【");
        stringBuilder.Append(this.GetMissionType(dataById.MissionType));
        stringBuilder.Append("】");
        stringBuilder.Append(component.text);
        string text = stringBuilder.ToString();
        MyStrBuilder.Recycle(stringBuilder);
        CG_ChatSendMsg cg_ChatSendMsg = new CG_ChatSendMsg();
        cg_ChatSendMsg.MsgType = 8;
        cg_ChatSendMsg.Message = text;
        cg_ChatSendMsg.UrlData.Add(ChatTool.CreateUrlData(cg_ChatSendMsg.Message, 0, EChatUrlType.ECUT_Mission, new string[]
        {
            itemId.ToString()
        }));
        cg_ChatSendMsg.TargetId = this.ChatRoom.CacheGuid;
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(cg_ChatSendMsg);
        this.OnCloseEmotionUIBtnClick();
    }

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

    public void OnCloseEmotionUIBtnClick()
    {
        this.m_TweenPosition.PlayReverse();
        base.gameObject.SetActive(false);
    }

    private void SetAllGridFalse()
    {
        this.EmotionGrid.gameObject.SetActive(false);
        this.WordEmotionGrid.gameObject.SetActive(false);
        this.WriteHistoryGrid.gameObject.SetActive(false);
        this.ItemGrid.gameObject.SetActive(false);
        this.MissionGrid.gameObject.SetActive(false);
        this.BigEmotionGrid.gameObject.SetActive(false);
    }

    private void SetAllFloorBtnFlase()
    {
        for (int i = 0; i < this.EmotionListTr.childCount; i++)
        {
            this.SetBtnActive(this.EmotionListTr.GetChild(i).gameObject, false);
        }
    }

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

    public void OnScrollViewMove()
    {
        if (this.ScrollView == null || this.ScrollView.panel == null)
        {
            return;
        }
        Vector3 vector = this.ScrollView.panel.CalculateConstrainOffset(this.ScrollView.bounds.min, this.ScrollView.bounds.max);
        this.BottomSp.SetActive(vector.y >= 0f && Mathf.Abs(this.ScrollView.bounds.min.y - this.ScrollView.bounds.max.y) >= this.ScrollView.panel.baseClipRegion.w);
    }

    private GameObject Emotion;

    private GameObject WordEmotion;

    private GameObject WriteHistory;

    private GameObject Item;

    private GameObject Mission;

    private UIGrid EmotionGrid;

    private UIGrid WordEmotionGrid;

    private UIGrid WriteHistoryGrid;

    private UIGrid ItemGrid;

    private UIGrid MissionGrid;

    private Transform EmotionGridTr;

    private Transform WordEmotionGridTr;

    private Transform WriteHistoryGridTr;

    private Transform ItemGridTr;

    private Transform MissionGridTr;

    private SendMessagePanelLogic ChatRoom;

    private UIScrollView ScrollView;

    private GameObject EmotionPrefab;

    private GameObject WordEmotionPrefab;

    private GameObject ItemPrefab;

    private TweenPosition m_TweenPosition;

    private GameObject BottomSp;

    private UIGrid BigEmotionGrid;

    private Transform BigEmotionGridTr;

    private GameObject BigEmotionPrefab;

    private GameObject EmotionListUnit;

    private UIGrid EmotionList;

    private Transform EmotionListTr;

    private GameObject EmotionLock;

    private GameObject EmotionListGo;

    private UIScrollView EmotionListSV;

    private bool m_IsDragScrollView;

    private int m_BtiNum;

    private List<UrlData> mUrlDataList;

    private int m_EmotionFloorId = 10;
}
