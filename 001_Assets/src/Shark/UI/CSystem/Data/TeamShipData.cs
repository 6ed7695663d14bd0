/*
 * Tracks the team ships the player owns and the currently selected ship id; each ship is an
 * SMDTeamShipUnit whose ExpireTime of -1 marks no expiry. Setting SelectedId also passes the id to
 * FittingManager as the eFT_CrewShip equipment. AddData merges units by TeamShipId, and the query
 * methods compare ExpireTime with ServerTimeHelper.CurServerTime. HearBeat drops expired ships on
 * each call and fires Event_TeamShipTimeOut for each one.
 */
using System.Collections.Generic;
using Shark;

public class TeamShipData
{
    List<SMDTeamShipUnit> m_lstTeamShip = new List<SMDTeamShipUnit>();
    int m_nSelectedId = -1;
    public int SelectedId
    {
        get { return m_nSelectedId; }
        set 
        { 
            m_nSelectedId = value;
            // Every assignment, including through SetSelectedIndex, pushes the id to
            // FittingManager.
            FittingManager.Instance.SetEquipId(EFittingType.eFT_CrewShip, m_nSelectedId);
        }
    }

    public void SetSelectedIndex(int nId)
    {
        SelectedId = nId;
    }

    public void AddData(List<SMDTeamShipUnit> nList)
    {
        for (int i = 0; i < nList.Count; i++)
        {
            AddData(nList[i]);
        }
    }

    public bool HaveAny()
    {
        return m_lstTeamShip.Count > 0;
    }


    /// <summary>
    /// A known TeamShipId only gets its ExpireTime updated; a new one is stored as the passed unit
    /// itself.
    /// </summary>
    public void AddData(SMDTeamShipUnit vUnit)
    {
        bool exist = false;
        for (int i = 0; i < m_lstTeamShip.Count; ++i)
        {
            if (vUnit.TeamShipId == m_lstTeamShip[i].TeamShipId)
            {
                m_lstTeamShip[i].ExpireTime = vUnit.ExpireTime;
                exist = true;
                break;
            }
        }
        if(!exist)
            m_lstTeamShip.Add(vUnit);
    }

    public bool ActiveById(int nId)
    {
        for (int i = 0; i < m_lstTeamShip.Count; i++)
        {
            if (m_lstTeamShip[i].TeamShipId == nId)
            {
                // -1 means no expiry, so the ship counts as active at any time.
                if (m_lstTeamShip[i].ExpireTime == -1)
                    return true;

                if(m_lstTeamShip[i].ExpireTime >= ServerTimeHelper.CurServerTime)
                    return true;
            }
        }

        return false;
    }

    public bool HaveTimeLimit(int nId)
    {
        for (int i = 0; i < m_lstTeamShip.Count; i++)
        {
            if (m_lstTeamShip[i].TeamShipId == nId)
            {
                // Only a positive ExpireTime counts as a time limit, so -1 and 0 both read as
                // unlimited.
                if (m_lstTeamShip[i].ExpireTime > 0)
                    return true;
            }
        }

        return false;
    }

    public long GetLeftTime(int nId)
    {
        for (int i = 0; i < m_lstTeamShip.Count; i++)
        {
            if (m_lstTeamShip[i].TeamShipId == nId)
            {
                if (m_lstTeamShip[i].ExpireTime == -1)
                    return -1;

                // Remaining time is ExpireTime minus the server time: 1000 and 940 give 60.
                // Expired or unknown ids give 0, and permanent ones give -1.
                if (m_lstTeamShip[i].ExpireTime >= ServerTimeHelper.CurServerTime)
                    return m_lstTeamShip[i].ExpireTime - ServerTimeHelper.CurServerTime;
            }
        }

        return 0;
    }

    public void HearBeat()
    {
        // Iterates backwards so removing an entry does not skip the next one. Ships with -1 are
        // never removed.
        for (int i = m_lstTeamShip.Count - 1; i >= 0; --i)
        {
            SMDTeamShipUnit vUnit = m_lstTeamShip[i];
            if (vUnit.ExpireTime != -1 && vUnit.ExpireTime < ServerTimeHelper.CurServerTime)
            {
                m_lstTeamShip.Remove(vUnit);
                CEventManager.Instance.FireEvent<int>(EEventType.Event_TeamShipTimeOut, vUnit.TeamShipId);
            }
        }
    }
}
