/*
 * Passes a GC_SetMissionParam's mission id, parameter index and value to the mission manager's
 * SetMissionParam.
 */
namespace Shark
{
	public class GCSetMissionParam
	{
		public static void Execute(object msg)
		{
			GC_SetMissionParam vMsg = msg as GC_SetMissionParam;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.SetMissionParam(vMsg.MissionId, vMsg.ParamIndex, vMsg.ParamValue);
		}
	}
}
