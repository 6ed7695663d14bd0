/*
 * Forwards the record reply's Result and guild member list through
 * Event_GuildTemporaryAttrMember_Ret, keeping no local copy.
 */
using Shark;

public class GC_OpenTemporaryIncantationrecord_RetHandler
{
    /// <summary>
    /// 打开临时加成记录界面
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_OpenTemporaryIncantationrecord_Ret data = (msg as Shark.GC_OpenTemporaryIncantationrecord_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_GuildTemporaryAttrMember_Ret, data.Result, data.GuildMemberList);
    }
}
