/*
 * Passes a wing change reply whole to WingData.WingChange, then rechecks wing red points; other
 * message types are ignored.
 */
using Shark;
namespace Shark
{
    class GC_WingChange_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_WingChange_Ret ret = msg as GC_WingChange_Ret;
            if (ret == null) return;
            GameManager.gameManager.PlayerDataPool.WingData.WingChange(ret);
            GameManager.gameManager.UpAndRedPointManager.CheckWing();
        }
    }
}
