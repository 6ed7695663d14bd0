using hotfix.FB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using WellFired;
using XLua;
using Shark;

/**任务快捷界面*/

public class MissionShortCut : ComponentBase
{
    // prefab
    public GameObject missionItem;
    public GameObject missionItemContainer;
    public Transform missionItemContainerTr;

    public UISlider m_sectionProcSlider;
    public UISprite m_sectionIconSprite;
    public UILabel m_sectionNameLabel;      // 名号 等级
    public UILabel m_orderNameLabel;        // 级数 称号 

    private GameObject itemRoot01;

    public GameObject m_prfbBlueFlyEffect;
    public GameObject m_prfbFullEffect;
    public GameObject m_prfbGrowUpEffect;

    public GameObject m_flyEffectPoint;

    public GameObject m_fullEffectPoint;
    public Transform m_fullEffectPointTr;
    public GameObject m_growUpEffectPoint;

    public UIScrollView m_ScrollView;

    public GameObject m_MissionHelpItemObj;
    public UIPanel m_HelpPanel;
    public UILabel m_rewardTipsLabel;       // 完成章节 / 完成小节可领取称号奖励

    public UILabel m_percentLabel;
    public GameObject m_SectionArrow; //章节任务箭头
    public int m_bNeedReposition = 0;

    #region 任务

    MissionSectionData m_missionSectionData;

    List<Shark.MissionUnit> m_MissionList = new List<Shark.MissionUnit>();

    // 经验条数据
    bool m_bIsNeedUpdateSectionProc = false;
    Shark.FB_MissionSectionReward m_missionSectionReward;
    int m_nCurrPercent = 5;
    int m_nTargetPercent = 0;
    int m_nDetaPercent = 1;
    float EXP_UPDATE_PERCENT = 0.1f;
    List<GameObject> m_flyEffectList;
    List<GameObject> m_delayToDeleteEffectList;
    List<int> m_targetPercentList;
    Vector3 m_flyTargetPos = Vector3.zero;

    MissionShortCutItem m_mainMissionItem;

    Dictionary<int, bool> m_HighLightClickCache = new Dictionary<int, bool>();

    public bool bVisiable = true;

    bool m_bIsShowFullEffect = false;

    bool FinishSection = false;

    public MissionHelpItem m_MissionHelpItem;

    public override void Awake()
    {
        SetAttributes();

        m_missionSectionData = GameManager.gameManager.PlayerDataPool.MissionSectionData;
        m_flyEffectList = new List<GameObject>();
        m_delayToDeleteEffectList = new List<GameObject>();
        m_targetPercentList = new List<int>();
        m_flyTargetPos = Vector3.zero;
        m_ScrollView.onDragStarted += OnDragStart;
        m_ScrollView.onStoppedMoving = OnMoveEnd;

        AddGrowUpEffect();
        m_growUpEffectPoint.SetActive(false);

        InitInheritData();

        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }


    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();

        missionItem = attrList.m_lstGameObj[0];
        missionItemContainer = attrList.m_lstGameObj[1];
        missionItemContainerTr = missionItemContainer.transform;

        m_sectionProcSlider = attrList.m_lstGameObj[2].GetComponent<UISlider>();       // 血条值
        m_sectionIconSprite = attrList.m_lstGameObj[3].GetComponent<UISprite>();       // 图片
        m_sectionNameLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();         // 名号 等级
        m_orderNameLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();          // 级数 称号 

        m_prfbBlueFlyEffect = attrList.m_lstGameObj[6];
        m_prfbFullEffect = attrList.m_lstGameObj[7];
        m_prfbGrowUpEffect = attrList.m_lstGameObj[8];
        m_flyEffectPoint = attrList.m_lstGameObj[9];
        m_fullEffectPoint = attrList.m_lstGameObj[10];
        m_fullEffectPointTr = m_fullEffectPoint.transform;
        m_growUpEffectPoint = attrList.m_lstGameObj[11];

        m_ScrollView = attrList.m_lstGameObj[12].GetComponent<UIScrollView>();
        m_MissionHelpItemObj = attrList.m_lstGameObj[13];
        m_HelpPanel = attrList.m_lstGameObj[14].GetComponent<UIPanel>();
        m_rewardTipsLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();

        m_percentLabel = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        m_SectionArrow = attrList.m_lstGameObj[17];


        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        m_MissionHelpItem = CheckAndAddComp<MissionHelpItem>(m_MissionHelpItemObj);

        #endregion

        m_SectionRoot = attrList.m_lstGameObj[18];
        m_SectionRoot.GetComponent<UIButton>().onClick.Add(new EventDelegate(SectionProcBtnOnClick));

        m_InheritRoot = attrList.m_lstGameObj[19];
        m_InheritRoot.GetComponent<UIButton>().onClick.Add(new EventDelegate(TheInheritBtnOnClick));
        m_InheritSprite = attrList.m_lstGameObj[20].GetComponent<UISprite>();
        m_InheritChapter = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        m_InheritDes = attrList.m_lstGameObj[22].GetComponent<UILabel>();
        m_InheritEffect = attrList.m_lstGameObj[23];
        m_InheritLockDes = attrList.m_lstGameObj[24];
        m_InheritQiPao = attrList.m_lstGameObj[25];

        m_ZhanJiaRoot = attrList.m_lstGameObj[26];
        m_ZhanJiaRoot.GetComponent<UIButton>().onClick.Add(new EventDelegate(TheZhanJiaBtnOnClick));
        m_ZhanJiaLock = attrList.m_lstGameObj[27];
        m_ZhanJiaOpen = attrList.m_lstGameObj[28];
        m_ZhanJiaEffect = attrList.m_lstGameObj[29];
        m_ZhanJiaQiPao = attrList.m_lstGameObj[30];
        m_ZhanJiaRedPoint = attrList.m_lstGameObj[31];

        m_InheritRedPoint = attrList.m_lstGameObj[32];

        m_MissionHelpItem.Hide();
    }
    
    public override void OnEnable()                                            // 监听任务事件
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionShortcut, UpdateMissionList);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateMissionParam, UpdateInspectorMissionParam);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionSectionReward, UpdateSectionProc);

        // 飞行效果
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_FlySectionProcEffect, FlySectionEffect);

        // 更新任务表UI
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetCurrentSection, SetCurrentSection);
        // 经验条特效播放
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowSectionRewardEffect, ShowSectionEffect);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePanelByAchievementReward, UpdateInheritInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateInheritEnterState, UpdateInheritInfo);
        CEventManager.Instance.RegisterEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, UpdateInheritQiPao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InheritBtnOnClick, TheInheritBtnOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetInheritBtn, ResetTheInheritBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckZhanJiaMainIconRedPoint, CheckZhanJiaRedPoint);

        UpdateMissionList();
        UpdateSectionProc();

        UpdateInheritInfo();
    }

    void SetCurrentSection(int nSectionId)
    {
        Shark.FB_MissionSectionReward vMissionSectionReward = FB_MissionSectionRewardProvider.Instance.GetDataById(nSectionId);
        if (vMissionSectionReward == null)
        {
            return;
        }
        m_missionSectionReward = vMissionSectionReward;

        m_sectionNameLabel.text = m_missionSectionReward.Name;
        m_orderNameLabel.text = m_missionSectionReward.SectionOrder;

        if (m_missionSectionReward.RewardTips != "-1")
        {
            if (!m_rewardTipsLabel.gameObject.activeSelf)
            {
                m_rewardTipsLabel.gameObject.SetActive(true);
            }
            m_rewardTipsLabel.text = m_missionSectionReward.RewardTips;
        }
        else
        {
            if (m_rewardTipsLabel.gameObject.activeSelf)
            {
                m_rewardTipsLabel.gameObject.SetActive(false);
            }
        }
    }

    public override void OnDisable()
    {
        RemoveFullEffect();
        RemoveGrowUpEffect();
        DestroyFlyEffect();

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionShortcut, UpdateMissionList);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateMissionParam, UpdateInspectorMissionParam);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionSectionReward, UpdateSectionProc);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_FlySectionProcEffect, FlySectionEffect);


        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetCurrentSection, SetCurrentSection);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowSectionRewardEffect, ShowSectionEffect);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePanelByAchievementReward, UpdateInheritInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateInheritEnterState, UpdateInheritInfo);
        CEventManager.Instance.UnRegisterEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, UpdateInheritQiPao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InheritBtnOnClick, TheInheritBtnOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetInheritBtn, ResetTheInheritBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckZhanJiaMainIconRedPoint, CheckZhanJiaRedPoint);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }


    void ShowSectionEffect(bool bShow)
    {
        if (m_fullEffectPointTr.childCount > 0)
        {
            m_fullEffectPointTr.GetChild(0).gameObject.SetActive(bShow);
        }

        if (bShow)
        {
            UpdateSectionProc();
        }
        else
        {
            DestroyFlyEffect();
        }

    }

    void UpdateMissionList()
    {
        m_fTimeCheck = Time.time + m_fTimeCheckGap;
    }
    float m_fTimeCheck = -1f;
    float m_fTimeCheckGap = 0.5f;
    void ExeUpdateMissionList()
    {
        //新任务排序显示方法
        m_MissionList = GetMissionUnitSortList();
        InitMissionItems(m_MissionList.Count);
        int nHighLightMissionId = -1;
        m_mainMissionItem = null;
        m_missionSectionData.IsCanGetSectionReward();

        for (int i = 0; i < m_MissionList.Count; i++)
        {
            Shark.MissionUnit vMissionUnit = m_MissionList[i];
            GameObject go = missionItemContainerTr.GetChild(i).gameObject;
            MissionShortCutItem cutItem = CheckAndAddComp<MissionShortCutItem>(go);
            cutItem.InitShortCutItem(this, vMissionUnit, i);
            Shark.FB_MissionBase smbmission = FB_MissionBaseProvider.Instance.GetDataById(vMissionUnit.MissionId);
            if (smbmission != null && smbmission.MissionType == 0) //主线任务
            {
                m_mainMissionItem = cutItem;
            }

            if (nHighLightMissionId == -1)
            {
                nHighLightMissionId = cutItem.SetHighLight(m_HighLightClickCache);
            }
        }

        if (nHighLightMissionId == -1)
        {
            if (m_MissionHelpItem != null && m_MissionHelpItem.gameObject != null && m_MissionHelpItem.gameObject.activeInHierarchy)
            {
                m_MissionHelpItem.Hide();
            }
        }

        if (m_MissionList.Count > 0 && gameObject.activeSelf)
        {
            // 延迟位置更新，默认一帧延迟的话Table里面的更新可能不及时
            StartCoroutineManager.inst.StartCoroutine( WaitReposition() );
        }
    }

    float LastExeUpdateInspectorMissionParamtTime = 0.0f;
    /// <summary>
    /// 通过任务ID找到对应的Item更新他的任务
    /// </summary>
    /// <param name="nMissionId"></param>
    void UpdateInspectorMissionParam(int nMissionId)
    {
        if (Time.time - LastExeUpdateInspectorMissionParamtTime < 1.0f)
        {
            return;
        }
        int nHighLightMissionId = -1;
        m_missionSectionData.IsCanGetSectionReward();

        for (int i = 0; i < missionItemContainerTr.childCount; i++)
        {
            GameObject go = missionItemContainerTr.GetChild(i).gameObject;
            MissionShortCutItem missionCutItem = ComponentFactory.Inst.GetComponent<MissionShortCutItem>(go);

            if (missionCutItem != null && missionCutItem.MissionUnit.MissionId == nMissionId)
            {
                missionCutItem.RefreshMissionParam();

                if (nHighLightMissionId != -1)
                {
                    break;
                }

                nHighLightMissionId = missionCutItem.SetHighLight(m_HighLightClickCache);
                break;
            }
        }

        if (nHighLightMissionId == -1)
        {
            if((nMissionId != 1332) && (nMissionId != 1333) && (nMissionId != 1334) && (nMissionId != 1335)){
                m_MissionHelpItem.Hide();
            }

        }

        if (missionItemContainerTr.childCount > 0 && gameObject.activeSelf)
        {
            // 延迟位置更新，默认一帧延迟的话Table里面的更新可能不及时
            StartCoroutineManager.inst.StartCoroutine( WaitReposition() );
        }

        LastExeUpdateInspectorMissionParamtTime = Time.time;
    }

    void UpdateInspectorMissionState(int nMissionId)
    {
        int nHighLightMissionId = -1;

        m_missionSectionData.IsCanGetSectionReward();

        Shark.MissionUnit missionUnit = GameManager.gameManager.MissionManager.GetMissionUnit(nMissionId);
        for (int i = 0; i < missionItemContainerTr.childCount; i++)
        {
            GameObject go = missionItemContainerTr.GetChild(i).gameObject;
            MissionShortCutItem missionCutItem = ComponentFactory.Inst.GetComponent<MissionShortCutItem>(go);

            if (missionCutItem != null && missionCutItem.MissionUnit.MissionId == nMissionId)
            {
                missionCutItem.InitShortCutItem(this, missionUnit, i);

                if (nHighLightMissionId != -1)
                {
                    break;
                }

                nHighLightMissionId = missionCutItem.SetHighLight(m_HighLightClickCache);
                break;
            }
        }

        if (nHighLightMissionId == -1)
        {
            m_MissionHelpItem.Hide();
        }

        if (missionItemContainerTr.childCount > 0 && gameObject.activeSelf)
        {
            // 延迟位置更新，默认一帧延迟的话Table里面的更新可能不及时
            StartCoroutineManager.inst.StartCoroutine( WaitReposition() );
        }
    }

    IEnumerator WaitReposition()
    {
        yield return new WaitForEndOfFrame();
        m_bNeedReposition = 2;
    }

    void UpdateSectionProc()
    {
        m_bIsNeedUpdateSectionProc = false;

        DestroyFlyEffect();

        Shark.FB_MissionSectionReward vMissionSectionReward = null;
        int nPercent;

        if (m_missionSectionData.IsCanGetSectionReward())
        {
            vMissionSectionReward = FB_MissionSectionRewardProvider.Instance.GetDataById(m_missionSectionData.MissionSectionIdOfUnGetReward);
            nPercent = 100;
            AddFullEffect();

            // 充满发光
            InitSectionRewardInfo(vMissionSectionReward, nPercent);
        }
        else if (m_missionSectionData.IsAllSectionComplete)
        {
            List<Shark.FB_MissionSectionReward> vSectionList = FB_MissionSectionRewardProvider.Instance.ListData;

            m_sectionNameLabel.text = StrDictionary.GetClientDictionaryString(11421);
			m_percentLabel.text = "100%";
            m_rewardTipsLabel.gameObject.SetActive(false);
			m_sectionProcSlider.value = 1f;
            if (vSectionList.Count > 0)
            {
                Shark.FB_MissionSectionReward vReward = vSectionList[vSectionList.Count - 1];
                
                m_sectionIconSprite.spriteName = vReward.Icon;
                m_orderNameLabel.text = StrDictionary.GetClientDictionaryString(2000020, vReward.ID);
            }

            RemoveFullEffect();
            RemoveGrowUpEffect();


        }
        else
        {
            vMissionSectionReward = FB_MissionSectionRewardProvider.Instance.GetDataById(
                m_missionSectionData.MissionSectionId);
            nPercent = m_missionSectionData.MissionSectionPercent;
            RemoveFullEffect();
            InitSectionRewardInfo(vMissionSectionReward, nPercent);
        }

    }

    void AddFullEffect()
    {
        m_bIsShowFullEffect = true;
        if(m_SectionArrow){
            if(!m_SectionArrow.activeInHierarchy){
                FinishSection = true;
                m_SectionArrow.SetActive(true);
                m_MissionHelpItem.Hide();
            }
        }

        if (!m_fullEffectPoint.activeSelf)
        {
            m_fullEffectPoint.SetActive(true);
        }
        if (m_fullEffectPointTr.childCount > 0)
        {
            return;
        }

        NGUITools.AddChild(m_fullEffectPoint, m_prfbFullEffect, false);
    }

    void RemoveFullEffect()
    {
        m_bIsShowFullEffect = false;
        m_fullEffectPoint.SetActive(false);
        if (m_SectionArrow){
            if(m_SectionArrow.activeInHierarchy){
                m_SectionArrow.SetActive(false);
                
            }
            
        }

        if(FinishSection){
            FinishSection = false;
            UpdateMissionList();
        }
    }

    void AddGrowUpEffect()
    {
        if (!m_growUpEffectPoint.activeSelf)
        {
            m_growUpEffectPoint.SetActive(true);
        }
        if (m_growUpEffectPoint.transform.childCount > 0)
        {
            return;
        }
        GameObject vEffect = NGUITools.AddChild(m_growUpEffectPoint, m_prfbGrowUpEffect, false);

        if (!m_growUpEffectPoint.activeSelf)
        {
            m_growUpEffectPoint.SetActive(true);
        }
    }

    void RemoveGrowUpEffect()
    {
        m_growUpEffectPoint.SetActive(false);
    }

    void InitSectionRewardInfo(Shark.FB_MissionSectionReward vMissionSectionReward, int nPercent)
    {
        if (vMissionSectionReward == null)
            return;

        m_nCurrPercent = nPercent;

        m_sectionProcSlider.value = nPercent / 100f;
        SetCurrentSection(vMissionSectionReward.ID);
        m_sectionIconSprite.spriteName = m_missionSectionReward.Icon;

        SetSectionPercent(nPercent);
    }

    void SetSectionPercent(int nPercent)
    {
        StringBuilder vStr = new StringBuilder();
        vStr.Append(nPercent).Append("%");
        m_percentLabel.text = vStr.ToString();

        if (nPercent == 0)
        {
            if (m_growUpEffectPoint.activeSelf)
            {
                m_growUpEffectPoint.SetActive(false);
            }
        }
        else
        {
            if (!m_growUpEffectPoint.activeSelf)
            {
                m_growUpEffectPoint.SetActive(true);
            }
        }
    }
    public override void Update()
    {
        
        if (m_bNeedReposition > 0 && missionItemContainer)       // 展开或者收起界面时候，重新进行拍戏
        {
            missionItemContainer.GetComponent<UITable>().Reposition();
            if (m_MissionHelpItem != null && m_MissionHelpItem.gameObject.activeInHierarchy)
            {
                m_MissionHelpItem.Reposition();
            }
            m_bNeedReposition--;
        }
#if UNITY_IPHONE
        if(Input.touchCount > 1){
            UIProfessionCamera._instance.BeginDrag();     
        }
#endif
        UpdateSectionSliderBar();

        if (m_fTimeCheck > 0 && m_fTimeCheck < Time.time)
        {
            m_fTimeCheck = -1f;
            ExeUpdateMissionList();
        }
    }

    #region 经验条UI更新和管理
    void UpdateSectionSliderBar()
    {
        if (!m_bIsNeedUpdateSectionProc)
        {
            return;
        }
        if (m_nTargetPercent == 0)
        {
            return;
        }

        if (m_nCurrPercent != m_nTargetPercent)
        {
            m_nCurrPercent += m_nDetaPercent;
            if (m_nCurrPercent >= m_nTargetPercent)
            {
                m_nCurrPercent = m_nTargetPercent;
                m_bIsNeedUpdateSectionProc = false;
            }
            if (m_nCurrPercent == 100)
            {
                AddFullEffect();
            }
            else
            {
                if (m_fullEffectPointTr.childCount > 0)
                {
                    RemoveFullEffect();
                }
            }

            SetSectionPercent(m_nCurrPercent);
            m_sectionProcSlider.value = m_nCurrPercent / 100f;
        }
    }
    #endregion

    #region 任务显示
    void ResetScrollView()
    {
        if (m_ScrollView)
        {
            m_ScrollView.ResetPosition();
        }
    }

    List<Shark.MissionUnit> GetMissionUnitSortList()
    {
        List<Shark.MissionUnit> result = new List<Shark.MissionUnit>();

        //首先把正在进行的任务加进去
        Dictionary<int, Shark.MissionUnit>.ValueCollection Collection = GameManager.gameManager.MissionManager.Missions.MissionDict.Values;

        int nSortCount = 0;
        foreach (Shark.MissionUnit missionBase in Collection)
        {
            if (Shark.MissionManager.IsMissionNeedFilter(missionBase.MissionId))
            {
                continue;
            }

            if (nSortCount >= 20)
            {
                break;
            }
            result.Add(missionBase);
            nSortCount++;
        }

        //然后把可以接取的任务加进去

        if (GameManager.gameManager.MissionManager.MissionCache != null)
        {
            //把限制等级自动支线的排序
            if (result.Count < 20)
            {
                List<int> lockLevelAuto = GameManager.gameManager.MissionManager.MissionCache.GetMissionCanAccept(1, 20 - result.Count);
                if (lockLevelAuto.Count > 0)
                {
                    lockLevelAuto.Sort(Shark.MissionManager.GetMissionBranchSort);
                    Shark.MissionUnit tempUnit = new Shark.MissionUnit(lockLevelAuto);
                    result.Add(tempUnit);
                }
            }
            //然后把可接取的主线任务加进去
            if (result.Count < 20)
            {
                List<int> MissionIDList = GameManager.gameManager.MissionManager.MissionCache.GetMissionCanAccept(4, 20 - result.Count);
                for (int i = 0; i < MissionIDList.Count; i++)
                {
                    Shark.MissionUnit tempUnit = new Shark.MissionUnit(MissionIDList[i]);
                    result.Add(tempUnit);
                }
            }
            //然后把可接取的支线任务加进去
            if (result.Count < 20)
            {
                List<int> MissionIDList = GameManager.gameManager.MissionManager.MissionCache.GetMissionCanAccept(0, 20 - result.Count);
                for (int i = 0; i < MissionIDList.Count; i++)
                {
                    Shark.MissionUnit tempUnit = new Shark.MissionUnit(MissionIDList[i]);
                    result.Add(tempUnit);
                }
            }
            //然后把可接取的日常任务加进去
            if (result.Count < 20)
            {
                int nDailyId = GameManager.gameManager.MissionManager.MissionCache.GetRiChangCanAccept();
                if (nDailyId != -1)
                {
                    Shark.MissionUnit tempUnit = new Shark.MissionUnit(nDailyId);
                    result.Add(tempUnit);
                }
            }
        }

        result.Sort(MissionItemCompare);

        return result;
    }

    public void UpdateMissionSelect()
    {
        if (missionItemContainer)
        {
            for (int i = 0; i < missionItemContainerTr.childCount; i++)
            {
                GameObject go = missionItemContainerTr.GetChild(i).gameObject;
                if (go)
                {
                    MissionShortCutItem cutItem = CheckAndAddComp<MissionShortCutItem>(go);
                    cutItem.SetSelect(false);
                }
            }
        }
    }

    void OnDragStart()
    {
        if (m_MissionHelpItem.gameObject.activeInHierarchy)
        {
            m_MissionHelpItem.Hide();
        }
    }

    void OnMoveEnd()
    {
        if (!m_MissionHelpItem.gameObject.activeInHierarchy)
        {
            m_MissionHelpItem.Show();
        }
    }

    public bool IsVisible(MissionShortCutItem vCutItem)
    {
        bool bVisible = false;

        if (!this.bVisiable)
        {
            return false;
        }
        if ( (vCutItem != null) && (m_ScrollView) && (m_ScrollView.panel) )
        {
            Vector3[] sv = m_ScrollView.panel.worldCorners;

            for (int i = 0; i < 4; ++i)
            {
                sv[i] = m_ScrollView.transform.InverseTransformPoint(sv[i]);
            }
            Vector3 item_tranform_pos = m_ScrollView.transform.InverseTransformPoint(vCutItem.transform.position);
            if (item_tranform_pos.y <= sv[1].y)
            {
                UIWidget vWidget = vCutItem.gameObject.GetComponent<UIWidget>();
                if (vWidget != null)
                {
                    int height = vWidget.height;
                    if (item_tranform_pos.y - height >= sv[0].y)
                    {
                        bVisible = true;
                    }
                }
                else
                {
                    bVisible = true;
                }
            }
        }
        return bVisible;
    }

    public void ClickHLMission(int nMissionId)
    {
        if (m_HighLightClickCache.ContainsKey(nMissionId))
        {
            m_HighLightClickCache[nMissionId] = false;
        }
    }

    #endregion

    #region //经验条特效表现
    Dictionary<int, List<Shark.FB_TheInherit>> theData = new Dictionary<int, List<Shark.FB_TheInherit>>();
    private GameObject m_ZhanJiaRoot;
    private GameObject m_ZhanJiaLock;
    private GameObject m_ZhanJiaOpen;
    private GameObject m_ZhanJiaEffect;
    private GameObject m_ZhanJiaQiPao;
    private GameObject m_ZhanJiaRedPoint;
    private GameObject m_SectionRoot;
    private GameObject m_InheritRoot;
    private UISprite m_InheritSprite;
    private UILabel m_InheritChapter;
    private UILabel m_InheritDes;
    private GameObject m_InheritLockDes;
    private GameObject m_InheritEffect;
    private GameObject m_InheritQiPao;
    private GameObject m_InheritRedPoint;
    void InitMissionItems(int count)
    {
        while (missionItemContainerTr.childCount < count)
        {
            GameObject vMissionItem = NGUITools.GetChild(missionItemContainer, itemRoot01, missionItem);
            vMissionItem.transform.localPosition = new Vector3(0, vMissionItem.transform.localPosition.y, vMissionItem.transform.localPosition.z);
            vMissionItem.SetActive(true);

            StringBuilder vStr = MyStrBuilder.Get();
            vStr.Append("MissionItem_");
            vStr.Append(missionItemContainerTr.childCount - 1);
            string strName = vStr.ToString();
            MyStrBuilder.Recycle(vStr);
            vMissionItem.gameObject.name = strName;
        }

        NGUITools.HideChildren(missionItemContainer, itemRoot01, count);
    }

    void FlySectionEffect(int nTargetPercent)
    {
        int teCount = m_targetPercentList.Count;
        //不存在或者重复的直接返回，避免漏掉动画效果
        if ((m_nCurrPercent == nTargetPercent) ||
            (teCount > 0 && m_targetPercentList[teCount - 1] == nTargetPercent)
            )
            return;
        m_targetPercentList.Add(nTargetPercent);

        StartFlyEffect();
    }

    // 经验条飞行的特效
    void StartFlyEffect()
    {
        Vector3 fromPt = Vector3.zero;
        GameObject effectGo = NGUITools.AddChild(m_flyEffectPoint.gameObject, m_prfbBlueFlyEffect, false);
        effectGo.transform.localPosition = new Vector3(-10000, 0, 0);
        effectGo.SetActive(true);
        if (m_mainMissionItem != null)
        {
            fromPt = (m_SectionRoot.transform.localPosition - m_ScrollView.transform.localPosition - m_mainMissionItem.transform.localPosition) - (new Vector3(-130, 232, 0));
            fromPt.x = -100;
        }
        else
        {
            fromPt = (m_SectionRoot.transform.localPosition - m_ScrollView.transform.localPosition) - (new Vector3(-130, 232, 0));
            fromPt.x = -100;
        }

        TweenPosition flyTween = effectGo.AddComponent<TweenPosition>();
        flyTween.from = fromPt;

        flyTween.to = m_flyTargetPos;
        flyTween.duration = 0.5f;
        flyTween.PlayForward();
        flyTween.SetOnFinished(FlyEffectOver);

        m_flyEffectList.Add(effectGo);
    }

    void FlyEffectOver()
    {
        for (int i = 0; i < m_flyEffectList.Count; i++)
        {
            GameObject effectGo = m_flyEffectList[i];
            if (effectGo == null)
            {
                m_flyEffectList.RemoveAt(i);
                m_targetPercentList.RemoveAt(i);
                i--;
                continue;
            }
            Vector3 nowPos = effectGo.transform.localPosition;
            if ((m_flyTargetPos - nowPos).sqrMagnitude < 0.01f)
            {
                if (!m_delayToDeleteEffectList.Contains(effectGo))
                {
                    m_delayToDeleteEffectList.Add(effectGo);
                }

                m_flyEffectList.RemoveAt(i);

                m_bIsNeedUpdateSectionProc = true;
                m_nTargetPercent = m_targetPercentList[i];

                m_nDetaPercent = (int)((float)(m_nTargetPercent - m_nCurrPercent) * EXP_UPDATE_PERCENT);
                if (m_nDetaPercent < 1)
                {
                    m_nDetaPercent = 1;
                }

                m_targetPercentList.RemoveAt(i);
                StartCoroutineManager.inst.StartCoroutine( DelayToClear() );
                i--;
            }
        }
    }

    IEnumerator DelayToClear()
    {
        yield return new WaitForSeconds(0.8f);

        for (int i = 0; i < m_delayToDeleteEffectList.Count; i++)
        {
            if ((m_flyTargetPos - m_delayToDeleteEffectList[i].transform.localPosition).sqrMagnitude < 0.01f)
            {
                GameObject.Destroy(m_delayToDeleteEffectList[i]);
                m_delayToDeleteEffectList.RemoveAt(i);
                i--;
            }
        }
        for (int i = 0; i < m_flyEffectList.Count; i++)
        {
            if (m_flyEffectList[i] == null)
            {
                m_flyEffectList.RemoveAt(i);
            }
        }

        if (m_flyEffectPoint != null && m_flyEffectPoint.transform.childCount > 0)
        {
            NGUITools.DestroyChildren(m_flyEffectPoint.transform);
        }
    }

    void DestroyFlyEffect()
    {
        if (m_fullEffectPoint == null)
            return;

        m_flyEffectList.Clear();
        m_targetPercentList.Clear();
        m_delayToDeleteEffectList.Clear();

        if (GameManager.gameManager != null)
        {
            StartCoroutineManager.inst.StartCoroutine( DelayToClear() );
        }
    }
    #endregion

    #region //按钮处理事件
    public void SectionProcBtnOnClick()
    {
        if (m_missionSectionData.IsCanGetSectionReward())
        {
            UIManager.ShowUI(eUIID.MissionReward);
            GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.SoundResource.SOUND_LIQUANGUAP);
        }
        else
        {
            UIManager.ShowUI(eUIID.BroadSword);
            return;
        }
    }

    void ControlEffect2(bool bFlag)
    {
        m_fullEffectPoint.SetActive(bFlag && m_bIsShowFullEffect);
    }

    int MissionItemCompare(Shark.MissionUnit vUnitX, Shark.MissionUnit vUnitY)
    {
        if (vUnitX.BranchList.Count != vUnitY.BranchList.Count)
        {
            return vUnitY.BranchList.Count - vUnitX.BranchList.Count;
        }

        Shark.FB_MissionBase vXBase = FB_MissionBaseProvider.Instance.GetDataById(vUnitX.MissionId);
        Shark.FB_MissionBase vYBase = FB_MissionBaseProvider.Instance.GetDataById(vUnitY.MissionId);

        if (vXBase == null || vYBase == null)
            return 0;

        if (vXBase.Id == vYBase.Id)
            return 0;
        if (vXBase.MissionType == Shark.MissionManager.EShark_MissionType.DayFlag)
        {
            return -1;
        }
        if (vYBase.MissionType == Shark.MissionManager.EShark_MissionType.DayFlag)
        {
            return 1;
        }

        if(vXBase.MissionType == Shark.MissionManager.EShark_MissionType.Branch && GameManager.gameManager.MissionManager.IsLevelLimitBranchMission(vUnitX))
        {
            return 1;
        }
        if (vXBase.MissionType == Shark.MissionManager.EShark_MissionType.Main)
        {
            if (GameManager.gameManager.MissionManager.IsLevelLimitMainMission(vUnitX))
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        if (vYBase.MissionType == Shark.MissionManager.EShark_MissionType.Main)
        {
            if (GameManager.gameManager.MissionManager.IsLevelLimitMainMission(vUnitY))
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        if (vXBase.MissionType == Shark.MissionManager.EShark_MissionType.DynamicEvent && vXBase.SubId == Shark.MissionManager.EShark_DynamicEventIndex.freemanberef)
        {
            return -1;
        }
        if (vYBase.MissionType == Shark.MissionManager.EShark_MissionType.DynamicEvent && vYBase.SubId == Shark.MissionManager.EShark_DynamicEventIndex.freemanberef)
        {
            return 1;
        }

        if (vXBase.MissionType == Shark.MissionManager.EShark_MissionType.MainActivity && vXBase.SubId == (int)Shark.MissionManager.EShark_ActivityIndex.Intensify)
        {
            return -1;
        }
        if (vYBase.MissionType == Shark.MissionManager.EShark_MissionType.MainActivity && vYBase.SubId == (int)Shark.MissionManager.EShark_ActivityIndex.Intensify)
        {
            return 1;
        }

        if (GameManager.gameManager.MissionManager.IsLevelLimitMission(vUnitX) && GameManager.gameManager.MissionManager.IsLevelLimitMission(vUnitY))
        {
            if (Mathf.Abs(vUnitX.GetTime() - vUnitY.GetTime()) > 500)
            {
                if (vUnitX.GetTime() > vUnitY.GetTime())
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        else
        {
            if (GameManager.gameManager.MissionManager.IsLevelLimitMission(vUnitX))
            {
                return 1;
            }
            if (GameManager.gameManager.MissionManager.IsLevelLimitMission(vUnitY))
            {
                return -1;
            }
        }

        int nXOrder = Shark.MissionManager.GetMissionTypeSort(vXBase.MissionType);
        int nYOrder = Shark.MissionManager.GetMissionTypeSort(vYBase.MissionType);
        if (nXOrder == nYOrder)
        {
            if (vUnitX.State == vUnitY.State)
            {
				if(vUnitX.MissionId>=1600 && vUnitX.MissionId<1650)
				{
					return -1;
				}
				else if(vUnitY.MissionId>=1600 && vUnitY.MissionId<1650)
				{
					return 1;
				}
				else
				{
					return vUnitX.MissionId - vUnitY.MissionId;
				}
            }
            else
            {
                return (int)vUnitY.State - (int)vUnitX.State;
            }
        }
        else
        {
            return nXOrder - nYOrder;
        }
    }
    #endregion

    private void TheZhanJiaBtnOnClick()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 552))
        {
            MessageTipManager.ShowTips(14552);
            return;
        }
        UIManager.ShowUI(eUIID.EquipRefine);
    }

    void CheckZhanJiaRedPoint()
    {
        ZhanJiaData playerData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 552))
        {
            return;
        }
        bool bDecomposePage = playerData.IsShowDecomposeRedPoint();
        bool bBagPage = playerData.IsShowBagRedPoint();
        bool bTrainPage = playerData.IsShowTrainRedPoint();
        bool bHisTabPage = playerData.IsShowAllHistoryTabRedPoint();

        if (bDecomposePage || bBagPage || bTrainPage || bHisTabPage)
        {
            m_ZhanJiaRedPoint.SetActive(true);
        }
        else
        {
            m_ZhanJiaRedPoint.SetActive(false);
        }
    }

    void InitInheritData()
    {
        List<Shark.FB_TheInherit> data = FB_TheInheritProvider.Instance.ListData;
        for (int i = 0; i < data.Count; i++)
        {
            int InheritId = data[i].InheritId;
            if (theData.ContainsKey(InheritId))
            {
                theData[InheritId].Add(data[i]);
            }
            else
            {
                List<Shark.FB_TheInherit> value = new List<Shark.FB_TheInherit>();
                value.Add(data[i]);
                theData.Add(InheritId, value);
            }
        }
    }

    private bool GetFunctionOpenState()
    {
        return (GameManager.gameManager.PlayerDataPool.InheritData != null && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 503));
    }
    private void TheInheritBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.InheritData.MovStatu <= 0)
        {
            if (bClickTheInheritBtn)
            {
                return;
            }
            bClickTheInheritBtn = true;
        }

        WellFired.TheInheritEvent.GetMovState = GetFunctionOpenState;
        bool bFlag = TheInheritUI.CheckPlayMov();
        if (GameManager.gameManager.PlayerDataPool.InheritData != null
            && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 503))
        {

            float a = bFlag ? 1f : 0f;
            AddAndProcessCoroutine(this.OpenTheInheritUIDelay(a));
            m_InheritQiPao.SetActive(false);
        }
    }

    bool bClickTheInheritBtn = false;
    private void ResetTheInheritBtn()
    {
        bClickTheInheritBtn = false;
    }

    IEnumerator OpenTheInheritUIDelay(float second)
    {
        yield return new WaitForSeconds(second);
        UIManager.ShowUI(eUIID.TheInherit);
    }

    void UpdateInheritInfo(int a)
    {
        UpdateInheritInfo();
    }

    void UpdateInheritInfo()
    {
        bool bIsFinshInherit = true;
        List<Shark.FB_TheInherit> Banks = FB_TheInheritProvider.Instance.ListData;
        int SectionId = GameManager.gameManager.PlayerDataPool.InheritData.SectionId;

        bool bIsAllComplete = false;
        {
            bIsAllComplete = SectionId >= Banks.Count;
        }

        m_InheritRedPoint.SetActive(false);

        if (bIsAllComplete && GameManager.gameManager.PlayerDataPool.PassiveSkillList.Contains(409000 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai))
        {
            Shark.FB_FunctionBase vFunc = FB_FunctionBaseProvider.Instance.GetDataById(552);
            if (vFunc == null)
            {
                LogModule.ErrorLog("Can Not Get FunctionBase Table id: " + 552);
                return;
            }
            if (vFunc.UnlockType == 4)
            {
                m_ZhanJiaRoot.SetActive(false);
                m_InheritRoot.SetActive(true); 
                m_InheritChapter.gameObject.SetActive(true);
                m_InheritDes.gameObject.SetActive(true);
                m_InheritLockDes.SetActive(false);
                m_InheritChapter.text = StrDictionary.GetClientDictionaryString(350021);
                m_InheritDes.text = StrDictionary.GetClientDictionaryString(350024);
                m_InheritEffect.SetActive(false);
                m_InheritSprite.spriteName = "theInherit0";
            }
            else
            {
                m_InheritRoot.SetActive(false);
                if (GameManager.Instance.PlayerDataPool.AttrData.Level < 500)
                {
                    m_ZhanJiaLock.SetActive(true);
                    m_ZhanJiaOpen.SetActive(false);
                }
                else
                {
                    m_ZhanJiaLock.SetActive(false);
                    m_ZhanJiaOpen.SetActive(true);
                    CheckZhanJiaRedPoint();
                }
                m_ZhanJiaRoot.SetActive(true);
            }
        }
        else
        {
            if (bIsAllComplete)
            {
                m_InheritRedPoint.SetActive(true);
            }
            m_ZhanJiaRoot.SetActive(false);
            m_InheritRoot.SetActive(true); 
            Shark.FB_TheInherit DataById = FB_TheInheritProvider.Instance.GetDataById(SectionId);
            if (DataById == null)
            {
                return;
            }
            for (int i = 0; i < DataById.AchievementIDListLength; i++)
            {
                int achievementId = DataById.GetAchievementIDList(i);
                Shark.SMDAchievementUnitData unitData = GameManager.gameManager.PlayerDataPool.HonorData.GetAchvSMDDataById(achievementId);

                if (unitData == null || unitData.Status != (int)Shark.EAchieveType.Complete)    // 该成就还没有完成
                {
                    bIsFinshInherit = false;
                    break;
                }
            }
           
            if (bIsFinshInherit)
            {
                int nBankID = (SectionId + 1) / 3;
                if (GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count == nBankID)// 排除奖励没有领取的情况
                {
                    SectionId = SectionId + 1;
                }
            }
            SectionId = SectionId < Banks.Count ? SectionId : Banks.Count - 1;
            Shark.FB_TheInherit vInherit = FB_TheInheritProvider.Instance.GetDataById(SectionId);
            m_InheritSprite.spriteName = "theInherit" + vInherit.InheritId;

            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 503))
            {
                m_InheritChapter.gameObject.SetActive(true);
                m_InheritDes.gameObject.SetActive(true);
                m_InheritLockDes.SetActive(false);
                var achvList = theData[SectionId / 3];
                int all = 0;
                int completeCount = 0;
                int finishCount = 0;
                int currentId = 0;
                for (int a = 0; a < achvList.Count; a++)
                {
                    var idList = hotfix.FB.FBTools.GetListInt(achvList[a].GetAchievementIDList, 
                        achvList[a].AchievementIDListLength);
                    all += idList.Count;

                    if (achvList[a].Id <= SectionId)
                    {
                        for (int b = 0; b < idList.Count; b++)
                        {
                            var achieve = TheInheritUI.GetTheInheritAchievement(idList[b]);
                            if (achieve != null && achieve.Status >= (int)Shark.EAchieveType.Achieved)
                            {
                                completeCount++;
                            }
                            if (achieve != null && achieve.Status > (int)Shark.EAchieveType.Achieved)
                            {
                                finishCount++;
                            }

                            if (currentId == 0)
                            {
                                if (achieve == null || achieve.Status <= (int)Shark.EAchieveType.Achieved)
                                {
                                    currentId = idList[b];
                                }
                            }
                        }
                    }
                }
                //进度信息显示（最后一个章节已经完成）
                if (GameManager.gameManager.PlayerDataPool.InheritData.SectionId == Banks[Banks.Count - 1].Id && finishCount >= all)
                {
                    m_InheritChapter.text = StrDictionary.GetClientDictionaryString(350021);
                    m_InheritDes.text = StrDictionary.GetClientDictionaryString(350024);
                    m_InheritEffect.SetActive(false);
                }
                else
                {

                    int menpai = GameManager.gameManager.PlayerDataPool.m_AttrData.m_MenPai / 10 - 1;
                    m_InheritChapter.text = string.Format(achvList[0].GetInheritDesList(menpai), completeCount,
                    all);


                    if (currentId == 0)
                    {
                        int idCount = achvList[2].AchievementIDListLength;
                        currentId = achvList[2].GetAchievementIDList(idCount - 1);
                    }
                    Shark.FB_AchievementBase vTb = FB_AchievementBaseProvider.Instance.GetDataById(currentId);
                    //进度下一章节显示
                    if (GameManager.Instance.PlayerDataPool.AttrData.Level < vInherit.LevelLimit)
                    {
                        m_InheritDes.text = StrDictionary.GetClientDictionaryString(350025, vInherit.LevelLimit);
                        m_InheritEffect.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckTheInheritRed(SectionId - 1));
                    }
                    else
                    {
                        m_InheritDes.text = StrDictionary.GetClientDictionaryString(vTb.StrDictID);
                        m_InheritEffect.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckTheInheritRed(SectionId));
                    }
                }
            }
            else
            {
                m_InheritChapter.gameObject.SetActive(false);
                m_InheritDes.gameObject.SetActive(false);
                m_InheritLockDes.SetActive(true);
            }
        }
    }

    void UpdateInheritQiPao(Shark.FB_FunctionBase functionBase)
    {
        if (functionBase.ID == 503)
        {
            m_InheritQiPao.SetActive(true);
        }
    }

}
