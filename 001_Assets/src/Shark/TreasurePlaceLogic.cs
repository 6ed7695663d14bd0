/*
 * Drives a four-layer reward screen. The left side shows the active layer's boxes in a clamped
 * scroll view. The right side shows a task list with unfinished tasks first, plus a point total
 * and a countdown. The current layer is read from mission data id 88 (0 to 3) and the point total
 * from id 90. Layer, title, buttons, boxes and tasks are all recomputed from these values. Awake
 * builds everything once and registers three events: next layer (full refresh), gift (box refresh)
 * and task (point refresh plus task re-sort). Once every box on a layer is claimed, the next-layer
 * button sends a request with OptType 1.
 */
using Shark;
using System.Collections.Generic;
using ILRuntime.CLR.Utils;
using System;
using Common.DataStruct.UserCache;
using Games.Item;
using UnityEngine;

public class TreasurePlaceLogic : ComponentBase
{
    private UISprite m_TitleIcon;
    private UIScrollView m_LeftScrollView;
    private GameObject m_Layer1;
    private GameObject m_Layer2;
    private GameObject m_Layer3;
    private GameObject m_Layer4;
    private UILabel m_TotalPoint;

    private UIScrollView m_RightScrollView;
    private UIGrid m_RightGrid;
    private Transform m_RightGridTr;
    private GameObject m_MissionItemObj;
    private GameObject itemRoot01;
    private UILabel m_TimtLimit;

    private GameObject m_NextBtn;
    private GameObject m_NoOpenBtn;

    /// <summary>
    /// Seconds value last written to the countdown label. The start value of -1 makes the first
    /// call always write the label.
    /// </summary>
    private int nTime1 = -1;

    private ServerConfig m_ServerConfig
    {
        get { return GameManager.gameManager.ServerCfg; }
    }

    /// <summary>
    /// Title sprite names indexed by the layer value, so UpdateTitle needs a layer from 0 to 3.
    /// </summary>
    private String[] m_TitleIcons = new String[]
    {
        "TreasurePalce_14",
        "TreasurePalce_15",
        "TreasurePalce_16",
        "TreasurePalce_17"
    };

    private void InitAttr()
    {
        AttributeList allAttr = this.GetAttrList();

        // Sprite, object and label indexes must match the prefab's attribute list order.
        m_TitleIcon = allAttr.m_lstSprite[0];
        m_LeftScrollView = allAttr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Layer1 = allAttr.m_lstGameObj[1];
        m_Layer2 = allAttr.m_lstGameObj[2];
        m_Layer3 = allAttr.m_lstGameObj[3];
        m_Layer4 = allAttr.m_lstGameObj[4];

        m_RightScrollView = allAttr.m_lstGameObj[5].GetComponent<UIScrollView>();
        m_RightGrid = allAttr.m_lstGameObj[6].GetComponent<UIGrid>();
        m_RightGridTr = m_RightGrid.transform;
        m_MissionItemObj = allAttr.m_lstGameObj[7];

        m_NextBtn = allAttr.m_lstGameObj[8];
        m_NoOpenBtn = allAttr.m_lstGameObj[9];

        m_TotalPoint = allAttr.m_lstLabel[0];
        m_TimtLimit = allAttr.m_lstLabel[1];
    }

    public override void Awake()
    {
        // InitAttr comes first because every following call reads its fields. itemRoot01 must
        // exist before UpdateMissionList, which hides and reuses children through it.
        InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        UpdateMissionList();
        UpdateTotalPoint();
        UpdateTitle();
        UpdateBtnState();
        UpdateLayer();
        UpdetGift();

        HandlerOnEnable();
        OnEnable();

        base.CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasurePlaceNextLayer, UpdateTreasurePlaceNextLayer);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasurePlaceGift, UpdateTreasurePlaceGift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasurePlaceMission, UpdateTreasurePlaceMission);
    }

    public override void OnEnable()
    {
        m_LeftScrollView.ResetPosition();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // Removes the three handlers added in HandlerOnEnable.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasurePlaceNextLayer, UpdateTreasurePlaceNextLayer);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasurePlaceGift, UpdateTreasurePlaceGift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasurePlaceMission, UpdateTreasurePlaceMission);
    }

    public override void Update()
    {
        if (m_LeftScrollView != null)
        {
            UIPanel panel = m_LeftScrollView.GetComponent<UIPanel>();
            // Keeps the left scroll view's x position between -475 and -1. The panel clip offset
            // is set to the opposite value so the visible content stays aligned with the clamped
            // position.
            if (m_LeftScrollView.transform.localPosition.x >= -1)
            {
                panel.clipOffset = new Vector2(1, 0);
                m_LeftScrollView.transform.localPosition = new Vector3(-1, 0, 0);
            }

            if (m_LeftScrollView.transform.localPosition.x <= -475f)
            {
                panel.clipOffset = new Vector2(475f, 0);
                m_LeftScrollView.transform.localPosition = new Vector3(-475f, 0, 0);
            }
        }

        ExeFixedUpdate();
    }

    public void ExeFixedUpdate()
    {
        DateTime curTime = Shark.TimeCheckHelp.GetCurServerDateTime();
        DateTime endTime = m_ServerConfig.TreasurePlaceEndTime;

        // Duration makes the span positive, so after the end time passes the label counts the
        // elapsed time upward instead of going negative.
        TimeSpan curSS = new TimeSpan(curTime.Ticks);
        TimeSpan endSS = new TimeSpan(endTime.Ticks);

        TimeSpan timeSpan = endSS.Subtract(curSS).Duration();

        // The label is rebuilt only when the seconds part changes, which saves string work on
        // calls within the same second.
        if (nTime1 != timeSpan.Seconds)
        {
            nTime1 = timeSpan.Seconds;

            if (timeSpan.TotalHours >= 1)
            {
                // Whole total hours are used, so days fold into hours. For example, 1 day 2 h 5 m
                // 9 s is shown as 26 hours, 5 minutes and 9 seconds, with Utils unit strings
                // between the numbers.
                m_TimtLimit.text = (int)timeSpan.TotalHours + Utils.Hour + timeSpan.Minutes + Utils.Minute + timeSpan.Seconds + Utils.Second;
            }
            else if (timeSpan.Minutes > 0)
            {
                m_TimtLimit.text = timeSpan.Minutes + Utils.Minute + timeSpan.Seconds + Utils.Second;
            }
            else
            {
                m_TimtLimit.text = timeSpan.Seconds + Utils.Second;
            }

        }
    }

    //============================= 功能事件 ==================================//
    //任务
    private void UpdateTreasurePlaceMission()
    {
        UpdateTotalPoint();

        List<FB_SYHCangBaoMission> NoDoneMissionData = new List<FB_SYHCangBaoMission>();
        List<FB_SYHCangBaoMission> DoneMissionData = new List<FB_SYHCangBaoMission>();

        // Reads the task data already held by each right-side child and splits it into unfinished
        // and finished lists.
        for (int i = 0; i < m_RightGridTr.childCount; i++)
        {
            FB_SYHCangBaoMission Data = this.CheckAndAddComp<TreasurePlaceMissionItem>(m_RightGridTr.GetChild(i).gameObject).MissionData;
            if (CheckMissionDone(Data))
            {
                DoneMissionData.Add(Data);
            }
            else
            {
                NoDoneMissionData.Add(Data);
            }
        }

        int NoDoneMissionDataCount = NoDoneMissionData.Count;
        int DoneMissionDataCount = DoneMissionData.Count;

        // Reassigns the data back onto the same children, unfinished first and finished after, so
        // tasks that just finished move to the bottom without creating new objects.
        for (int i = 0; i < NoDoneMissionDataCount; i++)
        {
            FB_SYHCangBaoMission Data = NoDoneMissionData[i];
            this.CheckAndAddComp<TreasurePlaceMissionItem>(m_RightGridTr.GetChild(i).gameObject).InitItem(Data);
        }

        for (int i = 0; i < DoneMissionDataCount; i++)
        {
            FB_SYHCangBaoMission Data = DoneMissionData[i];
            this.CheckAndAddComp<TreasurePlaceMissionItem>(m_RightGridTr.GetChild(NoDoneMissionDataCount + i).gameObject).InitItem(Data);
        }

        UpdetGift();
    }

    //积分更新
    private void UpdateTotalPoint()
    {
        m_TotalPoint.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)90) + "";
    }

    // 排序
    private void UpdateMissionList()
    {
        // Hides the existing rows so the GetChild calls below can reuse them. Rows are then
        // created from the full task table, unfinished first.
        NGUITools.HideChildren(m_RightGrid, itemRoot01, 0);

        List<FB_SYHCangBaoMission> tmpList = FB_SYHCangBaoMissionProvider.Instance.ListData;

        List<FB_SYHCangBaoMission> NoDoneList = new List<FB_SYHCangBaoMission>();
        List<FB_SYHCangBaoMission> DoneList = new List<FB_SYHCangBaoMission>();

        for (int i = 0; i < tmpList.Count; i++)
        {
            FB_SYHCangBaoMission Data = tmpList[i];
            if (CheckMissionDone(Data))
            {
                DoneList.Add(Data);
            }
            else
            {
                NoDoneList.Add(Data);
            }
        }


        // 未完成
        for (int i = 0; i < NoDoneList.Count; i++)
        {
            GameObject _item = NGUITools.GetChild(m_RightGrid.gameObject, itemRoot01, m_MissionItemObj);

            TreasurePlaceMissionItem logic = ComponentFactory.Inst.GetComponent<TreasurePlaceMissionItem>(_item);
            logic.InitItem(NoDoneList[i]);
        }

        // 已完成
        for (int i = 0; i < DoneList.Count; i++)
        {
            GameObject _item = NGUITools.GetChild(m_RightGrid.gameObject, itemRoot01, m_MissionItemObj);

            TreasurePlaceMissionItem logic = ComponentFactory.Inst.GetComponent<TreasurePlaceMissionItem>(_item);
            logic.InitItem(DoneList[i]);
        }

        // Repositions the grid and resets the scroll view after all rows exist, so the list starts
        // at its top.
        this.m_RightGrid.Reposition();
        this.m_RightScrollView.ResetPosition();
    }

    //更新
    private void UpdateMission()
    {
        // Refreshes each row with the data it already holds. Unlike UpdateTreasurePlaceMission,
        // this keeps the current order.
        for (int i = 0; i < m_RightGridTr.childCount; i++)
        {
            this.CheckAndAddComp<TreasurePlaceMissionItem>(m_RightGridTr.GetChild(i).gameObject).UpdateItem();
        }

    }

    //判断完成完成
    private bool CheckMissionDone(FB_SYHCangBaoMission vData)
    {
        bool IsDone = false;

        // Progress and limit are both multiplied by Score, and the limit always comes from list
        // index 3. With a positive Score this equals comparing the count with that limit: a count
        // of 5 with a limit of 10 and Score 20 gives 100 versus 200, so the task is not done. With
        // Score 0 the check is always true.
        int currentScore = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.MDId) * vData.Score;

        int totalScore = vData.GetCountLimitList(3) * vData.Score;

        if (currentScore >= totalScore)
        {
            IsDone = true;
        }

        return IsDone;
    }

    private void UpdateTreasurePlaceGift()
    {
        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);

        GameObject Layer = null;
        // Layer values outside 0 to 3 select no object, and nothing is refreshed.
        switch (currentLayer)
        {
            case 0:
                Layer = m_Layer1;
                break;
            case 1:
                Layer = m_Layer2;
                break;
            case 2:
                Layer = m_Layer3;
                break;
            case 3:
                Layer = m_Layer4;
                break;
        }
        if (Layer != null)
        {
            Transform LayerTransform = Layer.transform;
            for (int i = 0; i < LayerTransform.childCount; i++)
            {
                this.CheckAndAddComp<TreasurePlaceBoxItem>(LayerTransform.GetChild(i).gameObject).UpdateItem();
            }
        }


    }
    private void UpdetGift()
    {
        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);

        GameObject Layer = null;
        switch (currentLayer)
        {
            case 0:
                Layer = m_Layer1;
                break;
            case 1:
                Layer = m_Layer2;
                break;
            case 2:
                Layer = m_Layer3;
                break;
            case 3:
                Layer = m_Layer4;
                break;
        }
        if (Layer != null)
        {
            Transform LayerTransform = Layer.transform;

            List<FB_SYHCangBaoHuiAward> GiftList = ActivityUtils.GetCutLayerGift();

            // The boxes are filled only when the gift list length equals the layer's child count.
            // Otherwise the layer's boxes keep their old data.
            if (GiftList.Count == LayerTransform.childCount)
            {
                for (int i = 0; i < GiftList.Count; i++)
                {
                    this.CheckAndAddComp<TreasurePlaceBoxItem>(LayerTransform.GetChild(i).gameObject).InitItem(GiftList[i]);
                }
            }
        }
    }
    private void UpdateLayer()
    {
        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);

        // All four layers are hidden first. A value outside 0 to 3 leaves all of them hidden.
        m_Layer1.SetActive(false);
        m_Layer2.SetActive(false);
        m_Layer3.SetActive(false);
        m_Layer4.SetActive(false);

        switch (currentLayer)
        {
            case 0:
                m_Layer1.SetActive(true);
                break;
            case 1:
                m_Layer2.SetActive(true);
                break;
            case 2:
                m_Layer3.SetActive(true);
                break;
            case 3:
                m_Layer4.SetActive(true);
                break;
        }
    }

    //==========================================Event=====================================//

    //下一层
    private void UpdateTreasurePlaceNextLayer()
    {
        UpdateTitle();
        UpdateBtnState();
        UpdateLayer();
        UpdetGift();
        UpdateMission();
        UpdateTotalPoint();

        // Springs the left scroll view back near its start so the newly shown layer is in view.
        SpringPanel.Begin(m_LeftScrollView.gameObject, new Vector3(2.9f, 0, 0), 20f);
    }

    public void UpdateTitle()
    {
        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);
        m_TitleIcon.spriteName = m_TitleIcons[currentLayer];
    }

    public bool GetTreasureRecord(int Index)
    {
        bool HasGot = true;

        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);
        EMissionDataId mData = GetLayerState(currentLayer);

        // The claim mask for the current layer is read, and bit Index tells whether that box was
        // claimed. A mask of 5 (binary 101) gives true for indexes 0 and 2 and false for index 1.
        int tempGot = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(mData);

        if ((tempGot & (1 << Index)) == 0)
        {
            HasGot = false;
        }

        return HasGot;
    }

    public EMissionDataId GetLayerState(int nLayer)
    {
        // Layers outside 0 to 3 get mission data id 4096 instead of one of the four masks.
        EMissionDataId missionType = (EMissionDataId)4096;

        switch (nLayer)
        {
            case 0:
                missionType = EMissionDataId.E_MD_MULTIPLIERAWARDMASK_2;
                break;
            case 1:
                missionType = EMissionDataId.E_MD_MULTIPLIERAWARDMASK_3;
                break;
            case 2:
                missionType = EMissionDataId.E_MD_MULTIPLIERAWARDMASK_4;
                break;
            case 3:
                missionType = EMissionDataId.E_MD_MULTIPLIERAWARDMASK_5;
                break;
        }

        return missionType;
    }

    //更新按钮
    private void UpdateBtnState()
    {
        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);

        // On layer 3 both next-layer buttons are hidden because there is no further layer.
        if (currentLayer == 3)
        {
            m_NextBtn.SetActive(false);
            m_NoOpenBtn.SetActive(false);
            return;
        }

        List<FB_SYHCangBaoHuiAward> GiftList = ActivityUtils.GetCutLayerGift();

        int currentScore = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)90);
        // The last gift's TargetPoint is the threshold for the next-layer button, so the gift list
        // must not be empty here. For example, 300 points against a target of 500 shows the
        // not-yet-open button.
        int targetScore = GiftList[GiftList.Count - 1].TargetPoint;

        if (currentScore >= targetScore)
        {
            m_NextBtn.SetActive(true);
            m_NoOpenBtn.SetActive(false);
        }
        else
        {
            m_NextBtn.SetActive(false);
            m_NoOpenBtn.SetActive(true);
        }
    }

    //点击进入下一层
    public void NextBtnOnClick()
    {
        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);

        if (currentLayer == 3)
        {
            return;
        }

        List<FB_SYHCangBaoHuiAward> GiftList = ActivityUtils.GetCutLayerGift();

        List<bool> HasGotExtra = new List<bool>();

        for (int i = 0; i < GiftList.Count; i++)
        {
            FB_SYHCangBaoHuiAward data = GiftList[i];

            // A box counts as claimed if either bit GetIndex or bit GetIndex + 1 is set in the
            // layer mask.
            bool HasGot = GetTreasureRecord(data.GetIndex);
            bool HasGotExtra1 = GetTreasureRecord(data.GetIndex + 1);

            HasGotExtra.Add(HasGot || HasGotExtra1);

        }

        bool CanGotNext = true;

        // Every box must be claimed for the request to be sent. An empty gift list leaves
        // CanGotNext true.
        for (int i = 0; i < HasGotExtra.Count; i++)
        {
            if (HasGotExtra[i] == false)
            {
                CanGotNext = false;
            }
        }

        if (CanGotNext)
        {
            CG_TreasurePlace_Ask req = new CG_TreasurePlace_Ask()
            {
                OptType = 1
            };
            // The request asks the server to advance the layer. The screen changes when the
            // next-layer event arrives.
            NetworkSystem.Instance.SendMessage(req);

        }
        else
        {
            MessageTipManager.ShowTips(1662059);
        }
    }

    //打开帮助界面
    public void HelpBtnOnClick()
    {
        string title = StrDictionary.GetClientDictionaryString(160000);
        string info = StrDictionary.GetClientDictionaryString(1662060);
        HelpTipsUI.OpenWaitBox(title, info, NGUIText.Alignment.Left, 0);

    }

}
