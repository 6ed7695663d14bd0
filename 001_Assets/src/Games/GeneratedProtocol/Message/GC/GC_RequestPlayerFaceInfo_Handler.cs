/*
 * Stores the reply's KneadFaceFinalData in OtherPlayerData before firing
 * Event_RequestOtherPlayerFaceInfo, so listeners can read the new data.
 */
using GameData;

public class GC_RequestPlayerFaceInfoHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_RequestPlayerFaceInfo gC_RequestPlayerFaceInfo = msg as Shark.GC_RequestPlayerFaceInfo;
		if (gC_RequestPlayerFaceInfo == null)
		{
			return;
		}
		GameManager.gameManager.OtherPlayerData.KneadFaceData = gC_RequestPlayerFaceInfo.KneadFaceFinalData;
		CEventManager.Instance.FireEvent(EEventType.Event_RequestOtherPlayerFaceInfo, null);
	}
}
