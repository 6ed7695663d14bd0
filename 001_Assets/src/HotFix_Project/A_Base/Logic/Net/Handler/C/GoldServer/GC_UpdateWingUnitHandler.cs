/*
 * Applies a wing unit update: it stores the unit, marks its id as a new avatar, rechecks red
 * points, and shows tip 8832 with the wing name when the wing's transmog entry has UnlockType 1.
 */
using Shark;

namespace Shark
{
    class GC_UpdateWingUnitHandler
    {
        public static void Execute(object msg)
        {
            GC_UpdateWingUnit getData = msg as GC_UpdateWingUnit;
            if (getData == null)
            {
                return;
            }
            PlayerData playerData = GameManager.gameManager.PlayerDataPool;
            // Unlike the removal handler, a missing data pool stops every step here, including the
            // red-point check.
            if (playerData == null)
            {
                return;
            }
            playerData.WingData.UpdateWingUnit(getData.WingUnit);
            playerData.AvatarData.AddGetNewAvatar(getData.WingUnit.Id);
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            FB_WingTransmog wingTransMog = FB_WingTransmogProvider.Instance.GetDataById(getData.WingUnit.Id);
            if (wingTransMog != null && wingTransMog.UnlockType == 1)
                MessageTipManager.ShowTips(8832, wingTransMog.Name);
        }
    }
}
