/*
 * Reacts to a GC_ChangeMarryScene_Ret message with a tip. Ret_Type 1 shows tip 34531 and Ret_Type
 * 2 shows 34565. Any other value, or a message of another type, does nothing.
 */
using Shark;

namespace Shark
{
    public class GC_ChangeMarryScene_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_ChangeMarryScene_Ret result = msg as GC_ChangeMarryScene_Ret;
            if(result == null)
            {
                return;
            }
            if(result.Ret_Type == 1)
            {
                MessageTipManager.ShowTips(34531);
                return;
            }
            if(result.Ret_Type == 2)
            {
                MessageTipManager.ShowTips(34565);
            }
        }
    }
}
