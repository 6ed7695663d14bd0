/*
 * Reacts to a GC_CreateMarryWuNv_Ret message by status. Success opens the UI_Marry_WuNv window,
 * while FollowLeader and TeamLeaderNotExit each show their own tip instead. A message of another
 * type returns at once.
 */
using Shark;

namespace Shark
{
    public class GC_CreateMarryWuNv_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_CreateMarryWuNv_Ret result = msg as GC_CreateMarryWuNv_Ret;
            if(result == null)
            {
                return;
            }
            switch (result.Ret_Type)
            {
                case EntertainmentStatua.Success:
                    UIManager.ShowUI((int)EUIID.UI_Marry_WuNv);
                    break;
                case EntertainmentStatua.FollowLeader:
                    MessageTipManager.ShowTips(34570);
                    break;
                case EntertainmentStatua.TeamLeaderNotExit:
                    MessageTipManager.ShowTips(34571);
                    break;
                // Statuses with no case of their own fall here and give the player no feedback at
                // all.
                default:
                    break;
            }
        }
    }
}
