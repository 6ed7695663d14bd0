/*
 * Passes the unlocked soul power data from the message to the player's soul power data.
 */
using Shark;

public class GC_UnlockingSoulPowerHandler
{
    public static void Execute(object msg)
    {
        GC_UnlockingSoulPower vMsg = msg as GC_UnlockingSoulPower;
        if (vMsg == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.SoulPowerData.SetSoulPowerData(vMsg.SoulPowerData);
    }
}
