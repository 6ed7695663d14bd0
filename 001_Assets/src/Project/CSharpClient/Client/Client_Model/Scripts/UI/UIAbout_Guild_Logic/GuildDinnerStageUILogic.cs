/*
 * Shows the guild dinner panel: a tip, either an open or a closed layout, and a count of group
 * point goals finished today out of 3. Init decides between open and closed from the activity
 * schedule and is run by OnShow. Event_UpdateGuildDinnerStageCount instead calls UpdatePanel with
 * an explicit open flag. Both paths use the same layouts and refresh the count through
 * UpdateStage. The button opens guild chat while a dinner question is active; otherwise it shows a
 * tip that differs for the guild creator.
 */
using UnityEngine;
using Shark;
public class GuildDinnerStageUILogic : ComponentBase
{
    private UILabel m_tipLabel;

    private GameObject m_openPanel;

    private GameObject m_closePanel;

    private UILabel m_stageLabel;

    private int nStage = 0;

    /// <summary>
    /// The inclusive range of group point IDs counted by UpdateStage: 251, 252 and 253.
    /// </summary>
    private const int GP_StartId = 251;
    private const int GP_EndId = 253;

    public override void Awake()
    {
        var attributeList=GetAttrList();
        var gameObjList = attributeList.m_lstGameObj;
        m_openPanel = gameObjList[0];
        m_closePanel = gameObjList[1];

        var labelList = attributeList.m_lstLabel;
        m_tipLabel = labelList[0];
        m_stageLabel = labelList[1];

        // Button 0 of the attribute list is the question button handled by OnClickGuildQA.
        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickGuildQA));

        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateGuildDinnerStageCount, UpdatePanel);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateGuildDinnerStageCount, UpdatePanel);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    public void OnShow()
    {
        // It reinitialises only once IsInited is set, so a show before setup does nothing.
        if (IsInited)
        {
            nStage = 0;
            Init();
        }
    }

    public void Init()
    {
        if (IsOpenRightTime())
        {
            m_openPanel.SetActive(true);
            m_closePanel.SetActive(false);
            m_tipLabel.text = StrDictionary.GetClientDictionaryString(10280);
            UpdateStage();          
        }
        else
        {
            m_tipLabel.text = StrDictionary.GetClientDictionaryString(10281);
            m_openPanel.SetActive(false);
            m_closePanel.SetActive(true);
        }
    }

    /// <summary>
    /// Unlike Init, it trusts the event's flag instead of checking the schedule; the default of
    /// true opens the panel.
    /// </summary>
    public void UpdatePanel(bool isOpen = true)
    {
        if (isOpen)
        {
            m_openPanel.SetActive(true);
            m_closePanel.SetActive(false);
            m_tipLabel.text = StrDictionary.GetClientDictionaryString(10280);
            UpdateStage();        
        }
        else
        {
            m_tipLabel.text = StrDictionary.GetClientDictionaryString(10281);
            m_openPanel.SetActive(false);
            m_closePanel.SetActive(true);
        }
    }

    private static int GetMissionMD(EMissionDataId eMissionDataId)
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
    }

    public void UpdateStage()
    {
        // The count restarts from zero on every call, so repeated updates never accumulate.
        nStage = 0;
        for (int i = GP_StartId; i <= GP_EndId; i++)
        {
            FB_GroupPoint groupPointData = FB_GroupPointProvider.Instance.GetDataById(i);
            // Rows that are missing or have no limit index (-1) are skipped.
            if (groupPointData != null && groupPointData.LimitIndex != -1)
            {
                int nAssignDay = 1000000;
                // Multiplying CurServerTime by 10000 turns milliseconds into DateTime ticks of 100
                // ns, so the value is read as milliseconds since DateTime's year-1 origin.
                System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);
                // year*10000 + month*100 + day builds an eight-digit date, and % 1000000 keeps its
                // last six digits (two-digit year, month, day). The stored finish value is cut the
                // same way, so a point counts when its finish value matches the current server
                // day.
                int nCurDate = (curTime.Year * 10000 + curTime.Month * 100 + curTime.Day) % nAssignDay;
                // Each point's finish date is stored in mission data at
                // RUNTIMESTATE_GROUPPOINT_LIMIT_1 offset by its LimitIndex.
                int nFinishDate = GetMissionMD((EMissionDataId)((int)EMissionDataId.RUNTIMESTATE_GROUPPOINT_LIMIT_1 + groupPointData.LimitIndex)) % nAssignDay;
                if (nCurDate == nFinishDate)
                {
                    nStage++;
                }
            }
        }
        
        // The count is capped at 3 to match the fixed "/3" in the label.
        if (nStage > 3)
        {
            nStage = 3;
        }
        m_stageLabel.text = "[5FFFB9]" + nStage.ToString() + "/3";
    }

    private bool IsOpenRightTime()
    {
        bool isOpen = false;
        FB_GuildActiveBase guildActiveData = FB_GuildActiveBaseProvider.Instance.GetDataById(2);
        if (guildActiveData == null)
        {
            // A missing table row is logged and treated as closed; the same happens for the
            // activity row below.
            LogModule.ErrorLog("Can not Get The GuildActiveBase Tabel");
            return isOpen;
        }

        FB_ActivityBase ActivityData = FB_ActivityBaseProvider.Instance.GetDataById((int)guildActiveData.ActivityID);
        if (ActivityData == null)
        {
            LogModule.ErrorLog("Can not Get The ActivityBase Tabel");
            return isOpen;
        }
        // Windows are scanned in order and the scan stops at the first -1 open or end entry. The
        // activity counts as open if the begin and end checks both pass for any window before
        // that.
        for (int i = 0; i < ActivityData.OpenTimeListLength; ++i)
        {
            if (ActivityData.GetOpenTimeList(i) == -1 || ActivityData.GetEndTimeList(i) == -1) break;
            if (TimeCheckHelp.Instance.IsTrigger_BeginTime((ETimeType)ActivityData.OpenTimeType, ActivityData.GetOpenTimeList(i))
                && TimeCheckHelp.Instance.IsTrigger_EndTime((ETimeType)ActivityData.OpenTimeType, ActivityData.GetEndTimeList(i))
                )
            {
                isOpen = true;
                break;
            }
        }
        return isOpen;
    }

    private void OnClickGuildQA()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//播放点击效果音

        // A positive question ID opens guild chat. Otherwise the tip depends on whether the main
        // player's GUID matches the guild creator's.
        if (GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionId > 0)
        {
            CEventManager.Instance.FireEvent<EChannalType>(EEventType.Event_OpenChat, EChannalType.EChannalType_GUILD);
        }
        else
        {
            if (GameManager.gameManager.GuildManager.CurGuild.CreatorGuidId == ObjManager.Instance.MainPlayer.GUID)
            {
                MessageTipManager.ShowTips(10291);
            }
            else
            {
                MessageTipManager.ShowTips(10292);
            }
        }
    }
}
