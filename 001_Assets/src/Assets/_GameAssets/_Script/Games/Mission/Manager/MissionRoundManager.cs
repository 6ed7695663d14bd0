/*
 * Reads round-mission progress that is packed into the mission data array and offers a dialog to
 * accept another round. Round config n owns two slots. Slot 2n+1 holds round*10000+section and
 * slot 2n holds a value split at 1000000; negative values read as 0. Puzzle config n owns five
 * slots starting at (n-20)*5+100. The single Instance is created by a static readonly field.
 */
using Games.GlobeDefine;
using UnityEngine;
using Shark;
using Games.LogicObj;
using Framework;
using Games.Mission;

public partial class MissionRoundManager
{
    /// <summary>
    /// Set by ShowRoundDoubleBox and read by the OK callback, which takes no arguments; -1 means
    /// nothing is pending.
    /// </summary>
    int m_nRoundConfigId = -1;
    public static MissionRoundManager Instance
    {
        get { return m_Instance; }
	}

    static readonly MissionRoundManager m_Instance = new MissionRoundManager();

	public void ShowRoundDoubleBox(int nRoundConfigId)
    {
        m_nRoundConfigId = nRoundConfigId;
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11406), 
            string.Empty, 
            new MessageBoxLogic.OnOKClick(ContinueAcceptRoundMission), 
            new MessageBoxLogic.OnCancelClick(CancelBox));
    }

	private void ContinueAcceptRoundMission()
	{
		if (this.m_nRoundConfigId != -1)
		{
			GameManager.gameManager.MissionManager.Mission_Accept(-1, null, this.m_nRoundConfigId);
		}
	}

    private void CancelBox()
    {
        UIManager.CloseUI(UI_INDEX.TASK_ROUND_TIPS);
    }

    /// <summary>
    /// For config 3 the slot is 7. A stored 20005 gives round 2 here and section 5 from GetSection.
    /// </summary>
    public int GetRoundInSection(int nRoundConfigId)
    {
        int index = nRoundConfigId * 2 + 1;
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            temp = 0;
        int retData = 10000;
        return temp / retData;
    }
    public int GetSection(int nRoundConfigId)
    {
        int index = nRoundConfigId * 2 + 1;
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            temp = 0;
        int retData = 10000;
        return temp % retData;
    }
    /// <summary>
    /// For config 3 the slot is 6. A stored 3000120 gives 3 here and 120 from GetCoolDownTime.
    /// </summary>
    public int GetRoundInCDTime(int nRoundConfigId)
    {
        int index = nRoundConfigId * 2;
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            temp = 0;
        int retData = 1000000;
        return temp / retData;
    }
    public int GetCoolDownTime(int nRoundConfigId)
    {
        int index = nRoundConfigId * 2;
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            temp = 0;
        int retData = 1000000;
        return temp % retData;
    }

	public int GetPuzzleCorrect(int nRoundConfigId)
    {
        int index = GetPuzzleDataId(nRoundConfigId);
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            return 0;
        return temp;
    }

    public int GetPuzzleMoney(int nRoundConfigId)
    {
        int index = GetPuzzleDataId(nRoundConfigId) + 1;
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            return 0;
        return temp;
    }

    public int GetPuzzleExp(int nRoundConfigId)
    {
        int index = GetPuzzleDataId(nRoundConfigId) + 2;
        int temp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)index);
        if (temp < 0)
            return 0;
        return temp;
    }

	/// <summary>
	/// For example, 21 gives 105, so money is read from 106 and exp from 107. Consecutive config
	/// IDs sit five slots apart.
	/// </summary>
	private int GetPuzzleDataId(int nRoundConfigId)
    {
        return (nRoundConfigId - 20) * 5 + 100;
    }

	/// <summary>
	/// Logic type 14 reads the puzzle ID from the live mission unit's params and type 10 uses
	/// LogicID. Any other type, or a missing unit, gives -1.
	/// </summary>
	public static int GetPuzzleId(FB_MissionBase vMissionBase)
    {
        if (vMissionBase.LogicType == 14)
        {
            var missionUnit = GameManager.gameManager.MissionManager.GetMissionUnit(vMissionBase.Id);
            if (missionUnit != null)
            {
                return missionUnit.Param[(int)EMissionParamDefine.Round_PuzzleId];
            }
        }
        else if (vMissionBase.LogicType == 10)
        {
            return vMissionBase.LogicID;
        }

        return -1;
    }

    /// <summary>
    /// Returns the first executing mission whose base SubId matches, in dictionary enumeration
    /// order, or -1 if none matches.
    /// </summary>
    public int GetMissionIdByRoundConfigId(int nRoundConfigId)
    {
        var keys = GameManager.gameManager.MissionManager.Missions.MissionDict.Values.GetEnumerator();
        while (keys.MoveNext())
        {
            var unit = keys.Current;
            if (unit.MissionId != -1 &&
                unit.State == EMission_State.EMission_Executing)
            {
                var missionBase = FB_MissionBaseProvider.Instance.GetDataById(unit.MissionId);
                if (missionBase != null &&
                    missionBase.SubId == nRoundConfigId)
                {
                    return unit.MissionId;
                }
            }
        }

        return -1;
    }

	public static int GetMissionRoundConfigId(int nMissionId)
    {
        var missionBase = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
        if (missionBase != null)
        {
            return missionBase.SubId;
        }

        return -1;
    }

	/// <summary>
	/// Daily checks the day-six refresh and weekly checks the weekly refresh. Any other type gives
	/// -1.
	/// </summary>
	public int NowCoolDown(int type)
    {
        switch ((EMission_RoundCooldownType)type)
        {
            case EMission_RoundCooldownType.EMission_RoundCooldownType_Daily:
                return TimeCheckHelp.CheckRefreshTime((int)EMission_RoundCooldownProperty.EMission_RoundCooldownProperty_CheckTime, ERefreshType.ERefreshType_DaySix);
            case EMission_RoundCooldownType.EMission_RoundCooldownType_Weekly:
                return TimeCheckHelp.CheckRefreshTime((int)EMission_RoundCooldownProperty.EMission_RoundCooldownProperty_CheckTime, ERefreshType.ERefreshType_Weekly);
            default:
                return -1;
        }
    }

}
