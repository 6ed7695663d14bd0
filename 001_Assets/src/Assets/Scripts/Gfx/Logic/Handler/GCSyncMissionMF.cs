/*
 * Stores one mission flag by index from a GC_Sync_MF. When the flag arrives as true for
 * enumMFID_Wwusy_End or enumMFID_AeronautShow, it shows the matching NPC through
 * ShowingNpcByMissionComplete. A false flag does not hide that NPC here.
 */
namespace Shark
{
	public class GCSyncMissionMF
	{
		public static void Execute(object msg)
		{
			GC_Sync_MF vMsg = msg as GC_Sync_MF;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.Missions.SetMissionFlagById((EMissionFlagId)vMsg.m_nIdx, vMsg.m_bFlag);
			if (vMsg.m_nIdx == (int)EMissionFlagId.enumMFID_Wwusy_End)
            {
                if (vMsg.m_bFlag)
                {
                    ObjManager.GetInstance().ShowingNpcByMissionComplete(1001017);
                }
			}
			if (vMsg.m_nIdx == (int)EMissionFlagId.enumMFID_AeronautShow)
            {
                if (vMsg.m_bFlag)
                {
                    //显示航模神秘人
                    ObjManager.GetInstance().ShowingNpcByMissionComplete(1001108);
                }
			}
		}
	}
}
