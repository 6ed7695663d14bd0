/*
 * One limit state record: kind, active flag and end time, starting inactive at zero.
 */
using Shark;

public class PlayerStateUnit
{
    public ELimitState State;
    public bool IsActive;
    public long EndTime;

    public PlayerStateUnit( ELimitState eState )
    {
        State = eState;
        IsActive = false;
        EndTime = 0;
    }
}
