/*
 * Routes a wing practise reply by its type and then rechecks wing red points.
 */
using Shark;

namespace Shark
{
    class GC_WingPractise_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_WingPractise_Ret ret = msg as GC_WingPractise_Ret;
            if (ret == null) return;
            // A Break result goes whole to WingData.Break; any other type goes to Pratise with its
            // big and small levels cast to their enums.
            if (ret.type == (byte)eWingPractiseType.Break)
            {
                GameManager.gameManager.PlayerDataPool.WingData.Break(ret);
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.WingData.Pratise(ret.type, (eWingBigLevel)ret.wingBigLevel, (eWingSmallLevel)ret.wingSmallLevel, ret.exp, ret.addedExp);
            }
            GameManager.gameManager.UpAndRedPointManager.CheckWing();
        }
    }
}
