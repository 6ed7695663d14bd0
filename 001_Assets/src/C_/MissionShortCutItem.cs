/*
 * Shows one entry of a mission shortcut list and keeps it in step with mission data and user
 * input. InitShortCutItem reads the mission tables and classifies the entry as common, branch or
 * RiChang. It then fills the name and description labels, the type sprite, the reward icon and the
 * shoe button. For timed missions, a start time built from two 32-bit mission params and a
 * failure-condition limit give the remaining seconds, and a repeating TimerManager timer refreshes
 * that text every 0.5 s until it runs out. SetHighLight and a click both work through the owning
 * MissionShortCut, which holds the shared help bubble and reposition flag. Awake must run before
 * InitShortCutItem because it wires every widget.
 */
using System.Collections;
using System.Collections.Generic;
using Games;
using Games.Item;
using GameUI;
using Games.GlobeDefine;
using Games.UIBehaviour;
using Shark;
using UnityEngine;
using GamePath;

public class MissionShortCutItem : ComponentBase
{
    private UILabel nameLabel = null;
    private UILabel descLabel = null;
    /// <summary>
    /// Awake replaces this with an instantiated copy parented under m_Bg1 when m_Group is set. Its
    /// active state is then the highlight flag read by SetHighLight, InitHelpItem, IsHL and
    /// OnMissionItemClick.
    /// </summary>
    private GameObject m_HighLightEffect = null;
    private GameObject m_ShoeBtn = null;
    private GameObject m_MissionInfos = null;

    public Transform m_Pos;// 移动界面位置层

    GameObject m_Group = null;
    UIWidget m_GroupWidget;
    GameObject m_EffectParent = null;// 粒子父节点
    UISprite m_MissionTypeSprite = null;// Mission类型标志
    GameObject m_effectOnClick = null;// 点击列表内容时的粒子效果
    GameObject m_effectOnFinish = null; // 完成后的效果
    /// <summary>
    /// Created on the first matching mission-complete event and reused after that, so at most one
    /// finish effect exists per item.
    /// </summary>
    GameObject m_EffectObj = null;
    UIButton m_MissionBtn = null;// 任务组件
    Shark.MissionUnit m_MissionUnit = null;      // 任务数据
    MissionShortCut m_MissionShortCut = null;     // 隶属于
    UISprite m_BgSprite = null;
    UIWidget m_Bg1;
    UIWidget m_Widget;
    Animator m_Animator;
    public Shark.MissionUnit MissionUnit
    {
        get { return m_MissionUnit; }
    }

    int m_nLastClickMissId = -1;

    /// <summary>
    /// Position in the owner list, set by InitShortCutItem; only entries with an index below 3 show
    /// a help bubble in InitHelpItem.
    /// </summary>
    int m_nIndex;

    bool m_bIsNeedTimeRecord = false;//是否需要计时

    UIItemCtrl m_ItemCtrl = null;

    /// <summary>
    /// Computed once in Awake and passed to UIItemCtrl.ChangeItem for every reward icon this item
    /// shows.
    /// </summary>
    int m_BitNum;

    string m_strMissionTime = string.Empty;//任务时间
    string m_strMissionDesc = string.Empty;//任务描述

    /// <summary>
    /// Actually holds the next Time.time at which UpdateMissionTime may refresh. CreateTimer resets
    /// it to 0 so the first refresh runs at once.
    /// </summary>
    float m_fLastMinute = 0f;//上一次操作时间
    /// <summary>
    /// Limit in the same unit as ServerTimeHelper.CurServerTime, since GetTimeSpabSub subtracts
    /// elapsed server time from it before dividing by 1000; 0 or below means no countdown.
    /// </summary>
    float m_fTime = -1f;//总时间
    float m_fLabelIntervalTime = 0.5f;//刷新频率

    /// <summary>
    /// -1 while no TimerManager timer is running; CreateTimer, UpdateMissionTime and OnDestroy all
    /// keep it in step with the timer they create or remove.
    /// </summary>
    int timerID = -1;


    /// <summary>
    /// Mission id whose highlight was last turned on by InitHelpItem, passed to the owner's
    /// ClickHLMission on click; hiding the highlight does not reset it.
    /// </summary>
    private int nHLMissionId = -1;
    public int HLMissionId { get { return nHLMissionId; } }

    /// <summary>
    /// 子任务类型，旗下挂载支线任务就是主任务，其他为旗下自己的子任务
    /// </summary>
    public enum EItemType
    {
        Type_Common = 0,
        Type_Branch = 1,        // 支线任务，旗下挂载支线任务就是主任务
        Type_RiChang = 2,
    }
    /// <summary>
    /// Set in InitShortCutItem: Type_Branch when any branch id lies outside 40001..40020, otherwise
    /// Type_Common, and Type_RiChang whenever the base data SubId is 19, which overrides both.
    /// </summary>
    private EItemType m_eItemType = EItemType.Type_Common;

    public EItemType ItemType
    {
        get { return m_eItemType; }
    }

    /// <summary>
    /// Values of FB_MissionBonus.ItemFlagIndex that GetItemId understands; 0 to 2 also serve
    /// directly as indexes into the bonus item lists.
    /// </summary>
    private enum ItemFlagId
    {
        ItemFlag_Com0 = 0,
        ItemFlag_Com1 = 1,
        ItemFlag_Com2 = 2,
        ItemFlag_MenPai = 10,
        ItemFlag_Gold = 11,
        ItemFlag_Exp = 12,
    }
    /// <summary>
    /// Widgets are taken from the attribute list by fixed index, so the prefab's list order must
    /// match these slots. OnEnable is called directly to register the mission-complete listener.
    /// </summary>
    public override void Awake()
    {
        AttributeList tAttrList = GetAttrList();

        m_Widget = gameObject.GetComponent<UIWidget>();
        nameLabel = tAttrList.m_lstLabel[0];
        descLabel = tAttrList.m_lstLabel[1];
        m_MissionTypeSprite = tAttrList.m_lstSprite[0];
        m_BgSprite = tAttrList.m_lstSprite[1];
        m_HighLightEffect = tAttrList.m_lstGameObj[0];
        m_ShoeBtn = tAttrList.m_lstGameObj[1];
        m_MissionInfos = tAttrList.m_lstGameObj[2];
        // 移动界面位置层
        m_Pos = tAttrList.m_lstGameObj[3].transform;
        m_Group = tAttrList.m_lstGameObj[4];
        m_GroupWidget = m_Group.GetComponent<UIWidget>();
        m_EffectParent = tAttrList.m_lstGameObj[5];
        m_effectOnClick = tAttrList.m_lstGameObj[6];
        m_effectOnFinish = tAttrList.m_lstGameObj[7];
        m_Bg1 = tAttrList.m_lstGameObj[8].GetComponent<UIWidget>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(tAttrList.m_lstGameObj[9]);
        tAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnShoeClick));
        if (m_Group)
        {
            // The click and highlight prefabs from the list are instantiated under the background
            // widgets and the fields now point at the copies; both particle clips get a fixed
            // height of 80.
            m_effectOnClick = NGUITools.AddChild(m_BgSprite.gameObject, m_effectOnClick);
            m_effectOnClick.GetComponent<UIParticleClip>().SetLocalHeight(80);
            m_effectOnClick.SetActive(false);
            m_HighLightEffect = NGUITools.AddChild(m_Bg1.gameObject, m_HighLightEffect);
            m_HighLightEffect.GetComponent<UIParticleClip>().SetLocalHeight(80);
            m_Widget = gameObject.GetComponent<UIWidget>();
            m_MissionBtn = m_Group.GetComponent<UIButton>();
            m_MissionBtn.onClick.Add(new EventDelegate(OnMissionItemClick));
        }

        // Triggered with "Play" on each item click while the shoe button is visible.
        m_Animator = m_ShoeBtn.GetComponent<Animator>();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4401);
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_MissionComplete, OnMissionComplete);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_MissionComplete, OnMissionComplete);
    }

    public override void OnDestroy()
    {
        OnDisable();
        TimerManager.Inst.RemoveTimer(timerID);
    }

    /// <summary>
    /// Listener for Event_MissionComplete. It acts only when the completed id is this entry's own
    /// mission and is not 51; it then shows the finish effect and schedules it to hide.
    /// </summary>
    public void OnMissionComplete(int nMissionId)
    {
        if (m_MissionUnit == null)
        {
            LogModule.DebugLog(" m_MissionUnit is null");
            return;
        }

        if (m_MissionUnit.MissionId == nMissionId)
        {
            if (nMissionId == 51) return;
            if (m_EffectObj == null)
            {
                m_EffectObj = NGUITools.AddChild(m_EffectParent.gameObject, m_effectOnFinish);
            }
            m_EffectObj.SetActive(true);

            RemoveCoroutine(SetEffectDone());
            AddAndProcessCoroutine(SetEffectDone());
        }
    }

    /// <summary>
    /// Hides the finish effect 2.1 seconds after it was shown; the null check covers an effect that
    /// was never created.
    /// </summary>
    IEnumerator SetEffectDone()
    {
        yield return new WaitForSeconds(2.10f);

        if (m_EffectObj != null)
        {
            m_EffectObj.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the first mission of this entry that should be highlighted, shows its help bubble
    /// and returns its id, or hides the highlight and returns -1. vCaches belongs to the caller and
    /// is shared across items. A mission with guide text is added as true the first time it is
    /// seen, and it wins while its entry stays true, so the caller can set the entry to false to
    /// suppress that mission.
    /// </summary>
    public int SetHighLight(Dictionary<int, bool> vCaches)
    {
        if (!m_HighLightEffect)
        {
            return -1;
        }

        if (MissionUnit == null)
        {
            m_HighLightEffect.SetActive(false);
            return -1;
        }

        List<int> AllMissions = new List<int>();


        // The candidates are the unit's own mission for Type_Common, the same for Type_RiChang
        // only while the player level is below 100, and otherwise every id in m_BranchList.
        if (m_eItemType == EItemType.Type_Common)
        {
            AllMissions.Add(MissionUnit.MissionId);
        }
        else if (m_eItemType == EItemType.Type_RiChang)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level < 100) AllMissions.Add(MissionUnit.MissionId);
        }
        else
        {
            AllMissions.AddRange(MissionUnit.m_BranchList);
        }

        for (int i = 0; i < AllMissions.Count; i++)
        {
            int nId = AllMissions[i];
            FB_MissionDictionary data = FB_MissionDictionaryProvider.Instance.GetDataById(nId);
            // A candidate missing either its dictionary row or its base row is skipped entirely,
            // including for the common tip below.
            if (data != null)
            {
                FB_MissionBase baseData = FB_MissionBaseProvider.Instance.GetDataById(nId);
                if (baseData != null)
                {
                    // GuideText -1 means no guide; InitHelpItem shows -2 as an arrow.
                    if (data.GuideText != -1)
                    {
                        if (!vCaches.ContainsKey(nId))
                        {
                            vCaches.Add(nId, true);
                        }

                        if (vCaches[nId])
                        {
                            InitHelpItem(nId);
                            return nId;
                        }
                    }

                    // Reached when there is no guide text or its cache entry is false. The common
                    // tip belongs to the unit rather than to nId, so it goes to the first
                    // candidate with both table rows.
                    if (m_MissionUnit.CommonTipStrId != -1)
                    {
                        InitHelpItem(nId, m_MissionUnit.CommonTipStrId);
                        // 使用了后就不再显示
                        m_MissionUnit.CommonTipStrId = -1;
                        return nId;
                    }
                }
            }
        }

        // No candidate qualified, for example an empty branch list, level 100 or above for
        // RiChang, or every guide cached as false with no common tip.
        m_HighLightEffect.SetActive(false);
        return -1;
    }

    /// <summary>
    /// 显示高亮及帮助气泡
    /// </summary>
    private void InitHelpItem(int nMissionId, int nCommonTipStrId = -1)
    {
        if (!m_HighLightEffect.activeInHierarchy)
        {
            m_HighLightEffect.SetActive(true);
        }
        nHLMissionId = nMissionId;

        if (m_nIndex < 3)
        {
            FB_MissionDictionary dictMissionData = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
            FB_MissionBase baseMissionData = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
            MissionHelpItem.EHelpState eState = MissionHelpItem.EHelpState.SubMissionDict;
            if (baseMissionData != null)
            {
                eState = baseMissionData.MissionType == 0 ? MissionHelpItem.EHelpState.MainMissionDict : MissionHelpItem.EHelpState.SubMissionDict;
            }

            if(dictMissionData!=null)
            {
                if (nCommonTipStrId != -1)
                {
                    // 注意，这里改变成用一个通用的气泡显示机制来输出气泡文本
                    m_MissionShortCut.m_MissionHelpItem.Init(this, eState, nCommonTipStrId);
                    return;
                }
                if (dictMissionData.GuideText != -1)
                {
                    eState = (dictMissionData.GuideText == -2) ? MissionHelpItem.EHelpState.Arrow : eState;
                    int textId = dictMissionData.GuideText;
                    m_MissionShortCut.m_MissionHelpItem.Init(this, eState, textId);
                }
            }
        }
    }

    /// <summary>
    /// 设置高度,避免图片高度变化时,与背景图对不齐的问题
    /// </summary>
    void UpdateWidgetSize()
    {
        if (m_Widget && m_BgSprite)
        {
            if (m_Widget.height != m_BgSprite.height)
            {
                if (m_BgSprite.transform.localScale == Vector3.one)
                    m_Widget.height = m_BgSprite.height;
            }
        }
    }

    /// <summary>
    /// 重置大小
    /// </summary>
    void UpdateSize()
    {
        int h = nameLabel.height + descLabel.height + 14;
        m_BgSprite.height = h;
        m_GroupWidget.height = h;
        m_Bg1.height = h;
        m_Widget.height = h;
    }

    /// <summary>
    /// Binds the item to a unit and its owning list, then rebuilds the display. A null unit leaves
    /// the item unchanged. Non-branch entries that lack dictionary or base rows return early after
    /// the selection, owner, unit and type are set, so UpdateSize and CreateTimer are skipped for
    /// them.
    /// </summary>
    public void InitShortCutItem(MissionShortCut vMissionShortCut, Shark.MissionUnit vUnit, int nIndex)
    {
        if (vUnit == null)
        {
            return;
        }

        if (m_HighLightEffect)
        {
            m_HighLightEffect.SetActive(false);
        }

        m_nIndex = nIndex;

        // 设置选中
        SetSelect(vUnit.Select);

        // 刷新UI数据
        m_MissionShortCut = vMissionShortCut;
        m_MissionUnit = vUnit;

        // Counts only branch ids outside 40001..40020, so a unit whose branches all fall in that
        // range is treated as common. For example, branches {40005, 50001, 50002} give BranchCount
        // 2 and Type_Branch.
        int BranchCount = 0;
        for(int i = 0; i < vUnit.m_BranchList.Count; i++)
        {
            if (vUnit.m_BranchList[i] < 40001 || vUnit.m_BranchList[i] > 40020)
            {
                BranchCount++;
            }
        }

        m_eItemType = BranchCount == 0 ? EItemType.Type_Common : EItemType.Type_Branch;

        // 计算类型

        FB_MissionDictionary dictMissionData = FB_MissionDictionaryProvider.Instance.GetDataById(vUnit.MissionId);
        FB_MissionBase baseMissionData = FB_MissionBaseProvider.Instance.GetDataById(vUnit.MissionId);

        // A SubId of 19 overrides the branch classification, so such a unit goes down the
        // non-branch path even when it has countable branches.
        if (baseMissionData != null && baseMissionData.SubId == 19)
        {
            m_eItemType = EItemType.Type_RiChang;
        }

        // 刷新分支数据
        if (m_eItemType == EItemType.Type_Branch)
        {
            // 类型图标
            string strMissionTypeSprite = "MS_T1";
            m_MissionTypeSprite.spriteName = strMissionTypeSprite;
            nameLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11423);
            descLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11424, BranchCount);

            SetShoeActive(false);
            SetMissionItem(baseMissionData, false);
        }
        else
        {
            if (dictMissionData == null)
            {
                return;
            }

            if (baseMissionData == null)
            {
                return;
            }
            SetMissionItem(baseMissionData, true);
            // 特殊处理-半月相思特殊标记
            if (vUnit.MissionId >= 11101 && vUnit.MissionId <= 11108)
            {
                m_MissionTypeSprite.spriteName = "MS_T3";
            }
            else
            {
                string strMissionTypeSprite = "MS_T" + baseMissionData.MissionType;
                m_MissionTypeSprite.spriteName = strMissionTypeSprite;
            }

            string strContent = "";
            m_strMissionTime = string.Empty;
            // Doing and Finish build the follow text and time suffix the same way. InitMissionTime
            // skips the failure conditions when MissionUnit.State is Finish, so a finished mission
            // gets no countdown.
            switch (vUnit.State)
            {
                case EMission_State.eMState_Invalid:
                    {
                        nameLabel.text = GetMissionName(dictMissionData);
                        if(m_eItemType == EItemType.Type_RiChang)
                        {
                            m_strMissionDesc = StrDictionary.GetClientDictionaryString(11416);
                        }
                        else
                        {
                            m_strMissionDesc = StrDictionary.GetClientDictionaryString(11402);
                        }
                    }
                    break;
                case EMission_State.eMState_Doing:
                    {
                        nameLabel.text = GetMissionName(dictMissionData);

                        m_strMissionDesc = GameManager.gameManager.MissionManager.GetMissionFollowFormatTxt(vUnit);
                        InitMissionTime(vUnit.MissionId);
                        m_fLabelIntervalTime = 0.5f;//刷新频率
                        UpdateMissionTime();
                    }
                    break;
                case EMission_State.eMState_Finish:
                    {
                        nameLabel.text = GetMissionName(dictMissionData);
                        m_strMissionDesc = GameManager.gameManager.MissionManager.GetMissionFollowFormatTxt(vUnit);
                        InitMissionTime(vUnit.MissionId);
                        m_fLabelIntervalTime = 0.5f;//刷新频率
                        UpdateMissionTime();
                    }
                    break;
                case EMission_State.eMState_End:
                    {
                        nameLabel.text = GetMissionName(dictMissionData);
                        m_strMissionDesc = StrDictionary.GetClientDictionaryString(11407);
                    }
                    break;
            }

            // The time suffix was cleared before the switch, so Invalid and End entries show no
            // timer; [FBFFFF] is an NGUI color tag applied to the whole description.
            strContent = "[FBFFFF]" + m_strMissionDesc + m_strMissionTime;
            descLabel.text = strContent;
            // The shoe is hidden for last-round missions and for a RiChang unit in the Invalid
            // state; otherwise the base data's IsCanUseShoe decides.
            if (m_ShoeBtn)
            {
                if (GameManager.gameManager.MissionManager.IsLastRoundMission(vUnit.MissionId))
                {
                    SetShoeActive(false);
                }
                else
                {
                    if (m_eItemType == EItemType.Type_RiChang && vUnit.State == EMission_State.eMState_Invalid)
                    {
                        SetShoeActive(false);
                    }
                    else
                    {
                        SetShoeActive(baseMissionData.IsCanUseShoe);
                    }
                }
            }
        }
        // Both calls run only on paths that did not return early. CreateTimer relies on the
        // m_fTime left by InitMissionTime.
        UpdateSize();
        CreateTimer();
    }

    /// <summary>
    /// Returns without changing anything if the base row is missing. Otherwise m_fTime is reset to
    /// 0, so a mission with no recorded start time or no type-1 failure condition gets no
    /// countdown. A positive limit writes the first remaining-time text at once.
    /// </summary>
    void InitMissionTime(int nMissionId)
    {
        string timeString = string.Empty;

        Shark.FB_MissionBase missData = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
        if (missData == null)
        {
            return;
        }

        long nStartTime = GetMissionStartTime(nMissionId);
        m_fTime = 0;

        // 限时任务
        if (nStartTime > 0)
        {
            FB_MissionFailedBase failData = FB_MissionFailedBaseProvider.Instance.GetDataById(missData.FailedID);
            // 倒计时任务
            {
                if (failData != null && MissionUnit.State != EMission_State.eMState_Finish)
                {
                    // Scans the failure condition ids until the first -1. A later type-1 condition
                    // overwrites an earlier one, so the last one's first parameter becomes the
                    // limit.
                    for (int j = 0; j < failData.FailedIDListLength; ++j)
                    {
                        int nFailedID = failData.GetFailedIDList(j);
                        if (nFailedID == -1)
                        {
                            break;
                        }

                        FB_MissionFailedCondition condData =
                            FB_MissionFailedConditionProvider.Instance.GetDataById(nFailedID);
                        if(condData != null)
                        {
                            if (condData.Type == 1)
                            {
                                m_fTime = condData.GetParamList(0);
                            }
                        }
                        else
                        {
                            OutLog.Log(OutLog.LogType.NORMAL, "FB_MissionFailedCondition data is null");
                        }
                      
                    }
                }

                if (m_fTime > 0)
                {
                    m_bIsNeedTimeRecord = true;
                    // Converts the limit into the remaining whole seconds for the first display;
                    // UpdateMissionTime recomputes the same value on each tick.
                    long timesapconut = GetTimeSpabSub(nMissionId, (int)m_fTime);
                    timeString = GetTimeSpanText(timesapconut);

                    m_strMissionTime = timeString;
                    descLabel.text = m_strMissionDesc + m_strMissionTime;
                }
            }
        }
    }

    /// <summary>
    /// 获取字体的颜色
    /// </summary>
    string GetNameColor(int nMissionId)
    {
        Shark.FB_MissionBase baseMissionData = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
        string[] strColors = {
            "[FFEAC5]",//主线
			"[53c7ff]",//支线
			"[46fff0]",//隐藏支线
			"[5fffb9]",//奇缘   
			"[fc70ff]" //活动-百宝袋
        };

        string strColor = "[FFFFFF]";// default color is white.
        if (baseMissionData.MissionType >= 0 && baseMissionData.MissionType < strColors.Length)
        {
            strColor = strColors[baseMissionData.MissionType];
        }
        return strColor;
    }

    /// <summary>
    /// 获取任务名称
    /// </summary>
    /// <param name="vMissionDictionary"></param>
    /// <returns></returns>
    string GetMissionName(FB_MissionDictionary vMissionDictionary)
    {
        int nId = vMissionDictionary.Id;

        Shark.FB_MissionBase baseMissionData = FB_MissionBaseProvider.Instance.GetDataById(nId);

        string strColor = GetNameColor(nId);
        if (baseMissionData != null)
        {
            string strLvl = string.Empty;
            FB_MissionLimit limitMissionData = FB_MissionLimitProvider.Instance.GetDataById(nId);
            if (limitMissionData != null && limitMissionData.LowLevel > 0)
            {
                if (limitMissionData.LowLevel > 350)
                {
                    strLvl = "[" + Utils.GetLvlString(limitMissionData.LowLevel, true) + "]";
                }
                else
                {
                    strLvl = StrDictionary.GetClientDictionaryString_WithNameSex(11429, Utils.GetLvlString(limitMissionData.LowLevel, true));
                }
            }

            if (baseMissionData.SubId != -1)
            {
                Shark.FB_MissionRoundConfig roundData =
                    FB_MissionRoundConfigProvider.Instance.GetDataById(baseMissionData.SubId);
                if (roundData != null)
                {

                    // The round shows 0 for SubId 19 until the BaiBaoDai209 flag is set; otherwise
                    // it is the zero-based round in the section plus one.
                    int curCount = 0; //当前轮数
                    if (baseMissionData.SubId == 19 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMissionFlag_BaiBaoDai209))
                    {
                        curCount = 0; 
                    }
                    else
                    {
                        curCount = MissionRoundManager.Instance.GetRoundInSection(roundData.Id) + 1;
                    }
                    int curSection = MissionRoundManager.Instance.GetSection(roundData.Id); // 当前章节
                    int roundLvl = MissionRoundManager.Instance.GetRoundInCDTime(roundData.Id);//当前轮
                    // A section of 0 or beyond roundData.Sessions is shown as section 1.
                    if (curSection == 0 || curSection > roundData.Sessions)
                    {
                        curSection = 1;
                    }
                    // The title string receives, in order: current round, total rounds, section,
                    // total sections, the GetRoundInCDTime value and DoubleExp. [-] below closes
                    // the name color before the round title's own color starts.
                    string strRoundTitle = StrDictionary.GetClientDictionaryString(roundData.RoundTitle, curCount, roundData.Rounds, curSection, roundData.Sessions, roundLvl,roundData.DoubleExp);
                    string strName = strColor + strLvl + vMissionDictionary.MissionName + "[-]" + "[53c7ff]" + strRoundTitle;
                    return strName;
                }
            }
            else
            {
                string strName = strColor + strLvl + vMissionDictionary.MissionName;
                return strName;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 任务开始时间
    /// </summary>
    public static long GetMissionStartTime(int nMissionId)
    {
        int lowTime = (int)GameManager.gameManager.MissionManager.Missions.GetMissionParam(nMissionId, (int)EMissionFieldDefine.FieldIndex_StartTimeLow);
        int highTime = (int)GameManager.gameManager.MissionManager.Missions.GetMissionParam(nMissionId, (int)EMissionFieldDefine.FieldIndex_StartTimeHigh);
        return (lowTime & 0xFFFFFFFFL) | ((highTime & 0xFFFFFFFFL) << 32);
    }

    /// <summary>
    /// Remaining time is the limit minus (current server time minus start), divided by 1000 with
    /// truncation toward zero. For example, limit 60000, start 1000000 and now 1015500 give (60000
    /// - 15500) / 1000 = 44.
    /// </summary>
    public long GetTimeSpabSub(int nMissionId, int nIntervalTime)
    {
        int lowTime = (int)GameManager.gameManager.MissionManager.Missions.GetMissionParam(nMissionId, (int)EMissionFieldDefine.FieldIndex_StartTimeLow);
        int highTime = (int)GameManager.gameManager.MissionManager.Missions.GetMissionParam(nMissionId, (int)EMissionFieldDefine.FieldIndex_StartTimeHigh);
        long startServerTime = (lowTime & 0xFFFFFFFFL) | ((highTime & 0xFFFFFFFFL) << 32);
        long leftTime = nIntervalTime - (ServerTimeHelper.CurServerTime - startServerTime);

        return leftTime / 1000;
    }
    /// <summary>
    /// Splits seconds into minutes and the remainder. For example, 125 gives 2 and 5, formatted
    /// with string 19005, while 45 has no whole minute and uses 19006 with seconds only.
    /// </summary>
    public string GetTimeSpanText(long nTotalSeconds)
    {
        string timeStr = "";
        int nMin = (int)(nTotalSeconds / 60);
        nTotalSeconds -= nMin * 60;
        if (nMin > 0)
        {
            timeStr = StrDictionary.GetClientDictionaryString_WithNameSex(19005, nMin, nTotalSeconds);
        }
        else
        {
            timeStr = StrDictionary.GetClientDictionaryString_WithNameSex(19006, nTotalSeconds);
        }

        return timeStr;
    }

    /// <summary>
    /// 刷新当前任务时间文本
    /// </summary>
    private void UpdateMissionTime()
    {
        if (m_fLastMinute < Time.time)
        {
            m_fLastMinute = Time.time + m_fLabelIntervalTime;

            if (m_fTime > 0)
            {
                if (m_MissionUnit != null)
                {
                    long leftTime = GetTimeSpabSub(m_MissionUnit.MissionId, (int)m_fTime);
                    if (leftTime > 0)
                    {
                        string timeStr = GetTimeSpanText(leftTime);
                        m_strMissionTime = timeStr;
                    }
                    else
                    {
                        m_strMissionTime = string.Empty;
                        m_fTime = 0;

                        //重新排序
                        m_MissionShortCut.m_bNeedReposition = 2;
                        TimerManager.Inst.RemoveTimer(timerID);
                        timerID = -1;
                    }
                    descLabel.text = m_strMissionDesc + m_strMissionTime;
                }
            }
            else
            {
                TimerManager.Inst.RemoveTimer(timerID);
                timerID = -1; 
            }
        }
    }

    /// <summary>
    /// 使用鞋子
    /// </summary>
    public void OnShoeClick()
    {
        if (m_MissionUnit != null)
        {
            bool bUseShoe = GameManager.gameManager.AutoSearch.CheckUseShoeCondition();
            GameManager.gameManager.MissionManager.OnMissionPathSearch(m_MissionUnit, bUseShoe);
        }
    }

    /// <summary>
    /// 任务栏列表点击事件
    /// </summary>
    public void OnMissionItemClick()
    {
        if (MissionUnit != null)
        {
            if (m_Animator != null && m_ShoeBtn.activeInHierarchy)
            {
                m_Animator.SetTrigger("Play");
            }

            // 刷新选中状态
            GameManager.gameManager.MissionManager.LastMissionItemPos = m_Pos.position;

            Shark.MissionUnit SelectUit = GameManager.gameManager.MissionManager.Missions.GetSelectUnit();
            if (SelectUit != MissionUnit)
            {
                if (SelectUit != null)
                {
                    SelectUit.Select = false;
                }
                m_MissionShortCut.UpdateMissionSelect();
                MissionUnit.Select = true;
                SetSelect(true);
            }

            //刷新任务相关信息
            if (IsHL())
            {
                m_HighLightEffect.SetActive(false);
                m_MissionShortCut.m_MissionHelpItem.Hide();
                m_MissionShortCut.ClickHLMission(nHLMissionId);
            }


            GameManager.gameManager.MissionManager.IsStopAutoOnAccept = false;

            if (m_eItemType == EItemType.Type_Common)
            {
                GameManager.gameManager.MissionManager.OnMissionPathSearch(MissionUnit);
                Singleton<ObjManager>.Instance.MainPlayer.BreakCombatToPathSearch();
            }
            else if(m_eItemType == EItemType.Type_RiChang)
            {
                if(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMissionFlag_BaiBaoDai209))
                {
                    GameManager.gameManager.MissionManager.OnMissionPathSearch(MissionUnit);
                    Singleton<ObjManager>.Instance.MainPlayer.BreakCombatToPathSearch();
                }
                else
                {
                    GameManager.gameManager.MissionManager.Mission_Accept(-1, null, 19, 1);
                }
            }
            else
            {
                UIManager.ShowUI(82, OpenUIOnCall_SetMissionSelect, MissionUnit.MissionId);
            }
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    /// <summary>
    /// Runs after UI 82 opens. vParams[0] is the mission id given to ShowUI, and it is forwarded
    /// with MissionType.Other to select that mission in the opened list.
    /// </summary>
    void OpenUIOnCall_SetMissionSelect(bool bSync,object[] vParams)
    {
        CEventManager.Instance.FireEvent<MissionType, int, bool>(EEventType.Event_SetMissionListSelect, MissionType.Other, (int)vParams[0], false);
    }

    public bool IsHL()
    {
        return (m_HighLightEffect && m_HighLightEffect.activeInHierarchy);
    }

    /// <summary>
    /// 设置任务中表现的道具
    /// </summary>
    void SetMissionItem(Shark.FB_MissionBase vMissionBase, bool bSetActive = true)
    {
        if (!bSetActive)
        {
            m_ItemCtrl.gameObject.SetActive(false);
            return; 
        }

        Shark.FB_MissionBonus missionbonus = FB_MissionBonusProvider.Instance.GetDataById(vMissionBase.BonusID);
        if (missionbonus == null)
        {
            m_ItemCtrl.gameObject.SetActive(false);
            return;
        }
        if (missionbonus.ItemFlagIndex != -1)
        {
            m_ItemCtrl.gameObject.SetActive(true);
            int itemid; long itemNum; 
            itemid = GetItemId((ItemFlagId)missionbonus.ItemFlagIndex, missionbonus, out itemNum);
            if (itemid != -1)
            {
                Games.Item.CItem item = new Games.Item.CItem();
                item.ItemId = itemid;
                item.ItemCount = (int)itemNum;
                m_ItemCtrl.ChangeItem(item, m_BitNum);

                if (item.GetEquipAttrTab != null)
                {
                    m_ItemCtrl.ClearButtonClick();
                    UIEventListener.Get(m_ItemCtrl.gameObject).onClick = ItemBtnOnClick;
                }
                else
                {
                    m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }

                // These are the fixed ids GetItemId returns for gold and exp, whose counts can be
                // large, so they use the big-value formatting.
                if (itemid == 150000010 || itemid == 150000003)
                {
                    string countStr = m_ItemCtrl.GetBigValueString(itemNum, itemid);
                    m_ItemCtrl.SetCountLabel(countStr);
                }
                m_ItemCtrl.SetCountLabelSize(28);
            }
        }
        else
        {
            m_ItemCtrl.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Converts the icon's world position into the first UIRoot's local space and offsets it by
    /// half the widget width left and half its height up before showing the equipment tips there.
    /// </summary>
    void ItemBtnOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(vGo);

        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(vGo.transform.position);

        pos.x = pos.x - vGo.GetComponent<UIWidget>().width / 2f;
        pos.y = pos.y + vGo.GetComponent<UIWidget>().height / 2f;

        Singleton<TipsManager>.Instance.ShowCustomPosCommonEquipTips(pos, false, itemCtrl.Item);
    }
    /// <summary>
    /// Maps a bonus flag to an item id and count; an unknown flag returns -1 with count 1. MenPai
    /// uses slot menpai / 10 - 1, so MenPai 20 reads slot 1. Gold and exp use fixed ids, with
    /// BindMoney and Exp as the counts.
    /// </summary>
    int GetItemId(ItemFlagId FlagId, Shark.FB_MissionBonus vBonus, out long ItemNum)
    {
        int itemId = -1;
        ItemNum = 1;
        switch (FlagId)
        {
            case ItemFlagId.ItemFlag_Com0:
                itemId = vBonus.GetItemIDList((int)ItemFlagId.ItemFlag_Com0);
                ItemNum = vBonus.GetItemNumList((int)ItemFlagId.ItemFlag_Com0);
                break;
            case ItemFlagId.ItemFlag_Com1:
                itemId = vBonus.GetItemIDList((int)ItemFlagId.ItemFlag_Com1);
                ItemNum = vBonus.GetItemNumList((int)ItemFlagId.ItemFlag_Com1);
                break;
            case ItemFlagId.ItemFlag_Com2:
                itemId = vBonus.GetItemIDList((int)ItemFlagId.ItemFlag_Com2);
                ItemNum = vBonus.GetItemNumList((int)ItemFlagId.ItemFlag_Com2);
                break;
            case ItemFlagId.ItemFlag_MenPai:
                {
                    int menpai = Singleton<ObjManager>.Instance.MainPlayer.MenPai;
                    itemId = vBonus.GetMenPaiItemIDList((menpai / 10) - 1);
                    ItemNum = vBonus.GetMenPaiNumList((menpai / 10) - 1);
                }
                break;
            case ItemFlagId.ItemFlag_Gold:
                itemId = 150000010;
                ItemNum = vBonus.BindMoney;
                break;
            case ItemFlagId.ItemFlag_Exp:
                itemId = 150000003;
                ItemNum = vBonus.Exp;
                break;
        }
        return itemId;
    }

    void SetShoeActive(bool bActive)
    {
        m_ShoeBtn.SetActive(bActive);
        if (bActive)
        {
            descLabel.width = 200;
        }
        else
        {
            descLabel.width = 200;
        }
    }

    /// <summary>
    /// Selection is shown only through the click effect; the call does nothing when that effect is
    /// missing.
    /// </summary>
    public void SetSelect(bool bSelect)
    {
        if (m_effectOnClick)
        {
            m_effectOnClick.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Needs a bound MissionUnit and does nothing for End state. It reloads the limit and follow
    /// text but does not create a timer, so its single UpdateMissionTime call only refreshes the
    /// suffix, or stops the timer if time has run out. The label is rewritten at the end with the
    /// new description.
    /// </summary>
    public void RefreshMissionParam()
    {
        if (MissionUnit.State == EMission_State.eMState_End)
        {
            return;
        }

        InitMissionTime(MissionUnit.MissionId);
        m_fLabelIntervalTime = 0.5f;//刷新频率
        UpdateMissionTime();
        m_strMissionDesc = GameManager.gameManager.MissionManager.GetMissionFollowFormatTxt(MissionUnit);
        string strContent = "[FBFFFF]" + m_strMissionDesc + m_strMissionTime;
        descLabel.text = strContent;
    }

    /// <summary>
    /// Resets the throttle so the first tick refreshes at once. For Common entries with time left,
    /// it replaces any existing timer with a repeating one that calls UpdateTime every
    /// m_fLabelIntervalTime; RiChang and Branch entries never get a timer here.
    /// </summary>
    void CreateTimer()
    {
        m_fLastMinute = 0f;//上一次操作时间
        long nowTime = GetTimeSpabSub(m_MissionUnit.MissionId, (int)m_fTime);
        if (m_eItemType == EItemType.Type_Common && nowTime > 0)
        {
            if (timerID >= 0)
                TimerManager.Inst.RemoveTimer(timerID);

            timerID = TimerManager.Inst.CreateTimer(0, m_fLabelIntervalTime, -1, false, UpdateTime, null);
        }
    }

    /// <summary>
    /// Timer callback. The type check stops refreshes if the item was rebound to a non-common unit
    /// while an earlier timer is still running.
    /// </summary>
    void UpdateTime(object o)
    {
        if (m_eItemType == EItemType.Type_Common)
            UpdateMissionTime();
    }
}
