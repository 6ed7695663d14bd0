/*
 * Stores one pending action to run after leaving a copy scene: its type and the IDs it needs.
 */
using Games.GlobeDefine;

public class LeaveCopySceneEventUnit
{
    public LeaveCopySceneEventUnit()
    {
    }

    #region   [   Property   ]

    public ELeaveCopySceneEventType LeaveType
    {
        get;
        set;
    }

    public int ActivityID
    {
        get;
        set;
    }

    public int CopySceneID
    {
        get;
        set;
    }
    #endregion
}
