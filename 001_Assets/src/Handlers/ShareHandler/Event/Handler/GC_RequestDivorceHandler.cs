/*
 * When a GC_RequestDivorce_Ask arrives, hands control to MarryManager.RequestDivorce. No fields of
 * the message are read.
 */
using Shark;

namespace Shark
{
    public class GC_RequestDivorceHandler
    {
        public static void Execute(object msg)
        {
            GC_RequestDivorce_Ask ask = msg as GC_RequestDivorce_Ask;
            if (ask == null)
            {
                return;
            }
            GameManager.gameManager.MarryManager.RequestDivorce();
        }
    }
}
