/*
 * Tracks timed limit states by ELimitState, each as a PlayerStateUnit holding an end time. A state
 * counts as limiting while that end time is after the current server time.
 */
using System.Collections.Generic;
using Shark;

public class PlayerStateData
{
    private Dictionary<ELimitState, PlayerStateUnit> m_StateDic;
    public PlayerStateData( )
    {
        m_StateDic = new Dictionary<ELimitState, PlayerStateUnit>( );
    }

    public PlayerStateUnit GetPlayerState( ELimitState state )
    {
        PlayerStateUnit player;

        // A missing state yields a new EnumUnknow unit that is not stored, so reads never add
        // entries.
        if(!m_StateDic.TryGetValue(state,out player ))
        {
            player = new PlayerStateUnit(ELimitState.EnumUnknow);
            player.State = ELimitState.EnumUnknow;
        }

        return player;
    }

    public void ChangeLimitState( ELimitState state , bool active , long endTime )
    {
        PlayerStateUnit unit = GetPlayerState( state );
        if( unit.State == ELimitState.EnumUnknow )
        {
            unit.State = state;
        }

        unit.IsActive = active;
        // Turning a state off stores -1, so IsLimitState then compares -1 against the server time.
        unit.EndTime = active ? endTime :  -1;

        if ( m_StateDic.ContainsKey( state ) )
        {
            m_StateDic[ state ] = unit;
        }
        else
        {
            m_StateDic.Add( state , unit );
        }
    }

    public long GetLimitEndTime( ELimitState state )
    {
        long longTime = -1;
        PlayerStateUnit unit = GetPlayerState( state );
        if ( unit.State == state )
        {
            longTime = unit.EndTime;
        }
        return longTime;
    }

    public bool IsLimitState(ELimitState state)
    {
        // Example: an end time of 1000 with a server time of 900 gives true.
        return GetLimitEndTime(state) > ServerTimeHelper.CurServerTime;
    }
}
