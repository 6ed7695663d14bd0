/*
 * Forwards the whole GC_GuildZhaoJi_Ret message as the argument of Event_InitGuildZhaoJi.
 */
using Shark;

public class GC_GuildZhaoJi_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_GuildZhaoJi_Ret ret = msg as GC_GuildZhaoJi_Ret;
        if (ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_InitGuildZhaoJi, ret, null);
    }
}
