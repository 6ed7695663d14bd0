/*
 * Applies a server message that removes a wing unit by its id from the player's wing data, then
 * rechecks wing red points even when the data pool is absent.
 */
using Shark;

namespace Shark
{
    class GC_DelWingUnitHandler
    {
        public static void Execute(object msg)
        {
            GC_DelWingUnit getData = msg as GC_DelWingUnit;
            if (getData == null)
            {
                return;
            }
            if (GameManager.gameManager.PlayerDataPool != null)
            {
                GameManager.gameManager.PlayerDataPool.WingData.DelWingUnit(getData.WingId);
            }
            GameManager.gameManager.UpAndRedPointManager.CheckWing();
        }
    }
}
