/*
 * Lists the daily missions from the player's chicken-fight reward data in a grid. The list is
 * built on Awake and rebuilt each time the reward event delivers new data. Three passes over the
 * parallel id, progress and reward-state lists order the rows: claimable first, then in progress,
 * then claimed. Entries whose id has no table data are left out. Destroying the panel unregisters
 * the handler and fires a red-point refresh event.
 */
using Shark;
using UnityEngine;

public class ChickenLittleDailyMissionPanel : ComponentBase
{
    private UIGrid m_grid;

    private GameObject m_DailyMissionItem;

    private GameObject itemRoot01;

    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();
        m_grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_DailyMissionItem = attrList.m_lstGameObj[1];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseBtn));
        // The extra node is created only once, so repeated GetAttr calls reuse it.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        }
    }

    public override void Awake()
    {
        GetAttr();
        InitPanel(GameManager.gameManager.PlayerDataPool.ChickenLittleMissionData);
        HandlerOnEnable();
    }

    private void InitPanel(SMDChickenFightReward smdData)
    {
        // Called before the null check, so it takes effect even when the data is missing.
        NGUITools.HideChildren(m_grid, itemRoot01, 0);
        if (smdData == null)
        {
            LogModule.WarningLog("smdData Is Null");
            return;
        }
        // The count comes from the progress list; the id and reward-state lists must be at least
        // as long, or the indexing throws.
        int count = smdData.ChickenProgress.Count;
        for (int i = 0; i < count; i++)
        {
            // Example with a limit of 5: progress 5 with state 0 goes into this first pass,
            // progress 2 with state 0 into the second, and any progress with state 1 into the
            // third.
            if (CheckDataState(smdData.ChickenTaskId[i], smdData.ChickenProgress[i], smdData.ChickenRewardState[i]) == 2)
            {
                GameObject child = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_DailyMissionItem);
                CheckAndAddComp<ChickenLittleDailyMissionItem>(child).Init(smdData.ChickenTaskId[i], smdData.ChickenProgress[i], smdData.ChickenRewardState[i]);
            }
        }
        for (int j = 0; j < count; j++)
        {
            if (CheckDataState(smdData.ChickenTaskId[j], smdData.ChickenProgress[j], smdData.ChickenRewardState[j]) == 0)
            {
                GameObject child2 = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_DailyMissionItem);
                CheckAndAddComp<ChickenLittleDailyMissionItem>(child2).Init(smdData.ChickenTaskId[j], smdData.ChickenProgress[j], smdData.ChickenRewardState[j]);
            }
        }
        for (int k = 0; k < count; k++)
        {
            if (CheckDataState(smdData.ChickenTaskId[k], smdData.ChickenProgress[k], smdData.ChickenRewardState[k]) == 1)
            {
                GameObject child3 = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_DailyMissionItem);
                CheckAndAddComp<ChickenLittleDailyMissionItem>(child3).Init(smdData.ChickenTaskId[k], smdData.ChickenProgress[k], smdData.ChickenRewardState[k]);
            }
        }
        // The grid is laid out once, after all three passes have added their rows.
        m_grid.Reposition();
    }

    /// <summary>
    /// Returns 1 for claimed, 2 for reached but unclaimed, 0 for not reached and -1 for a missing
    /// table entry. Claimed is checked first, so a claimed mission at full progress still counts as
    /// 1.
    /// </summary>
    private int CheckDataState(int missionId, int missionProgress, int missionState)
    {
        FB_ActivityChickenMission dataById = FB_ActivityChickenMissionProvider.Instance.GetDataById(missionId);
        if (dataById != null)
        {
            if (missionState == 1)
            {
                return 1;
            }
            if (missionProgress >= dataById.LimitTimes)
            {
                return 2;
            }
            return 0;
        }
        return -1;
    }

    /// <summary>
    /// Registered from Awake and paired with the unregister in OnDestroy, not tied to enable or
    /// disable.
    /// </summary>
    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_GetChickenLittleMissionReward, (System.Action<SMDChickenFightReward>)InitPanel);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GetChickenLittleMissionReward, (System.Action<SMDChickenFightReward>)InitPanel);
        // Fired when the panel is destroyed, after unregistering, so red-point listeners recheck
        // the mission state.
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshChickenLittleDailyMissionRedPoint);
    }

    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(530);
    }
}
